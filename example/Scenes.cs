using System.Reflection;
using UnityEngine;

/// <summary>
/// Builds the three scenes in code, as the engine would load them: only the objects that the
/// scripts use, with the names and tags that they test. Art, sound and fonts are blank
/// placeholders named after the field they fill; the ad spaces are empty objects. Prefabs are kept
/// inactive, and the scripts' Instantiate makes live copies.
/// </summary>
static class Scenes {
	public static void Register() {
		Engine.Scenes[0] = WorldMenu;
		Engine.Scenes[1] = LevelMenu;
		Engine.Scenes[2] = Battle;
	}

	/// <summary>
	/// Scene 0: background, the five world buttons, Next with its locks and ad, Exit and the store
	/// link.
	/// </summary>
	static void WorldMenu() {
		Script<backgroundImageSetter>(Pictured("startscreen", 0, 0));
		var worlds = new GameObject[5];
		for (int i = 0; i < 5; i++)
			worlds[i] = Button<ChoseWorlds>((i + 1).ToString(), 3 * i - 6, 0).gameObject;
		// each button is given the other four; its own field is left unassigned
		foreach (GameObject world in worlds) {
			ChoseWorlds c = world.GetComponent<ChoseWorlds>();
			System.Func<int, GameObject> other = i => worlds[i] == world ? null : worlds[i];
			c.one = other(0);
			c.two = other(1);
			c.three = other(2);
			c.four = other(3);
			c.five = other(4);
		}
		ChoseWorlds next = Button<ChoseWorlds>("Next", 6, -3);
		next.l2 = Make("lock2", -3, 1);
		next.l3 = Make("lock3", 0, 1);
		next.l4 = Make("lock4", 3, 1);
		next.l5 = Make("lock5", 6, 1);
		next.addu = Hidden(Make("ad", 0, 4));
		Button<ChoseWorlds>("Exit", -6, -3);
		Button<ChoseWorlds>("starzzz", 0, -3);
	}

	/// <summary>
	/// Scene 1: the ten level buttons, the shop and the flags back to the world menu.
	/// </summary>
	static void LevelMenu() {
		for (int i = 1; i <= 10; i++)
			Button<ChooseLevel>(i.ToString(), 1.5f * i - 8, 2);
		GameObject shopbox = Make("shopbox", 0, -2);
		GameObject preview = Pictured("shieldPreview", 6, -4);
		for (int i = 2; i <= 6; i++) {
			bulletCount buy = Button<bulletCount>("buy" + i, -2, -i + 1);
			buy.shopbox = shopbox;
			buy.shield = preview;
		}
		for (int i = 1; i <= 5; i++)
			Button<flagScript>("flag_" + i, 2 * i - 6, 4);
	}

