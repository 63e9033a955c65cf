/*
 * Shared base for enemy characters. Awake caches the Animator and Transform, finds the object
 * tagged Hobo as the chase target, sets health to 200 and clears dead and hit. Subclasses read and
 * change this state through the properties and divide Health by 200 for the info panel.
 */
using UnityEngine;

public class CommonProperties : MonoBehaviour {

	GameObject _hobo;
	Animator _Anim;
	Transform _tran;
	float _health;
	bool _dead;
	bool _hit;

	public Transform checkHobo;
	public LayerMask hoboLayer;
	[SerializeField]
	Sprite _avatar;

	/// <summary>
	/// Awake runs before any subclass Start, so Hobo and myAnim are already set when Start or
	/// Update use them.
	/// </summary>
	void Awake () {
		_Anim = GetComponent<Animator> ();
		_tran = transform;
		_hobo = GameObject.FindGameObjectWithTag ("Hobo");
		_dead = false;
		_health = 200;
		_hit = false;
	}
	protected float Health{
		get{ return _health; }
		set{ _health = value;}
	}
	public GameObject Hobo{
		get{ return _hobo;}
		set{ _hobo = value;}
	}
	public Animator myAnim{
		get{ return _Anim;}
		set{ _Anim = value;}
	}
	public Transform myTranform{
		get{ return _tran; }
		set{ _tran = value;}
	}
	/// <summary>
	/// When dead is true, movement and damage are skipped.
	/// </summary>
	public bool dead{
		get{ return _dead; }
		set{ _dead = value;}
	}
	public bool hit{
		get{ return _hit; }
		set{ _hit = value;}
	}
	public Sprite Avatar {
		get {
			return _avatar;
		}
		set {
			_avatar = value;
		}
	}

	protected void PlaySound(AudioClip au){
		AudioSource.PlayClipAtPoint (au, Camera.main.transform.position);
	}
}
