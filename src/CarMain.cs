/*
 * Drives the selected vehicle from on-screen touch controls and draws the HUD, gear lever, pause
 * menu and end-of-level screens. Awake picks the car from main_menu.bus_no and sets the level's XP
 * target from main_menu.level_no. Each frame, Update turns touches on the accelerator and brake
 * textures, plus the steering wheel angle, into acc and acc1. SendInput then maps those onto the
 * car's steer, motor, brake and handbrake inputs, while OnGUI reads the car's speed back into
 * speed_main. Once level_fail or level_successful is set, Update calls game_ends a single time to
 * save progress to PlayerPrefs, and OnGUI then shows the end screen.
 */
using UnityEngine;

[System.Serializable]
public class CarMain : MonoBehaviour
{
	public Texture2D handle;
	public Rect handleR = new Rect(0,0,150,150);                            
    public CarControl[] Cars;
    public int startupCar = 0;
	/// <summary>
	/// Index into Cars; Awake clamps it to the last index and SwitchCar wraps it around both ends.
	/// </summary>
	private int m_currentCar;
	
    public CameraControl MainCamera;
	/// <summary>
	/// Stays null until the first SelectCar call, so that call stores no secondary car.
	/// </summary>
	private CarControl m_Car = null;
	private CarTelemetry m_CarTelemetry;
	private CarSettings m_CarSettings;
    private CarCameras  m_CarCameras;
	private CarControl m_SecondaryCar;

	public Light MainLight;
	
    public bool reverseRequiresStop = true;
    public Rigidbody Payload;
	public float acc = 0.0f;

    public float slowTime = 0.25f;

    public int count = 0;
    public float i_x = 0.0f;
    public float i_y = 0.0f;

    public float p_x = 0.0f;
    public float p_y = 0.0f;

    public bool c_w =  false;
    public bool a_w =  false;
    public bool once =  false;

    public bool showHelp = false;
	public bool guiEnabled = true;
	public GUIStyle BigTextStyle;
	public GUIStyle TextStyle;			
	public GUIStyle BoxStyle;
					
	public GUISkin guiSkin;

    private bool m_bBrakeRelease = false;
    private bool m_bAccelRelease = false;
    /// <summary>
    /// In the reverseRequiresStop branch this is compared with the squared forward speed; in the
    /// other branch it is compared with the raw speed.
    /// </summary>
    private float GEARSPEEDMIN = 0.2f;

	/// <summary>
	/// Combined pedal value: positive values feed the forward input and negative values the
	/// backward input, each clamped to 0..1 in SendInput.
	/// </summary>
	public float acc1 = 0.0f;
	public bool acc_pressed = false;
	public bool brake_pressed = false;
	public bool flag = false;

public CarControl recent_car;
		public Vector2 from;
		public Vector2 to;
		
		public Texture2D forward;
		private Rect forwardR = new Rect(900,541,100,100);
		
		public Texture2D brake;
		private Rect brakeR = new Rect(897,665,100,100);
		
		public GUITexture accelator;
		public GUITexture brake1;
		
/// <summary>
/// OnGUI scales GUI.matrix by the screen size over these values, so every Rect in this class is
/// laid out for a 1280x800 screen.
/// </summary>
private float native_width = 1280;
private float native_height = 800;
		
public GUIStyle gear;            // gear
public Rect gearR = new Rect(0,0,100,100);
				
public int gear_no = 1;

public bool next_cam_pos = false;
public GUIStyle cam;
public Rect camR = new Rect(0,0,100,100);
public GameObject cam1;
public GameObject cam2;
public GUITexture cam1_text;
public GUITexture cam2_text;

