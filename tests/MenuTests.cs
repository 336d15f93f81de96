/*
 * Checks the world menu and the level menu by clicking their objects through the Game helper, then
 * reading colours, sprites, saved values and the printed scene loads. A world's Next button opens
 * the level menu only once a W(n-1)L10S value is saved, so tests unlock worlds by saving it.
 */
using UnityEngine;
using Xunit;

public class MenuTests {
	/// <summary>
	/// White marks the chosen world's button, grey the others.
	/// </summary>
	static readonly Color white = new Color(1, 1, 1), grey = new Color(0.2f, 0.2f, 0.2f);

	static Color Colour(string name) => Game.Find(name).renderer.material.color;

	static string Sprite(string name) => Game.Find(name).GetComponent<SpriteRenderer>().sprite.name;

	[Fact]
	public void WorldButtonLightsItsWorldAndStaysLitAfterAReload() {
		var game = new Game().Run("click 3");
		Assert.Contains("sound: click", game.Output);
		Assert.Equal(3, ChoseWorlds.WORLD);
		Assert.Equal(new[] { grey, grey, white, grey, grey }, new[] { Colour("1"), Colour("2"), Colour("3"), Colour("4"), Colour("5") });
		// Saving W2L10S opens world 3. After going to the level menu and back, world 3 is still
		// the one lit.
		PlayerPrefs.SetInt("W2L10S", 1);
		game.Run("click Next", "click flag_1");
		Assert.Contains("scene: 0", game.Output);
		Assert.Equal(new[] { grey, grey, white, grey, grey }, new[] { Colour("1"), Colour("2"), Colour("3"), Colour("4"), Colour("5") });
	}

	[Fact]
	public void NextOpensTheLevelMenuOnlyOnceTheWorldBeforeIsFinished() {
		var game = new Game().Run("click 3", "click Next");
		// The locked world plays the noClick sound and shows a label, and no scene is loaded. The
		// label is gone 2 s later.
		Assert.Contains("sound: noClick", game.Output);
		Assert.Contains("label: Unlock World First !!", game.Output);
		Assert.Equal(0, Application.loadedLevel);
		Assert.False(game.Run("wait 2").Printed("Unlock World First"));

		// Read while still on the world menu; it must be active after Next opens world 1.
		GameObject ad = Game.Find("Next").GetComponent<ChoseWorlds>().addu;
		game.Run("click 1", "click Next");
		Assert.True(ad.activeSelf);
		Assert.Contains("scene: 1", game.Output);

		// With W1L10S and W3L10S saved, the level menu's l3 and l5 are expected active and l2 and
		// l4 not.
		PlayerPrefs.SetInt("W1L10S", 2);
		PlayerPrefs.SetInt("W3L10S", 0);
		game.Run("click flag_1");
		ChoseWorlds next = Game.Find("Next").GetComponent<ChoseWorlds>();
		Assert.Equal(new[] { false, true, false, true }, new[] { next.l2.activeSelf, next.l3.activeSelf, next.l4.activeSelf, next.l5.activeSelf });
	}

	[Fact]
	public void NextTakesAnySavedValueOfTheWorldBeforeAsFinished() {
		var game = new Game().Run("click 3", "click Next");
		Assert.DoesNotContain("scene: 1", game.Output);
		// A saved 0 unlocks world 3 as well as a higher value would.
		PlayerPrefs.SetInt("W2L10S", 0);
		Assert.Contains("scene: 1", game.Run("click Next").Output);
	}

	[Fact]
	public void ExitQuitsTheGame() {
		var game = new Game().Run("click Exit");
		Assert.Contains("quit", game.Output);
		Assert.True(game.Quit);
	}

	[Fact]
	public void StarsButtonOpensTheStorePage() {
		Assert.True(new Game().Run("click starzzz").Printed("url: https://play.google.com/store/apps/details?id="));
		// Clicking it leaves its scale at 1, 1, 1.
		Assert.Equal(new Vector3(1, 1, 1), Game.Find("starzzz").transform.localScale);
	}

	[Fact]
	public void BackgroundsFollowTheChosenWorld() {
		var game = new Game();
		PlayerPrefs.SetInt("W3L10S", 0);
		game.Run("click 4", "click Next", "click flag_1");
		// World 4 gives sprite s4 to both the start screen and the battle background.
		Assert.Equal("s4", Sprite("startscreen"));
		game.Run("click Next", "click 1");
		Assert.Equal("s4", Sprite("Background_MainScene"));
	}

	[Fact]
	public void FlagsStayBlackUntilTheirWorldIsFinishedAndLeadBackToTheWorldMenu() {
		var game = new Game();
		// Only world 2 is finished, so flag_1 stays black and flag_2 is white.
		PlayerPrefs.SetInt("W2L10S", 3);
		game.Run("click Next");
		Assert.Equal(new Color(0, 0, 0), Colour("flag_1"));
		Assert.Equal(white, Colour("flag_2"));
		Assert.Contains("scene: 0", game.Run("click flag_2").Output);
	}

	[Fact]
	public void LevelButtonStartsTheBattleAtItsLevel() {
		var game = new Game().Battle(2, 4);
		Assert.Equal(4, ChooseLevel.LEVEL);
		// World 2 level 4 loads scene 2 and shows the Sahara country label.
		Assert.Equal(2, Application.loadedLevel);
		Assert.Contains("label: Country: Sahara", game.Output);
		Assert.Contains("label: Level: 4", game.Output);
	}
}
