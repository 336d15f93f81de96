/*
 * Tests the supply drops of a battle by driving a scripted Game: parachutes carrying orbs,
 * catching orbs, misses, and timed power-ups. Each test starts a battle, advances time with "wait"
 * commands, injects collisions with "hit", "trigger" or "touch", then checks scene objects, sound
 * output and static fields. The static fields extraGunzScripts.EXTRAGUN and Defenser.dome_life are
 * shared state, so tests set them directly before acting.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class SupplyTests {
	static Sprite SpriteOf(GameObject go) => go.GetComponent<SpriteRenderer>().sprite;

	[Fact]
	public void AParachuteBobsWithAnOrbUntilShot() {
		var game = new Game().Battle(1, 10).Run("wait 1");
		GameObject parachute = game.WaitFor("parachute(Clone)", 10), orb = Game.Find("orb");
		Assert.Equal(parachute.transform, orb.transform.parent);
		Assert.Contains(orb.tag, new[] { "orb1", "orb2", "orb3", "orb4", "orb5", "orb25", "orb30" });
		Assert.Equal(orb.tag, SpriteOf(orb).name);
		float[] heights = new float[3];
		for (int i = 0; i < 3; i++) {
			heights[i] = parachute.transform.position.y;
			game.Run("wait 0.5");
		}
		// A negative product of two successive height changes means the direction reversed between
		// samples, e.g. heights 2, 3, 2.5 give 1 × -0.5 < 0.
		Assert.True((heights[1] - heights[0]) * (heights[2] - heights[1]) < 0);

		game.Shoot("parachute(Clone)");
		Assert.Null(SpriteOf(parachute));
		Assert.False(parachute.collider2D.enabled);
		Assert.Equal(1, orb.rigidbody2D.gravityScale);
	}

	[Fact]
	public void CaughtOrbsGrantTheirPowers() {
		var game = new Game().Battle(1, 10);
		string catcher = "Defensor";
		// Each case retags a newly spawned orb; orb2 grants no gun power but adds 100 dome life,
		// 300 → 400.
		foreach (var (tag, power) in new[] { ("orb1", 1), ("orb3", 3), ("orb4", 4), ("orb5", 5), ("orb25", 25), ("orb30", 30), ("orb2", 0) }) {
			GameObject orb = game.Run("wait 1").WaitFor("orb");
			orb.tag = tag;
			// Reset both fields so each case measures only this catch.
			extraGunzScripts.EXTRAGUN = 0;
			Defenser.dome_life = 300;
			game.Run("hit orb " + catcher);
			Assert.Equal((power, tag == "orb2" ? 400 : 300), (extraGunzScripts.EXTRAGUN, Defenser.dome_life));
			Assert.Contains("sound: Powerup", game.Output);
			Assert.Null(SpriteOf(orb));
			// A caught orb stays in the scene with its sprite cleared and is gone within one more
			// second.
			Assert.Contains(orb, Engine.Objects);
			game.Run("wait 1");
			Assert.DoesNotContain(orb, Engine.Objects);
			// Alternate catchers so both Defensor and Shield1 are checked as collectors.
			catcher = catcher == "Defensor" ? "Shield1" : "Defensor";
		}
	}

	[Fact]
	public void WhatMissesBlowsUpOrGoes() {
		var game = new Game().Battle(1, 10).Run("wait 1");
		GameObject orb = game.WaitFor("orb", 10);
		game.Run("hit orb ground");
		Assert.Contains("sound: Blast", game.Output);
		Assert.True(orb.GetComponent<Animator>().GetBool("start"));
		Assert.Equal(0, extraGunzScripts.EXTRAGUN);
		game.Run("wait 0.5");
		Assert.DoesNotContain(orb, Engine.Objects);

		GameObject missile = Game.Find("missile(Clone)");
		Assert.Contains("sound: Shield", game.Run("hit missile(Clone) Shield1").Output);
		Assert.Contains(missile, Engine.Objects);
		game.Run("wait 0.5");
		Assert.DoesNotContain(missile, Engine.Objects);

		GameObject bullet = game.Run("touch 640 600", "wait 0.3").WaitFor("bullet(Clone)");
		game.Run("trigger bullet(Clone) sideBoundary");
		Assert.DoesNotContain(bullet, Engine.Objects);
	}

	[Fact]
	public void PowerUpsFireByThemselvesUntilTheirTimeIsUp() {
		var game = new Game().Battle(1, 1);
		var modes = new[] {
			(1, new[] { "extraGun1" }, "bullet(Clone)", 5, 10),
			(3, new string[0], "spiked_ball(Clone)", 15, 10),
			(4, new[] { "extraGun4" }, "rocket(Clone)", 2, 15),
			(25, new[] { "extraGun25" }, "rocket(Clone)", 1, 12),
			(30, new[] { "extraGun2", "extraGun25", "extraGun3" }, "rocket(Clone)", 3, 10),
			(5, new[] { "shield5" }, "", 0, 15) };
		foreach (var (mode, guns, shot, shots, seconds) in modes) {
			// Snapshot existing shots so only shots fired by this mode are counted; mode 5 uses an
			// empty shot name and expects none.
			GameObject[] before = Game.All(shot);
			extraGunzScripts.EXTRAGUN = mode;
			game.Run("wait 0.95");
			Assert.Equal(shots, Game.All(shot).Except(before).Count());
			Assert.All(guns, gun => Assert.NotNull(Game.Find(gun)));
			Assert.NotEqual(Quaternion.identity, Game.Find("extraGunz").transform.rotation);
			// After 0.95 s this reaches seconds − 0.15, still active; the next 0.2 s passes the
			// limit, e.g. mode 1: 9.85 then 10.05.
			game.Run("wait " + (seconds - 1.1f));
			Assert.Equal(mode, extraGunzScripts.EXTRAGUN);
			game.Run("wait 0.2");
			Assert.Equal(0, extraGunzScripts.EXTRAGUN);
			Assert.All(new[] { "extraGun1", "extraGun2", "extraGun25", "extraGun3", "extraGun4", "shield5" }, name => Assert.Null(Game.Find(name)));
			game.Run("wait 1");
		}
	}

	[Fact]
	public void OrbTwoFillsTheDomeOnlyUpToFiveHundred() {
		var game = new Game().Battle(1, 10).Run("wait 1");
		game.WaitFor("orb", 10).tag = "orb2";
		Defenser.dome_life = 450;
		game.Run("hit orb Defensor");
		// 450 + 100 is capped at 500.
		Assert.Equal(500, Defenser.dome_life);
	}

	[Fact]
	public void ASecondPowerUpKeepsTheEndOfTheFirst() {
		var game = new Game().Battle(1, 1);
		extraGunzScripts.EXTRAGUN = 1;
		game.Run("wait 5");
		extraGunzScripts.EXTRAGUN = 4;
		// Mode 4 alone lasts 15 s, but here it ends at 10 s, when mode 1 started at 0 would end:
		// 9.9 still active, 10.1 cleared.
		game.Run("wait 4.9");
		Assert.Equal(4, extraGunzScripts.EXTRAGUN);
		game.Run("wait 0.2");
		Assert.Equal(0, extraGunzScripts.EXTRAGUN);
	}
}
