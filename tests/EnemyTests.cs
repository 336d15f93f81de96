/*
 * Checks the enemies of a battle: where each kind enters, how soldiers walk and fire, how hits and
 * kills change the score and counts, how wasps act on wasp levels, and that enemy missiles home in
 * on the dome. Tests play the game forward with waits and act on objects through the host's
 * trigger and hit lines. They then read positions, physics values and Defenser's statics.
 * WithRockets leaves both kinds of rocket in the air so that the trigger lines naming them have an
 * object to use.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class EnemyTests {
	/// <summary>
	/// Enemies are told apart by tag prefix, not by object name.
	/// </summary>
	static bool IsEnemy(GameObject g) => g.tag.StartsWith("left_") || g.tag.StartsWith("right_") || g.tag == "fast_jet";

	/// <summary>
	/// Distance in the x-y plane only; z is ignored.
	/// </summary>
	static float Distance(Vector3 a, Vector3 b) => (float)Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y));

	[Fact]
	public void EnemiesOfTheLevelEnterFromTheEdgesAtTheirHeights() {
		var game = new Game().Battle(2, 4);
		Assert.Equal(80, icemaker.enemyCount);
		var heights = new Dictionary<string, float[]> {
			["soldier(Clone)"] = new[] { -4.3f }, ["helicopter(Clone)"] = new float[] { 0, 1, 2, 3 }, ["jet(Clone)"] = new float[] { 0, 1, 2, 3 },
			["fast_jet(Clone)"] = new float[] { 4 }, ["jeep(Clone)"] = new float[] { -4 }, ["tank(Clone)"] = new float[] { -4 } };
		var seen = new HashSet<GameObject>();
		for (int frame = 0; frame < 1100; frame++) {
			game.Run("wait 0.02");
			// seen.Add is true only the first time an object is met, so each enemy is checked in
			// the frame it appears, before it has moved.
			foreach (GameObject enemy in Engine.Objects.Where(IsEnemy).Where(seen.Add)) {
				// Fast jets enter at x = 10. The others enter at ±10 on their own side: an enemy
				// at x = -10 has sign -1, so -10 is expected.
				Assert.Equal(enemy.name == "fast_jet(Clone)" ? 10 : 10 * Math.Sign(enemy.transform.position.x), enemy.transform.position.x);
				Assert.Contains(enemy.transform.position.y, heights[enemy.name]);
			}
		}
		// Every kind in the table appears, and no other kind.
		Assert.Equal(heights.Keys.OrderBy(n => n), seen.Select(e => e.name).Distinct().OrderBy(n => n));
	}

	[Fact]
	public void WaspLevelsBringTheWorldsWaspsAndTheLastEndsWhenAllAreKilled() {
		var game = new Game().Battle(4, 5);
		Assert.Equal(3, Game.All("wasp(Clone)").Length);
		Assert.Equal(200, icemaker.enemyCount);

		game = new Game().Battle(5, 10);
		Assert.Equal(5, Game.All("wasp(Clone)").Length);
		// On world 5 level 10 a parachute comes within 10.1 s, at x = 10 and y near 3.5 (to one
		// decimal place).
		GameObject parachute = game.WaitFor("parachute(Clone)", 10.1f);
		Assert.Equal(10, parachute.transform.position.x);
		Assert.Equal(3.5, parachute.transform.position.y, 1);
		Assert.DoesNotContain(Engine.Objects, IsEnemy);
		// With five wasps, four killed must not end the battle and five must.
		Defenser.waspKilled = 4;
		Assert.False(game.Run("wait 0.1").Printed("City"));
		Defenser.waspKilled = 5;
		Assert.Contains("label: City Defended !! ", game.Run("wait 40").Output);
		Assert.Null(Game.Find("parachute(Clone)"));
	}

	[Fact]
	public void SoldiersWalkAcrossAndStopToFire() {
		var game = new Game().Battle(1, 1);
		GameObject soldier = game.WaitFor("soldier(Clone)");
		float start = soldier.transform.position.x, way = soldier.tag == "right_soldier" ? 1 : -1;
		// A right_soldier walks towards +x, so it starts at a negative x.
		Assert.Equal(way, Math.Sign(start) * -1);
		// The scale's x sign is the opposite of the walking direction.
		Assert.Equal(-way, Math.Sign(soldier.transform.localScale.x));
		game.Run("wait 1");
		// About 1.5 units in one second, to one decimal place.
		Assert.Equal(start + way * 1.5f, soldier.transform.position.x, 1);

		game.WaitFor("tankMissile(Clone)");
		// Once a tank missile is out, the soldier has its fire flag set and stays still for half a
		// second.
		Assert.True(soldier.GetComponent<Animator>().GetBool("fire"));
		float x = soldier.transform.position.x;
		game.Run("wait 0.5");
		Assert.Equal(x, soldier.transform.position.x);
	}

	/// <summary>
	/// A battle with a small rocket ("missile1") and a rocket ("missile2") fired and left in the
	/// air, and gun 1 chosen again.
	/// </summary>
	static Game WithRockets(int world, int level) {
		var game = new Game();
		// Enough money for buy2 and buy3 before the battle.
		PlayerPrefs.SetInt("totalMoney", 1000);
		// Each rightGun click is followed by 1.5 s before the touch and 0.7 s for the shot. The
		// two leftGun clicks step back from gun 3 past gun 2 to gun 1.
		return game.Battle(world, level, "buy2", "buy3").Run("wait 1", "click rightGun", "wait 1.5", "touch 640 600", "wait 0.7",
			"click rightGun", "wait 1.5", "touch 640 600", "wait 0.7", "click leftGun", "click leftGun", "wait 1.5");
	}

	[Fact]
	public void EnemiesTakeHitsAndScoreAsGroundOrAirUnits() {
		var game = WithRockets(2, 2);
		game.Shoot(game.WaitFor("soldier(Clone)").name);
		Assert.Equal(50, Defenser.SCORE);
		// The flying points for 50 come as s0, s5 and then plusSymbol, the last digit first.
		Assert.Equal(new[] { "s0", "s5", "plusSymbol" }, Game.All("PointsFly(Clone)").Select(p => p.GetComponent<SpriteRenderer>().sprite.name));

		GameObject heli = game.WaitFor("helicopter(Clone)");
		// A small rocket sets a helicopter's gravity scale to 1, and a bullet raises it to 3.
		// Neither scores; only the ground hit does, taking the score from 50 to 150.
		game.Run("trigger helicopter(Clone) rocketSmall(Clone)");
		Assert.Equal(1, heli.rigidbody2D.gravityScale);
		game.Shoot("helicopter(Clone)");
		Assert.Equal((3f, 50), (heli.rigidbody2D.gravityScale, Defenser.SCORE));
		game.Run("hit helicopter(Clone) ground");
		Assert.Equal(150, Defenser.SCORE);
		Assert.Contains("sound: Blast", game.Output);

		GameObject jet = game.WaitFor("jet(Clone)");
		// One rocket alone sets a jet's gravity scale to 3 without scoring. The ground hit then
		// adds 150, for 300.
		game.Run("trigger jet(Clone) rocket(Clone)");
		Assert.Equal((3f, 150), (jet.rigidbody2D.gravityScale, Defenser.SCORE));
		game.Run("hit jet(Clone) ground");
		Assert.Equal(300, Defenser.SCORE);

		GameObject soldier = game.WaitFor("soldier(Clone)");
		// A soldier that reaches the side boundary is removed without score, yet counts as dead: 3
		// killed, 4 dead.
		game.Run("hit soldier(Clone) sideBoundary");
		Assert.DoesNotContain(soldier, Engine.Objects);
		Assert.Equal((300, 3, 4), (Defenser.SCORE, Defenser.enemyKilled, Defenser.enemyDead));
	}

	[Fact]
	public void WaspsFlyDropRocketsAndCountWhenKilledOnLevelTen() {
		var game = new Game().Battle(4, 10).Run("wait 3.5");
		GameObject wasp = Game.Find("wasp(Clone)");
		Assert.Equal(0.8f, wasp.transform.localScale.y);
		Assert.True(wasp.transform.position.y < 5);
		Assert.Equal(18, Game.All("missile(Clone)").Length);
		// Ten bullets kill the wasp. Its object is gone from the scene but can still be read: it
		// falls with gravity 2 and plays its blast.
		for (int shot = 0; shot < 10; shot++)
			game.Shoot("wasp(Clone)");
		Assert.DoesNotContain(wasp, Engine.Objects);
		Assert.Equal((2f, true), (wasp.rigidbody2D.gravityScale, wasp.GetComponent<Animator>().GetBool("blast")));
		Assert.Equal((400, 1), (Defenser.SCORE, Defenser.waspKilled));
		Assert.Equal(new[] { "s0", "s0", "s4", "plusSymbol" }, Game.All("PointsFly(Clone)").Select(p => p.GetComponent<SpriteRenderer>().sprite.name));
	}

	[Fact]
	public void EnemyMissilesHomeOnTheDome() {
		var game = new Game().Battle(1, 1);
		GameObject missile = game.WaitFor("tankMissile(Clone)");
		Vector3 dome = Game.Find("Defensor").transform.position, from = missile.transform.position;
		game.Run("wait 2");
		// After two seconds the missile is at least 2 units nearer the dome.
		Assert.True(Distance(missile.transform.position, dome) < Distance(from, dome) - 2);
		from = missile.transform.position;
		game.Run("wait 0.02");
		Vector3 way = missile.transform.position - from, right = missile.transform.rotation * Vector3.right;
		// The dot product of the missile's right direction with its last step equals the step's
		// length to four places, so it flies nose first.
		Assert.Equal(Distance(way, new Vector3()), right.x * way.x + right.y * way.y, 4);
	}

	[Fact]
	public void AnEnemyThatIsDownScoresNothingMore() {
		var game = WithRockets(1, 5);
		game.WaitFor("helicopter(Clone)");
		// Four bullets and a small rocket bring the helicopter down. Its ground hit scores 100
		// only once.
		for (int shot = 0; shot < 4; shot++)
			game.Shoot("helicopter(Clone)");
		game.Run("trigger helicopter(Clone) rocketSmall(Clone)", "hit helicopter(Clone) ground");
		Assert.Equal(100, Defenser.SCORE);

		for (int shot = 0; shot < 4; shot++)
			game.Shoot("wasp(Clone)");
		// Hits on the wasp take the score to 300, yet waspKilled stays 0.
		game.Run("touch 640 600", "wait 0.3", "trigger wasp(Clone) bullet(Clone)", "trigger wasp(Clone) rocket(Clone)");
		Assert.Equal((300, 0), (Defenser.SCORE, Defenser.waspKilled));
	}

	[Fact]
	public void OnlyEnemiesThatTimeOutCountAsDead() {
		var game = new Game().Battle(1, 1).Run("wait 1", "touch 640 600", "wait 0.3");
		GameObject bullet = Game.Find("bullet(Clone)");
		GameObject soldier = game.WaitFor("soldier(Clone)");
		// After 28.5 s the bullet has gone but the soldier is still there and is not counted dead.
		game.Run("wait 28.5");
		Assert.DoesNotContain(bullet, Engine.Objects);
		Assert.Contains(soldier, Engine.Objects);
		Assert.Equal(0, Defenser.enemyDead);
		// 1.6 s later the soldier has gone and counts as one dead.
		game.Run("wait 1.6");
		Assert.DoesNotContain(soldier, Engine.Objects);
		Assert.Equal(1, Defenser.enemyDead);
	}
}
