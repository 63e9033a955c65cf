/*
 * Drives three interstitial ad placements from UI buttons, and each placement is identified by a
 * string tag that goes to the ad layer and comes back in the event arguments. Start builds the ad
 * control and subscribes to its load, error and dismiss events. The handlers match the returned
 * tag to do one of four things: set a ready flag, hide a loading indicator, return to the demo
 * scene, or request the next game-over ad. showAdsTH2 and showAdsTH3 read and clear those flags,
 * so they call showAds only after a matching load event.
 */
using SDK.Api;
using UnityEngine;
using UnityEngine.UI;
using Observer;

public class GamePlay : MonoBehaviour {

	private const string POPUP_FORCE_START = "play_game";
	private const string POPUP_BACK_TO_MENU = "back_to_menu";
	private const string POPUP_GAME_OVER = "game_over";
	private const string DEMO_SCENE = "demo";

	public GameObject loadingTH2;
	public GameObject loadingTH3;
	/// <summary>
	/// Null until Start runs, so the public button methods must not be called before then.
	/// </summary>
	private InterstitialAdControl interAdControl;
	/// <summary>
	/// Set by HandleAdLoaded and cleared once the ad is shown, so each load event allows one show.
	/// </summary>
	private bool isLoadedBackToMenu;
	private bool isLoadedGameOver;

	public void loadAndShowAdsTH1 () {
		interAdControl.loadAndShowAds(POPUP_FORCE_START);
	}

	public void loadAdsTH2 () {
		interAdControl.loadAds(POPUP_BACK_TO_MENU);
		loadingTH2.SetActive(true);
	}

	public void showAdsTH2 () {
		if(isLoadedBackToMenu) {
			interAdControl.showAds(POPUP_BACK_TO_MENU);
			isLoadedBackToMenu = false;
		} else {
			// No ad has loaded for this tag, so the player goes straight back to the demo scene.
			Application.LoadLevel(DEMO_SCENE);
		}
	}

	public void loadAdsTH3 () {
		interAdControl.loadAds(POPUP_GAME_OVER);
		loadingTH3.SetActive(true);
	}

	public void showAdsTH3 () {
		if(isLoadedGameOver) {
			interAdControl.showAds(POPUP_GAME_OVER);
			isLoadedGameOver = false;
		} else {
			interAdControl.showTest("Show popup Game Over");
			interAdControl.loadAds(POPUP_GAME_OVER);
		}
	}

	void Start () {
		interAdControl = new InterstitialAdControl();
		interAdControl.setAdListener();
		interAdControl.AdLoaded += HandleAdLoaded;
		interAdControl.AdError += HandleAdError;
		interAdControl.AdDismissed += HandleAdDismissed;
	}
	
	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape)) {
			Application.LoadLevel(DEMO_SCENE);
		}
	}

	public void HandleAdLoaded(object sender, AdListenerEventAgr args)
	{
		if(args.param == POPUP_BACK_TO_MENU) {
			isLoadedBackToMenu = true;
			loadingTH2.SetActive(false);
		} else if (args.param == POPUP_GAME_OVER) {
			isLoadedGameOver = true;
			loadingTH3.SetActive(false);
		}
		interAdControl.showTest("HandleAdLoaded event received with param = " + args.param);
	}
	
	public void HandleAdError(object sender, AdListenerEventAgr args)
	{
		if(args.param == POPUP_BACK_TO_MENU) {
			Application.LoadLevel(DEMO_SCENE);
		} else if (args.param == POPUP_GAME_OVER) {
			interAdControl.showTest("Show popup Game Over");
			interAdControl.loadAds(POPUP_GAME_OVER);
		}
		interAdControl.showTest("HandleAdFailed event received with param = " + args.param);
	}

	public void HandleAdDismissed(object sender, AdListenerEventAgr args)
	{
		if(args.param == POPUP_BACK_TO_MENU) {
			Application.LoadLevel(DEMO_SCENE);
		} else if (args.param == POPUP_GAME_OVER) {
			interAdControl.showTest("Show popup Game Over");
			interAdControl.loadAds(POPUP_GAME_OVER);
		}
		interAdControl.showTest("HandleAdDismissed event received with param = " + args.param);
	}

}