			private GameObject city;
			private GameObject timebomb;

//xp
public GUISkin skin;
private GameObject player;
private game_controller xp_controller;
private int xp = 0;
public int this_level_xp = 0;
public Rect xp_labelR = new Rect(0,700,0,0);
/// <summary>
/// Starts large and shrinks toward 75 on the success screen, so the XP number animates down to
/// size.
/// </summary>
private float font_size = 500;
private bool level_checker = false;

public bool level_fail = false;
public bool level_successful = false;
public bool level_end = false;
public Texture2D end_tex;
public Texture2D end_fail_tex;
public Texture2D fail;
public Texture2D success;
public Rect failR = new Rect(0,0,  511, 57);

public int speed_main = 0;
		
//PAUSE AND PLAY PLAYER CONTROL
public Texture2D pause_bg;
public Rect pause_bgR= new Rect(0,0,661,457);
public GUIStyle pauseBtn;
public Rect pauseR = new Rect(0,0,79,62);
public bool showPause = false;
public bool pauseBtnCond = true;
public GUIStyle resumeBtn;
public Rect resumeBtnR = new Rect(0,0,250,70);
public GUIStyle restartBtn;
public Rect restartBtnR = new Rect(0,0,250,70);
public Rect MenuBtnR = new Rect(0,0,250,70);
public GUIStyle MenuBtn;

public GameObject circle;

public GUIStyle @base;
public Rect baseR = new Rect(0,0,81,283);
public Texture2D base_front;
public Rect base_frontR = new Rect(0,0,122,82);

/// <summary>
/// Holds 133 in forward gear and 279.4 in reverse; knob_y is the drawn position that eases toward
/// it.
/// </summary>
private float knob_target_y = 133;
private float knob_y = 143;
		
public bool brake_sound = false;
private Rect homeR = new Rect(16, 683.5f,250,70);

public GUIStyle tryagain;
public Rect tryagainR = new Rect(0,0,250,70);
public GUIStyle next;
public Rect nextR = new Rect(0,0,250,70);

public Texture2D rear_view;
public Rect rear_viewR = new Rect(0,0,447,205);

private string rank_label = "";
public Rect rank_labelR = new Rect(0,0,0,0);

public virtual CarControl getSelectedCar()
	{
		return Cars[m_currentCar];
	}


public virtual void Awake()
	{
		// The car index comes from the menu and is clamped down to the last car if it is too
		// large.
		m_currentCar = main_menu.bus_no;
		m_CarTelemetry = GetComponent(typeof(CarTelemetry)) as CarTelemetry;	// component containing useful information
		if(m_currentCar>=Cars.Length)
			m_currentCar = Cars.Length-1;
		Cars[m_currentCar].active = true;
		// DisableCar only hides fixed cameras, zeroes the motor and applies full brake; SelectCar
		// then re-enables the chosen car's cameras.
		for(var i=0; i<Cars.Length; i++)                                        // disable all cars
			DisableCar(Cars[i]);
		SelectCar(Cars[m_currentCar]);
		
		// Makes the gear style's normal look the same as its pressed look.
		gear.normal = gear.active;
		gear_no = 1;
		cam1 = GameObject.FindGameObjectWithTag("cam1");
		
		player = GameObject.FindGameObjectWithTag("Player");
		xp_controller = (game_controller)player.GetComponent("game_controller");

	city = GameObject.FindGameObjectWithTag("city");
	timebomb = GameObject.FindGameObjectWithTag("timebomb");

	knob_target_y = 133;
	// Each band of ten levels raises the target by 100: level 23 gives 400 and levels 51–60 give
	// 700. Levels above 60 keep the field's value.
	if(main_menu.level_no <= 10)
		this_level_xp = 200;
	else if(main_menu.level_no <= 20)
		this_level_xp = 300;
	else if(main_menu.level_no <= 30)
		this_level_xp = 400;
	else if(main_menu.level_no <= 40)
		this_level_xp = 500;
	else if(main_menu.level_no <= 50)
		this_level_xp = 600;
	else if(main_menu.level_no <= 60)
		this_level_xp = 700;
	}


public virtual void Start()
	{
		// -1 is SleepTimeout.NeverSleep, which keeps the screen on during play.
		Screen.sleepTimeout = -1;
        Screen.orientation = ScreenOrientation.LandscapeLeft;
	}
	
