/*
 * Wandering enemy that stays idle until war is set, either by taking damage or by Chay. Once
 * active, it paces left and right and turns back whenever it drifts more than 5.5 units from the
 * camera's x. When the player is on its lane and detected at checkHobo, it plays Afraid and turns
 * around after 1.5 s of that. Damage works as in the other enemies, out of 200 health.
 */
using UnityEngine;

public class Human2 : CommonProperties, CommonAction {

	protected float timeAfraid;
	Vector3 DirectMove;
	bool war;
	void Start () {
		// Setting z to y makes depth order match height.
		myTranform.position = new Vector3 (myTranform.position.x, myTranform.position.y, myTranform.position.y);
		DirectMove = Vector3.right;
	}

	void Update () {
		if (dead || !war) {
			return;
		}
			MovePingPong ();
	}

	void MovePingPong(){
		if(Mathf.Abs(myTranform.position.y - Hobo.transform.position.y) < 0.1f){
			// A ray with zero direction and zero distance acts as a point test at checkHobo
			// against hoboLayer.
			RaycastHit2D hoboOnRight = Physics2D.Raycast(checkHobo.position,Vector2.zero,0,hoboLayer);
			if(hoboOnRight.collider != null && !hit){
				if (!hit) {
					Afraid ();
				}
			}else if(!hit){
				Move();
			}
		}else if(!hit){
			Move();
		}
	}
	void Move(){
		if (myTranform.position.x - Camera.main.transform.position.x > 5.5f) {
			myTranform.localScale = new Vector3 (-1, 1, 1);
			DirectMove = Vector3.left;
		} else if (Camera.main.transform.position.x - myTranform.position.x > 5.5f) {
			myTranform.localScale = Vector3.one;
			DirectMove = Vector3.right;
		}
		myTranform.Translate (DirectMove * 1.5f * Time.deltaTime);
		myAnim.Play ("Move");
	}
	public void Afraid(){
		myAnim.Play ("Afraid");
		timeAfraid += Time.deltaTime;
		if (timeAfraid >= 1.5f) {
			myTranform.localScale = new Vector3 (myTranform.localScale.x * -1, 1, 1);
			DirectMove *= -1;
			timeAfraid = 0;
		}
	}
	public void HitGagging(){
		TakeDamage(15,"blueface");
	}
	public void HitFart(){
		TakeDamage(15,"ShitFace");
	}
	public void Dead(){
		dead = true;
		myAnim.Play ("Dead");
	}
	public void OneHit(){
		TakeDamage(10,"Hit");
	}
	public void DeleteObj(){
		Destroy (gameObject);
	}


	public void Attack(){
		
	}

	public void endHit(){
		hit = false;
	}
	void TakeDamage(float dame, string anim){
		if (dead) {
			return;
		}
		hit = true;
		war = true;
		Health -= dame;
		DetailHuman.Instance.ShowInfo (Avatar, Health / 200);
		myAnim.Play (anim);
		if (Health <= 0) {
			Dead ();
		}

	}
	void DiTiep(){
		CameraFollow.instance.ConMove ();
		Destroy (gameObject);
	}
	protected void DiTiep2(){
		CameraFollow.instance.ConMove2 ();
		Destroy (gameObject);
	}
	public void Chay(){

		war = true;
	}
}
