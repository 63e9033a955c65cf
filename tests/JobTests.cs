using System.Diagnostics;
using Observer;
using SDK.Api;
using UnityEngine;
using Xunit;

/// <summary>
/// One test for each job of the game, numbered as in shared/JOBS.md.
/// </summary>
public class JobTests : GameTest {
	[Fact]
	public void Job01_StartScreenIntro() {
		Start("demo");
		Assert.True(Shown("logo"));
		// Counting the 0.02 s that Start already ran, heaven appears between 1.26 and 1.36 s and
		// play between 2.38 and 2.46 s.
		Play("wait 1.24");
		Assert.False(Shown("heaven"));
		Play("wait 0.1");
		Assert.True(Shown("heaven"));
		Play("wait 1.02");
		Assert.False(Shown("play"));
		Play("wait 0.08");
		Assert.True(Shown("play"));
	}

	[Fact]
	public void Job02_SdkAndAdsStartOnce() {
		Start("demo");
		// Going into GamePlay and back with Escape loads demo a second time, and the counts of 1
		// show that the SDK and the ads do not start again on that return.
		Play("click VaoGame", "wait 0.1", "key Escape 0.1", "wait 0.1");
		Assert.Equal("demo", Application.loadedLevelName);
		Assert.Equal(1, Count("[ad plugin] SDK started for hobo (game)"));
		Assert.Equal(1, Count("Unity Ads initialised"));
	}

	[Fact]
	public void Job03_Play() {
		Start("demo");
		Play("click VaoGame");
		// The click sound plays at the origin before the scene changes.
		Assert.Equal(1, Count("Play clip click at (0.00, 0.00, 0.00)"));
		Assert.Equal("GamePlay", Application.loadedLevelName);
	}

	[Fact]
	public void Job04_RateAndMoreGames() {
		const string store = "https://play.google.com/store/apps/details?id=";
		Start("demo");
		Play("click rate5Sao");
		Assert.Equal(store + Scenes.Package, Host.LastURL);
		Play("click MoreGame");
		Assert.Equal(store + "com.example.moregames", Host.LastURL);
		// The rate button in GamePlay opens the same store page as the one in demo.
		Start("GamePlay");
		Play("click RateGame");
		Assert.Equal(store + Scenes.Package, Host.LastURL);
	}

	[Fact]
	public void Job05_Quit() {
		// Runs the player as a process of its own, so that Application.Quit can end it; the
		// commands go in on standard input.
		ProcessStartInfo start = new ProcessStartInfo("dotnet", typeof(Program).Assembly.Location);
		start.RedirectStandardInput = start.RedirectStandardOutput = true;
		Process player = Process.Start(start);
		player.StandardInput.WriteLine("key Escape 0.1");
		player.StandardInput.WriteLine("wait 1");
		bool ended = player.WaitForExit(30000);
		// A player that hangs is killed before the assertion fails, so it does not outlive the
		// test run.
		if (!ended) {
			player.Kill();
		}
		Assert.True(ended);
		string printed = player.StandardOutput.ReadToEnd();
		Assert.Contains("Application.Quit", printed);
		Assert.DoesNotContain("t=1.02", printed);
		// Within this process the quit button is checked through Host.Quitting.
		Start("GamePlay");
		Play("click QuitGame");
		Assert.True(Host.Quitting);
	}

	[Fact]
	public void Job06_MoveByOnScreenButtons() {
		Start("GamePlay");
		// Holding right for 1 s moves 3 units, so the walk speed is 3 units per second; 0.5 s to
		// the left then brings x to 3 - 1.5 = 1.5, and the on-screen button turns the hobo left by
		// setting localScale.x to -1.
		Play("hold MoveRight 1");
		Assert.Equal(3, Position("Hobo").x, 2);
		Assert.Equal(1, Action);
		Play("hold MoveLeft 0.5");
		Assert.Equal(1.5, Position("Hobo").x, 2);
		Assert.Equal(-1, Program.Find("Hobo").transform.localScale.x);
		// Vertical moves carry z along with y and are clamped: 0.3 s up reaches -0.4, a further
		// second up stops at 1, and two seconds down stops at -2.8.
		Play("hold MoveTop 0.3");
		Assert.Equal(-0.4, Position("Hobo").y, 2);
		Assert.Equal(-0.4, Position("Hobo").z, 2);
		Play("hold MoveTop 1");
		Assert.Equal(new Vector3(1.5f, 1, 1).ToString(), Position("Hobo").ToString());
		Play("hold MoveDown 2");
		Assert.Equal(new Vector3(1.5f, -2.8f, -2.8f).ToString(), Position("Hobo").ToString());
		// The up press leaves the hobo idle (action 0) with back set to 1.
		Play("click OnUpPress");
		Assert.Equal(0, Action);
		Assert.Equal(1, Program.Find("Hobo").GetComponent<Animator>().GetInteger("back"));
		// A kick holds the hobo still, so holding right afterwards leaves x at 1.5.
		Play("click OnKick", "hold MoveRight 0.5");
		Assert.Equal(1.5, Position("Hobo").x, 2);
	}

