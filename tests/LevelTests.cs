/*
 * Plays whole levels through the Play harness. Each test opens a Play, sometimes with starting
 * mission_locker and total_xp, then enters a level through Level or the menu. It then feeds Do a
 * script of clicks, holds, drags, lifts, frame counts and fail, finish or send commands. Results
 * are read from the frame's screen lines through Shows, from the scene lines in Out, from
 * PlayerPrefs and from fields of components found by object name. Some tests set fields or call
 * CarMain directly to reach cases that input alone does not.
 */
using System.Globalization;
using UnityEngine;
using Xunit;

/// <summary>A level: jobs 9-17 of JOBS.md, then the rules they rest on.</summary>
public class LevelTests
{
	/// <summary>
	/// Each constant is one command for Do at a screen point in pixels; a hold stays pressed across
	/// frames until a later "lift".
	/// </summary>
	const string Accelerator = "hold 1120 660", Brake = "hold 960 700", Gear = "click 1170 260", Pause = "click 1229 41",
		Resume = "click 640 285", Restart = "click 640 385", ToMenu = "click 640 485", Next = "click 1139 718", Home = "click 141 718";

	/// <summary>
	/// Finds the CarControl on the object named bus plus n, so Bus(2) is bus2's.
	/// </summary>
	static CarControl Bus(int n) { return Play.Find<CarControl>("bus" + n); }

	[Fact]
	public void TheBusChosenInTheMenuIsDrivenAndTheOthersStandBraked()
	{
		using var p = new Play(mission_locker: 10);
		p.Click(p.Menu.playR).Do("back", "click 1200 400", "click 1135 745", "click 250 390", "frames 2", Accelerator, "frames 10");
		Assert.Contains("scene r1l1", p.Out);
		Assert.Same(Bus(2).transform, Play.Find<CameraControl>("Main Camera").Target);
		Assert.Same(Bus(2), Play.Find<CarTelemetry>("main").Target);
		Assert.True(Bus(2).motorInput > 0);
		foreach (int n in new[] { 1, 3 })
		{
			Assert.Equal(0, Bus(n).motorInput);
			Assert.Equal(1, Bus(n).brakeInput);
		}
		Assert.Equal(200, Play.Find<game_controller>("Player").level_xp);

		// A route with fewer buses than the chosen one drives its last bus.
		p.Main.Cars = new[] { Bus(1), Bus(2) };
		main_menu.bus_no = 2;
		// Awake runs again so CarMain picks from the new two-car array; bus_no 2 lies past its
		// end, and the last car, Bus(2), is expected.
		p.Main.Awake();
		Assert.Same(Bus(2), p.Main.getSelectedCar());
	}

	[Fact]
	public void WheelAndPedalsDriveTheBus()
	{
		using var p = new Play();
		p.Level(1).Do("hold 200 500", "drag 100 30", "lift", "frames 1");
		Assert.True(Bus(1).steerInput > 0);
		// Steering is the wheel angle divided by -300, so a wheel angle of -30 gives a steerInput
		// of 0.1; dragging right must therefore give a negative angle.
		Assert.Equal(rotating_gui_wheel.wheelAngle / -300f, Bus(1).steerInput);
		// The turn line prints the negated angle in the same invariant "0.#" format GUIUtility
		// uses, about the pivot 200 620.
		Assert.True(p.Shows("turn " + (-rotating_gui_wheel.wheelAngle).ToString("0.#", CultureInfo.InvariantCulture) + " about 200 620"));

		p.Do(Accelerator, "frames 30");
		float throttle = Bus(1).motorInput;
		// The throttle ramps while the pedal is held: after 30 frames it is between 0.2 and 0.9,
		// and after 30 more it is at least 0.1 higher. On lift, acc1 drops to 0.4, and motorInput
		// takes that value on the next frame.
		Assert.InRange(throttle, 0.2f, 0.9f);
		p.Do("frames 30");
		Assert.InRange(Bus(1).motorInput, throttle + 0.1f, 1f);
		p.Do("lift");
		Assert.Equal(0.4f, p.Main.acc1);
		p.Do("frames 1");
		Assert.Equal(0.4f, Bus(1).motorInput);

		p.Do(Brake, "frames 2");
		Assert.Equal(0, Bus(1).motorInput);
		Assert.Equal(1, Bus(1).brakeInput);
		p.Do("lift");

		Bus(1).rigidbody.velocity = new Vector3(0, 0, 10);
		p.Do("jump 2");
		Assert.Equal(1, Bus(1).handbrakeInput);
		// 10 m/s forward gives 10 × 3.6 = 36 km/h.
		Assert.Equal(36, p.Main.speed_main);
	}

