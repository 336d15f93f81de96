/*
 * Checks the shop on the level menu: buying rounds for guns 2 to 5, raising the shield level, too
 * little money, the top level, and that saved values reach a battle and survive a restart. Shop
 * saves money and shield level after new Game, whose constructor deletes saved values, then opens
 * the level menu. The last test runs the built game as a separate process in a temporary folder.
 * Only the PlayerPrefs file there links its two runs.
 */
using System.Diagnostics;
using System.IO;
using UnityEngine;
using Xunit;

public class ShopTests {
	static string Sprite(string name) => Game.Find(name).GetComponent<SpriteRenderer>().sprite.name;

	static Game Shop(int money, int shield = 1) {
		var game = new Game();
		PlayerPrefs.SetInt("totalMoney", money);
		PlayerPrefs.SetInt("shieldVal", shield);
		return game.Run("click Next");
	}

	[Fact]
	public void AmmoIsBoughtForMoneyThatIsSavedOnRelease() {
		// buy2 costs 300, so 3000 becomes 2700, and this is saved at once.
		var game = Shop(3000).Run("click buy2");
		Assert.Contains("sound: cash", game.Output);
		Assert.Contains("label: Money : 2700", game.Output);
		Assert.Equal(2700, PlayerPrefs.GetInt("totalMoney"));

		// These three cost 2500 together, taking 2700 to 200, and give 5, 30 and 10 rounds.
		game.Run("click buy3", "click buy4", "click buy5");
		Assert.Equal(new[] { 5, 5, 30, 10 }, new[] { bulletCount.bulletCountGun2, bulletCount.bulletCountGun3, bulletCount.bulletCountGun4, bulletCount.bulletCountGun5 });
		Assert.Contains("label: Money : 200", game.Output);
		Assert.Contains("label: 30", game.Output);
		Assert.Equal(200, PlayerPrefs.GetInt("totalMoney"));

		// Back on the level menu, gun 4's rounds are 0 again while the money stays 200.
		game.Run("click flag_1", "click Next", "wait 0.02");
		Assert.Equal(0, bulletCount.bulletCountGun4);
		Assert.Contains("label: Money : 200", game.Output);
	}

	[Fact]
	public void ShieldUpgradeCostsFiveThousandTimesTheLevel() {
		// The first upgrade costs 5000 × level 1, leaving 45000. The next price shown is 10000,
		// for level 2.
		var game = Shop(50000).Run("click buy6");
		Assert.Equal(2, PlayerPrefs.GetInt("shieldVal"));
		Assert.Equal(45000, PlayerPrefs.GetInt("totalMoney"));
		Assert.Equal("s2", Sprite("shieldPreview"));
		game.Run("wait 0.02");
		Assert.Contains("label: $ 10000", game.Output);
		Assert.Contains("label: Level 2", game.Output);

		// Levels 2 to 4 cost 10000 + 15000 + 20000 = 45000, which spends everything and reaches
		// level 5.
		game.Run("click buy6", "click buy6", "click buy6", "wait 0.02");
		Assert.Equal(5, PlayerPrefs.GetInt("shieldVal"));
		Assert.Equal(0, PlayerPrefs.GetInt("totalMoney"));
		Assert.Equal("s5", Sprite("shieldPreview"));
		Assert.Contains("label: $ Max", game.Output);
		Assert.Contains("label: Level 5", game.Output);
	}

	[Fact]
	public void TheShieldOfTheSavedLevelIsUpInBattle() {
		var game = new Game();
		// Only the shield object of the saved level, Shield3, exists in battle.
		PlayerPrefs.SetInt("shieldVal", 3);
		game.Battle(1, 1);
		Assert.NotNull(Game.Find("Shield3"));
		Assert.All(new[] { "Shield1", "Shield2", "Shield4", "Shield5" }, name => Assert.Null(Game.Find(name)));
	}

	[Fact]
	public void TooLittleMoneyBuysNothingAndSaysSoForThreeSeconds() {
		// One short of buy2's price of 300.
		var game = Shop(299).Run("click buy2");
		Assert.Equal(0, bulletCount.bulletCountGun2);
		Assert.Equal(299, PlayerPrefs.GetInt("totalMoney"));
		Assert.Contains("sound: lowMon", game.Output);
		Assert.Contains("label: Low Money", game.Output);
		// The label is still shown at 2.9 s and replaced by the money at 3.0 s.
		Assert.Contains("label: Low Money", game.Run("wait 2.9").Output);
		Assert.Contains("label: Money : 299", game.Run("wait 0.1").Output);
	}

	[Fact]
	public void TheTopShieldLevelTakesNothing() {
		// At level 5 a buy takes no money and only shows Max Level.
		var game = Shop(100000, 5).Run("click buy6");
		Assert.Equal(5, bulletCount.shieldVal);
		Assert.Equal(100000, PlayerPrefs.GetInt("totalMoney"));
		Assert.Contains("label: Max Level", game.Output);
	}

	[Fact]
	public void TheShieldLevelOutlivesARestart() {
		string folder = Directory.CreateTempSubdirectory().FullName;
		// Starts the folder with 5000 money, enough for one upgrade.
		File.WriteAllText(Path.Combine(folder, "PlayerPrefs.txt"), "totalMoney=5000\n");
		string Play(string commands) {
			var start = new ProcessStartInfo("dotnet", Path.Combine(System.AppContext.BaseDirectory, "example.dll")) {
				WorkingDirectory = folder, RedirectStandardInput = true, RedirectStandardOutput = true };
			using Process game = Process.Start(start);
			game.StandardInput.Write(commands);
			// Closing input ends the command stream, so the game stops and ReadToEnd returns.
			game.StandardInput.Close();
			return game.StandardOutput.ReadToEnd();
		}
		Assert.Contains("label: Level 2", Play("click Next\nclick buy6\n"));
		// The second run shows level 2 only because the first run saved it in the folder's file.
		Assert.Contains("label: Level 2", Play("click Next\nwait 0.02\n"));
	}
}
