// The scenes that the game loads by name, built in code as the Unity scenes would hold them (the
// scenes themselves are not here), from the game's own classes with their public fields wired.
using UnityEngine;
using UnityEngine.UI;

public static class Scenes {
	public const string Package = "com.example.hobo";
	public const int PlayerLayer = 8, EnemyLayer = 9;

	public static void Register() {
		Host.RegisterLevel("demo", BuildDemo);
		Host.RegisterLevel("GamePlay", BuildGamePlay);
	}

	static void BuildDemo() {
		StartGame start = new GameObject("StartGame").AddComponent<StartGame>();
		start.logo = Panel("logo", false);
		start.heaven = Panel("heaven", false);
		start.play = Panel("play", false);
		start.au = new AudioClip { name = "click" };
		start.package = Package;
	}

	/// <summary>
	/// The street: the player first, as the enemies look it up by tag when they wake; the chasers
	/// ahead of the first camera bounds; the patroller and the wanderer; the boss behind callDevil.
	/// </summary>
	static void BuildGamePlay() {
		GameObject hobo = Body("Hobo", 0, -1, PlayerLayer);
		hobo.tag = "Hobo";
		hobo.AddComponent<Animator>();
		HoboController controller = hobo.AddComponent<HoboController>();
		controller.pointCheckboxing = Child(hobo, "fist");
		controller.humanLayer = 1 << EnemyLayer;

		GameObject camera = new GameObject("MainCamera");
		camera.tag = "MainCamera";
		camera.transform.position = new Vector3(0, 0.2f, -10);
		camera.AddComponent<Camera>().orthographicSize = 3;
		CameraFollow follow = camera.AddComponent<CameraFollow>();
		follow.hobo = hobo.transform;
		follow.fromX = 0;
		follow.toX = 5;

		GameObject ui = new GameObject("UI");
		CallHoBo buttons = ui.AddComponent<CallHoBo>();
		buttons.pnal = Panel("combo", false);
		buttons.btnultimate = Panel("ultimate", false);
		buttons.pnWin = Panel("win", false);
		buttons.gOevr = Panel("gameOver", false);
		buttons.pagke = Package;
		GamePlay ads = ui.AddComponent<GamePlay>();
		ads.loadingTH2 = Panel("loadingTH2", false);
		ads.loadingTH3 = Panel("loadingTH3", false);

		DetailHuman detail = new GameObject("DetailHuman").AddComponent<DetailHuman>();
		detail.frameAvatar = Panel("enemyInfo", true);
		detail.Avatar = Bar("avatar", detail.frameAvatar);
		detail.Health = Bar("health", detail.frameAvatar);
		detail.HPHobo = Bar("hpHobo", ui);

		Enemy<Human1>("Chaser1", 8, -1);
		Enemy<Human1>("Chaser2", 9, -1.6f);
		Enemy<Human2>("Patroller", 16, -1).gameObject.AddComponent<callOngGia>();
		Enemy<Human3>("Wanderer", 20, -2);
		Gate(24, 5, 34);
		GameObject fence = new GameObject("Fence");
		fence.transform.position = new Vector3(31, -1, -1);
		Body("DevilCall", 30, -1, EnemyLayer).AddComponent<callDevil>().other = fence;
		Enemy<YellowDevil>("Boss", 36, -1);
		Gate(40, 39, 57);
	}

	static T Enemy<T>(string name, float x, float y) where T : CommonProperties, new() {
		GameObject body = Body(name, x, y, EnemyLayer);
		body.AddComponent<Animator>();
		T enemy = body.AddComponent<T>();
		enemy.checkHobo = Child(body, "checkHobo");
		enemy.hoboLayer = 1 << PlayerLayer;
		enemy.Avatar = new Sprite { name = name };
		return enemy;
	}

	/// <summary>
	/// A character standing in the lane at y, with z = y as the game keeps it.
	/// </summary>
	static GameObject Body(string name, float x, float y, int layer) {
		GameObject body = new GameObject(name);
		body.layer = layer;
		body.transform.position = new Vector3(x, y, y);
		body.AddComponent<Collider2D>().radius = 0.25f;
		return body;
	}

	/// <summary>
	/// A point half a unit in front of its character, turning with it.
	/// </summary>
	static Transform Child(GameObject parent, string name) {
		Transform point = new GameObject(name).transform;
		point.parent = parent.transform;
		point.localPosition = new Vector3(0.5f, 0, 0);
		return point;
	}

	/// <summary>
	/// A SetPosX trigger across the street at x.
	/// </summary>
	static void Gate(float x, float fromX, float toX) {
		Collider2D trigger = Body("Gate" + x, x, -1, 0).GetComponent<Collider2D>();
		trigger.radius = 2;
		trigger.isTrigger = true;
		SetPosX gate = trigger.gameObject.AddComponent<SetPosX>();
		gate.newX = fromX;
		gate.newX2 = toX;
	}

	static GameObject Panel(string name, bool active) {
		GameObject panel = new GameObject(name);
		panel.SetActive(active);
		return panel;
	}

	static Image Bar(string name, GameObject parent) {
		GameObject bar = new GameObject(name);
		bar.transform.parent = parent.transform;
		return bar.AddComponent<Image>();
	}
}
