/*
 * Checks the turret's guns in a well-funded battle: switching guns with the arrow buttons, the
 * slow-down while switching, what each gun fires and how many rounds it spends, the cooldown, and
 * an empty gun. Armed buys rounds in the shop, enters world 1 level 1 and waits a second before
 * any touch. Aim and Heading compare the angle from the turret to a touched screen point with the
 * angles of the turret, the missile shield and the shots.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class GunTests {
	/// <summary>
	/// A battle with the rounds bought, once the turret is ready to fire.
	/// </summary>
	static Game Armed(params string[] buys) {
		var game = new Game();
		// Enough money for any set of buys.
		PlayerPrefs.SetInt("totalMoney", 100000);
		return game.Battle(1, 1, buys).Run("wait 1");
	}

	/// <summary>
	/// Angle in radians from the +x axis.
	/// </summary>
	static double Heading(Vector3 v) => Math.Atan2(v.y, v.x);

	/// <summary>
	/// A screen point is turned into world space through the main camera, then measured from the
	/// turret.
	/// </summary>
	static Vector3 Aim(float x, float y) => Camera.main.ScreenToWorldPoint(new Vector3(x, y, 0)) - Game.Find("turret").transform.position;

	[Fact]
	public void ArrowsSwitchToGunsWithRoundsAndSlowTimeForAMoment() {
		var game = Armed("buy3", "buy5").Run("click rightGun");
		// Rounds bought only for guns 3 and 5, so rightGun from gun 1 skips guns 2 and 4.
		Assert.Equal(3, Defenser.GUN);
		// While switching, time runs at 0.3 and speedAdjuster is 200. Both are back to 1 and 100
		// after 1.2 s.
		Assert.Equal((0.3f, 200), (Time.timeScale, Defenser.speedAdjuster));
		game.Run("wait 1.2");
		Assert.Equal((1f, 100), (Time.timeScale, Defenser.speedAdjuster));
		game.Run("wait 1");
		// The chosen gun's badge sits at onPos and the other bought gun's badge at offPos; gun 1
		// has no badge object.
		Assert.Equal(Game.Find("onPos").transform.position, Game.Find("badge3").transform.position);
		Assert.Equal(Game.Find("offPos").transform.position, Game.Find("badge5").transform.position);
		Assert.Null(Game.Find("badge1"));

		game.Run("click leftGun", "wait 1");
		Assert.Equal(1, Defenser.GUN);
		game.Run("click leftGun", "wait 1");
		// leftGun from gun 1 wraps around to gun 5.
		Assert.Equal(5, Defenser.GUN);
		game.Run("click rightGun", "wait 1");
		Assert.Equal(1, Defenser.GUN);

		// a battle left during the slow-down starts the next one at normal speed
		game.Run("click rightGun");
		// The battle ends during the slow-down, and the next battle must not inherit it.
		Defenser.enemyDead = 10;
		game.Run("wait 0.02", "click flag_1", "click Next", "click 1", "wait 0.02");
		Assert.Equal((1f, 100), (Time.timeScale, Defenser.speedAdjuster));
	}

	[Fact]
	public void GunOneFiresABulletAlongTheLineToTheTouch() {
		var game = Armed().Run("touch 1000 600", "wait 0.2");
		// No bullet 0.2 s after the touch, but one within 0.1 s more.
		Assert.Null(Game.Find("bullet(Clone)"));
		GameObject bullet = game.WaitFor("bullet(Clone)", 0.1f);
		Assert.Equal("50calbullet", bullet.tag);
		Vector3 aim = Aim(1000, 600);
		// The turret's up direction points at the touch to three places.
		Assert.Equal(Heading(aim), Heading(Game.Find("turret").transform.rotation * new Vector3(0, 1, 0)), 3);
		Assert.Equal(Heading(aim), Math.Atan2(bullet.rigidbody2D.velocity.y, bullet.rigidbody2D.velocity.x), 3);
	}

	[Fact]
	public void GunsTwoToFiveFireTheirOwnShotsAndSpendARoundEach() {
		var game = Armed("buy2", "buy3", "buy4", "buy5").Run("click rightGun", "wait 1.5", "touch 640 600", "wait 0.5");
		Assert.Null(Game.Find("rocketSmall(Clone)"));
		// The small rocket comes after 0.5 s and within 0.2 s more; gun 2 goes from 5 rounds to 4.
		Assert.Equal("missile1", game.WaitFor("rocketSmall(Clone)", 0.2f).tag);
		Assert.Equal(4, bulletCount.bulletCountGun2);

		game.Run("click rightGun", "wait 1.5", "touch 640 600", "wait 0.5");
		Assert.Null(Game.Find("rocket(Clone)"));
		Assert.Equal("missile2", game.WaitFor("rocket(Clone)", 0.2f).tag);
		Assert.Equal(4, bulletCount.bulletCountGun3);

		game.Run("click rightGun", "wait 1.5", "touch 640 600 0.5");
		Assert.Equal(4, Game.All("bullet(Clone)").Length);
		// Four bullets cost gun 4 one round each, from 30 to 26.
		Assert.Equal(26, bulletCount.bulletCountGun4);

		game.Run("click rightGun", "wait 1.5", "touch 1000 600");
		GameObject[] rockets = Game.All("rocketbig(Clone)");
		Assert.Equal(3, rockets.Length);
		// One touch fires three big rockets for a single round, 10 to 9, the first along the aim.
		Assert.Equal(9, bulletCount.bulletCountGun5);
		Assert.Equal(Heading(Aim(1000, 600)), Math.Atan2(rockets[0].rigidbody2D.velocity.y, rockets[0].rigidbody2D.velocity.x), 3);
	}

	[Fact]
	public void ATouchLowInTheMiddleOnlyTurnsTheMissileShield() {
		var game = Armed().Run("touch 700 100", "wait 0.5");
		Assert.Equal(Heading(Aim(700, 100)), Heading(Game.Find("missileShield").transform.rotation * new Vector3(0, 1, 0)), 3);
		// The turret keeps its starting rotation and no bullet is fired.
		Assert.Equal(Quaternion.identity, Game.Find("turret").transform.rotation);
		Assert.Null(Game.Find("bullet(Clone)"));
	}

	[Fact]
	public void AGunWithNoRoundsFiresNothing() {
		var game = Armed("buy2").Run("click rightGun", "wait 1");
		for (int i = 0; i < 6; i++)
			game.Run("touch 640 600", "wait 0.7");
		// Gun 2's five rounds give five rockets out of six touches, then the Zero Ammo label.
		Assert.Equal(5, Game.All("rocketSmall(Clone)").Length);
		Assert.Equal(0, bulletCount.bulletCountGun2);
		Assert.Contains("label: Zero Ammo!!", game.Output);
	}

	[Fact]
	public void ATouchBeforeTheCooldownFiresNothing() {
		var game = Armed("buy2", "buy5").Run("click rightGun", "wait 1.5", "touch 640 600", "wait 0.3", "touch 640 600", "wait 1");
		// The second touch, 0.3 s after the first, fires nothing and costs nothing.
		Assert.Single(Game.All("rocketSmall(Clone)"));
		Assert.Equal(4, bulletCount.bulletCountGun2);
		game.Run("click leftGun", "click leftGun", "wait 1.5", "touch 640 600", "wait 0.3", "touch 640 600");
		Assert.Equal(5, Defenser.GUN);
		// Gun 5 likewise fires only one volley of three.
		Assert.Equal(3, Game.All("rocketbig(Clone)").Length);
		Assert.Equal(9, bulletCount.bulletCountGun5);
	}

	[Fact]
	public void SwitchingRightSkipsEveryGunWithNoRounds() {
		var game = Armed("buy4").Run("click rightGun");
		Assert.Equal(4, Defenser.GUN);
		game.Run("wait 1.5", "click rightGun");
		// From gun 4, rightGun wraps past gun 5, which has no rounds, to gun 1.
		Assert.Equal(1, Defenser.GUN);
		game = Armed().Run("click rightGun");
		// With no rounds bought, gun 1 stays chosen.
		Assert.Equal(1, Defenser.GUN);
	}
}