	[Fact]
	public void Job07_MoveByKeyboard() {
		Start("GamePlay");
		Play("key D 1");
		Assert.Equal(3, Position("Hobo").x, 2);
		Assert.Equal(1, Action);
		// The keyboard turns the hobo by a yaw of 180 degrees instead of the negative scale that
		// the on-screen buttons use.
		Play("key A 0.5");
		Assert.Equal(1.5, Position("Hobo").x, 2);
		Assert.Equal(180, Program.Find("Hobo").transform.eulerAngles.y);
		// One frame without keys returns the hobo to idle.
		Play("wait 0.02");
		Assert.Equal(0, Action);
		Assert.Equal(1, Program.Find("Hobo").GetComponent<Animator>().GetInteger("back"));
	}

	[Fact]
	public void Job08_Attack() {
		Start("GamePlay");
		// Two J presses in a row alternate the punch between actions 2 and 3, and K kicks as
		// action 4.
		Play("wait 1.5", "key J 0.02");
		Assert.Equal(2, Action);
		Play("key J 0.02");
		Assert.Equal(3, Action);
		Play("key K 0.02");
		Assert.Equal(4, Action);
		// After a 1 s pause the punches start again at 2; CheckDouble turns the punch into 5 and
		// the kick into 6 until 1.5 s have passed, after which the kick is 4 again.
		Play("wait 1", "click OnBoxing");
		Assert.Equal(2, Action);
		Play("click CheckDouble", "click OnBoxing");
		Assert.Equal(5, Action);
		Play("click OnKick");
		Assert.Equal(6, Action);
		Play("wait 1.5", "click OnKick");
		Assert.Equal(4, Action);
	}

	[Fact]
	public void Job09_HitsLand() {
		Start("GamePlay");
		// Chaser1 stands 0.6 in front of the hobo on its row; Wanderer is only 0.3 lower, and it
		// is not hit.
		At("Chaser1", 0.6f, -1);
		At("Wanderer", 0.6f, -1.3f);
		Play("wait 0.02", "send Hobo PushBoxing");
		Assert.Equal("Hit", State("Chaser1"));
		// One punch takes 10 of the 200 points in the enemy health bar (fill 0.95); gagging and
		// the fart take 30 more, leaving 0.8.
		Assert.Equal(0.95, Fill("health"), 3);
		Play("send Hobo PushGagging");
		Assert.Equal("blueface", State("Chaser1"));
		Play("send Hobo PushFart");
		Assert.Equal("ShitFace", State("Chaser1"));
		Assert.Equal(0.8, Fill("health"), 3);
		Assert.Null(State("Wanderer"));
	}

	[Fact]
	public void Job10_EnemyInfoAndHpBar() {
		Start("GamePlay");
		// Flipping Chaser1 with a negative scale does not stop the hit from landing.
		At("Chaser1", 0.6f, -1).localScale = new Vector3(-1, 1, 1);
		Play("wait 0.02", "send Hobo PushBoxing");
		Assert.True(Shown("enemyInfo"));
		Assert.Same(Program.Find("Chaser1").GetComponent<Human1>().Avatar, Program.Find("avatar").GetComponent<UnityEngine.UI.Image>().sprite);
		Assert.Equal(0.95, Fill("health"), 3);
		// The info panel stays up 2.9 s after the latest hit and is gone by 3.1 s; with the
		// earlier 2 s wait, this shows that a new hit starts that count again.
		Play("wait 2", "send Hobo PushBoxing", "wait 2.9");
		Assert.True(Shown("enemyInfo"));
		Play("wait 0.2");
		Assert.False(Shown("enemyInfo"));
		// An enemy blow costs the hobo 10 of its 150 points.
		Play("send Chaser1 SendDame");
		Assert.Equal(140 / 150.0, Fill("hpHobo"), 3);
	}

