/*
 * Connects the UI buttons to the game flow. Each button handler posts an observer event that
 * HoboController listens for, and Start subscribes this component to OnGameOver. Start also
 * publishes the component as the static Instance, which enemy scripts call for the combo panel and
 * the win check. On game over a rewarded ad is tried first; the game-over panel appears when ads
 * are unsupported or not ready, or once the ad reports any result.
 */
using UnityEngine;
using System.Collections;
using Observer;
using UnityEngine.Advertisements;

public class CallHoBo : MonoBehaviour {

	public string pagke;
	static CallHoBo _instance;
	public static CallHoBo Instance{
		get{ return _instance;}
	}
	public GameObject btnultimate, pnal, pnWin, gOevr;
	/// <summary>
	/// Counts calls to checkWin; it starts at 0 for this component.
	/// </summary>
	int checkWinCalls;
	void Start(){
		_instance = this;
		this.RegisterListener(EventID.OnGameOver, (sender, param) =>
			{
				showGameOver ();
			});
	}
	public void MoveTop(){
		this.PostEvent (EventID.OnMoveUP);
	}
	public void MoveDown(){
		this.PostEvent (EventID.OnMoveDown);
	}
	public void MoveLeft(){
		this.PostEvent (EventID.OnMoveLeft);
	}
	public void MoveRight(){
		this.PostEvent (EventID.OnMoveRight);
	}
	public void OnBoxing(){
		this.PostEvent (EventID.OnBoxing);
	}
	public void OnKick(){
		this.PostEvent (EventID.OnKicking);
	}
	public void OnUpPress(){
		this.PostEvent (EventID.OnUpPress);
	}
	public void CheckDouble(){
		this.PostEvent (EventID.OnCheckDouble);
	}
	IEnumerator showCombo(){
		//chạy hiệu ứng
		pnal.SetActive(true);
		yield return new WaitForSeconds (3.0f);
		pnal.SetActive(false);
		btnultimate.SetActive (true);
	}
	public void callCombo(){
		StartCoroutine (showCombo ());
	}

	public void RateGame(){
		Application.OpenURL ("https://play.google.com/store/apps/details?id=" + pagke);
	}
	public void QuitGame(){
		Application.Quit ();
	}
	/// <summary>
	/// The win panel appears on the second call and stays on after that: the first call leaves the
	/// count at 1, and the second makes it 2 and activates pnWin.
	/// </summary>
	public void checkWin(){
		checkWinCalls++;
		if (checkWinCalls >= 2) {
			pnWin.SetActive (true);
		}
	}
	public void RePlay(){
		Application.LoadLevel ("GamePlay");
	}
		
	void showGameOver(){
		showAds25s ();
	}
	void showAds25s(){
		if (Advertisement.isSupported && Advertisement.IsReady ()) {
			ShowOptions options = new ShowOptions ();
			options.resultCallback = HandleShowResult;
			Advertisement.Show ("rewardedVideo", options);
		} else {
			gOevr.SetActive (true);
		}
	}
	void HandleShowResult (ShowResult result)
	{
		switch (result) {
		case ShowResult.Failed:
		case ShowResult.Skipped:
		case ShowResult.Finished:
			gOevr.SetActive (true);
			break;
		}
	}
}