	[Fact]
	public void APressedPedalShowsItsPressedLook()
	{
		using var p = new Play();
		p.Level(1).Do(Accelerator, "frames 20");
		Assert.True(p.Shows("guitexture accelerator_pressed"));
		Assert.InRange(Play.Find<Transform>("accelerator").localScale.x, 0.2f, 0.5f);
		p.Do("lift", "frames 1");
		Assert.True(p.Shows("guitexture accelerator 1060"));
		p.Do(Brake, "frames 1");
		Assert.True(p.Shows("guitexture brake_pressed"));
		Assert.True(Play.Find<Transform>("brake").localScale.x < 1);
	}

	[Fact]
	public void GearButtonReversesOnlyBelow5KmH()
	{
		using var p = new Play();
		p.Level(1).Do(Gear);
		Assert.Equal(-1, Bus(1).gearInput);
		Assert.True(Play.Find<Camera>("cam1").enabled);
		p.Do("frames 120");
		Assert.True(p.Shows("texture rear_view"));
		Assert.True(p.Shows("guitexture cam1_text"));
		Assert.True(p.Shows("texture gear_knob 1130.9 20"));

		// 2 m/s is 7.2 km/h, which is not under 5, so the bus stays in reverse. 1 m/s is 3.6 km/h,
		// so the gear goes forward and the rear camera goes off.
		Bus(1).rigidbody.velocity = new Vector3(0, 0, 2);
		p.Do(Gear);
		Assert.Equal(-1, Bus(1).gearInput);
		Bus(1).rigidbody.velocity = new Vector3(0, 0, 1);
		p.Do(Gear, "frames 1");
		Assert.Equal(1, Bus(1).gearInput);
		Assert.False(Play.Find<Camera>("cam1").enabled);
		Assert.False(p.Shows("rear_view"));
	}

	[Fact]
	public void PauseStopsTimeAndResumeRestartAndMenuWork()
	{
		using var p = new Play();
		p.Level(2).Do(Pause);
		Assert.Equal(0, Time.timeScale);
		Assert.False(p.Main.accelator.enabled);
		Assert.False(p.Main.circle.active);
		p.Do("frames 1");
		Assert.False(p.Shows("wheel"));
		Assert.True(p.Shows("button resume"));
		p.Do(Resume);
		Assert.Equal(1, Time.timeScale);
		Assert.True(p.Main.brake1.enabled);
		Assert.True(p.Main.circle.active);

		p.Do("back", Restart);
		Assert.Contains("scene r1l2", p.Out);
		Assert.Equal(1, Time.timeScale);
		p.Do(Pause, ToMenu);
		Assert.Contains("scene main_menu", p.Out);
	}

	[Fact]
	public void FailingShowsTheFailScreenAddsNoXpAndOffersTryAgainAndMenu()
	{
		using var p = new Play(mission_locker: 5, total_xp: 100);
		// Failing leaves total_xp at 100 and mission_locker at 5.
		p.Level(5).Do("fail", "frames 1");
		Assert.True(p.Shows("texture end_fail"));
		Assert.True(p.Shows("label \"Mature\""));
		Assert.True(p.Shows("label \"00\""));
		Assert.Equal(100, PlayerPrefs.GetInt("total_xp"));
		Assert.Equal(5, PlayerPrefs.GetInt("mission_locker"));
		p.Do(Next);
		Assert.Contains("scene r1l5", p.Out);
		p.Do("frames 1", "fail", "frames 1", Home);
		Assert.Contains("scene main_menu", p.Out);
	}