	[Fact]
	public void Job11_Chaser() {
		Start("GamePlay");
		Play("wait 2");
		// Chaser1 is still at exactly x 8 after 2 s; once the hobo has moved, it closes in at 1.5
		// units per second.
		Assert.Equal(8, Position("Chaser1").x);
		Play("hold MoveRight 1");
		float x = Position("Chaser1").x;
		Play("wait 1");
		Assert.Equal(x - 1.5, Position("Chaser1").x, 1);
		// It stops within 0.8 of the hobo and attacks, in one of two attack states, between 1 and
		// 2.1 s after getting there.
		Until(() => Position("Chaser1").x - Position("Hobo").x <= 0.8f, 3);
		float reached = Time.time;
		Until(() => State("Chaser1") != null, 2.1f);
		Assert.InRange(Time.time - reached, 1, 2.1f);
		Assert.Contains(State("Chaser1"), new[] { "Attack", "Attack2" });
		Play("send Chaser1 SendDame");
		Assert.Equal(140 / 150.0, Fill("hpHobo"), 3);
		// Twenty punches of 10 reach the 200 points that kill it.
		for (int i = 0; i < 20; i++) {
			Play("send Hobo PushBoxing");
		}
		Assert.Equal("Dead", State("Chaser1"));
		// Removing Chaser1 shows the combo panel and sets the camera bounds to 5 to 26; with
		// Chaser2 also gone, a single checkWin click shows the win panel, where Job18 needs two
		// clicks from a fresh start.
		Play("send Chaser1 DeleteObj");
		Assert.True(Gone("Chaser1"));
		Assert.True(Shown("combo"));
		CameraFollow follow = Program.Find("MainCamera").GetComponent<CameraFollow>();
		Assert.Equal((5, 26), (follow.fromX, follow.toX));
		Play("send Chaser2 ChetCMNR");
		Assert.True(Gone("Chaser2"));
		Assert.False(Shown("win"));
		Play("click checkWin");
		Assert.True(Shown("win"));
	}

	[Fact]
	public void Job12_Patroller() {
		Start("GamePlay");
		At("Patroller", 2, -1);
		At("Hobo", 2.6f, -1);
		// Facing left after a 0.02 s hold, the hobo punches the patroller about 0.6 away; after
		// endHit the patroller stays afraid and unmoved for 1.4 s.
		Play("hold MoveLeft 0.02", "send Hobo PushBoxing", "send Patroller endHit", "wait 1.4");
		Assert.Equal("Afraid", State("Patroller"));
		Assert.Equal(2, Position("Patroller").x);
		// By 1.5 s it faces left and flees at 1.5 units per second, turning back only once it is
		// 5.5 left of the camera's x.
		Play("wait 0.1");
		Assert.Equal(-1, Program.Find("Patroller").transform.localScale.x);
		float x = Position("Patroller").x;
		Play("wait 1");
		Assert.Equal(x - 1.5, Position("Patroller").x, 2);
		Assert.Equal("Move", State("Patroller"));
		Until(() => Program.Find("Patroller").transform.localScale.x == 1, 5);
		Assert.Equal(Position("MainCamera").x - 5.5, Position("Patroller").x, 0.05);
		CameraFollow follow = Program.Find("MainCamera").GetComponent<CameraFollow>();
		// DiTiep removes the patroller and sets the camera bounds to 0 to 5; the same message to
		// Wanderer sets 23 to 41.
		Play("send Patroller DiTiep");
		Assert.True(Gone("Patroller"));
		Assert.Equal((0, 5), (follow.fromX, follow.toX));
		Play("send Wanderer DiTiep");
		Assert.Equal((23, 41), (follow.fromX, follow.toX));
	}

	[Fact]
	public void Job13_Wanderer() {
		Start("GamePlay");
		// Wanderer waits at x 20; after endHit it walks to a point within x -5.5 to 5.5 and y -2.8
		// to 0.2, rests there for 2.4 to 2.6 s, then moves on.
		Play("wait 1");
		Assert.Equal(20, Position("Wanderer").x);
		Play("send Wanderer endHit");
		Until(() => State("Wanderer") == "GiaiLao", 20);
		Vector3 spot = Position("Wanderer");
		Assert.InRange(spot.x, -5.5f, 5.5f);
		Assert.InRange(spot.y, -2.8f, 0.2f);
		Play("wait 2.4");
		Assert.Equal(spot, Position("Wanderer"));
		Play("wait 0.2");
		Assert.Equal("Move", State("Wanderer"));
		Play("send Wanderer dmchetcmnr");
		Assert.True(Gone("Wanderer"));
		Play("click checkWin");
		Assert.True(Shown("win"));
	}

