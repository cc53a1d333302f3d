/*
 * Runs the title scene's menu. Update animates the three vehicle models, the pulsing arrow
 * buttons, the route strip and the loading spinner each frame, while OnGUI draws whichever page
 * the flags bus_selection, route_selection, info_screen and is_dialogue select, and flips those
 * flags on clicks, taps and Escape. Saved progress under the PlayerPrefs key "mission_locker" is
 * read in Start to rank the player and unlock vehicles, and again on each OnGUI pass to unlock
 * route buttons. Picking a route stores its scene name and number, sets once so no second pick
 * starts, and loads that scene asynchronously behind a rotating spinner. The static fields bus_no,
 * level_no, scrolpos and ads_looper keep their values when the scene changes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using StartApp;
using UnityEngine;

[System.Serializable]
public class main_menu : MonoBehaviour
{
    /// <summary>
    /// Index of the chosen vehicle, kept in 0..2 by the next and previous arrows. Update slides
    /// car1, car2 or car3 to the front according to it. Being static, it outlives this component
    /// after a scene change.
    /// </summary>
    public static int bus_no = 0;

    public GameObject PlayServices;

    /// <summary>
    /// Scene objects whose x positions Update rewrites every frame to line up the vehicle chosen by
    /// bus_no. All three must be assigned, since Update reads each one without a check.
    /// </summary>
    public GameObject car1;
    public GameObject car2;
    public GameObject car3;

    /// <summary>
    /// Hit-tested against touch positions in screen pixels on the vehicle page; a touch that lifts
    /// while on it confirms the shown vehicle.
    /// </summary>
    public GUITexture bus_select;
    /// <summary>
    /// Current eased horizontal offset of the vehicle row; Update moves it 10% of the way toward
    /// bus_no * 29 each frame.
    /// </summary>
    private float next_pos = 0;

    public Texture2D loadingTexture;
    public float size = 70.0f;
    /// <summary>
    /// Spinner angle in degrees, grown by rotSpeed per second only while loading; OnGUI takes it
    /// modulo 360 before rotating.
    /// </summary>
    private float rotAngle = 0.0f;

    public float rotSpeed = 300.0f;


    /// <summary>
    /// Scene name read by load_level; every route button sets it before starting that coroutine.
    /// </summary>
    public string level_to_load;
    /// <summary>
    /// Set when a route button starts a load, so later clicks in the same scene start no second
    /// load; only Start resets it.
    /// </summary>
    private bool once = false;

    // Variable used for width
    private float width = 150; // start wide, shrink to min_width
    /// <summary>
    /// Pulses between min_height and max_height in Update, in the same way width does.
    /// </summary>
    private float height = 175;

    /// <summary>
    /// Pulse bounds for width and height. Update treats a value within 2 of a bound as having
    /// reached it, because Lerp only approaches its target and never lands on it.
    /// </summary>
    private float min_width = 100;
    private float max_width = 175;
    private float min_height = 125;
    private float max_height = 200;
    private bool flag_width = false; // track which phase of the cycle of width
    private bool flag_height = false;

    /// <summary>
    /// Size of the next-vehicle arrow, pulsed in Update only while the vehicle page is open. OnGUI
    /// uses it to size that button around a fixed centre.
    /// </summary>
    private float width1 = 60;
    private float height1 = 75;

    private float min_width1 = 45;
    private float max_width1 = 130;
    private float min_height1 = 60;
    private float max_height1 = 145;
    private bool flag_width1 = false; // track which phase of the cycle of width
    private bool flag_height1 = false;

    /// <summary>
    /// Size of the previous-vehicle arrow, pulsed and used the same way as width1 and height1.
    /// </summary>
    private float width2 = 60;
    private float height2 = 75;

    private float min_width2 = 45;
    private float max_width2 = 130;
    private float min_height2 = 60;
    private float max_height2 = 145;
    private bool flag_width2 = false; // track which phase of the cycle of width
    private bool flag_height2 = false;

    public GUISkin skin;

    /// <summary>
    /// Design canvas size; OnGUI divides the real screen size by these to build its scale matrix.
    /// </summary>
    private float native_width = 1280;
    private float native_height = 800;

    // 1st Page
    public Texture2D bg;

    public GUIStyle play;
    /// <summary>
    /// Public rects like this one are in 1280x800 canvas units and go through OnGUI's scale matrix,
    /// so the values set in the Inspector are the ones drawn.
    /// </summary>
    public Rect playR = new Rect(0, 0, 173, 194);

    public GUIStyle setting;
    public Rect settingR = new Rect(0, 0, 270, 70);

    public GUIStyle morefun;
    public Rect morefunR = new Rect(0, 0, 270, 70);

    public GUIStyle fb;
    public Rect fbR = new Rect(0, 0, 97, 94);

    public GUIStyle signin;
    public Rect signinR = new Rect(0, 0, 295, 75);

    public GUIStyle signedin;

    public GUIStyle leaderboard;
    public Rect leaderboardR = new Rect(0, 0, 82, 102);

    public GUIStyle ach;
    public Rect achR = new Rect(0, 0, 82, 102);

    public GUIStyle info;
    public Rect infoR = new Rect(0, 0, 50, 50);

    public bool on_main;
    public bool bus_selection = false;
    public bool route_selection = false;

    /// <summary>
    /// Number of the route picked on the route page, set from 1 to 60 together with level_to_load.
    /// Being static, it stays readable after the new scene has loaded.
    /// </summary>
    public static int level_no = 0;

    // 2nd Page
    public Texture2D bus_bg;

    public GUIStyle next;
    public Rect nextR = new Rect(0, 0, 87, 106);

    public GUIStyle prev;
    public Rect prevR = new Rect(0, 0, 87, 106);

    public GUIStyle home;
    public Rect homeR = new Rect(0, 0, 250, 70);

    public Texture2D xp;
    public Rect xpR = new Rect(0, 0, 250, 70);

    public GUIStyle go_bus_selection;
    public Rect go_bus_selectionR = new Rect(0, 0, 120, 70);

    public Rect next1R = new Rect(0, 0, 87, 106);
    public Rect prev1R = new Rect(0, 0, 87, 106);

    public Texture2D rank;
    public Rect rankR = new Rect(0, 0, 250, 70);

    // 3rd Page
    public GUIStyle level_box;
    public Rect level_boxR = new Rect(0, 0, 390, 323);
    public Rect level_boxR1 = new Rect(0, 0, 300, 250);

    public int max_route;
    /// <summary>
    /// Page index of the route strip. Update eases x toward next_route * 1200, and route buttons
    /// for routes 1 to 30 are drawn shifted left by x.
    /// </summary>
    private int next_route = 0;
    private float x = 0;

    public GUIStyle level_box1;
    public GUIStyle level_box2;
    public GUIStyle level_box3;

    /// <summary>
    /// Latched while a touch past its Began phase lies on bus_select. On the first OnGUI pass with
    /// no touches it is consumed to confirm the shown vehicle.
    /// </summary>
    private bool check = false;

    public GUIStyle test;
    public Rect testR = new Rect(0, 0, 100, 100);
    public Rect test1R = new Rect(80, 10, 275, 250);
    public float max_scroll_value;


    public Rect barRect = new Rect(0, 220, 1276, 375);
    public Rect insideViewRect = new Rect(0, 220, 1276, 375);
    /// <summary>
    /// viewRect is the visible window of the route scroll view, and insideViewRect is the content
    /// area passed to BeginScrollView; both are in canvas units.
    /// </summary>
    public Rect viewRect = new Rect(600, 400, 200, 200);
    public Touch touch;
    private GUIStyle scroll_style;
    public static Vector2 scrolpos = Vector2.zero; // Need this to preserve scrollbar position

    /// <summary>
    /// While true, Update turns the spinner and OnGUI draws only the loading screen; a route pick
    /// sets it.
    /// </summary>
    public bool loading = false;

    public Texture2D loading_tex;

    public Texture2D lock_tex1;
    public Texture2D lock_tex2;
    public Texture2D lock_tex3;
    public Texture2D lock_tex4;

    public GUIStyle music;
    public Rect musicR = new Rect(0, 0, 100, 100);
    /// <summary>
    /// True when the saved "Music" preference is "yes". The music button's normal look is swapped
    /// to its active style when true and to its focused style when false, so the button shows the
    /// mute state.
    /// </summary>
    public bool isMusicMute;

    public GUIStyle nextBtn;
    public Rect nextBtnR = new Rect(0, 0, 250, 70);

    /// <summary>
    /// Total XP read once in Start from "total_xp" and shown on the vehicle page.
    /// </summary>
    private int xp_label = 0;
    public Rect xp_labelR = new Rect(0, 0, 0, 0);

    private string rank_label;
    public Rect rank_labelR = new Rect(0, 0, 0, 0);

    /// <summary>
    /// Unlock flags for the second and third vehicles, set in Start from the rank band. Both gate
    /// the Continue button and the tap-to-confirm path on the vehicle page.
    /// </summary>
    private bool bus2_allow = false;
    private bool bus3_allow = false;
    public Texture2D lock_tex;
    public Rect lock_texR = new Rect(0, 0, 100, 100);
    public Rect locked_label = new Rect(0, 0, 0, 0);
    public Texture2D info_tex;
    /// <summary>
    /// Info page flag. While it is true the main page is not drawn, and Escape clears it.
    /// </summary>
    private bool info_screen = false;
    /// <summary>
    /// When true, every OnGUI pass quits the app once HZVideoAd.isAvailable reports no video.
    /// </summary>
    private bool ad_shown = false;
    public GoogleMobileAdsDemoScript ad_mob;
   
    public Texture2D dialogue;
    public Rect dialogueR = new Rect(0, 0, 0, 0);

    public GUIStyle yes;
    public Rect yesR = new Rect(0, 0, 0, 0);

    public GUIStyle no;
    public Rect noR = new Rect(0, 0, 0, 0);

    /// <summary>
    /// Counts showads calls; its parity picks which ad path runs. Being static, it keeps counting
    /// across scene loads.
    /// </summary>
    public static int ads_looper = 0;
    private bool is_dialogue = false;
    /// <summary>
    /// Forces landscape orientation before any Start method runs.
    /// </summary>
    public void Awake () {
        Screen.orientation = ScreenOrientation.LandscapeLeft;
    }

    /// <summary>
    /// Requests an ad through StartAppWrapper each time this component is enabled, so one can be
    /// loaded before it is shown.
    /// </summary>
    public void OnEnable()
    {
        StartAppWrapper.loadAd();
    }

    /// <summary>
    /// Reads the saved preferences into the menu state before the first OnGUI pass, and resets once
    /// so route buttons work again after returning to this scene.
    /// </summary>
    public void Start()
    {
        // Keeps the device screen from dimming while the menu is shown.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        once = false;


        // A missing key reads as an empty string, which fails this test, so a fresh install starts
        // unmuted.
        if (PlayerPrefs.GetString("Music") == "yes")
        {
            this.isMusicMute = true;
            this.music.normal = this.music.active;
        }
        else
        {
            this.isMusicMute = false;
            this.music.normal = this.music.focused;
        }

        // Shown as-is; the rank and unlocks below do not depend on it.
        this.xp_label = PlayerPrefs.GetInt("total_xp");
        int level_locked = PlayerPrefs.GetInt("mission_locker");
        // Rank comes from "mission_locker", the same key that unlocks routes in OnGUI, not from
        // "total_xp". Bands: 0-3 Newbie, 4-9 Mature, 10-16 Expert (bus 2), 17-20 Master (bus 2),
        // 21 and up Elite (buses 2 and 3). A missing key reads as 0, so a fresh install is Newbie
        // with only bus 1.
        if (level_locked <= 3)
        {
            rank_label = "Newbie";
        }
        else if (level_locked <= 9)
        {
            rank_label = "Mature";
        }
        else if (level_locked <= 16)
        {
            bus2_allow = true;
            rank_label = "Expert";
        }
        else if (level_locked <= 20)
        {
            bus2_allow = true;
            rank_label = "Master";
        }
        else
        {
            bus2_allow = true;
            bus3_allow = true;
            rank_label = "Elite";
        }

        // GameObject.Find returns null when no active object has this name, and the SendMessage
        // that follows would then throw. The scene therefore needs an active object named
        // PlayServices that has a receiver for unlock_ach.
        this.PlayServices = GameObject.Find("PlayServices");
        this.PlayServices.SendMessage("unlock_ach");

        // Attaches a component by its type name to a new empty object, so this relies on a script
        // named AdmobInterstitial being in the project.
        GameObject ads = new GameObject();
        ads.AddComponent("AdmobInterstitial");
    }

    /// <summary>
    /// Per frame: touch scrolling, vehicle slide, Escape navigation, route strip easing, spinner,
    /// then the button pulses.
    /// </summary>
    public void Update()
    {
        if (Input.touchCount > 0)
        {
            // Only the first touch drives the scroll. Dragging left moves the view right by four
            // times the finger distance; for example, a delta of -10 pixels adds 40 to scrolpos.x.
            this.touch = Input.touches[0];

            if (this.touch.phase == TouchPhase.Moved)
                scrolpos.x += this.touch.deltaPosition.x * -4; //or y for vertical          
        } //ends touchscreen input

        // Eases by 10% of the remaining gap per frame. For example, after bus_no changes from 0 to
        // 1 the target is 29, so next_pos runs 0, 2.9, 5.51 and so on with shrinking steps.
        if (this.next_pos != main_menu.bus_no * 29)
            this.next_pos = Mathf.Lerp(next_pos, main_menu.bus_no * 29, 0.1f);

        // The cars sit 29 units apart at 0.6, 29.6 and 58.6 minus next_pos, so the car matching
        // bus_no ends up near x = 0.6. For bus_no 2, car3 sits at 58.6 - 58 = 0.6 and car1 at
        // -57.4. Only x is rewritten; y and z keep their scene values.
        Vector3 pos1 = this.car1.transform.position;
        pos1.x = 0.6f - this.next_pos;
        this.car1.transform.position = pos1;

        Vector3 pos2 = this.car2.transform.position;
        pos2.x = 29.6f - this.next_pos;
        this.car2.transform.position = pos2;

        Vector3 pos3 = this.car3.transform.position;
        pos3.x = 58.6f - this.next_pos;
        this.car3.transform.position = pos3;

        // Escape backs out one page at a time, checking the page flags in this order of
        // precedence.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            if (this.bus_selection == true)
                this.bus_selection = false;
            else if (this.route_selection == true)
            {
                // From the route page Escape goes to the vehicle page, even when the Play button
                // opened routes directly from the main page.
                this.route_selection = false;
                this.bus_selection = true;
            }
            else if (this.info_screen == true)
                this.info_screen = false;
            else if (this.is_dialogue == true)
                this.is_dialogue = false;

            else
            {            
                // With no page open, Escape starts the delayed quit in showAdAndExit.
                this.showAdAndExit ();
            }
        }

        // Eases the route strip by 20% of the remaining distance per frame toward its page offset.
        if (this.x != (this.next_route * 1200))
            this.x = Mathf.Lerp(x, (this.next_route * 1200), 0.2f);
        if(this.loading == true)
            this.rotAngle += this.rotSpeed * Time.deltaTime;

        // Width pulse: while flag_width is false, the value moves 5% of the gap toward min_width
        // each frame, for example 150 to 147.5 on the first frame. Once it is within 2 of
        // min_width the flag turns true, and it grows toward max_width until it passes max_width -
        // 2, where the flag clears and shrinking starts again. Going from 102 to 173 takes about
        // 70 frames.
        if (!this.flag_width && this.width > min_width + 2) this.width = Mathf.Lerp(width, min_width, 0.05f);
        else this.width = Mathf.Lerp(this.width, max_width, 0.05f);
        if (this.width <= min_width + 2) this.flag_width = true;
        else if (this.width > max_width - 2 && this.flag_width == true) this.flag_width = false;
        // Height pulses with its own flag and bounds, so width and height do not stay in step.
        if (!this.flag_height && this.height > min_height + 2) this.height = Mathf.Lerp(height, min_height, 0.05f);
        else this.height = Mathf.Lerp(this.height, max_height, 0.05f);
        if (this.height <= min_height + 2) this.flag_height = true;
        else if (this.height > max_height - 2 && this.flag_height == true) this.flag_height = false;

        // Both arrow pulses run only while the vehicle page is open, and stay frozen at their last
        // values otherwise.
        if (this.bus_selection == true)
        {
            if (!this.flag_width1 && this.width1 > min_width1 + 2) this.width1 = Mathf.Lerp(width1, min_width1, 0.05f);
            else this.width1 = Mathf.Lerp(this.width1, max_width1, 0.05f);
            if (this.width1 <= min_width1 + 2) this.flag_width1 = true;
            else if (this.width1 > max_width1 - 2 && this.flag_width1 == true) this.flag_width1 = false;
            if (!this.flag_height1 && this.height1 > min_height1 + 2) this.height1 = Mathf.Lerp(height1, min_height1, 0.05f);
            else this.height1 = Mathf.Lerp(this.height1, max_height1, 0.05f);
            if (this.height1 <= min_height1 + 2) this.flag_height1 = true;
            else if (this.height1 > max_height1 - 2 && this.flag_height1 == true) this.flag_height1 = false;

            if (!this.flag_width2 && this.width2 > min_width2 + 2) this.width2 = Mathf.Lerp(width2, min_width2, 0.05f);
            else this.width2 = Mathf.Lerp(this.width2, max_width2, 0.05f);
            if (this.width2 <= min_width2 + 2) this.flag_width2 = true;
            else if (this.width2 > max_width2 - 2 && this.flag_width2 == true) this.flag_width2 = false;
            if (!this.flag_height2 && this.height2 > min_height2 + 2) this.height2 = Mathf.Lerp(height2, min_height2, 0.05f);
            else this.height2 = Mathf.Lerp(this.height2, max_height2, 0.05f);
            if (this.height2 <= min_height2 + 2) this.flag_height2 = true;
            else if (this.height2 > max_height2 - 2 && this.flag_height2 == true) this.flag_height2 = false;
        }
    }

    /// <summary>
    /// Immediate-mode GUI runs several times per frame, for layout, repaint and input events, so
    /// each GUI.Button call here both draws and reports clicks. The pages are not exclusive: the
    /// main page needs all four flags false, while the info, vehicle and route sections each draw
    /// whenever their own flag is set.
    /// </summary>
    public void OnGUI()
    {
        // The loading screen replaces all other GUI and sizes itself from Screen.width and
        // Screen.height directly.
        if (this.loading == true)
        {
            GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), this.loading_tex);

            // The pivot is 105 pixels below screen centre, and the spinner rect drawn next is
            // centred on that same point, so the spinner turns in place.
            Vector2 inPoint = new Vector2 (Screen.width / 2, Screen.height / 2 + 105);

            // RotateAroundPivot changes GUI.matrix, so everything drawn after it in this pass is
            // rotated as well.
            GUIUtility.RotateAroundPivot(this.rotAngle % 360, inPoint); 
            GUI.DrawTexture (new Rect ((Screen.width - this.size) / 2, (Screen.height - this.size) / 2 + 105, this.size, this.size), this.loadingTexture);

        }
        else
        {
            // All GUI below is laid out for a 1280x800 canvas and stretched to the screen. For
            // example, on 1920x1200 both factors are 1.5. On a different aspect ratio, x and y
            // stretch unequally.
            float scale_width = Screen.width / this.native_width;
            float scale_height = Screen.height / this.native_height;
            GUI.matrix = Matrix4x4.TRS (new Vector3 (0, 0, 0), Quaternion.identity, new Vector3 (scale_width, scale_height, 1));

            // The main page draws only when no other page flag is set.
            if (this.bus_selection == false && this.route_selection == false && this.info_screen == false && this.is_dialogue == false)
            {
                GUI.DrawTexture(new Rect(0, 0, 1280, 800), this.bg);

                // Play skips the vehicle page and opens the route page directly.
                if (GUI.Button(this.playR, string.Empty, this.play))
                {
                    // Camera.main is found by the MainCamera tag; each button here sends "Click"
                    // to it, so the scene needs an active tagged camera with a receiver for that
                    // message.
                    Camera.main.SendMessage("Click");
                    this.route_selection = true;
                }

                // Opens an external web page through the system's URL handler.
                if (GUI.Button(this.morefunR, string.Empty, this.morefun))
                {
                    Camera.main.SendMessage("Click");
                    Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
                }

                if (GUI.Button(this.infoR, string.Empty, this.info))
                {
                    Camera.main.SendMessage("Click");
                    this.info_screen = true;
                }

                // Toggles mute. It writes "yes" or "no" so that Start can restore the state, sets
                // GameManager.isMusicMute for code outside this menu, and swaps the button's look.
                if (GUI.Button(this.musicR, string.Empty, this.music))
                {
                    Camera.main.SendMessage("Click");
                    if (this.isMusicMute == false)
                    {
                        this.music.normal = this.music.active;
                        this.isMusicMute = true;
                        PlayerPrefs.SetString("Music", "yes");

                        GameManager.isMusicMute = true;
                    }
                    else
                    {
                        this.music.normal = this.music.focused;
                        this.isMusicMute = false;
                        PlayerPrefs.SetString("Music", "no");

                        GameManager.isMusicMute = false;    
                    }
                }
            }

            
            // Drawn over the full canvas with no close button; Escape clears info_screen.
            if (this.info_screen == true)
                GUI.DrawTexture(new Rect(0, 0, 1280, 800), this.info_tex);

            // Vehicle page: XP and rank readouts, lock overlays, arrow buttons, Home, Continue,
            // and tap-to-confirm on the model.
            if (this.bus_selection == true)
            {
                GUI.DrawTexture(this.xpR, this.xp);
                GUI.DrawTexture(this.rankR, this.rank);

                // customStyles is indexed by position, so the skin must hold at least eight custom
                // styles to cover indices 3, 4 and 7 used in this method.
                GUI.Label(this.xp_labelR, this.xp_label.ToString(), this.skin.customStyles[3]);
                GUI.Label(this.rank_labelR, this.rank_label, this.skin.customStyles[3]);

                // A locked vehicle shows the lock and the rank that unlocks it: Expert for the
                // second vehicle, Elite for the third.
                if (main_menu.bus_no == 1 && this.bus2_allow == false)
                {
                    GUI.DrawTexture(this.lock_texR, this.lock_tex);
                    GUI.Label(this.locked_label, "Expert", this.skin.customStyles[7]);
                }
                if (main_menu.bus_no == 2 && this.bus3_allow == false)
                {
                    GUI.DrawTexture(this.lock_texR, this.lock_tex);
                    GUI.Label(this.locked_label, "Elite", this.skin.customStyles[7]);
                }

                // The next arrow appears only below the last vehicle. Its rect keeps the centre
                // fixed at (1200, 400) while width1 and height1 pulse; with width1 = 130 the left
                // edge is 1110 + 25 = 1135.
                if (main_menu.bus_no < 2 && GUI.Button(new Rect(1110 + (90 - this.width1 / 2), 305 + (95 - this.height1 / 2), this.width1, this.height1), string.Empty, this.next))
                {                    
                    Camera.main.SendMessage("Click");
                    main_menu.bus_no++;
                    main_menu.bus_no = main_menu.bus_no % 3;
                }

                // The previous arrow appears only above the first vehicle and stays centred at
                // (66, 391) as width2 and height2 pulse.
                if (main_menu.bus_no > 0 && GUI.Button(new Rect(-24 + (90 - this.width2 / 2), 296 + (95 - this.height2 / 2), this.width2, this.height2), string.Empty, this.prev))
                {
                    Camera.main.SendMessage("Click");
                    // Decrements, with 0 wrapping to 2; the modulo keeps the result within 0..2.
                    if (main_menu.bus_no == 0)
                        main_menu.bus_no = 2;
                    else
                        main_menu.bus_no--;
                    main_menu.bus_no = main_menu.bus_no % 3;
                }

                // Home clears both selection flags, which returns to the main page.
                if (GUI.Button(this.homeR, string.Empty, this.home))
                {
                    Camera.main.SendMessage("Click");
                    this.bus_selection = false;
                    this.route_selection = false;
                }

                // Continue is offered only for the first vehicle or an unlocked one; the same test
                // guards the tap path below.
                if (main_menu.bus_no == 0 || (main_menu.bus_no == 1 && this.bus2_allow == true) || (main_menu.bus_no == 2 && this.bus3_allow == true))
                {

                    if (GUI.Button(this.nextBtnR, string.Empty, this.nextBtn))
                    {
                        Camera.main.SendMessage("Click");
                        this.bus_selection = false;
                        this.route_selection = true;
                    }
                }

                // Tap-to-confirm spans frames. While any finger is down past its Began phase over
                // bus_select, check is latched, and the next pass with no touches consumes it.
                if (Input.touchCount > 0)
                {
                    for (int i = 0; i < Input.touchCount; i++)
                    {
                        Touch t = Input.GetTouch(i);
                        if (t.phase != TouchPhase.Began)
                        {
                            // HitTest takes screen pixels, the same space as touch positions, not
                            // the scaled canvas units used for the GUI rects.
                            if (this.bus_select.HitTest(Input.GetTouch(i).position))
                                this.check = true;
                        }
                    }
                }
                else
                {
                    if (this.check == true)
                    {
                        this.check = false;
                        // A tap on a locked vehicle clears check without leaving the page.
                        if (main_menu.bus_no == 0 || (main_menu.bus_no == 1 && this.bus2_allow == true) || (main_menu.bus_no == 2 && this.bus3_allow == true))
                        {
                            this.bus_selection = false;
                            this.route_selection = true;
                        }
                    }
                }
            }

            // Route page: a horizontal scroll view of route buttons, each unlocked when
            // mission_locker is at least its number.
            if (this.route_selection == true)
            {
                GUI.DrawTexture(new Rect(0, 0, 1280, 800), this.bus_bg);
                if (GUI.Button(this.homeR, string.Empty, this.home))
                {
                    Camera.main.SendMessage("Click");
                    this.bus_selection = false;
                    this.route_selection = false;
                }

                this.scroll_style = this.skin.GetStyle("horizontalscrollbar");
                // Returns the new scroll position, which is written back to the static scrolpos so
                // that mouse drags and the touch scrolling from Update both carry over between
                // passes.
                scrolpos = GUI.BeginScrollView(this.viewRect, scrolpos, this.insideViewRect);

                // Read again on every pass, so progress saved elsewhere unlocks routes without
                // reloading this scene. A missing key reads as 0, which leaves only route 1 open.
                int level_locked = PlayerPrefs.GetInt("mission_locker");

                // level 1

                if (GUI.Button(new Rect(80 - x, 10, 340, 300), string.Empty, this.level_box) && once == false)
                {
                    // Each route click follows the same order: click sound, hide_ads to this
                    // object, then level_to_load set before the coroutine because load_level reads
                    // it. once is tested after GUI.Button, so the button is still drawn once a
                    // load has begun.
                    Camera.main.SendMessage("Click");
                    gameObject.SendMessage("hide_ads");
                    this.level_to_load = "r1l1";
                    this.loading = true;
                    StartCoroutine(this.load_level());
                    once = true;
                    main_menu.level_no = 1;
                }

                // level 2
                if (level_locked >= 2)
                {
                    // Routes 2 to 30 repeat this pattern in 400-unit steps from x = 80. A button
                    // goes at 80 + 400 * (n - 1) minus x when the route is unlocked; otherwise a
                    // lock texture is drawn at the unshifted position.
                    if (GUI.Button(new Rect(480 - x, 10, 340, 300), string.Empty, this.level_box) && once == false)
                    {
                        Camera.main.SendMessage("Click");
                        gameObject.SendMessage("hide_ads");
                        this.level_to_load = "r1l2";
                        this.loading = true;
                        StartCoroutine(this.load_level());
                        once = true;
                        main_menu.level_no = 2;
                    }
                }
                else
                    GUI.DrawTexture(new Rect(480, 10, 340, 300), this.lock_tex1);
                //level 3
                if (level_locked >= 3)
                {
                    if (GUI.Button(new Rect(880 - x, 10 + 0.6f, 340, 300), string.Empty, this.level_box) && once == false)
                    {
                        Camera.main.SendMessage("Click");
                        gameObject.SendMessage("hide_ads");
                        this.level_to_load = "r1l3";
                        this.loading = true;
                        StartCoroutine(this.load_level());
                        once = true;
                        main_menu.level_no = 3;
                    }
                }
                else
                    GUI.DrawTexture(new Rect(880, 10, 340, 300), this.lock_tex1);
                //level 4
                if (level_locked >= 4)
                {
                    if (GUI.Button(new Rect(1280 - x, 10 + 0.6f, 340, 300), string.Empty, this.level_box) && once == false)
                    {
                        Camera.main.SendMessage("Click");
                        gameObject.SendMessage("hide_ads");
                        this.level_to_load = "r1l4";
                        this.loading = true;
                        StartCoroutine(this.load_level());
                        once = true;
                        main_menu.level_no = 4;
                    }
                }
                else
                    GUI.DrawTexture(new Rect(1280, 10, 340, 300), this.lock_tex1);
                //level 5
                if (level_locked >= 5)
                {
                    if (GUI.Button(new Rect(1680 - x, 10 + 0.6f, 340, 300), string.Empty, this.level_box) && once == false)
                    {
                        Camera.main.SendMessage("Click");
                        gameObject.SendMessage("hide_ads");
                        this.level_to_load = "r1l5";
                        this.loading = true;
                        StartCoroutine(this.load_level());
                        once = true;
                        main_menu.level_no = 5;
                    }
                }
                else
                    GUI.DrawTexture(new Rect(1680, 10, 340, 300), this.lock_tex1);
                if (level_locked >= 6)
                {
                    if (GUI.Button(new Rect(2080 - x, 10 + 0.6f, 340, 300), string.Empty, this.level_box) && once == false)
                    {
                        Camera.main.SendMessage("Click");
                        gameObject.SendMessage("hide_ads");
                        this.level_to_load = "r1l6";
                        this.loading = true;
                        StartCoroutine(this.load_level());
                        once = true;
                        main_menu.level_no = 6;
                    }
                }
                else
                    GUI.DrawTexture(new Rect(2080, 10, 340, 300), this.lock_tex1);
                if (level_locked >= 7)
                {
                    if (GUI.Button(new Rect(2480 - x, 10 + 0.6f, 340, 300), string.Empty, this.level_box) && once == false)
                    {
                        Camera.main.SendMessage("Click");
                        gameObject.SendMessage("hide_ads");
                        this.level_to_load = "r1l7";
                        this.loading = true;
                        StartCoroutine(this.load_level());
                        once = true;
                        main_menu.level_no = 7;
                    }
                }
                else
                    GUI.DrawTexture(new Rect(2480, 10, 340, 300), this.lock_tex1);
                // Button look and lock texture change in bands. Styles: level_box for 1-7,
                // level_box1 for 8-14, level_box2 for 15-21, level_box3 from 22 on. Lock textures:
                // lock_tex1 for 2-7, lock_tex2 for 8-13, lock_tex3 for 14-21, lock_tex4 from 22
                // on.
                if (level_locked >= 8)
                {
                    if (GUI.Button(new Rect(2880 - x, 10 + 0.6f, 340, 300), string.Empty, this.level_box1) && once == false)
                    {
                        Camera.main.SendMessage("Click");
                        gameObject.SendMessage("hide_ads");
                        this.level_to_load = "r1l8";
                        this.loading = true;
                        StartCoroutine(this.load_level());
                        once = true;
                        main_menu.level_no = 8;
                    }
                }
                else
                    GUI.DrawTexture(new Rect(2880, 10, 340, 300), this.lock_tex2);
                if (level_locked >= 9)
                {
                    if (GUI.Button(new Rect(3280 - x, 10 + 0.6f, 340, 300), string.Empty, this.level_box1) && once == false)
                    {
                        Camera.main.SendMessage("Click");
                        gameObject.SendMessage("hide_ads");
                        this.level_to_load = "r1l9";
                        this.loading = true;
                        StartCoroutine(this.load_level());
                        once = true;
                        main_menu.level_no = 9;
                    }
                }
                else
                    GUI.DrawTexture(new Rect(3280, 10, 340, 300), this.lock_tex2);
                if (level_locked >= 10)
                {
                    if (GUI.Button(new Rect(3680 - x, 10 + 0.6f, 340, 300), string.Empty, this.level_box1) && once == false)
                    {
                        Camera.main.SendMessage("Click");
                        gameObject.SendMessage("hide_ads");
                        this.level_to_load = "r1l10";
                        this.loading = true;
                        StartCoroutine(this.load_level());
                        once = true;
                        main_menu.level_no = 10;
                    }
                }
                else
                    GUI.DrawTexture(new Rect(3680, 10, 340, 300), this.lock_tex2);
                if (level_locked >= 11)
                {
                    if (GUI.Button(new Rect(4080 - x, 10 + 0.6f, 340, 300), string.Empty, this.level_box1) && once == false)
                    {
                        Camera.main.SendMessage("Click");
                        gameObject.SendMessage("hide_ads");
                        this.level_to_load = "r1l11";
                        this.loading = true;
                        StartCoroutine(this.load_level());
                        once = true;
                        main_menu.level_no = 11;
                    }
                }
                else
                    GUI.DrawTexture(new Rect(4080, 10, 340, 300), this.lock_tex2);
                if (level_locked >= 12)
                {
                    if (GUI.Button(new Rect(4480 - x, 10 + 0.6f, 340, 300), string.Empty, this.level_box1) && once == false)
                    {
                        Camera.main.SendMessage("Click");
                        gameObject.SendMessage("hide_ads");
                        this.level_to_load = "r1l12";
                        this.loading = true;
                        StartCoroutine(this.load_level());
                        once = true;
                        main_menu.level_no = 12;
                    }
                }
                else
                    GUI.DrawTexture(new Rect(4480, 10, 340, 300), this.lock_tex2);
                if (level_locked >= 13)
                {
                    if (GUI.Button(new Rect(4880 - x, 10 + 0.6f, 340, 300), string.Empty, this.level_box1) && once == false)
                    {
                        Camera.main.SendMessage("Click");
                        gameObject.SendMessage("hide_ads");
                        this.level_to_load = "r1l13";
                        this.loading = true;
                        StartCoroutine(this.load_level());
                        once = true;
                        main_menu.level_no = 13;
                    }
                }
                else
                    GUI.DrawTexture(new Rect(4880, 10, 340, 300), this.lock_tex2);
                if (level_locked >= 14)
                {
                    if (GUI.Button(new Rect(5280 - x, 10 + 0.6f, 340, 300), string.Empty, this.level_box1) && once == false)
                    {
                        Camera.main.SendMessage("Click");
                        gameObject.SendMessage("hide_ads");
                        this.level_to_load = "r1l14";
                        this.loading = true;
                        StartCoroutine(this.load_level());
                        once = true;
                        main_menu.level_no = 14;
                    }
                }
                else
                    GUI.DrawTexture(new Rect(5280, 10, 340, 300), this.lock_tex3);
                if (level_locked >= 15)
                {
                    if (GUI.Button(new Rect(5680 - x, 10 + 0.6f, 340, 300), string.Empty, this.level_box2) && once == false)
                    {
                        Camera.main.SendMessage("Click");
                        gameObject.SendMessage("hide_ads");
                        this.level_to_load = "r1l15";
                        this.loading = true;
                        StartCoroutine(this.load_level());
                        once = true;
                        main_menu.level_no = 15;
                    }
                }
                else
                    GUI.DrawTexture(new Rect(5680, 10, 340, 300), this.lock_tex3);
                if (level_locked >= 16)
                {
                    if (GUI.Button(new Rect(6080 - x, 10 + 0.6f, 340, 300), string.Empty, this.level_box2) && once == false)
                    {
                        Camera.main.SendMessage("Click");
                        gameObject.SendMessage("hide_ads");
                        this.level_to_load = "r1l16";
                        this.loading = true;
                        StartCoroutine(this.load_level());
                        once = true;
                        main_menu.level_no = 16;
                    }
                }
                else
                    GUI.DrawTexture(new Rect(6080, 10, 340, 300), this.lock_tex3);
                if (level_locked >= 17)
                {
                    if (GUI.Button(new Rect(6480 - x, 10 + 0.6f, 340, 300), string.Empty, this.level_box2) && once == false)
                    {
                        Camera.main.SendMessage("Click");
                        gameObject.SendMessage("hide_ads");
                        this.level_to_load = "r1l17";
                        this.loading = true;
                        StartCoroutine(this.load_level());
                        once = true;
                        main_menu.level_no = 17;
                    }
                }
                else
                    GUI.DrawTexture(new Rect(6480, 10, 340, 300), this.lock_tex3);
                if (level_locked >= 18)
                {
                    if (GUI.Button(new Rect(6880 - x, 10 + 0.6f, 340, 300), string.Empty, this.level_box2) && once == false)
                    {
                        Camera.main.SendMessage("Click");
                        gameObject.SendMessage("hide_ads");
                        this.level_to_load = "r1l18";
                        this.loading = true;
                        StartCoroutine(this.load_level());
                        once = true;
                        main_menu.level_no = 18;
                    }
                }
                else
                    GUI.DrawTexture(new Rect(6880, 10, 340, 300), this.lock_tex3);
                if (level_locked >= 19)
                {
                    if (GUI.Button(new Rect(7280 - x, 10 + 0.6f, 340, 300), string.Empty, this.level_box2) && once == false)
                    {
                        Camera.main.SendMessage("Click");
                        gameObject.SendMessage("hide_ads");
                        this.level_to_load = "r1l19";
                        this.loading = true;
                        StartCoroutine(this.load_level());
                        once = true;
                        main_menu.level_no = 19;
                    }
                }
                else
                    GUI.DrawTexture(new Rect(7280, 10, 340, 300), this.lock_tex3);
                if (level_locked >= 20)
                {
                    if (GUI.Button(new Rect(7680 - x, 10 + 0.6f, 340, 300), string.Empty, this.level_box2) && once == false)
                    {
                        Camera.main.SendMessage("Click");
                        gameObject.SendMessage("hide_ads");
                        this.level_to_load = "r1l20";
                        this.loading = true;
                        StartCoroutine(this.load_level());
                        once = true;
                        main_menu.level_no = 20;
                    }
                }
                else
                    GUI.DrawTexture(new Rect(7680, 10, 340, 300), this.lock_tex3);
                if (level_locked >= 21)
                {
                    if (GUI.Button(new Rect(8080 - x, 10 + 0.6f, 340, 300), string.Empty, this.level_box2) && once == false)
                    {
                        Camera.main.SendMessage("Click");
                        gameObject.SendMessage("hide_ads");
                        this.level_to_load = "r1l21";
                        this.loading = true;
                        StartCoroutine(this.load_level());
                        once = true;
                        main_menu.level_no = 21;
                    }
                }
                else
                    GUI.DrawTexture(new Rect(8080, 10, 340, 300), this.lock_tex3);
                if (level_locked >= 22)
                {
                    if (GUI.Button(new Rect(8480 - x, 10 + 0.6f, 340, 300), string.Empty, this.level_box3) && once == false)
                    {
                        Camera.main.SendMessage("Click");
                        gameObject.SendMessage("hide_ads");
                        this.level_to_load = "r1l22";
                        this.loading = true;
                        StartCoroutine(this.load_level());
                        once = true;
                        main_menu.level_no = 22;
                    }
                }
                else
                    GUI.DrawTexture(new Rect(8480, 10, 340, 300), this.lock_tex4);
                if (level_locked >= 23)
                {
                    if (GUI.Button(new Rect(8880 - x, 10 + 0.6f, 340, 300), string.Empty, this.level_box3) && once == false)
                    {
                        Camera.main.SendMessage("Click");
                        gameObject.SendMessage("hide_ads");
                        this.level_to_load = "r1l23";
                        this.loading = true;
                        StartCoroutine(this.load_level());
                        once = true;
                        main_menu.level_no = 23;
                    }
                }
                else
                    GUI.DrawTexture(new Rect(8880, 10, 340, 300), this.lock_tex4);
                if (level_locked >= 24)
                {
                    if (GUI.Button(new Rect(9280 - x, 10 + 0.6f, 340, 300), string.Empty, this.level_box3) && once == false)
                    {
                        Camera.main.SendMessage("Click");
                        gameObject.SendMessage("hide_ads");
                        this.level_to_load = "r1l24";
                        this.loading = true;
                        StartCoroutine(this.load_level());
                        once = true;
                        main_menu.level_no = 24;
                    }
                }
                else
                    GUI.DrawTexture(new Rect(9280, 10, 340, 300), this.lock_tex4);
                if (level_locked >= 25)
                {
                    if (GUI.Button(new Rect(9680 - x, 10 + 0.6f, 340, 300), string.Empty, this.level_box3) && once == false)
                    {
                        Camera.main.SendMessage("Click");
                        gameObject.SendMessage("hide_ads");
                        this.level_to_load = "r1l25";
                        this.loading = true;
                        StartCoroutine(this.load_level());
                        once = true;
                        main_menu.level_no = 25;
                    }
                }
                else
                    GUI.DrawTexture(new Rect(9680, 10, 340, 300), this.lock_tex4);
                if (level_locked >= 26)
                {
                    if (GUI.Button(new Rect(10080 - x, 10 + 0.6f, 340, 300), string.Empty, this.level_box3) && once == false)
                    {
                        Camera.main.SendMessage("Click");
                        gameObject.SendMessage("hide_ads");
                        this.level_to_load = "r1l26";
                        this.loading = true;
                        StartCoroutine(this.load_level());
                        once = true;
                        main_menu.level_no = 26;
                    }
                }
                else
                    GUI.DrawTexture(new Rect(10080, 10, 340, 300), this.lock_tex4);
                if (level_locked >= 27)
                {
                    if (GUI.Button(new Rect(10480 - x, 10 + 0.6f, 340, 300), string.Empty, this.level_box3) && once == false)
                    {
                        Camera.main.SendMessage("Click");
                        gameObject.SendMessage("hide_ads");
                        this.level_to_load = "r1l27";
                        this.loading = true;
                        StartCoroutine(this.load_level());
                        once = true;
                        main_menu.level_no = 27;
                    }
                }
                else
                    GUI.DrawTexture(new Rect(10480, 10, 340, 300), this.lock_tex4);
                if (level_locked >= 28)
                {
                    if (GUI.Button(new Rect(10880 - x, 10 + 0.6f, 340, 300), string.Empty, this.level_box3) && once == false)
                    {
                        Camera.main.SendMessage("Click");
                        gameObject.SendMessage("hide_ads");
                        this.level_to_load = "r1l28";
                        this.loading = true;
                        StartCoroutine(this.load_level());
                        once = true;
                        main_menu.level_no = 28;
                    }
                }
                else
                    GUI.DrawTexture(new Rect(10880, 10, 340, 300), this.lock_tex4);
                if (level_locked >= 29)
                {
                    if (GUI.Button(new Rect(11280 - x, 10 + 0.6f, 340, 300), string.Empty, this.level_box3) && once == false)
                    {
                        Camera.main.SendMessage("Click");
                        gameObject.SendMessage("hide_ads");
                        this.level_to_load = "r1l29";
                        this.loading = true;
                        StartCoroutine(this.load_level());
                        once = true;
                        main_menu.level_no = 29;
                    }
                }
                else
                    GUI.DrawTexture(new Rect(11280, 10, 340, 300), this.lock_tex4);
                if (level_locked >= 30)
                {
                    if (GUI.Button(new Rect(11680 - x, 10 + 0.6f, 340, 300), string.Empty, this.level_box3) && once == false)
                    {
                        Camera.main.SendMessage("Click");
                        gameObject.SendMessage("hide_ads");
                        this.level_to_load = "r1l30";
                        this.loading = true;
                        StartCoroutine(this.load_level());
                        once = true;
                        main_menu.level_no = 30;
                    }
                }
                else
                    GUI.DrawTexture(new Rect(11680, 10, 340, 300), this.lock_tex4);

                // Routes 31 to 60 are built in a loop that keeps the 400-unit spacing: route 31
                // sits at 11680 + 400 = 12080 and route 60 at 23680.
                for (int level = 31; level <= 60; level++)
                {
                    if (level_locked >= level)
                    {
                        if (GUI.Button(new Rect(11680 + 400 * (level - 30), 10, 340, 300), string.Empty, this.level_box3) && once == false)
                        {
                            Camera.main.SendMessage("Click");
                            gameObject.SendMessage("hide_ads");
                            // The scene name is "r1l" followed by the route number, for example
                            // "r1l45".
                            this.level_to_load = "r1l" + level;
                            this.loading = true;
                            StartCoroutine(this.load_level());
                            once = true;
                            main_menu.level_no = level;
                        }
                    }
                    else
                        GUI.DrawTexture(new Rect(11680 + 400 * (level - 30), 10, 340, 300), this.lock_tex4);
                    // Each label sits 120 units right of its box's left edge, at y 2; route 31
                    // gets x = 11800 + 400 = 12200.
                    GUI.Label(new Rect(11800 + 400 * (level - 30), 2, 100, 100), "Route " + level, this.skin.customStyles[4]);
                }
                // Labels for routes 1 to 30 follow the same rule, at x = 200 + 400 * (n - 1).
                GUI.Label(new Rect(200, 2, 100, 100), "Route 1", this.skin.customStyles[4]);
                GUI.Label(new Rect(600, 2, 100, 100), "Route 2", this.skin.customStyles[4]);
                GUI.Label(new Rect(1000, 2, 100, 100), "Route 3", this.skin.customStyles[4]);
                GUI.Label(new Rect(1400, 2, 100, 100), "Route 4", this.skin.customStyles[4]);
                GUI.Label(new Rect(1800, 2, 100, 100), "Route 5", this.skin.customStyles[4]);
                GUI.Label(new Rect(2200, 2, 100, 100), "Route 6", this.skin.customStyles[4]);
                GUI.Label(new Rect(2600, 2, 100, 100), "Route 7", this.skin.customStyles[4]);
                GUI.Label(new Rect(3000, 2, 100, 100), "Route 8", this.skin.customStyles[4]);
                GUI.Label(new Rect(3400, 2, 100, 100), "Route 9", this.skin.customStyles[4]);
                GUI.Label(new Rect(3800, 2, 100, 100), "Route 10", this.skin.customStyles[4]);
                GUI.Label(new Rect(4200, 2, 100, 100), "Route 11", this.skin.customStyles[4]);
                GUI.Label(new Rect(4600, 2, 100, 100), "Route 12", this.skin.customStyles[4]);
                GUI.Label(new Rect(5000, 2, 100, 100), "Route 13", this.skin.customStyles[4]);
                GUI.Label(new Rect(5400, 2, 100, 100), "Route 14", this.skin.customStyles[4]);
                GUI.Label(new Rect(5800, 2, 100, 100), "Route 15", this.skin.customStyles[4]);
                GUI.Label(new Rect(6200, 2, 100, 100), "Route 16", this.skin.customStyles[4]);
                GUI.Label(new Rect(6600, 2, 100, 100), "Route 17", this.skin.customStyles[4]);
                GUI.Label(new Rect(7000, 2, 100, 100), "Route 18", this.skin.customStyles[4]);
                GUI.Label(new Rect(7400, 2, 100, 100), "Route 19", this.skin.customStyles[4]);
                GUI.Label(new Rect(7800, 2, 100, 100), "Route 20", this.skin.customStyles[4]);
                GUI.Label(new Rect(8200, 2, 100, 100), "Route 21", this.skin.customStyles[4]);
                GUI.Label(new Rect(8600, 2, 100, 100), "Route 22", this.skin.customStyles[4]);
                GUI.Label(new Rect(9000, 2, 100, 100), "Route 23", this.skin.customStyles[4]);
                GUI.Label(new Rect(9400, 2, 100, 100), "Route 24", this.skin.customStyles[4]);
                GUI.Label(new Rect(9800, 2, 100, 100), "Route 25", this.skin.customStyles[4]);
                GUI.Label(new Rect(10200, 2, 100, 100), "Route 26", this.skin.customStyles[4]);
                GUI.Label(new Rect(10600, 2, 100, 100), "Route 27", this.skin.customStyles[4]);
                GUI.Label(new Rect(11000, 2, 100, 100), "Route 28", this.skin.customStyles[4]);
                GUI.Label(new Rect(11400, 2, 100, 100), "Route 29", this.skin.customStyles[4]);
                GUI.Label(new Rect(11800, 2, 100, 100), "Route 30", this.skin.customStyles[4]);
                // Ends the scroll view begun above; everything drawn between the two calls is
                // clipped to viewRect.
                GUI.EndScrollView();

                // Drawn after the scroll view so it covers the route page on the same pass in
                // which a route is picked.
                if (this.loading == true)
                    GUI.DrawTexture(new Rect(0, 0, 1280, 800), this.loading_tex);
            }

            // This sits outside the page sections, so it is checked on every pass whichever page
            // is open.
            if (this.ad_shown == true && HZVideoAd.isAvailable(string.Empty) == false)
                Application.Quit();
        }
    }

    /// <summary>
    /// Yields the async load, so the coroutine ends when the scene has loaded; loading a scene this
    /// way replaces the current one, this menu included.
    /// </summary>
    public IEnumerator load_level()
    {
        // level_to_load must name a scene included in the build.
        yield return Application.LoadLevelAsync(this.level_to_load);
    }

    /// <summary>
    /// Picks an ad by the parity of ads_looper, which rises by one on every call. Even counts try a
    /// video, then an interstitial, then StartAppWrapper; odd counts go straight to
    /// StartAppWrapper. For example, calls with counts 0, 1 and 2 take the even, odd and even
    /// paths.
    /// </summary>
    public void showads()
    {
        if (ads_looper % 2 == 0)
        {
            if (HZVideoAd.isAvailable(string.Empty))
            {
                HZVideoAd.show(string.Empty);
            }
            else if (HZInterstitialAd.isAvailable(""))
            {
                HZInterstitialAd.show("");
            }
            else
            {
                // After showing through StartAppWrapper, a new ad is requested so that one can be
                // ready next time.
                StartAppWrapper.showAd();
                StartAppWrapper.loadAd();
            }
            main_menu.ads_looper++;
        }
        else
        {
            StartAppWrapper.showAd();
            main_menu.ads_looper++;
            StartAppWrapper.loadAd();
        }
    }

    /// <summary>
    /// Creates another ad object the same way Start does, then quits after the delay in WaitAdd;
    /// nothing here waits for the ad to close.
    /// </summary>
    public void showAdAndExit()
    {
        GameObject ads = new GameObject();
        ads.AddComponent("AdmobInterstitial");
        StartCoroutine(this.WaitAdd());
    }

    // Ads related
    public IEnumerator WaitAdd()
    {
        // WaitForSeconds counts scaled time, so this is two seconds at normal timeScale.
        // Application.Quit has no effect when running in the editor.
        yield return new WaitForSeconds(2);
        Application.Quit();
    }
}
