/*
 * Controls the player fighter. Movement and attack requests arrive either as observer events
 * registered in Awake or as A, D, J and K key presses read in Update. The hit flag blocks movement
 * while it is set. Attacks choose an integer "action" value on the Animator. The Push methods
 * strike enemies near pointCheckboxing that are on the same lane. Enemies call ReceiveDamage or
 * BiHuc, which lower HP, update the health bar and post OnGameOver at zero.
 */
using Observer;
using UnityEngine;

/// <summary>
/// Player character. Input arrives as observer events posted by the on-screen buttons, plus
/// keyboard keys in Update. Once dead, the character ignores all input.
/// </summary>
public class HoboController : MonoBehaviour {

	Animator myAnim;
	Transform myTranform;
	bool dead;
	/// <summary>
	/// Time of the last jab; a jab that follows within 0.3 s counts as a follow-up punch.
	/// </summary>
	float timePoint;
	bool hit;
	int oldAction;
	bool doubleAttack;
	/// <summary>
	/// Set by OnDoubleAttack. For 1.5 s afterwards, Boxing and Kicking play the strong variants 5
	/// and 6.
	/// </summary>
	float timeDoubleAttack;
	float myHP;

	public Transform pointCheckboxing;
	public LayerMask humanLayer;

	void Awake () {
		this.RegisterListener(EventID.OnMoveUP, (sender, param) =>
		{
			OnMoveUp();
		});
		this.RegisterListener(EventID.OnMoveDown, (sender, param) =>
		{
			OnMoveDown();
		});
		this.RegisterListener(EventID.OnMoveLeft, (sender, param) =>
		{
			OnMoveLeft();
		});
		this.RegisterListener(EventID.OnMoveRight, (sender, param) =>
		{
			OnMoveRight();
		});
		this.RegisterListener(EventID.OnUpPress, (sender, param) =>
		{
			OnUpPress();
		});
		this.RegisterListener(EventID.OnBoxing, (sender, param) =>
		{
			Boxing();
		});
		this.RegisterListener(EventID.OnKicking, (sender, param) =>
		{
			Kicking();
		});
		this.RegisterListener(EventID.OnCheckDouble, (sender, param) =>
		{
			OnDoubleAttack();
		});
	}
	
	// Use this for initialization
	void Start () {
		init ();
	}
	
	void init(){
		myAnim = GetComponent<Animator> ();
		myTranform = transform;
		// Starting HP is 150, which is also the divisor TakeDamage uses for the health bar.
		myHP = 150;
	}

	// Update is called once per frame
	void Update () {
		if (dead) {
			return;
		}
		// A and D use the same Translate call. Rotating 180 degrees about Y turns local right into
		// world left, so Vector3.right moves the player either way at 3 units per second.
		if (Input.GetKey (KeyCode.A)&&!hit) {
			myTranform.eulerAngles = new Vector3(0,180,0);
			myAnim.SetInteger ("action", 1);
			myTranform.Translate (Vector3.right * 3 * Time.deltaTime);
		} else if (Input.GetKey (KeyCode.D)&&!hit) {
			myTranform.eulerAngles = Vector3.zero;
			myAnim.SetInteger ("action", 1);
			myTranform.Translate (Vector3.right * 3 * Time.deltaTime);
		}else if (Input.GetKeyUp (KeyCode.A) || Input.GetKeyUp (KeyCode.D) || Input.GetKeyUp (KeyCode.J) || Input.GetKeyUp (KeyCode.K)) {
			myAnim.SetInteger ("action", 0);
			myAnim.SetInteger ("back", 1);

		}
		if (Input.GetKeyDown (KeyCode.J)) {
			hit = true;
			// Example: a jab at 10.0 s and another at 10.2 s are within 0.3 s, so after action 2
			// the second plays 3. A third jab at 10.4 s sees oldAction 3 and plays 2 again.
			if (Time.time - timePoint < 0.3f) {
				if (oldAction == 2) {
					myAnim.SetInteger ("action", 3);
					oldAction = 3;
				} else {
					myAnim.SetInteger ("action", 2);
					oldAction = 2;
				}

			} else {
				
				myAnim.SetInteger ("action", 2);
				oldAction = 2;
			}
			timePoint = Time.time;
			// Keyboard attacks clear hit after half a second through CoMo, which lets A and D move
			// the player again.
			Invoke ("CoMo",0.5f);
		} else if (Input.GetKeyDown (KeyCode.K)) {
			hit = true;
			myAnim.SetInteger ("action", 4);
			Invoke ("CoMo",0.5f);
		}
	}

	void CoMo(){
		hit = false;
	}
	void idle(){
		myAnim.SetInteger ("action", 0);
		hit = false;
	}