	[Fact]
	public void Job14_Boss() {
		Start("GamePlay");
		At("Boss", 0.6f, -1);
		// A punch leaves the boss untouched until DevilCall has been hit; that hit wakes the boss
		// and removes both DevilCall and Fence.
		Play("send Hobo PushBoxing");
		Assert.Null(State("Boss"));
		At("Boss", 3, -1);
		At("DevilCall", 0.6f, -1);
		Play("send Hobo PushBoxing", "wait 0.02");
		Assert.Equal("idle", State("Boss"));
		Assert.True(Gone("DevilCall") && Gone("Fence"));
		float patroller = Position("Patroller").x;
		YellowDevil boss = Program.Find("Boss").GetComponent<YellowDevil>();
		bool dashed = false, punched = false;
		// The test accepts either attack, so it repeats the approach until both kinds have been
		// seen; in each round the hit must land 1.5 to 1.6 s after the boss comes within 1 of the
		// hobo.
		while (!dashed || !punched) {
			Until(() => Mathf.Abs(Position("Boss").x - Position("Hobo").x) <= 1, 5);
			float reached = Time.time, hp = Fill("hpHobo") * 150, hobo = Position("Hobo").x, devil = Position("Boss").x;
			Until(() => boss.hit, 2);
			Assert.InRange(Time.time - reached, 1.5f, 1.6f);
			if (State("Boss") == "Attack2") {
				// The dash pushes the hobo back 3, moves the boss 2.5 and costs 15 points; the
				// punch costs 10 when its SendDame arrives.
				Play("wait 0.3");
				Assert.Equal(hobo - 3, Position("Hobo").x, 2);
				Assert.Equal(devil - 2.5, Position("Boss").x, 2);
				Assert.Equal(hp - 15, Fill("hpHobo") * 150, 2);
				dashed = true;
			} else {
				Assert.Equal("Attack", State("Boss"));
				Play("send Boss SendDame");
				Assert.Equal(hp - 10, Fill("hpHobo") * 150, 2);
				punched = true;
			}
			Play("send Boss endHit");
		}
		// The patroller has moved during the fight.
		Assert.NotEqual(patroller, Position("Patroller").x);
	}

	[Fact]
	public void Job15_PlayerHurtGameOver() {
		Start("GamePlay");
		int gameOvers = 0;
		// Counting OnGameOver events lets a second game over show up in the count.
		EventDispatcher.Instance.RegisterListener(EventID.OnGameOver, (sender, param) => gameOvers++);
		At("Chaser1", -0.6f, -1);
		At("Chaser2", 4, -1);
		// Fourteen blows of 10 leave 10 of 150 points; the fifteenth kills the hobo.
		for (int i = 0; i < 14; i++) {
			Play("send Chaser1 SendDame");
		}
		Assert.Equal(10 / 150.0, Fill("hpHobo"), 3);
		Assert.NotEqual("Dead", State("Hobo"));
		Play("send Chaser1 SendDame");
		Assert.Equal("Dead", State("Hobo"));
		Assert.True(Shown("gameOver"));
		Vector3 hobo = Position("Hobo"), chaser = Position("Chaser2");
		// After death, further damage, keys, buttons and time change nothing: there is one game
		// over, action stays 7, and neither the hobo nor Chaser2 moves.
		Play("send Chaser1 SendDame", "key D 0.5", "hold MoveRight 0.5", "click OnBoxing", "wait 1");
		Assert.Equal(1, gameOvers);
		Assert.Equal(7, Action);
		Assert.Equal(hobo, Position("Hobo"));
		Assert.Equal(chaser, Position("Chaser2"));
	}

