// The host's frame loop: typed commands become the next frames' clicks, touches, keys and messages,
// and after each command the last frame's screen, the world, what was logged and the scenes loaded
// are printed.
using System;
using System.Globalization;
using System.IO;
using UnityEngine;

public class Session
{
	readonly TextWriter output;
	Touch finger;
	bool down;
	int frame;

	/// <summary>Registers the scenes and loads main_menu, as the engine does at the start.</summary>
	public Session(TextWriter output)
	{
		this.output = output;
		Engine.Reset();
		Scenes.Register();
		Engine.Load("main_menu");
		Report();
	}

	/// <summary>Plays one command: click X Y, hold X Y, drag DX DY, lift, back, frames N, fail, finish,
	/// jump V, send OBJECT METHOD [N].</summary>
	public void Run(string command)
	{
		string[] words = command.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return;
		float a = words.Length > 1 ? Number(words[1]) : 0, b = words.Length > 2 ? Number(words[2]) : 0;
		int frames = 1;
		switch (words[0])
		{
			case "click":
				Engine.click = new Vector2(a, b);
				break;
			case "hold":
				finger = new Touch { position = new Vector2(a, Screen.height - b), phase = TouchPhase.Began };
				down = true;
				break;
			case "drag":
				if (!down) { output.WriteLine("no finger is down: hold first"); return; }
				finger.deltaPosition = new Vector2(a, -b);
				finger.position = finger.position + finger.deltaPosition;
				finger.phase = TouchPhase.Moved;
				break;
			case "lift":
				if (!down) { output.WriteLine("no finger is down"); return; }
				finger.phase = TouchPhase.Ended;
				break;
			case "back":
				Engine.KeyUp(KeyCode.Escape);
				break;
			case "frames":
				frames = (int)a;
				break;
			case "fail":
			case "finish":
				GameObject main = GameObject.FindGameObjectWithTag("main");
				if (main == null) { output.WriteLine("no level is loaded"); return; }
				if (words[0] == "fail") main.SendMessage("msg_rec");
				else ((CarMain)main.GetComponent("CarMain")).level_successful = true;
				break;
			case "jump":
				Engine.SetAxis("Jump", a);
				break;
			case "send":
				if (words.Length < 3) { output.WriteLine("send OBJECT METHOD [N]"); return; }
				GameObject target = GameObject.Find(words[1]);
				if (target == null) { output.WriteLine("no object " + words[1]); return; }
				if (words.Length > 3) target.SendMessage(words[2], (int)Number(words[3]));
				else target.SendMessage(words[2]);
				break;
			default:
				output.WriteLine("commands: click X Y, hold X Y, drag DX DY, lift, back, frames N, fail, finish, jump V, send OBJECT METHOD [N]");
				return;
		}
		for (int i = 0; i < frames && !Engine.quit; i++)
			Frame();
		Report();
	}

	void Frame()
	{
		if (down) Engine.SetTouches(finger);
		else Engine.SetTouches();
		Engine.Frame();
		frame++;
		if (finger.phase == TouchPhase.Ended) down = false;
		finger.phase = TouchPhase.Stationary;
		finger.deltaPosition = Vector2.zero;
	}

	/// <summary>The last frame's screen and world, then the log with repeated lines counted, then loads and exits.</summary>
	void Report()
	{
		output.WriteLine("-- frame " + frame);
		foreach (string line in Engine.screen)
			output.WriteLine(line);
		World();
		for (int i = 0; i < Engine.log.Count;)
		{
			int n = 1;
			while (i + n < Engine.log.Count && Engine.log[i + n] == Engine.log[i]) n++;
			output.WriteLine("log " + Engine.log[i] + (n > 1 ? " (x" + n + ")" : ""));
			i += n;
		}
		if (Engine.openedURL != null) output.WriteLine("open " + Engine.openedURL);
		foreach (string scene in Engine.loads)
			output.WriteLine("scene " + scene);
		if (Engine.quit) output.WriteLine("quit");
		Engine.log.Clear();
		Engine.loads.Clear();
		Engine.openedURL = null;
	}

	/// <summary>What the renderer and the mixer would show: the menu's buses, the level's buses and
	/// traffic, and the sound.</summary>
	void World()
	{
		GameObject main = GameObject.FindGameObjectWithTag("main");
		Transform driven = main == null ? null : ((CarMain)main.GetComponent("CarMain")).MainCamera.Target;
		foreach (GameObject o in Engine.objects)
		{
			if (!o.activeInHierarchy) continue;
			string at = o.name + " at " + V(o.transform.position);
			var menu = o.GetComponent<main_menu>();
			if (menu != null)
				foreach (GameObject car in new[] { menu.car1, menu.car2, menu.car3 })
					output.WriteLine(car.name + " at " + V(car.transform.position));
			var bus = o.GetComponent<CarControl>();
			if (bus != null)
				output.WriteLine(at + " motor " + F(bus.motorInput) + " brake " + F(bus.brakeInput) + " steer " + F(bus.steerInput)
					+ " handbrake " + F(bus.handbrakeInput) + " gear " + bus.gearInput + (o.transform == driven ? " driven" : "")
					+ (o.GetComponent<CarSettings>().externalInput ? " AI" : ""));
			var ai = o.GetComponent<carAI>();
			if (ai != null)
				output.WriteLine(at + " heading " + V(o.transform.forward) + " marker " + ai.currentWaypoint + " gear " + ai.CurrentGear
					+ " torque " + F(ai.FrontLeftWheel.motorTorque) + " " + F(ai.FrontRightWheel.motorTorque)
					+ " steer " + F(ai.FrontLeftWheel.steerAngle) + " " + F(ai.FrontRightWheel.steerAngle)
					+ " paint " + o.renderer.material.mainTexture.name);
			if (o.GetComponent<carAI_mine>() != null)
				output.WriteLine(at + " heading " + V(o.transform.forward) + " force " + V(o.rigidbody.relativeForce));
		}
		output.WriteLine("music " + (Camera.main.audio.mute ? "muted" : "playing") + ", listener " + (AudioListener.pause ? "paused" : "not paused"));
	}

	static string F(float f) { return (Math.Round(f, 2) + 0.0).ToString("0.00", CultureInfo.InvariantCulture); }

	static string V(Vector3 v) { return "(" + F(v.x) + ", " + F(v.y) + ", " + F(v.z) + ")"; }

	static float Number(string word)
	{
		float f;
		return float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out f) ? f : 0;
	}
}