	void OnMoveUp(){
		
		if (hit || dead) {
			return;
		}
		myAnim.SetInteger ("action", 1);
		myTranform.Translate (new Vector3(0,1,1) * 2 * Time.deltaTime);
		// Moving up changes y and z together, so depth order follows height; the top lane limit
		// pins both y and z at 1.
		if (myTranform.position.y > 1) {
			myTranform.position = new Vector3(myTranform.position.x,1, 1);
		}
	}
	void OnMoveDown(){
		
		if (hit || dead) {
			return;
		}
		myAnim.SetInteger ("action", 1);
		myTranform.Translate (new Vector3(0,-1,-1) * 2 * Time.deltaTime);
		if (myTranform.position.y < -2.8f) {
			myTranform.position = new Vector3(myTranform.position.x, -2.8f, -2.8f);
		}
	}
	void OnMoveLeft(){

		if (hit || dead) {
			return;
		}
		// Button movement faces left by mirroring localScale x, while keyboard movement rotates
		// instead. Translate ignores scale, so Vector3.left still moves the player left in world
		// space.
		myTranform.localScale = new Vector3(-1,1,1);
		myAnim.SetInteger ("action", 1);
		myTranform.Translate (Vector3.left * 3 * Time.deltaTime);
	}
	void OnMoveRight(){
		
		if (hit || dead) {
			return;
		}
		myTranform.localScale = Vector3.one;
		myAnim.SetInteger ("action", 1);
		myTranform.Translate (Vector3.right * 3 * Time.deltaTime);
	}
	void OnUpPress(){
		myAnim.SetInteger ("action", 0);
		myAnim.SetInteger ("back", 1);
	}
	void Boxing(){

		if (dead) {
			return;
		}
		hit = true;
		// Within 1.5 s of OnDoubleAttack, Boxing plays action 5 and skips the jab combo, leaving
		// timePoint unchanged.
		if (Time.time - timeDoubleAttack < 1.5f) {
			myAnim.SetInteger ("action", 5);
		}
		else
		{
			if (Time.time - timePoint < 0.3f) {
				if (oldAction == 2) {
					myAnim.SetInteger ("action", 3);
					oldAction = 3;
				} else {
					myAnim.SetInteger ("action", 2);
					oldAction = 2;
				}

			} else {

				myAnim.SetInteger ("action", 2);
				oldAction = 2;
			}
			timePoint = Time.time;
		}
	}
	void Kicking(){
		
		if (dead) {
			return;
		}

		hit = true;
		if (Time.time - timeDoubleAttack < 1.5f) {
			myAnim.SetInteger ("action", 6);
		} else {
			myAnim.SetInteger ("action", 4);
		}
	}
	void OnDoubleAttack(){
		timeDoubleAttack = Time.time;
	}
	void PushBoxing(){
		// Collects every humanLayer collider within 0.5 of pointCheckboxing, but only strikes
		// those within 0.2 in y, which are on the same lane; each of these is expected to carry a
		// CommonAction component.
		Collider2D[] human = Physics2D.OverlapCircleAll (pointCheckboxing.position, 0.5f, humanLayer);
		if (human.Length > 0) {
			for (int i = 0; i < human.Length; i++) {
				if (Mathf.Abs(myTranform.position.y - human [i].transform.position.y) < 0.2f) {
					human [i].GetComponent<CommonAction> ().OneHit ();
				}

			}
		}
	}
	void PushGagging(){
		Collider2D[] human = Physics2D.OverlapCircleAll (pointCheckboxing.position, 0.5f, humanLayer);
		if (human.Length > 0) {
			for (int i = 0; i < human.Length; i++) {
				if (Mathf.Abs(myTranform.position.y - human [i].transform.position.y) < 0.2f) {
					human [i].GetComponent<CommonAction> ().HitGagging ();
				}
			}
		}
	}
	void PushFart(){
		Collider2D[] human = Physics2D.OverlapCircleAll (pointCheckboxing.position, 0.5f, humanLayer);
		if (human.Length > 0) {
			for (int i = 0; i < human.Length; i++) {
				if (Mathf.Abs(myTranform.position.y - human [i].transform.position.y) < 0.2f) {
					human [i].GetComponent<CommonAction> ().HitFart ();
				}
			}
		}
	}
	public void ReceiveDamage(){
		if (dead) {
			return;
		}
		TakeDamage (10);
		myAnim.SetInteger ("action", 7);
	}
	/// <summary>
	/// Costs 15 HP instead of the 10 taken by ReceiveDamage, and also slides the player dis units
	/// along x over 0.25 s.
	/// </summary>
	public void BiHuc(float dis){
		if (dead) {
			return;
		}
		TakeDamage (15);
		myAnim.SetInteger ("action", 7);
		iTween.MoveTo(gameObject, iTween.Hash("x", myTranform.position.x + dis, "time", 0.25f, "easetype", iTween.EaseType.linear));
	}
	void TakeDamage(float dame){
		hit = true;
		myHP -= dame;
		// Health bar fraction example: one ReceiveDamage leaves 140/150 ≈ 0.93.
		DetailHuman.Instance.PostHPHobo (myHP / 150);
		// The dead flag makes later calls return early, so OnGameOver is posted only once.
		if (myHP <= 0) {
			dead = true;
			this.PostEvent (EventID.OnGameOver);
			myAnim.Play ("Dead");
		}
	}
	void PlaySound(AudioClip au){
		AudioSource.PlayClipAtPoint (au, Camera.main.transform.position);
	}
}
