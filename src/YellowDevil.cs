/*
 * Boss enemy that stays passive until Appear sets begin; until then Update does nothing and
 * TakeDamage ignores hits. Once active, it chases the Hobo object as Human1 does and waits 1.5 s
 * when in range. It then picks, at even odds, a lunge that damages at once or a punch whose damage
 * comes through SendDame. Other scripts reach it through the static instance, which keeps the
 * first one to start, and OnGameOver marks it dead.
 */
using System;
using Observer;
using UnityEngine;

public class YellowDevil : CommonProperties,CommonAction {
	float timeDelay;
	public static YellowDevil instance;
	public bool begin;
	void Start () {
		if (instance == null) {
			instance = this;
		}
		this.RegisterListener(EventID.OnGameOver, (sender, param) =>
		{
			HoboDie();
		});
	}

	void Update () {
		if (dead || hit || !begin) {
			return;
		}
			Move ();
	}

	public void Afraid(){
	}
	public void HitGagging(){
		TakeDamage (15,"blueface");
	}
	public void HitFart(){
		TakeDamage (15,"ShitFace");
	}
	public void Dead(){
		dead = true;
		myAnim.Play ("Dead");
	}
	public void OneHit(){
		TakeDamage (10,"Hit");
	}
	public void Attack(){
		hit = true;
		// Resetting timeDelay makes the next attack wait another 1.5 s in range.
		timeDelay = 0;
		if (UnityEngine.Random.Range (0, 10) < 5) {
			PhiThan ();
		} else {
			Huc ();
		}
	}
	void PhiThan(){
		hit = true;
		// The lunge moves 2.5 units in the facing direction, given by localScale.x, over 0.25 s. A
		// player caught at checkHobo is knocked 3 units the same way.
		iTween.MoveTo(gameObject, iTween.Hash("x", myTranform.position.x + 2.5f * myTranform.localScale.x, "time", 0.25f, "easetype", iTween.EaseType.linear));
		myAnim.Play ("Attack2");
		Collider2D j = Physics2D.OverlapCircle (checkHobo.position, 0.5f, hoboLayer);
		if (j != null) {
			float dis = myTranform.localScale.x == 1 ? 3f : -3f;
			j.gameObject.GetComponent<HoboController> ().BiHuc (dis);
		}

	}
	void Huc(){
		hit = true;
		myAnim.Play ("Attack");
	}
	void SendDame(){
		Collider2D j = Physics2D.OverlapCircle(checkHobo.position,0.5f,hoboLayer);
		if (j != null) {
			j.gameObject.GetComponent<HoboController>().ReceiveDamage();
		}
	}
	void endHit(){
		hit = false;
	}
	void Move(){
		// The chase stops within 0.1 in y and 1 in x, a wider reach than Human1's 0.8.
		if (Mathf.Abs(myTranform.position.y - Hobo.transform.position.y) > 0.1f || Mathf.Abs(myTranform.position.x - Hobo.transform.position.x)>1) {
			if (Hobo.transform.position.x - myTranform.position.x > 0.1f) {
				myTranform.localScale = Vector3.one;
			} else {
				myTranform.localScale = new Vector3 (-1, 1, 1);
			}
			myTranform.position = Vector3.MoveTowards(new Vector3(myTranform.position.x, myTranform.position.y, myTranform.position.y), 
				new Vector3(Hobo.transform.position.x, Hobo.transform.position.y, myTranform.position.y), 1.5f * Time.deltaTime);
			myAnim.SetInteger ("move", 2);
		}
		else if(timeDelay > 1.5f){
			Attack ();
		}else{
			timeDelay += Time.deltaTime;
			myAnim.SetInteger ("move", 1);
		}
	}
	void DeleteObj(){
		Destroy (gameObject);

	}

	public void Appear(){
		hit = false;
		begin = true;
		myAnim.Play ("idle");
	}
	void TakeDamage(float dame, string anim){
		if (dead || !begin) {
			return;
		}
		hit = true;
		Health -= dame;
		DetailHuman.Instance.ShowInfo (Avatar, Health / 200);
		myAnim.Play (anim);
		if (Health <= 0) {
			Dead ();
		}
	}
	void Connnn(){
		CameraFollow.instance.ConMove2 ();
		Destroy (gameObject);
	}
	void HoboDie(){
		dead = true;
	}
}