	/// <summary>
	/// Scene 2: the dome, the turret with its shields, the gun arrows, the power-up rig, the
	/// spawner with its prefabs, the ground and the side boundaries.
	/// </summary>
	static void Battle() {
		Script<backgroundImageSetter>(Pictured("Background_MainScene", 0, 0));
		GameObject dome = Body("Defensor", "Player", 0, -3);
		dome.GetComponent<Animator>().enabled = false;

		GameObject turret = Make("turret", 0, -3.5f);
		turretGun gun = Script<turretGun>(turret);
		gun.gunpos = Hidden(Make("gunpos", 0, -2.5f, turret));
		gun.gun1 = Animated("barrel1", turret);
		gun.gun2 = Animated("barrel2", turret);
		gun.gun3 = Animated("barrel3", turret);
		gun.missileShield = Make("missileShield", 0, -3.5f, turret);
		var shields = new GameObject[5];
		for (int i = 0; i < 5; i++)
			shields[i] = Hidden(Body("Shield" + (i + 1), "shield", 0, -2.5f, gun.missileShield));
		gun.rockets3 = Make("rockets3", 0, -3.5f, turret);
		gun.Defenserz = dome;
		GameObject bullet = Shot("bullet", "50calbullet");
		GameObject rocket = Shot("rocket", "missile2");
		gun.bullet = bullet.rigidbody2D;
		gun.rocketSmall = Shot("rocketSmall", "missile1").rigidbody2D;
		gun.rocket = rocket.rigidbody2D;
		gun.rocketbig = Shot("rocketbig", "missile2").rigidbody2D;

		shieldSelector selector = Script<shieldSelector>(Make("shieldSelector", 0, -3.5f));
		selector.Shield1 = shields[0];
		selector.Shield2 = shields[1];
		selector.Shield3 = shields[2];
		selector.Shield4 = shields[3];
		selector.Shield5 = shields[4];

		Button<gunChooser>("rightGun", 7, -4).defenser = dome;
		Button<gunChooser>("leftGun", -7, -4).defenser = dome;

		GameObject rig = Make("extraGunz", 0, -3);
		extraGunzScripts extra = Script<extraGunzScripts>(rig);
		extra.defenzer = dome;
		extra.gun1 = Animated("extraGun1", rig);
		extra.gun2 = Animated("extraGun2", rig);
		extra.gun25 = Animated("extraGun25", rig);
		extra.gun3 = Animated("extraGun3", rig);
		extra.gun4 = Animated("extraGun4", rig);
		extra.shield5 = Body("shield5", "shield", 0, -2, rig);
		// three pairs of points: up, up and left, up and right
		extra.shootPos1 = Make("shootPos1", 0, -3, rig);
		extra.shootPos2 = Make("shootPos2", 0, -2, rig);
		extra.shootPos3 = Make("shootPos3", 0, -3, rig);
		extra.shootPos4 = Make("shootPos4", -1, -2, rig);
		extra.shootPos5 = Make("shootPos5", 0, -3, rig);
		extra.shootPos6 = Make("shootPos6", 1, -2, rig);
		extra.rocket = rocket.rigidbody2D;
		extra.bullet = bullet.rigidbody2D;
		extra.spiked_ball = Shot("spiked_ball", "missile2").rigidbody2D;

		Defenser defenser = Script<Defenser>(dome);
		defenser.shield = gun.missileShield;
		defenser.launcher = turret;
		defenser.bottom = Make("bottom", 0, -4.5f);
		defenser.onPos = Make("onPos", -7, -2);
		defenser.offPos = Make("offPos", -7, -6);
		defenser.gun1 = Pictured("badge1", -7, -6);
		defenser.gun2 = Pictured("badge2", -7, -6);
		defenser.gun3 = Pictured("badge3", -7, -6);
		defenser.gun4 = Pictured("badge4", -7, -6);
		defenser.gun5 = Pictured("badge5", -7, -6);
		defenser.gameEnd = Hidden(Make("gameEnd", 0, 0));
		defenser.star1 = Pictured("star1", -2, 2, defenser.gameEnd);
		defenser.star2 = Pictured("star2", 0, 2, defenser.gameEnd);
		defenser.star3 = Pictured("star3", 2, 2, defenser.gameEnd);
		for (int i = 1; i <= 5; i++)
			Button<flagScript>("flag_" + i, 2 * i - 6, 4).transform.parent = defenser.gameEnd.transform;
		defenser.IMrect = Hidden(Make("IMrect", 0, 3));
		defenser.pointsTable = Make("pointsTable", 6, 4);
		defenser.extraGunz = rig;

		icemaker spawner = Script<icemaker>(Make("icemaker", 0, 5));
		GameObject missile = Missile("missile");
		GameObject tankMissile = Missile("tankMissile");
		GameObject points = Hidden(Pictured("PointsFly", 0, 0));
		points.tag = "pointsfly";
		Script<killme>(points);
		spawner.soldier = Enemy("soldier", "left_soldier", missile, tankMissile, points);
		spawner.jet = Enemy("jet", "left_jet", missile, tankMissile, points);
		spawner.fast_jet = Enemy("fast_jet", "fast_jet", missile, tankMissile, points);
		spawner.helicopter = Enemy("helicopter", "left_heli", missile, tankMissile, points);
		spawner.jeep = Enemy("jeep", "left_jeep", missile, tankMissile, points);
		spawner.tank = Enemy("tank", "left_tank", missile, tankMissile, points);

		spawner.wasp = Hidden(Body("wasp", "wasp", 0, 5));
		wasp_flying wasp = Script<wasp_flying>(spawner.wasp);
		wasp.pos1 = Hidden(Make("pos1", 0, 4.5f, spawner.wasp));
		wasp.Rocket = missile;
		wasp.PointsFly = points;

		spawner.parachut = Hidden(Body("parachute", "parachut", 0, 0));
		GameObject orb = Pictured("orb", 0, -1, spawner.parachut);
		orb.AddComponent<Animator>();
		orb.AddComponent<AudioSource>();
		orb.AddComponent<Collider2D>();
		Script<killme>(orb);
		Script<parachutFly>(spawner.parachut).orb = orb;
		Script<killme>(spawner.parachut);

		Make("ground", 0, -5, null, "ground").AddComponent<Collider2D>();
		Make("sideBoundary", 11, 0, null, "sideBoundary").AddComponent<Collider2D>();
		Make("sideBoundary", -11, 0, null, "sideBoundary").AddComponent<Collider2D>();
	}