	[Fact]
	public void Job16_CameraFollow() {
		Start("GamePlay");
		// The camera follows the hobo's x and keeps y at 0.2 while the hobo is at y -1.
		Play("hold MoveRight 1");
		Assert.Equal(new Vector3(3, 0.2f, -10).ToString(), Position("MainCamera").ToString());
		// Moving the hobo to 4.5 brings the camera from 3 to 3.9 in 0.3 s, which is 3 units per
		// second.
		At("Hobo", 4.5f, -1);
		Play("wait 0.3");
		Assert.Equal(3.9, Position("MainCamera").x, 2);
		// Camera y rises to 1.7 for a hobo at y 1 and stays there when the hobo drops to -2; with
		// the hobo at x 7 the camera x stops at 4.5 and y returns to 0.2.
		At("Hobo", 4.5f, 1);
		Play("wait 1");
		Assert.Equal(new Vector3(4.5f, 1.7f, -10).ToString(), Position("MainCamera").ToString());
		At("Hobo", 4.5f, -2);
		Play("wait 1");
		Assert.Equal(1.7, Position("MainCamera").y, 2);
		At("Hobo", 7, -1);
		Play("wait 1");
		Assert.Equal(new Vector3(4.5f, 0.2f, -10).ToString(), Position("MainCamera").ToString());
		CameraFollow follow = Program.Find("MainCamera").GetComponent<CameraFollow>();
		// Reaching x 23 sets the bounds to 5 to 34 and removes Gate24; connn and Connnn leave the
		// bounds as they are, and DiTiep2 moves them to 39 to 57.
		At("Hobo", 23, -1);
		Play("wait 0.02");
		Assert.Equal((5, 34), (follow.fromX, follow.toX));
		Assert.True(Gone("Gate24"));
		Play("send Wanderer connn", "send Boss Connnn");
		Assert.Equal((5, 34), (follow.fromX, follow.toX));
		Play("send Patroller DiTiep2");
		Assert.Equal((39, 57), (follow.fromX, follow.toX));
	}

	[Fact]
	public void Job17_Combo() {
		Start("GamePlay");
		// The combo panel lasts between 2.9 and 3.1 s, then gives way to the ultimate panel.
		Play("click callCombo", "wait 2.9");
		Assert.True(Shown("combo"));
		Assert.False(Shown("ultimate"));
		Play("wait 0.2");
		Assert.False(Shown("combo"));
		Assert.True(Shown("ultimate"));
	}

	[Fact]
	public void Job18_Win() {
		Start("GamePlay");
		// From a fresh GamePlay, the win panel needs two checkWin clicks.
		Play("click checkWin");
		Assert.False(Shown("win"));
		Play("click checkWin");
		Assert.True(Shown("win"));
	}

	[Fact]
	public void Job19_Replay() {
		Start("GamePlay");
		Play("hold MoveRight 0.5");
		GameObject old = Program.Find("Hobo");
		Play("click RePlay", "wait 0.02", "hold MoveRight 0.5");
		// Once RePlay destroys it, the old hobo compares equal to null, yet its transform still
		// reads 1.5; the new hobo starts over and reaches 1.5 in the same 0.5 s hold.
		Assert.True(old == null);
		Assert.Equal(1.5, old.transform.position.x, 2);
		Assert.Equal(1.5, Position("Hobo").x, 2);
	}

	[Fact]
	public void Job20_InterstitialAds() {
		Start("demo");
		// Starting from demo lets the ad plugin start, so the play_game ad loads and is dismissed
		// once within 2 s.
		Play("click VaoGame", "wait 0.02", "click loadAndShowAdsTH1", "wait 2");
		Assert.Equal(1, Count("[ad plugin] onLoaded(play_game)"));
		Assert.Equal(1, Count("[ad plugin] onDismissed(play_game)"));
		Play("click loadAdsTH3");
		Assert.True(Shown("loadingTH3"));
		Play("wait 1");
		Assert.False(Shown("loadingTH3"));
		// A second show click while the game-over ad is up adds no popup, and the ad is dismissed
		// after 1 s.
		Play("click showAdsTH3", "click showAdsTH3");
		Assert.Equal(1, Count("[ad plugin] Show popup Game Over"));
		Play("wait 1");
		Assert.Equal(1, Count("[ad plugin] onDismissed(game_over)"));
		Play("wait 1");
		Assert.Equal(3, Count("[ad plugin] onLoaded(game_over)"));
		Play("click loadAdsTH2");
		Assert.True(Shown("loadingTH2"));
		Play("wait 1");
		Assert.False(Shown("loadingTH2"));
		// The TH2 ad goes back to demo between 0.9 and 1.1 s after the show click.
		Play("click showAdsTH2", "wait 0.9");
		Assert.Equal("GamePlay", Application.loadedLevelName);
		Play("wait 0.2");
		Assert.Equal("demo", Application.loadedLevelName);
	}

	[Fact]
	public void Job21_Back() {
		Start("GamePlay");
		// In GamePlay, Escape goes back to demo instead of quitting as it does in demo.
		Play("key Escape 0.02");
		Assert.Equal("demo", Application.loadedLevelName);
	}

	[Fact]
	public void Job22_SdkTestLine() {
		Start("demo");
		// Each test line is printed with the ad plugin's prefix.
		new SDKControl().showTest("sdk line");
		new InterstitialAdControl().showTest("ad line");
		Assert.Equal(1, Count("[ad plugin] sdk line"));
		Assert.Equal(1, Count("[ad plugin] ad line"));
	}
}