    public virtual void Update()
	{
		// level_end is set before game_ends is called, so later frames skip this block.
		if(level_fail == true || level_successful == true)
		if(level_end == false)
		{
			level_end = true;
			game_ends();
		}

		// Input is only pushed to the car when the AI toggle in OnGUI is off.
		if(m_CarSettings.externalInput == false)
			SendInput( m_Car );
			
			// Steering is the wheel angle divided by -300, so an angle of -150 gives 0.5.
			acc = rotating_gui_wheel.wheelAngle / (-300.0f);
			
			if(Input.touchCount > 0)
			{
			for(var i = 0; i < Input.touchCount; ++i)
			{
			if(accelator.HitTest(Input.GetTouch(i).position))
			{
			// Only a touch held still on the accelerator presses it; Began and Moved touches leave
			// acc1 unchanged.
			if(Input.GetTouch(i).phase == TouchPhase.Stationary)
			{
			if(Input.GetTouch(i).phase != TouchPhase.Moved)
			{
			acc_pressed = true;
			if(recent_car.gearInput >= 0)
			{
			// Eases toward full throttle; at 60 fps each frame closes about 1.5% of the gap, so
			// 0.4 becomes about 0.409.
			acc1 =  Mathf.Lerp(acc1, 1.0f, Time.deltaTime * 0.9f);
			}
			else if(recent_car.gearInput < 0)
			{
			acc1 = -1.0f;
			}
			}
			}
			else if(Input.GetTouch(i).phase == TouchPhase.Ended || Input.GetTouch(i).phase == TouchPhase.Canceled)
			{
			acc_pressed = false;
			if(recent_car.gearInput >= 0)
			{
			// Releasing the accelerator leaves 0.4 forward input, or 0.1 backward input in
			// reverse, rather than zero.
			acc1 = 0.4f;
			}
			else if(recent_car.gearInput < 0)
			{
			acc1 = -0.1f;
			}
			}
			}
			
			if(brake1.HitTest(Input.GetTouch(i).position))
			{
				
				// speed_main is in km/h and is computed in OnGUI, so this reads the previous GUI
				// pass.
				if(speed_main > 30)
					brake_sound = true;
					
			if(Input.GetTouch(i).phase == TouchPhase.Stationary)
			{
			if(Input.GetTouch(i).phase != TouchPhase.Moved)
			{
			brake_pressed = true;
			if(recent_car.gearInput > 0)
			{
				// -16 clamps to a backward input of 1 in SendInput. A gearInput of exactly 0
				// leaves acc1 unchanged.
				acc1 = -16;
			}
			else if(recent_car.gearInput < 0)
			{
			// In reverse gear, 16 becomes a forward input of 1, which SendInput treats as braking
			// when gearInput is negative.
			acc1 = 16;
			}
			}
			}
			else if(Input.GetTouch(i).phase == TouchPhase.Ended || Input.GetTouch(i).phase == TouchPhase.Canceled)
			{
			brake_pressed = false;
			acc1 = 0;
			brake_sound = false;
			}
			}
			}
			}
			else
			{
			// With no touches, every pedal state is cleared.
			acc1 = 0;
			brake_sound = false;
			acc_pressed = false;
			brake_pressed = false;
			}
			
			// Copied every frame so that game_ends uses the latest level XP.
			xp = xp_controller.level_xp;
	
	// knob_target_y only ever holds 133 or 279.4f, so exact comparison works; the gear knob's y
	// slides toward 279 in reverse and 132 in forward, stopping within a point of the end.
	if(knob_target_y == 279.4f && !(knob_y >= 278))
	{
		knob_y = Mathf.Lerp(knob_y, 279, Time.deltaTime * 0.3f);
	}
	
	if(knob_target_y == 133 && !(knob_y <= 134))
	{
		knob_y = Mathf.Lerp(knob_y, 132, Time.deltaTime * 0.3f);
	}
  }


public virtual void SwitchCar(int iDir)
	{
		// With fewer than two cars there is nothing to switch to.
		if(Cars.Length < 2)
			return;
		DisableCar(Cars[m_currentCar]);                                         // disable old car
		// Mathf.Sign returns 1 for zero, so iDir 0 moves to the next car.
		m_currentCar += (int)Mathf.Sign(iDir); 
		if(m_currentCar<0)
			m_currentCar = Cars.Length-1;
		else if(m_currentCar>=Cars.Length)
			m_currentCar = 0;
		SelectCar(Cars[m_currentCar]);                                          // select new car
	}
	
	
public virtual void DisableCar(CarControl Car)
	{
		// Assumes every car carries a CarCameras component.
		var cc = Car.GetComponent(typeof(CarCameras)) as CarCameras;
		cc.showFixedCams = false;
		Car.motorInput = 0;
		Car.brakeInput = 1.0f;
	}

public virtual void SelectCar(CarControl Car)
	{
		// select main Car
		if(m_Car)
		{
			// This must run before m_CarCameras is reassigned, because it reads the outgoing car's
			// look-at point.
			MainCamera.Target2 = m_CarCameras.CameraLookAtPoint;
			m_SecondaryCar = m_Car;
		}
		m_Car = Car;
		// Update and OnGUI read m_CarSettings, so SelectCar must run before either of them (Awake
		// does this).
		m_CarSettings = Car.GetComponent(typeof(CarSettings)) as CarSettings;
		m_CarCameras = Car.GetComponent(typeof(CarCameras)) as CarCameras;
		MainCamera.Target = m_Car.transform;
		m_CarCameras.showFixedCams = true;
		if(m_CarTelemetry)
			m_CarTelemetry.Target = Car;
	}

public virtual void SendInput(CarControl Car)
	{
		var steering = acc;
			// acc1 0.4 gives forward 0.4 and backward 0; acc1 -16 gives forward 0 and backward 1.
			var forward = Mathf.Clamp(acc1, 0.0f, 1.0f);
			var backward = -1 * Mathf.Clamp(acc1, -1.0f, -0.0f);
		
		var handbrake = Mathf.Clamp(Input.GetAxis("Jump"), 0, 1);
		var speed = Vector3.Dot(Car.rigidbody.velocity, Car.transform.forward);
        var speedL = Vector3.Dot(Car.rigidbody.velocity, Car.transform.right);
         var speedA = Car.rigidbody.angularVelocity.magnitude;
            
		// Squared, so a GEARSPEEDMIN of 0.2 means a forward speed below about 0.45 m/s.
		var AgainstMovingDirection = speed*speed; 
		var SidewaysDistortion = speedL*speedL;
        
		float motorForward = 0.0f;
		float brakes = 0.0f;
		
		if(reverseRequiresStop)
		{
			if(AgainstMovingDirection < GEARSPEEDMIN && forward == 0 && backward == 0)
				m_bBrakeRelease = true;
			if(Car.gearInput >= 0 && forward==0 || Car.gearInput < 0 && backward == 0)
				m_bAccelRelease = true;
			// In reverse gear the pedals swap roles: the backward input drives the motor and the
			// forward input brakes.
			if(Car.gearInput < 0)
			{
				motorForward = backward;
				brakes = forward;
			}
			else
			{
				motorForward = forward;
				brakes = backward;
			}
			if(brakes > 0)
				m_bBrakeRelease = false;
		}
		else
		{
			// If no branch below matches, motor and brakes both stay 0.
			if(speed > GEARSPEEDMIN)
			{
				motorForward = forward;
				brakes = backward;
			}
			else if(speed <= GEARSPEEDMIN && backward > GEARSPEEDMIN)
			{
				motorForward = backward;
				brakes = 0;
			}
			else if(forward > GEARSPEEDMIN && backward <= 0)
			{
				motorForward = forward;
				brakes = 0;
			}
		}
		
		Car.steerInput = steering;
		Car.motorInput = motorForward;
		Car.brakeInput = brakes;
		Car.handbrakeInput = handbrake;
    }

