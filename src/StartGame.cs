/*
 * Title screen that reveals logo, heaven and play in sequence. VaoGame plays a click sound and
 * then loads GamePlay, and Escape quits the application.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Advertisements;
using SDK.Api;

public class StartGame : MonoBehaviour {

	public GameObject logo;
	public GameObject heaven;
	public GameObject play;
	public AudioClip au;
	public string package;
	/// <summary>
	/// countPlay and sdkControl are static, so they survive scene reloads, and the ad and SDK setup
	/// in Start runs only on the first title-screen load.
	/// </summary>
	static int countPlay = 0;
	static SDKControl sdkControl = null;

	void Start(){
		StartCoroutine (show ());
		if (countPlay == 0) {
			sdkControl = new SDKControl ();
			if (Advertisement.isSupported) {
				Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID");
			}
			sdkControl.startSDK ("hobo");
			countPlay++;
		}
	}

	void Update(){
		if (Input.GetKeyDown (KeyCode.Escape)) {
			Application.Quit ();
		}
	}
	IEnumerator show(){
		logo.SetActive (true);
		// heaven appears 1.3 s after logo, and play appears 1.1 s after that, 2.4 s in total.
		yield return new WaitForSeconds (1.3f);
		heaven.SetActive (true);
		yield return new WaitForSeconds (1.1f);
		play.SetActive (true);
	}
	public void VaoGame(){
		AudioSource.PlayClipAtPoint (au, transform.position);
		Application.LoadLevel ("GamePlay");
	}

	public void rate5Sao(){
		Application.OpenURL ("https://play.google.com/store/apps/details?id=" + package);
	}
	public void MoreGame(){
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.moregames");
	}
}
