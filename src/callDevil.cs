/*
 * Object that the player's hits can strike. Any hit starts the boss through YellowDevil.instance,
 * sets the Human2 behind callOngGia moving, and destroys both itself and other.
 */
using UnityEngine;

public class callDevil : MonoBehaviour ,CommonAction{
	public GameObject other;
	public void Afraid(){
	}
	public void HitGagging(){
		OK ();
	}
	public void HitFart(){
		OK ();
	}
	public void Dead(){
	}
	public void OneHit(){
		OK ();
	}
	public void Attack(){
	}
	void OK(){
		YellowDevil.instance.Appear ();

		callOngGia.cugia.ChayMau ();
		Destroy (gameObject);
		Destroy (other.gameObject);
		Debug.Log ("onehit");
	}
}