	[Fact]
	public void FinishingAddsXpUnlocksTheNextRouteAndTheMenuShowsIt()
	{
		using var p = new Play(mission_locker: 1);
		// Finishing route 1 adds 200 XP, raises the locker to 2 and sets ist_ach. A second finish
		// on route 2 adds 200 more, so the menu later shows 400.
		p.Click(p.Menu.playR).Do("click 250 390", "frames 2", "finish", "frames 1");
		Assert.Equal(200, PlayerPrefs.GetInt("total_xp"));
		Assert.Equal(2, PlayerPrefs.GetInt("mission_locker"));
		Assert.Equal(1, PlayerPrefs.GetInt("ist_ach"));
		Assert.True(p.Shows("label \"Newbie\""));
		Assert.True(p.Shows("label \"200\""));
		p.Do(Next);
		Assert.Contains("scene r1l2", p.Out);
		Assert.Equal(2, main_menu.level_no);

		p.Do("frames 1", "finish", "frames 1", Home, "frames 1");
		Assert.Contains("scene main_menu", p.Out);
		p.Click(p.Menu.playR);
		// The button line carries its style's look: the name, then the background texture in
		// brackets.
		Assert.True(p.Shows("button level_box[level_box] 880 240"));
		p.Do("back");
		Assert.True(p.Shows("label \"400\""));
	}

	[Fact]
	public void TheAiToggleHandsTheBusToItsExternalInput()
	{
		using var p = new Play();
		// With the AI toggle on, acc1 still follows the pedal, but motorInput stays 0.
		p.Level(1).Do("click 505 723", Accelerator, "frames 10");
		Assert.True(Play.Find<CarSettings>("bus1").externalInput);
		Assert.True(p.Shows("\"AI\" on"));
		Assert.True(p.Main.acc1 > 0);
		Assert.Equal(0, Bus(1).motorInput);
	}

	[Fact]
	public void SwitchCarWrapsAroundBrakingTheOldOneAndPointingTheCameras()
	{
		using var p = new Play();
		p.Level(1, bus: 2);
		// bus: 2 starts on bus3. SwitchCar 1 wraps to bus1, braking bus3 and aiming Target2 at
		// bus3's look-at point. SwitchCar -1 wraps back to bus3.
		p.Do("send main SwitchCar 1");
		var camera = Play.Find<CameraControl>("Main Camera");
		Assert.Same(Bus(1), p.Main.getSelectedCar());
		Assert.Same(Bus(1).transform, camera.Target);
		Assert.Same(Play.Find<CarCameras>("bus3").CameraLookAtPoint, camera.Target2);
		Assert.Equal(1, Bus(3).brakeInput);
		p.Do("send main SwitchCar -1");
		Assert.Same(Bus(3), p.Main.getSelectedCar());
		Assert.Equal(0, Bus(3).brakeInput);
		Assert.Equal(1, Bus(1).brakeInput);
	}

	/// <summary>
	/// 10 still gives 200 and 11 gives 300; XP then steps by 100 at 21, 31 and 41, and route 60
	/// gives 700.
	/// </summary>
	[Theory]
	[InlineData(10, 200)]
	[InlineData(11, 300)]
	[InlineData(21, 400)]
	[InlineData(31, 500)]
	[InlineData(41, 600)]
	[InlineData(60, 700)]
	public void LevelXpFollowsTheRouteNumber(int route, int xp)
	{
		using var p = new Play();
		p.Level(route);
		Assert.Equal(xp, Play.Find<game_controller>("Player").level_xp);
	}

