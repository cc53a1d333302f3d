/*
 * Drives the main menu through a Play session, using typed commands and clicks on rects read from
 * the menu object. Each test then checks the printed log, the lines of the last frame's screen,
 * the saved preferences and the menu's static fields. Every test opens its own Play with the saved
 * progress it needs, so preferences and statics start fresh. Out holds only what the latest Do
 * printed, so each log check must follow the command that prints it. Shows matches substrings, so
 * a short text such as bus_lock matches any line that contains it.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The main menu: jobs 1-8 of JOBS.md, then the rules they rest on.</summary>
public class MenuTests
{
	/// <summary>
	/// Points on the 1280×800 layout. In these tests BusNext raises main_menu.bus_no by one and
	/// BusPrev lowers it, and Route1 lands on the first route box while the routes are shown.
	/// </summary>
	const string BusNext = "click 1200 400", BusPrev = "click 66 391", Route1 = "click 250 390";

	[Fact]
	public void Route1IsReachedByClicksFromTheMenu()
	{
		using var p = new Play();
		// With no saved progress route 1 is still open, so the click loads scene r1l1 and sets
		// level_no to 1.
		p.Click(p.Menu.playR).Do(Route1, "frames 1");
		Assert.Contains("scene r1l1", p.Out);
		Assert.Equal(1, main_menu.level_no);
	}

	[Fact]
	public void MenuStartShowsTheSavedProgress()
	{
		using var p = new Play(mission_locker: 10, total_xp: 1234);
		Assert.Contains("log StartApp: ad loaded", p.Out);
		// These preferences are set after the start, so they are read on the first frame: th_ach
		// at 1 unlocks that achievement, while ist_ach, left unset, must print nothing.
		PlayerPrefs.SetInt("th_ach", 1);
		PlayerPrefs.SetString("Music", "yes");
		p.Do("frames 1");
		Assert.Contains("log Play Games: achievement th_ach unlocked", p.Out);
		Assert.DoesNotContain("ist_ach", p.Out);
		Assert.Contains("log AdMob: interstitial loaded and shown", p.Out);
		Assert.True(p.Shows("button music[music_off]"));
		// Going back from the routes opens the bus choice, where the saved XP and the rank for
		// mission_locker 10 are drawn.
		p.Click(p.Menu.playR).Do("back");
		Assert.True(p.Shows("label \"1234\""));
		Assert.True(p.Shows("label \"Expert\""));
		// With mission_locker 10 the second bus (bus_no 1) is open, so no lock is drawn and the go
		// button shows.
		p.Do(BusNext, "frames 1");
		Assert.Equal(1, main_menu.bus_no);
		Assert.False(p.Shows("bus_lock"));
		Assert.True(p.Shows("button go[go]"));
	}

	[Fact]
	public void MusicButtonMutesAndTheChoiceHoldsOnTheNextStart()
	{
		using var p = new Play();
		p.Do("frames 1");
		Assert.True(p.Shows("button music[music_on]"));
		// The pref stores yes for muted, and the camera's AudioSource follows the static flag.
		p.Click(p.Menu.musicR).Do("frames 1");
		Assert.True(p.Shows("button music[music_off]"));
		Assert.Equal("yes", PlayerPrefs.GetString("Music"));
		Assert.True(GameManager.isMusicMute);
		Assert.True(Play.Find<AudioSource>("Main Camera").mute);

		// Restart resets the statics but keeps the preferences file, so the mute must come back
		// from the pref alone.
		p.Restart();
		p.Do("frames 1");
		Assert.True(GameManager.isMusicMute);
		Assert.True(Play.Find<AudioSource>("Main Camera").mute);
		p.Click(p.Menu.musicR).Do("frames 1");
		Assert.True(p.Shows("button music[music_on]"));
		Assert.Equal("no", PlayerPrefs.GetString("Music"));
		Assert.False(Play.Find<AudioSource>("Main Camera").mute);
	}

	[Fact]
	public void MoreGamesOpensTheStorePage()
	{
		using var p = new Play();
		p.Do("frames 1").Click(p.Menu.morefunR);
		// Only the start of the store address is checked.
		Assert.Contains("open https://play.google.com/store/apps/developer?id=", p.Out);
	}

	[Fact]
	public void InfoOpensAndBackClosesIt()
	{
		using var p = new Play();
		p.Do("frames 1").Click(p.Menu.infoR).Do("frames 1");
		Assert.True(p.Shows("texture info_screen"));
		Assert.False(p.Shows("button play"));
		p.Do("back", "frames 1");
		Assert.False(p.Shows("info_screen"));
		Assert.True(p.Shows("button play"));
	}

	[Fact]
	public void BusChoiceStepsThroughBusesAndOnlyAnOpenOneGoesOn()
	{
		using var p = new Play();
		// Sixty frames let the bus model slide into place, and the selected one must end with x
		// between 0.5 and 0.7.
		p.Click(p.Menu.playR).Do("back", BusNext, "frames 60");
		Assert.Equal(1, main_menu.bus_no);
		Assert.InRange(p.Menu.car2.transform.position.x, 0.5f, 0.7f);
		Assert.True(p.Shows("texture bus_lock"));
		Assert.True(p.Shows("label \"Expert\""));
		Assert.False(p.Shows("button go"));
		// A press at the screen centre on a locked bus leaves bus_selection on instead of moving
		// to the routes.
		p.Do("hold 640 400", "frames 1", "lift", "frames 1");
		Assert.True(p.Menu.bus_selection);

		p.Do(BusNext, "frames 1");
		Assert.Equal(2, main_menu.bus_no);
		Assert.True(p.Shows("label \"Elite\""));
		// bus_no 2 is the last bus, so no next arrow is drawn.
		Assert.False(p.Shows("button next"));
		// Two steps back from 2 reach bus 0, which is open even with no progress, so the same
		// press now opens the routes.
		p.Do(BusPrev, BusPrev, "frames 60");
		Assert.Equal(0, main_menu.bus_no);
		Assert.InRange(p.Menu.car1.transform.position.x, 0.5f, 0.7f);
		p.Do("hold 640 400", "frames 1", "lift", "frames 1");
		Assert.True(p.Menu.route_selection);
		Assert.False(p.Menu.bus_selection);
	}

	[Fact]
	public void RouteChoiceScrollsAndLoadsTheOpenRouteWithTheSpinner()
	{
		using var p = new Play(mission_locker: 3);
		p.Click(p.Menu.playR);
		Assert.True(p.Shows("button level_box[level_box] 880 240"));
		// A drag of 100 points moves the list a whole page: the box at x 880 ends at 80, and a
		// lock texture now sits at 880.
		p.Do("hold 640 400", "drag -100 0", "lift", "frames 1");
		Assert.True(p.Shows("button level_box[level_box] 80 240"));
		Assert.True(p.Shows("texture route_lock1 880 240"));
		// For mission_locker 3 this click picks route 3. The banner hides and the loading texture
		// shows at once, and the spinner, turned 5 about its centre, and the scene line follow one
		// frame later.
		p.Do("click 650 390");
		Assert.Contains("log AdMob: banner hidden", p.Out);
		Assert.True(p.Shows("texture loading"));
		Assert.Equal(3, main_menu.level_no);
		p.Do("frames 1");
		Assert.True(p.Shows("turn 5 about 640 505"));
		Assert.True(p.Shows("texture spinner"));
		Assert.Contains("scene r1l3", p.Out);
	}

	[Fact]
	public void BackClosesBusChoiceThenRoutesThenInfoThenQuitsAfterAnAd()
	{
		using var p = new Play();
		p.Click(p.Menu.playR).Do("back");
		Assert.True(p.Menu.bus_selection);
		p.Do("back", "frames 1");
		Assert.False(p.Menu.bus_selection);
		Assert.True(p.Shows("button play"));
		p.Click(p.Menu.playR).Click(p.Menu.homeR).Click(p.Menu.infoR).Do("back", "frames 1");
		Assert.True(p.Shows("button play"));
		// At 110 frames the interstitial has been shown but the game has not quit yet; the quit
		// comes within the next ten frames.
		p.Do("back", "frames 110");
		Assert.Contains("log AdMob: interstitial loaded and shown", p.Out);
		Assert.False(Engine.quit);
		p.Do("frames 10");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void AdsRotateBetweenHeyzapAndStartApp()
	{
		using var p = new Play();
		p.Do("frames 1");
		HZInterstitialAd.available = true;
		// Five calls, one per showads. The first takes the ready interstitial and the second goes
		// to the other network. The third, with the video ready, takes the video. With nothing
		// ready, both later calls use the other network. Each show on that network is followed by
		// a reload, and ads_looper ends at 5, one per call.
		string log = p.Do("send menu showads", "send menu showads").Out;
		HZVideoAd.available = true;
		log += p.Do("send menu showads").Out;
		HZVideoAd.available = HZInterstitialAd.available = false;
		log += p.Do("send menu showads", "send menu showads").Out;
		Assert.Equal(new[] { "Heyzap: interstitial shown", "StartApp: ad shown", "StartApp: ad loaded", "Heyzap: video shown",
			"StartApp: ad shown", "StartApp: ad loaded", "StartApp: ad shown", "StartApp: ad loaded" },
			log.Split('\n').Where(l => l.StartsWith("log ")).Select(l => l.Substring(4).TrimEnd()));
		Assert.Equal(5, main_menu.ads_looper);
	}

	/// <summary>
	/// Each row sits at an edge of a band: the rank changes at 4, 10, 17 and 21, the second bus
	/// opens at 10 and the third at 21.
	/// </summary>
	[Theory]
	[InlineData(3, "Newbie", false, false)]
	[InlineData(4, "Mature", false, false)]
	[InlineData(9, "Mature", false, false)]
	[InlineData(10, "Expert", true, false)]
	[InlineData(16, "Expert", true, false)]
	[InlineData(17, "Master", true, false)]
	[InlineData(20, "Master", true, false)]
	[InlineData(21, "Elite", true, true)]
	public void RankBandsAndBusLocksAtTheirEdges(int locker, string rank, bool bus2, bool bus3)
	{
		using var p = new Play(mission_locker: locker);
		p.Click(p.Menu.playR).Do("back");
		Assert.True(p.Shows("label \"" + rank + "\""));
		p.Do(BusNext, "frames 1");
		Assert.Equal(!bus2, p.Shows("bus_lock"));
		p.Do(BusNext, "frames 1");
		Assert.Equal(!bus3, p.Shows("bus_lock"));
		// The third bus is selected here, so this press opens the routes only when that bus is
		// unlocked.
		p.Do("click 1135 745");
		Assert.Equal(bus3, p.Menu.route_selection);
	}

	[Fact]
	public void ALockedRouteDoesNotLoad()
	{
		using var p = new Play(mission_locker: 1);
		p.Click(p.Menu.playR);
		// With mission_locker 1 a lock is already drawn at 480 240, and the click on that route
		// must not start loading.
		Assert.True(p.Shows("texture route_lock1 480 240"));
		p.Do("click 650 390", "frames 2");
		Assert.False(p.Menu.loading);
		Assert.Equal(0, main_menu.level_no);
		Assert.DoesNotContain("scene", p.Out);
	}

	[Fact]
	public void Route60IsAtTheEndOfTheList()
	{
		using var p = new Play(mission_locker: 60);
		// The 9000-point drag overshoots the list, which must stop at its end, where route 60 sits
		// in a level_box3 at x 860.
		p.Click(p.Menu.playR).Do("hold 640 400", "drag -9000 0", "lift", "frames 1");
		Assert.True(p.Shows("button level_box3[level_box3] 860 240"));
		Assert.True(p.Shows("label \"Route 60\""));
		p.Do("click 1030 390", "frames 1");
		Assert.Contains("scene r1l60", p.Out);
	}
}
