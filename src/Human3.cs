/*
 * Variant of Human2 that wanders between random points near the camera instead of pacing. Start
 * sets hit, so Update stays idle until the inherited endHit clears it. At each target it plays
 * GiaiLao and waits 2.5 s, reusing timeAfraid as the timer, before it picks the next point.
 */
using UnityEngine;

public class Human3 : Human2 {

	Vector2 PosRandom;
	void Start () {
		PosRandom = newPos ();
		myTranform.position = new Vector3 (myTranform.position.x, myTranform.position.y, myTranform.position.y);
		hit = true;
	}

	void Update () {
		if (dead || hit) {
			return;
		}

			MoveRandom ();
	}
	void MoveRandom(){
		if(Vector2.Distance(myTranform.position,PosRandom) > 0.1f){
			if (myTranform.position.x < PosRandom.x) {
				myTranform.localScale = Vector3.one;
			} else {
				myTranform.localScale = new Vector3 (-1, 1, 1);
			}
			myTranform.position = Vector3.MoveTowards(new Vector3(myTranform.position.x, myTranform.position.y, myTranform.position.y), 
				new Vector3(PosRandom.x, PosRandom.y, myTranform.position.y), 1.5f * Time.deltaTime);
			myAnim.Play ("Move");
		}else{
			
			timeAfraid += Time.deltaTime;
			myAnim.Play ("GiaiLao");
			if (timeAfraid > 2.5f) {
				PosRandom = newPos ();
				timeAfraid = 0;
			}
		}

	}
	Vector3 newPos(){
		// Targets lie within 5.5 of the camera's x and up to 3 below its y.
		float x = UnityEngine.Random.Range ((Camera.main.transform.position.x - 5.5f), (Camera.main.transform.position.x + 5.5f));
		float y = UnityEngine.Random.Range ((Camera.main.transform.position.y - 3f), (Camera.main.transform.position.y));
		return new Vector2 (x,y);
	}
	void connn(){
		CameraFollow.instance.ConMove2 ();
		Destroy (gameObject);
	}
	void dmchetcmnr(){
		CallHoBo.Instance.checkWin ();
		Debug.Log ("chettt");
		Destroy (gameObject);
	}
}
