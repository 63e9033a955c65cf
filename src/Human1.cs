/*
 * Melee enemy that walks toward the Hobo object until it is level and close, then attacks on a
 * random timer. Start marks it dead, so Update does nothing until OnBecameVisible wakes it, and
 * OnGameOver puts it back to sleep. The player's Push methods call OneHit, HitGagging or HitFart,
 * which lower Health, refresh the info panel and play Dead at zero.
 */
using UnityEngine;
using System;
using Observer;

/// <summary>
/// Chasing enemy. It stays inactive (dead = true) until it first becomes visible to a camera.
/// </summary>
public class Human1 : CommonProperties ,CommonAction{
	float timeCount;
	float timeAttack;

	void Start(){
		timeAttack = UnityEngine.Random.Range (1f, 2f);
		dead = true;
		this.RegisterListener(EventID.OnGameOver, (sender, param) =>
		{
			OnHoboDie();
		});
	}
	
	void Update () {
		if (dead || hit) {
			return;
		}
			MoveToHobo ();
	}
	void MoveToHobo(){
		// It keeps walking while it is more than 0.1 off in y or 0.8 off in x. Both points use its
		// own y as z, so depth follows height.
		if (Mathf.Abs(myTranform.position.y - Hobo.transform.position.y) > 0.1f || Mathf.Abs(myTranform.position.x - Hobo.transform.position.x)>0.8f) {
			if (Hobo.transform.position.x - myTranform.position.x > 0.1f) {
				myTranform.localScale = Vector3.one;

			} else {
				myTranform.localScale = new Vector3 (-1, 1, 1);
			}
			myTranform.position = Vector3.MoveTowards(new Vector3(myTranform.position.x, myTranform.position.y, myTranform.position.y), 
				new Vector3(Hobo.transform.position.x, Hobo.transform.position.y, myTranform.position.y), 1.5f * Time.deltaTime);
			myAnim.SetInteger ("move", 2);
		}
		else if(!hit){
			Attack ();
		}
	}
	void OnBecameVisible(){
		dead = false;
	}
	public void Attack(){
		// Example: with timeAttack at 1.2, the enemy must spend about 1.2 s of frames in range
		// before it plays Attack or Attack2 at even odds. The wait is then rerolled between 0.5
		// and 2.
		if (timeCount > timeAttack) {
			if (UnityEngine.Random.Range (0, 10) < 5) {
				myAnim.Play ("Attack");
			} else {
				myAnim.Play ("Attack2");
			}
			timeCount = 0;
			timeAttack = UnityEngine.Random.Range (0.5f, 2f);
		} else {
			myAnim.SetInteger ("move", 1);
			timeCount += Time.deltaTime;
		}
	}
	void SendDame(){
		Collider2D j = Physics2D.OverlapCircle(checkHobo.position,0.5f,hoboLayer);
		if (j != null) {
			j.gameObject.GetComponent<HoboController>().ReceiveDamage();
		}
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
	public void DeleteObj(){
		CallHoBo.Instance.callCombo ();
		CameraFollow.instance.SetAgainPos (5f,26f);
		Destroy (gameObject);
	}
	void EndHit(){
		hit = false;
	}
	void TakeDamage(float dame, string anim){
		if (dead) {
			return;
		}
		hit = true;
		Health -= dame;
		myAnim.Play (anim);
		DetailHuman.Instance.ShowInfo (Avatar,Health/200);
		if (Health <= 0) {
			Dead ();
		}
	}

	void ChetCMNR(){
			CallHoBo.Instance.checkWin ();
			Debug.Log ("chettt");
		Destroy (gameObject);
	}
	void OnHoboDie(){
		dead = true;
	}
}