	/// <summary>
	/// Arguments are fractions of the screen; for example, x 0.25 on a 1280-wide screen gives 320.
	/// </summary>
	private Rect ScrRect(float x, float y, float wd, float ht)
	{
		return new Rect(x*Screen.width, y*Screen.height, wd*Screen.width, ht*Screen.height);
	}

	private void GUIBoxedText(Rect pos, string text, GUIStyle textStyle, Color textColor)
	{
		// The text colour is swapped and then restored, so the shared style is unchanged for later
		// draws.
		GUI.Box(pos, string.Empty);
		var tmp = textStyle.normal.textColor;
		textStyle.normal.textColor = textColor;
		GUI.Label(pos, text, textStyle);
		textStyle.normal.textColor = tmp;
	}
	
public virtual void OnGUI()
	{
		if(!guiEnabled)
        {
            return;
        }
		GUI.skin = guiSkin;
		var Car = getSelectedCar();
		recent_car = Car;  
		Rect rect = ScrRect(0.25f, 0.89f, 0.35f, 0.2f);
		if(m_CarSettings.HasExternalInput())
			m_CarSettings.externalInput = GUI.Toggle(new Rect(rect.x+160, rect.y+2, 50, 18), m_CarSettings.externalInput, "AI", guiSkin.button);
		
		// The speed is planar, ignoring vertical motion, and is converted from m/s to km/h, so 10
		// m/s shows as 36.
		var velocity = new Vector2(Vector3.Dot(Car.rigidbody.velocity,Car.transform.forward),Vector3.Dot(Car.rigidbody.velocity,Car.transform.right));
			speed_main = (int)(velocity.magnitude * 3.6f);
		
		var res_w = Screen.width / native_width;
		var res_h = Screen.height / native_height;
		// A 1920x1200 screen gives a scale of 1.5 on both axes.
		GUI.matrix = Matrix4x4.TRS (new Vector3(0,0,0), Quaternion.identity, new Vector3(res_w, res_h, 1));
		
				// The gear lever is only drawn while the bus has not arrived, the level is running
				// and the game is not paused.
				if(!controller.bus_arrive && !level_end && !showPause)
				{
				if(GUI.Button(baseR, string.Empty, @base))
				if(recent_car.gearInput >= 0 && !(speed_main > 4))
					{
					recent_car.rigidbody.velocity = Vector3.zero;
					cam1.camera.enabled = true;
					cam1_text.guiTexture.enabled = true;
					recent_car.gearInput = -1;
					gear_no = -1;
					knob_target_y = 279.4f;
					}
					else if(recent_car.gearInput < 0 && !(speed_main > 4))
					{
					recent_car.rigidbody.velocity = Vector3.zero;
					cam1.camera.enabled = false;
					cam1_text.guiTexture.enabled = false;
					recent_car.gearInput = 1;
					gear_no = 1;
					knob_target_y = 133;
					}
					
					// The knob is drawn every frame at knob_y, whether or not the lever was
					// pressed.
					GUI.DrawTexture(new Rect(1130.9f, knob_y, 80,52), base_front);
				}
				
				if(recent_car.gearInput < 0 && !level_end && !showPause)
				GUI.DrawTexture(rear_viewR, rear_view);
				
				if(level_end)
				{
					if(level_fail)
					{
						GUI.DrawTexture(new Rect(0,0,1280,800), end_fail_tex);
						GUI.Label(rank_labelR,rank_label,skin.customStyles[2]);
					// The font size is set after the rank label is drawn with the same style, so
					// the rank label uses the size left over from the previous frame.
					skin.customStyles[2].fontSize = 75;
					GUI.Label(xp_labelR,"00",skin.customStyles[2]);
					GUI.DrawTexture(failR, fail);
					
					if(GUI.Button(tryagainR,string.Empty, tryagain))
					{	
						Camera.main.SendMessage("Click");
						AudioListener.pause = false;
		                Application.LoadLevel(Application.loadedLevel);
					}
					if (GUI.Button(homeR,string.Empty, MenuBtn))
					{
						Camera.main.SendMessage("Click");
						AudioListener.pause = false;
					    Application.LoadLevel("main_menu");
					}
					
					}
					else if(level_successful)
					{
					    AudioListener.pause = false;
				    
					GUI.DrawTexture(new Rect(0,0,1280,800), end_tex);
					GUI.Label(rank_labelR,rank_label,skin.customStyles[2]);
					// With a factor of 0.05×deltaTime the shrink takes many seconds.
					font_size = Mathf.Lerp(font_size, 75, Time.deltaTime * 0.05f);

					skin.customStyles[2].fontSize = (int)font_size;

					if(xp > 0)
					GUI.Label(xp_labelR,xp.ToString(),skin.customStyles[2]);
					else
					GUI.Label(xp_labelR,"00",skin.customStyles[2]);
					
					GUI.DrawTexture(failR, success);
					
					// Level 60 has no next button; level_checker blocks a second load. Scene names
					// are "r1l" plus the number, e.g. "r1l12".
					if(main_menu.level_no != 60 && GUI.Button(nextR, string.Empty, next) && !level_checker)
					{
						Camera.main.SendMessage("Click");
						level_checker = true;
		                int next_level = (main_menu.level_no+1);
		                main_menu.level_no = next_level;
		                Application.LoadLevel("r1l"+next_level);
					}
					if (GUI.Button(homeR,string.Empty, MenuBtn))
					{
						Camera.main.SendMessage("Click");
						AudioListener.pause = false;
					    Application.LoadLevel("main_menu");
					}
					}
					
				}
					
					// The pause menu opens from the button or the Escape key. It freezes time and
					// audio and hides the touch controls.
					if(pauseBtnCond && !level_end && (GUI.Button(pauseR, string.Empty, pauseBtn) || Input.GetKeyUp(KeyCode.Escape)))
					{
						Camera.main.SendMessage("Click");
						brake1.enabled = false;
						accelator.enabled = false;
						circle.active = false;
						cam1_text.guiTexture.enabled = false;
						Time.timeScale = 0;
	                    AudioListener.pause = true;
						showPause = true;
					}
					
					if(showPause)
					{
					// While the pause menu is open, the pause button condition stays false, so the
					// button is not drawn again.
					pauseBtnCond = false;
					
					GUI.DrawTexture(pause_bgR, pause_bg);
					
	                if (GUI.Button(resumeBtnR,string.Empty, resumeBtn))
	                {
	                    Time.timeScale = 1;
						AudioListener.pause = false;
	                    Camera.main.SendMessage("Click");
						// The rear-camera overlay is only restored when the car is still in
						// reverse.
						if(recent_car.gearInput < 0)
						cam1_text.guiTexture.enabled = true;
						
						showPause = false;
						pauseBtnCond = true;
						brake1.enabled = true;
						accelator.enabled = true;
						circle.active = true;
	                }
	                
	                if (GUI.Button(restartBtnR,string.Empty, restartBtn))
	                {
	                    // timeScale and audio pause carry across a scene load, so they are reset
	                    // before reloading.
	                    Time.timeScale = 1;
						AudioListener.pause = false;
						Camera.main.SendMessage("Click");
						pauseBtnCond = true;
						Application.LoadLevel(Application.loadedLevel);
	                }
				
	                if (GUI.Button(MenuBtnR,string.Empty, MenuBtn))
	                {
	                       Time.timeScale = 1;
						   pauseBtnCond = true;
						   AudioListener.pause = false;
						   Camera.main.SendMessage("Click");
	                       Application.LoadLevel("main_menu");

	                }
					}
				}

public virtual void msg_rec()
    {
	// Failure is only recorded if the level has not already succeeded; Update then ends the game
	// on the next frame.
	if(!level_successful)
    level_fail = true;
    }


public virtual void game_ends()
{
	brake1.enabled = false;
	accelator.enabled = false;
	circle.active = false;
	level_end = true;

	if(level_successful == true && xp > 0)
	{
		// XP is added to the stored total only on success with positive XP.
		var this_xp = PlayerPrefs.GetInt("total_xp");
		this_xp += xp;
		PlayerPrefs.SetInt("total_xp", this_xp);

	}
	else
		print("good condition is false");

	if(city != null)
	city.active = false;

	if(player != null)
	player.active = false;

	if(timebomb != null)
	timebomb.active = false;


if(level_successful == true)
{
var m_level = main_menu.level_no;
// mission_locker holds the highest unlocked level and is only ever raised. Finishing level 9 with
// the locker at 9 unlocks level 10 and sets bus_no to 1.
var mission_counter = PlayerPrefs.GetInt("mission_locker");
m_level++;

//check next mission unlocked
if(m_level > mission_counter)
{
	PlayerPrefs.SetInt("mission_locker",m_level);
	if(m_level == 10)
		main_menu.bus_no = 1;
	else if(m_level == 20)
		main_menu.bus_no = 2;
}

// The achievement keys depend on the next level number, so finishing level 1 sets the first flag.
// Each flag is written only while it is still 0.
if(m_level == 2 && PlayerPrefs.GetInt("ist_ach") == 0)
PlayerPrefs.SetInt("ist_ach", 1);

if(m_level == 4 && PlayerPrefs.GetInt("sec_ach") == 0)
PlayerPrefs.SetInt("sec_ach", 1);

if(m_level == 10 && PlayerPrefs.GetInt("th_ach") == 0)
PlayerPrefs.SetInt("th_ach", 1);

if(m_level == 16 && PlayerPrefs.GetInt("for_ach") == 0)
PlayerPrefs.SetInt("for_ach", 1);

if(m_level == 21 && PlayerPrefs.GetInt("fiv_ach") == 0)
PlayerPrefs.SetInt("fiv_ach", 1);
}

// This is read after any unlock above, so the rank reflects the level just finished; a locker
// value of 12 gives Expert.
var level_locked = PlayerPrefs.GetInt("mission_locker");

if(level_locked <= 3)
rank_label = "Newbie";
else if(level_locked <= 9)
rank_label = "Mature";
else if(level_locked <= 16)
rank_label = "Expert";
else if(level_locked <= 20)
rank_label = "Master";
else
rank_label = "Elite";

showads();
// Audio stays paused until an end-screen button unpauses it.
AudioListener.pause = true;

}


		public virtual void showads()
		{
			// A new GameObject is created on every call, and the ad component is added by its
			// string name.
			GameObject ads = new GameObject();
			ads.AddComponent("AdmobInterstitial");
		}
	
}
