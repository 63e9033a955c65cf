/*
 * Keeps the first instance as cugia and passes ChayMau on to Chay on the Human2 attached to the
 * same object.
 */
using UnityEngine;

public class callOngGia : MonoBehaviour {
	Human2 onggia;
	public static callOngGia cugia;
	void Start(){
		if (cugia == null) {
			cugia = this;
		}
		onggia = GetComponent<Human2> ();
	}
	public void ChayMau(){
		onggia.Chay ();
	}
}
