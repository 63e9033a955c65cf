/*
 * Pins the timing windows and branches that the job tests rest on: the punch alternation window
 * and the double-attack span, how keyboard and button attacks lock movement, that the fist point
 * follows either way of turning, the 200-point enemy death, and the ad branches for game over and
 * for ads that are missing or fail.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The rules and branches that the jobs rest on, where a fault would not show in the job's own test.
/// </summary>
public class RuleTests : GameTest {
	[Fact]
	public void PunchesAlternateWithin03sAndDoubleAttackLasts15s() {
		Start("GamePlay");
		// A 0.3 s gap starts the alternation again at 2; punches back to back then go 3, then 2.
		Play("wait 1.5", "click OnBoxing", "wait 0.3", "click OnBoxing");
		Assert.Equal(2, Action);
		Play("click OnBoxing");
		Assert.Equal(3, Action);
		Play("click OnBoxing");
		Assert.Equal(2, Action);
		// Just under 1.5 s after CheckDouble the kick is still 6 and a punch 5; 0.04 s later the
		// punch is back to 2.
		Play("click CheckDouble", "wait 1.44", "click OnKick");
		Assert.Equal(6, Action);
		Play("click OnBoxing");
		Assert.Equal(5, Action);
		Play("wait 0.04", "click OnBoxing");
		Assert.Equal(2, Action);
	}

	[Fact]
	public void KeyboardAttackLocksHalfASecondButtonAttackUntilIdle() {
		Start("GamePlay");
		// A J press blocks walking for the next 0.4 s; in the following 0.5 s the hobo covers 1 to
		// 1.4 at 3 per second, so the lock ends about half a second after the press.
		Play("key J 0.02", "key D 0.4");
		Assert.Equal(0, Position("Hobo").x);
		Play("key D 0.5");
		Assert.InRange(Position("Hobo").x, 1, 1.4f);
		float x = Position("Hobo").x;
		// A button attack holds the hobo in place until the idle message arrives.
		Play("click OnBoxing", "hold MoveRight 1");
		Assert.Equal(x, Position("Hobo").x);
		Play("send Hobo idle", "hold MoveRight 0.5");
		Assert.Equal(x + 1.5, Position("Hobo").x, 2);
	}

	[Fact]
	public void FistPointTurnsWithThePlayer() {
		Start("GamePlay");
		At("Patroller", -0.6f, -1);
		At("Wanderer", 0.6f, -1);
		// The key turns the hobo by yaw and the button by negative scale, and each way puts the
		// punch on the left.
		Play("key A 0.02", "send Hobo PushBoxing");
		Assert.Equal("Hit", State("Patroller"));
		Assert.Null(State("Wanderer"));
		Start("GamePlay");
		At("Patroller", 0.6f, -1);
		At("Wanderer", -0.6f, -1);
		Play("hold MoveLeft 0.02", "send Hobo PushBoxing");
		Assert.Equal("Hit", State("Wanderer"));
		Assert.Null(State("Patroller"));
	}

	[Fact]
	public void EnemiesDieAt200Damage() {
		Start("GamePlay");
		At("DevilCall", 0.6f, -1);
		// Hitting DevilCall first lets the boss take damage; 19 punches leave both enemies at 10
		// of 200 (fill 0.05), and the twentieth kills them.
		Play("send Hobo PushBoxing");
		At("Patroller", 0.6f, -1);
		At("Boss", 0.6f, -1);
		for (int i = 0; i < 19; i++) {
			Play("send Hobo PushBoxing");
		}
		Assert.Equal("Hit", State("Patroller"));
		Assert.Equal("Hit", State("Boss"));
		Assert.Equal(0.05, Fill("health"), 3);
		Play("send Hobo PushBoxing");
		Assert.Equal("Dead", State("Patroller"));
		Assert.Equal("Dead", State("Boss"));
	}

	[Fact]
	public void GameOverPanelWaitsForAReadyRewardedAd() {
		Start("demo");
		Play("click VaoGame", "wait 0.02");
		At("Chaser1", -0.6f, -1);
		// When ads have started, the hobo's death plays a rewarded video, and the game-over panel
		// waits about 1 s for it.
		for (int i = 0; i < 15; i++) {
			Play("send Chaser1 SendDame");
		}
		Assert.Equal(1, Count("Unity Ads playing rewardedVideo"));
		Assert.False(Shown("gameOver"));
		Play("wait 1");
		Assert.True(Shown("gameOver"));
	}

	[Fact]
	public void InterstitialAdBranchesWithNothingLoadedOrAnError() {
		Start("GamePlay");
		// With no ad loaded, TH2 falls straight back to demo and TH3 prints one error for each
		// second; loading TH2 after that also ends in demo.
		Play("click showAdsTH2");
		Assert.Equal("demo", Application.loadedLevelName);
		Start("GamePlay");
		Play("click showAdsTH3");
		Assert.Equal(1, Count("[ad plugin] Show popup Game Over"));
		Play("wait 1");
		Assert.Equal(1, Count("[ad plugin] onError(game_over)"));
		Play("wait 1");
		Assert.Equal(2, Count("[ad plugin] onError(game_over)"));
		Play("click loadAdsTH2", "wait 1");
		Assert.Equal("demo", Application.loadedLevelName);
	}
}
