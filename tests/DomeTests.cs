/*
 * Drives battles through the Game helper to check the dome's life, the HUD labels and how a battle
 * ends: lost when the dome's life runs out, won when every enemy is dead, with the money and stars
 * saved then. Tests jump ahead by setting Defenser's statics (life, kills, deaths, score) between
 * Run calls instead of playing to the end. A short wait afterwards gives the game a frame to
 * react. LitStars reads the three star objects, so it can only be called once the end screen is
 * up.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class DomeTests {
	/// <summary>
	/// A star may only be white or blue, and white counts as lit.
	/// </summary>
	static readonly Color white = new Color(1, 1, 1), blue = new Color(0, 0, 1);

	/// <summary>
	/// Looked up again each time it is used, so it finds the dome of the scene that is loaded now.
	/// </summary>
	static GameObject Dome => Game.Find("Defensor");

	/// <summary>
	/// How many of the end screen's stars are lit; the others must be blue.
	/// </summary>
	static int LitStars() {
		Color[] stars = new[] { "star1", "star2", "star3" }.Select(s => Game.Find(s).renderer.material.color).ToArray();
		// Any star of another colour fails the test, so it cannot pass as unlit.
		Assert.All(stars, c => Assert.True(c.Equals(white) || c.Equals(blue)));
		return stars.Count(c => c.Equals(white));
	}

	[Fact]
	public void TheHudShowsCountryLevelScoreAndMoney() {
		var game = new Game();
		// Money is saved after new Game, whose constructor deletes saved values. The expected
		// Money label of 750 is these 700 plus the score of 50 from one soldier.
		PlayerPrefs.SetInt("totalMoney", 700);
		game.Battle(3, 2).WaitFor("soldier(Clone)");
		// Output keeps only the last Run's lines, so this extra frame is the one whose labels are
		// compared, in order.
		game.Shoot("soldier(Clone)").Run("wait 0.02");
		Assert.Equal(new[] { "label: Country: Skipia", "label: Level: 2", "label: Score: 50", "label: Money: 750" }, game.Output);
	}

	[Fact]
	public void AMissileHitTakesTenLifeAndShowsTheDamage() {
		var game = new Game().Battle(1, 1);
		GameObject missile = game.WaitFor("tankMissile(Clone)");
		// One tank missile hit takes the dome from 500 to 490.
		game.Run("hit Defensor tankMissile(Clone)");
		Assert.Equal(490, Defenser.dome_life);
		Assert.Equal(new Color(1, 0.2f, 0.5f), Dome.renderer.material.color);
		Assert.True(missile.GetComponent<Animator>().GetBool("start"));
		Assert.Contains("sound: domeHit", game.Output);
		Assert.Equal("D1", Dome.GetComponent<SpriteRenderer>().sprite.name);
		game.Run("wait 0.5");
		Assert.Equal(white, Dome.renderer.material.color);
		Assert.DoesNotContain(missile, Engine.Objects);

		// The next hit leaves 440, at which the sprite is expected to be D2.
		Defenser.dome_life = 450;
		game.WaitFor("tankMissile(Clone)");
		game.Run("hit Defensor tankMissile(Clone)");
		Assert.Equal("D2", Dome.GetComponent<SpriteRenderer>().sprite.name);
	}

	[Fact]
	public void AtZeroLifeTheCityIsLost() {
		var game = new Game();
		PlayerPrefs.SetInt("totalMoney", 100);
		// The soldier shot here gives a score that a lost battle must not save as money.
		game.Battle(1, 3).WaitFor("parachute(Clone)");
		game.Shoot("soldier(Clone)");
		// With ten life left, the next missile hit of ten brings the dome to zero.
		Defenser.dome_life = 10;
		game.WaitFor("tankMissile(Clone)");
		game.Run("hit Defensor tankMissile(Clone)");
		Assert.True(Dome.GetComponent<Animator>().enabled && Dome.GetComponent<Animator>().GetBool("start"));
		Assert.All(new[] { "turret", "missileShield", "bottom" }, name => Assert.Null(Game.Find(name)));
		Assert.Contains("label: City Lost!! ", game.Output);
		Assert.NotNull(Game.Find("gameEnd"));

		game.Run("wait 1");
		Assert.False(Dome.GetComponent<SpriteRenderer>().enabled);
		Assert.DoesNotContain(Engine.Objects, g => g.name == "soldier(Clone)" || g.name == "tankMissile(Clone)" || g.name == "orb");
		// The saved money stays 100 without the soldier's 50. The -1 default tells a missing star
		// value from a saved 0.
		Assert.Equal(100, PlayerPrefs.GetInt("totalMoney"));
		Assert.Equal(-1, PlayerPrefs.GetInt("W1L3S", -1));

		// nor on level 10, where a victory always gives three
		game.Run("click flag_1", "click Next", "click 10");
		Defenser.dome_life = 10;
		// On level 10 the dome is hit by missile(Clone) objects, not tank missiles.
		game.WaitFor("missile(Clone)");
		game.Run("hit Defensor missile(Clone)", "wait 0.02");
		Assert.Contains("label: City Lost!! ", game.Output);
		Assert.Equal(-1, PlayerPrefs.GetInt("W1L10S", -1));
	}

	[Fact]
	public void WhenEveryEnemyIsDeadTheCityIsDefended() {
		var game = new Game();
		PlayerPrefs.SetInt("totalMoney", 100);
		game.Battle(1, 1);
		// Ten dead soldiers end world 1 level 1 here.
		for (int kills = 0; kills < 10; kills++)
			game.Shoot(game.WaitFor("soldier(Clone)").name);
		game.Run("wait 0.02");
		Assert.Contains("label: City Defended !! ", game.Output);
		Assert.Contains("label: Kill % : 100", game.Output);
		Assert.NotNull(Game.Find("gameEnd"));
		Assert.NotNull(Game.Find("IMrect"));
		// 100 saved plus 500 for ten soldiers at 50 each.
		Assert.Equal(600, PlayerPrefs.GetInt("totalMoney"));
		Assert.Equal(3, PlayerPrefs.GetInt("W1L1S"));
		Assert.Equal(3, LitStars());
	}

	[Fact]
	public void StarsFollowTheShareOfKillsAndAreNeverLowered() {
		var game = new Game();
		// Each row is kills out of 30 dead and the stars expected. For example, 9/30 = 30% gives 0
		// stars, 10/30 gives 1, 16/30 = 53% gives 2 and 24/30 = 80% gives 3. The last row, 0
		// kills, still expects the 3 already saved, and 3 lit stars.
		foreach (var (kills, stars) in new[] { (9, 0), (10, 1), (15, 1), (16, 2), (23, 2), (24, 3), (0, 3) }) {
			// The short wait starts the battle before the counts are set, so the counts are not
			// reset over them.
			game.Run("click Next", "click 3", "wait 0.02");
			Defenser.enemyKilled = kills;
			Defenser.enemyDead = 30;
			game.Run("wait 0.02");
			Assert.Equal(stars, PlayerPrefs.GetInt("W1L3S"));
			Assert.Equal(stars, LitStars());
			game.Run("click flag_1");
		}
		// One wasp killed ends world 1 level 10, and three stars are saved although enemyKilled
		// stays 0.
		game.Run("click Next", "click 10", "wait 0.02");
		Defenser.waspKilled = 1;
		game.Run("wait 0.02");
		Assert.Equal(3, PlayerPrefs.GetInt("W1L10S"));
	}

	[Fact]
	public void ABattleWithNothingSpawnedYetGoesOn() {
		// Nothing has spawned or died yet, so zero dead must not pass for every enemy dead.
		var game = new Game().Battle(1, 1).Run("wait 2");
		Assert.False(game.Printed("City"));
		Assert.Null(Game.Find("gameEnd"));
	}

	[Fact]
	public void MoneyIsSavedOnlyOnce() {
		var game = new Game().Battle(1, 1);
		// With ten dead the battle ends at once and the score of 300 is saved as money, starting
		// from none.
		Defenser.SCORE = 300;
		Defenser.enemyDead = 10;
		game.Run("wait 0.02");
		Assert.Equal(300, PlayerPrefs.GetInt("totalMoney"));
		// A later change to the score, over a full second of frames, must not be saved again.
		Defenser.SCORE += 100;
		game.Run("wait 1");
		Assert.Equal(300, PlayerPrefs.GetInt("totalMoney"));
	}
}