	[Fact]
	public void InReverseThePedalsSwapRoles()
	{
		using var p = new Play();
		p.Level(1).Do(Gear, Accelerator, "frames 2");
		// In reverse the accelerator sets acc1 to -1 but drives the motor at 1, and the brake
		// gives full brake.
		Assert.Equal(-1, p.Main.acc1);
		Assert.Equal(1, Bus(1).motorInput);
		Assert.Equal(0, Bus(1).brakeInput);
		p.Do("lift");
		Assert.Equal(-0.1f, p.Main.acc1);
		p.Do(Brake, "frames 2");
		Assert.Equal(16, p.Main.acc1);
		Assert.Equal(0, Bus(1).motorInput);
		Assert.Equal(1, Bus(1).brakeInput);
	}

	[Fact]
	public void WithoutReverseRequiresStopTheDirectionFollowsTheSpeed()
	{
		using var p = new Play();
		p.Level(1);
		CarMain c = p.Main;
		c.reverseRequiresStop = false;
		CarControl bus = Bus(1);
		(float acc1, float speed, float motor, float brake)[] cases =
		{
			(-0.5f, 5, 0, 0.5f), (0.5f, 5, 0.5f, 0), (-0.5f, 0, 0.5f, 0), (0.5f, 0, 0.5f, 0), (0.1f, 0, 0, 0),
		};
		// Each case is acc1, speed in m/s, then the expected motor and brake. For example, -0.5
		// while moving at 5 brakes by 0.5, while -0.5 at rest drives at 0.5.
		foreach (var k in cases)
		{
			c.acc1 = k.acc1;
			bus.rigidbody.velocity = new Vector3(0, 0, k.speed);
			c.SendInput(bus);
			Assert.Equal((k.motor, k.brake), (bus.motorInput, bus.brakeInput));
		}
	}

	[Fact]
	public void MissionLockerOnlyGrowsAndXpAddsUp()
	{
		using var p = new Play(mission_locker: 10, total_xp: 1000);
		p.Level(3).Do("finish", "frames 1");
		// With the locker already at 10, finishing route 3 leaves the locker at 10 and adds 200 XP
		// to reach 1200.
		Assert.Equal(10, PlayerPrefs.GetInt("mission_locker"));
		Assert.Equal(1200, PlayerPrefs.GetInt("total_xp"));
		Assert.Equal(0, main_menu.bus_no);
		Assert.True(p.Shows("label \"Expert\""));
	}

	[Theory]
	[InlineData(9, 1)]
	[InlineData(19, 2)]
	public void FinishingRoutes9And19UnlocksTheNextBus(int route, int bus)
	{
		using var p = new Play(mission_locker: route);
		p.Level(route).Do("finish", "frames 1");
		Assert.Equal(bus, main_menu.bus_no);
	}

	[Theory]
	[InlineData(1, "ist_ach")]
	[InlineData(2, null)]
	[InlineData(3, "sec_ach")]
	[InlineData(9, "th_ach")]
	[InlineData(15, "for_ach")]
	[InlineData(20, "fiv_ach")]
	public void EachAchievementComesWithItsRoute(int route, string flag)
	{
		using var p = new Play(mission_locker: route);
		p.Level(route).Do("finish", "frames 1");
		// Only the route's own flag is set; route 2 sets none of the five.
		foreach (string f in new[] { "ist_ach", "sec_ach", "th_ach", "for_ach", "fiv_ach" })
			Assert.Equal(f == flag ? 1 : 0, PlayerPrefs.GetInt(f));
	}

	[Fact]
	public void Route60HasNoNext()
	{
		using var p = new Play(mission_locker: 60);
		p.Level(60).Do("finish", "frames 1", Next);
		Assert.False(p.Shows("button next"));
		Assert.True(p.Shows("label \"Elite\""));
		// The click where Next would be loads no scene.
		Assert.DoesNotContain("scene", p.Out);
	}

	[Fact]
	public void ALevelThatSucceededCannotFail()
	{
		using var p = new Play();
		p.Level(1).Do("finish", "fail", "frames 1");
		Assert.False(p.Main.level_fail);
		Assert.True(p.Shows("texture success"));
	}
}
