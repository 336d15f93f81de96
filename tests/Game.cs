using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The game keeps its state in statics, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A game as at start-up, nothing saved, driven through the example's host as a user would.
/// </summary>
class Game {
	readonly Host host;

	/// <summary>
	/// What the last Run printed, a line each.
	/// </summary>
	public string[] Output { get; private set; } = new string[0];

	public bool Quit => host.Quit;

	/// <summary>
	/// The scripts' statics as the game starts, read before any test has run.
	/// </summary>
	static readonly (FieldInfo field, object value)[] start = typeof(Defenser).Assembly.GetTypes()
		.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
		.Where(f => !f.IsLiteral).Select(f => (f, f.GetValue(null))).ToArray();

	public Game() {
		PlayerPrefs.DeleteAll();
		foreach (var (field, value) in start)
			field.SetValue(null, value);
		host = new Host();
	}

	public Game Run(params string[] lines) {
		Output = lines.SelectMany(line => host.Run(line).Split('\n')).ToArray();
		Assert.DoesNotContain(Output, line => line.StartsWith("error") || line.StartsWith("no contact"));
		return this;
	}

	public bool Printed(string text) => Output.Any(line => line.Contains(text));

	/// <summary>
	/// From the world menu through the level menu into a battle; a later world is unlocked first.
	/// </summary>
	public Game Battle(int world, int level, params string[] buys) {
		if (world > 1)
			PlayerPrefs.SetInt("W" + (world - 1) + "L10S", 0);
		Run("click " + world, "click Next");
		Run(buys.Select(buy => "click " + buy).ToArray());
		return Run("click " + level, "wait 0.02");
	}

	/// <summary>
	/// Waits until a live, active object of that name is there and has started.
	/// </summary>
	public GameObject WaitFor(string name, float seconds = 60) {
		for (float waited = 0; Find(name) == null; waited += 0.1f) {
			Assert.True(waited < seconds, "no " + name + " came");
			Run("wait 0.1");
		}
		Run("wait 0.02");
		return Find(name);
	}

	/// <summary>
	/// Fires gun 1 straight up and hands the bullet to the target, then waits for the bullet to go.
	/// </summary>
	public Game Shoot(string target) => Run("touch 640 600", "wait 0.3", "trigger " + target + " bullet(Clone)", "wait 1");

	public static GameObject Find(string name) => GameObject.Find(name);

	public static GameObject[] All(string name) => Engine.Objects.Where(g => g.name == name).ToArray();
}
