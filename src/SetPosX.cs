/*
 * When the Hobo-tagged object enters, hands newX and newX2 to CameraFollow and destroys itself, so
 * it fires only once.
 */
using UnityEngine;

public class SetPosX : MonoBehaviour {

	public float newX;
	public float newX2;

	void OnTriggerEnter2D(Collider2D coli){
		if (coli.CompareTag ("Hobo")) {
			CameraFollow.instance.SetAgainPos(newX,newX2);
			Destroy (gameObject);
		}
	}
}
