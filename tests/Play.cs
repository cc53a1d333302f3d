// Test helper: a new start of the game through the example's scenes, as `dotnet run --project
// example` makes it, with its own PlayerPrefs file; commands are typed as a player would.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public sealed class Play : IDisposable
{
	readonly string prefs = Path.GetTempFileName();
	readonly StringWriter output = new StringWriter();
	Session session;

	/// <summary>A new start with the saved progress given.</summary>
	public Play(int mission_locker = 0, int total_xp = 0)
	{
		PlayerPrefs.path = prefs;
		PlayerPrefs.SetInt("mission_locker", mission_locker);
		PlayerPrefs.SetInt("total_xp", total_xp);
		Restart();
	}

	/// <summary>Starts the game again on the same progress, with its statics as a new process has them.</summary>
	public void Restart()
	{
		foreach (FieldInfo f in typeof(CarMain).Assembly.GetTypes().SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)))
			if (!f.IsLiteral && !f.IsInitOnly) f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
		HZVideoAd.available = HZInterstitialAd.available = false;
		output.GetStringBuilder().Clear();
		session = new Session(output);
		Out = output.ToString();
	}

	/// <summary>What the start or the last commands printed.</summary>
	public string Out { get; private set; }

	public Play Do(params string[] commands)
	{
		output.GetStringBuilder().Clear();
		foreach (string c in commands) session.Run(c);
		Out = output.ToString();
		Assert.DoesNotContain("log error", Out);
		return this;
	}

	/// <summary>Clicks the centre of a rect of the 1280×800 layout.</summary>
	public Play Click(Rect r) { return Do("click " + r.center.x + " " + r.center.y); }

	/// <summary>Whether a line of the last frame's screen holds the text.</summary>
	public bool Shows(string text) { return Engine.screen.Any(l => l.Contains(text)); }

	/// <summary>Loads a route with a bus, as the menu hands them on, and plays its first frame.</summary>
	public Play Level(int route, int bus = 0)
	{
		main_menu.level_no = route;
		main_menu.bus_no = bus;
		Application.LoadLevel("r1l" + route);
		return Do("frames 2");
	}

	public static T Find<T>(string name) where T : Component { return GameObject.Find(name).GetComponent<T>(); }

	public main_menu Menu { get { return Find<main_menu>("menu"); } }
	public CarMain Main { get { return Find<CarMain>("main"); } }

	public void Dispose() { File.Delete(prefs); }
}