	static GameObject Make(string name, float x, float y, GameObject parent = null, string tag = "Untagged") {
		var go = new GameObject(name) { tag = tag };
		go.transform.position = new Vector3(x, y, 0);
		go.transform.parent = parent?.transform;
		return go;
	}

	static GameObject Hidden(GameObject go) {
		go.SetActive(false);
		return go;
	}

	static GameObject Pictured(string name, float x, float y, GameObject parent = null) {
		GameObject go = Make(name, x, y, parent);
		go.AddComponent<SpriteRenderer>().sprite = new Sprite { name = name };
		return go;
	}

	static GameObject Animated(string name, GameObject parent) {
		GameObject go = Make(name, parent.transform.position.x, parent.transform.position.y, parent);
		go.AddComponent<Animator>();
		return go;
	}

	/// <summary>
	/// An object that the scripts hit, shoot, catch or blow up, with all that they reach for on it.
	/// </summary>
	static GameObject Body(string name, string tag, float x, float y, GameObject parent = null) {
		GameObject go = Pictured(name, x, y, parent);
		go.tag = tag;
		go.AddComponent<Animator>();
		go.AddComponent<AudioSource>();
		go.AddComponent<Rigidbody2D>();
		go.AddComponent<Collider2D>();
		return go;
	}

	/// <summary>
	/// A clickable object with a sprite and a sound source.
	/// </summary>
	static T Button<T>(string name, float x, float y) where T : MonoBehaviour, new() {
		GameObject go = Pictured(name, x, y);
		go.AddComponent<AudioSource>();
		go.AddComponent<Collider2D>();
		return Script<T>(go);
	}

	/// <summary>
	/// A projectile prefab of the player's.
	/// </summary>
	static GameObject Shot(string name, string tag) {
		GameObject go = Hidden(Body(name, tag, 0, -2.5f));
		Script<killme>(go);
		return go;
	}

	/// <summary>
	/// An enemy missile prefab, homing on the dome.
	/// </summary>
	static GameObject Missile(string name) {
		GameObject go = Hidden(Body(name, "enemyMissile", 0, 0));
		Script<killme>(go);
		seeker s = Script<seeker>(go);
		s.minRotationSpeed = 90;
		s.maxRotationSpeed = 180;
		return go;
	}

	static GameObject Enemy(string name, string tag, GameObject missile, GameObject tankMissile, GameObject points) {
		GameObject go = Hidden(Body(name, tag, 0, 0));
		enemy_behaviour e = Script<enemy_behaviour>(go);
		e.missile = missile;
		e.tankMissile = tankMissile;
		e.PointsFly = points;
		Script<killme>(go);
		return go;
	}

	/// <summary>
	/// Adds the script and fills each of its sprite, sound and font fields with a placeholder named
	/// after the field.
	/// </summary>
	static T Script<T>(GameObject go) where T : MonoBehaviour, new() {
		T script = go.AddComponent<T>();
		foreach (FieldInfo f in typeof(T).GetFields()) {
			if (f.FieldType == typeof(Sprite))
				f.SetValue(script, new Sprite { name = f.Name });
			else if (f.FieldType == typeof(AudioClip))
				f.SetValue(script, new AudioClip { name = f.Name });
			else if (f.FieldType == typeof(Font))
				f.SetValue(script, new Font { name = f.Name });
		}
		return script;
	}
}
