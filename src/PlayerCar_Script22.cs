/*
 * Drives a car with front-wheel drive from static input values, runs a level countdown, and draws
 * the on-screen controls and the end-of-level dialogs with Unity's immediate-mode GUI. Each Update
 * reads engine RPM from the two front WheelColliders, shifts gears, sets audio pitch, refreshes
 * TouchTracker objects keyed by finger id, then applies Accelration, steervalue and brakevaue to
 * both wheels. OnGUI computes remaining time, draws the HUD, then calls showgui, which advances
 * the clock and picks the success, crash or pause dialog. The public static fields are shared
 * state across instances and scene loads. Start resets only some of them.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

[Serializable]
public class PlayerCar_Script22 : MonoBehaviour
{
	[NonSerialized]
	private static int iTime;

	/// <summary>
	/// Count of goals reached. Each Update compares it with totaltarget to set levelCompleted, and
	/// Start resets it to 0.
	/// </summary>
	[NonSerialized]
	public static int target;

	[NonSerialized]
	public static bool ForwardButtonPressed;

	[NonSerialized]
	public static bool isReversed;

	[NonSerialized]
	public static bool LeftButtonPressed;

	[NonSerialized]
	public static bool RightButtonPressed;

	[NonSerialized]
	public static bool LifterUpButtonPressed;

	[NonSerialized]
	public static bool LifterDownButtonPressed;

	/// <summary>
	/// Screen rectangles for the control images. Start computes them from the screen size, and
	/// carcantrolGUI only draws into them.
	/// </summary>
	[NonSerialized]
	public static Rect btnForwardRect;

	[NonSerialized]
	public static Rect btnBackwardRect;

	[NonSerialized]
	public static Rect LeftbuttonRect;

	[NonSerialized]
	public static Rect RightbuttonRect;

	[NonSerialized]
	public static Rect LifterupbuttonRect;

	[NonSerialized]
	public static Rect LifterdownbuttonRect;

	[NonSerialized]
	public static Rect tglbtnParkingRect;

	/// <summary>
	/// Multiplied into motorTorque every Update. Nothing in this class assigns it, so the wheels
	/// get no drive torque until it is set to something other than 0.
	/// </summary>
	[NonSerialized]
	public static float Accelration;

	/// <summary>
	/// Scaled by 20 into the front steer angle, so 1 gives 20 degrees and -0.5 gives -10 degrees.
	/// </summary>
	[NonSerialized]
	public static float steervalue;

	/// <summary>
	/// Applied as brake torque only while above 0. At 0 or below, the space-key brake value from
	/// the same Update stays in effect.
	/// </summary>
	[NonSerialized]
	public static float brakevaue;

	public WheelCollider FrontLeftWheel;

	public WheelCollider FrontRightWheel;

	/// <summary>
	/// Indexed by CurrentGear in Update and ShiftGears, so it must be non-empty with CurrentGear in
	/// range. Its entries must be nonzero because motor torque divides by the current entry.
	/// </summary>
	public float[] GearRatio;

	public int CurrentGear;

	public AudioClip enginstartsound;

	public AudioClip Idlesound;

	public float EngineTorque;

	public float MaxEngineRPM;

	public float MinEngineRPM;

	/// <summary>
	/// Average front-wheel rpm times the current gear ratio, recomputed each Update before
	/// ShiftGears reads it.
	/// </summary>
	private float EngineRPM;

	public int totaltarget;

	public Texture ForwardButtonNormalText;

	public Texture ForwardButtonActiveText;

	public Texture BackwardButtonNormalText;

	public Texture BackwardButtonActiveText;

	public Texture ParkingToggleBtn;

	public Texture ReverseToggleBtn;

	public Texture LeftButtonActiveText;

	public Texture LeftButtonNormalText;

	public Texture RightButtonActiveText;

	public Texture RightButtonNormalText;

	public Texture LifterUpButtonNormalText;

	public Texture LifterUpButtonActiveText;

	public Texture LifterDownButtonNormalText;

	public Texture LifterDownButtonActiveText;

	public Texture timerbg;

	private eCameraAngles cameraCurrentView;

	public GUIStyle CameraButtonStyle;

	private Rect CameraRect;

	/// <summary>
	/// Screen size captured once in Start. Rectangles built from w and h do not follow later
	/// resolution changes.
	/// </summary>
	public int w;

	public int h;

	/// <summary>
	/// trackers holds the live TouchTracker objects and trackerLookup maps a finger id to its
	/// tracker. BeginTracking and EndTracking keep the two in step, and an ended finger is mapped
	/// to null rather than removed.
	/// </summary>
	public ArrayList trackers;

	public Hashtable trackerLookup;

	public Texture2D TitleTexture;

	public GUIStyle LevelsButtonStyle;

	public GUIStyle RestartButtonStyle;

	public GUIStyle NextButtonStyle;

	public Texture2D levelfailedtxture;

	public Texture2D LevelPausedTexture;

	public GUIStyle ResumeButtonStyle;

	public GUIStyle PausedButtonStyle;

	public GUIStyle controlstexture;

	public Texture2D steerbg;

	private Rect GroupRect;

	private Rect pauseRect;

	private bool isPaused;

	[NonSerialized]
	public static bool levelCompleted;

	[NonSerialized]
	public static bool isCrashed;

	/// <summary>
	/// Start resets levelCompleted, isCrashed and target but not this flag, ISControlls or the
	/// button flags. Those keep their values across scene loads because they are static.
	/// </summary>
	[NonSerialized]
	public static bool isParkingGear = true;

	[NonSerialized]
	public static bool ISControlls;

	public bool IsSound;

	/// <summary>
	/// Holds Time.time after Awake. While play is running, showgui replaces it with whole seconds
	/// since level load plus one, so it works as the elapsed-time counter and freezes while paused
	/// or finished.
	/// </summary>
	public int startTime;

	/// <summary>
	/// Seconds left: timeDuration minus startTime. At 0.4 s after load, startTime is 1, so with 160
	/// this is 159.
	/// </summary>
	public int Etimer;

	public int timer;

	public double timeDuration;

	public GUIStyle labels;

	/// <summary>
	/// One-shot guard. OnGUI runs many times, and this keeps the win or fail broadcasts to a single
	/// send.
	/// </summary>
	public bool isDeathAds;

	public bool isheyzapAds;

	public AudioClip crashed_sound;

	public Texture2D touchAreaTexture;

	public PlayerCar_Script22()
	{
		EngineTorque = 600f;
		MaxEngineRPM = 3000f;
		MinEngineRPM = 1000f;
		cameraCurrentView = eCameraAngles.leftside;
		trackers = new ArrayList();
		trackerLookup = new Hashtable();
		IsSound = true;
		timeDuration = 160.0;
		isDeathAds = true;
		isheyzapAds = true;
	}

	public virtual void Awake()
	{
		startTime = (int)Time.time;
	}

	public virtual void Start()
	{
		isDeathAds = true;
		// Putting the centre of mass 1.5 units below the body's origin lowers the car's tendency
		// to roll in turns.
		rigidbody.centerOfMass = new Vector3(0f, -1.5f, 0f);
		// timeScale persists across scene loads and the end dialogs set it to 0, so a restarted
		// level must set it back to 1.
		Time.timeScale = 1f;
		labels.normal.textColor = Color.black;
		// GetWidth scales from an 800-unit-wide layout, so a 1600-pixel screen gives size 40.
		labels.fontSize = GetWidth(20);
		labels.font = Resources.Load("28 Days Later_0") as Font;
		labels.fontStyle = FontStyle.Bold;
		target = 0;
		w = Screen.width;
		h = Screen.height;
		isPaused = false;
		levelCompleted = false;
		isCrashed = false;
		btnForwardRect = new Rect(0.91f * w, 0.67f * h, 0.08f * w, 0.22f * h);
		btnBackwardRect = new Rect(0.75f * w, 0.77f * h, 0.11f * w, 0.10f * h);
		LeftbuttonRect = new Rect(0.01f * w, 0.71f * h, 0.1f * w, 0.1f * w);
		RightbuttonRect = new Rect(0.15f * w, 0.71f * h, 0.1f * w, 0.1f * w);
		LifterupbuttonRect = new Rect(0.01f * w, 0.30f * h, 0.08f * w, 0.10f * h);
		LifterdownbuttonRect = new Rect(0.01f * w, 0.5f * h, 0.08f * w, 0.10f * h);
		pauseRect = new Rect(0.87f * w, 0.01f * h, 0.1f * w, 0.1f * w);
		tglbtnParkingRect = new Rect(GetWidth(670), GetHeight(150), GetWidth(100), GetHeight(180));
		controlstexture.normal.background = (Texture2D)Resources.Load("controlls/Lifter");
		controlstexture.hover.background = (Texture2D)Resources.Load("controlls/Lifter-Hov");
		controlstexture.active.background = (Texture2D)Resources.Load("controlls/Lifter-Hov");
		crashed_sound = (AudioClip)Resources.Load("sound/crashed");
		ForwardButtonNormalText = (Texture)Resources.Load("accel-off");
		ForwardButtonActiveText = (Texture)Resources.Load("accel-on");
		BackwardButtonNormalText = (Texture)Resources.Load("reverse-off");
		BackwardButtonActiveText = (Texture)Resources.Load("reverse-on");
		LeftButtonNormalText = (Texture)Resources.Load("left-off");
		LeftButtonActiveText = (Texture)Resources.Load("left-on");
		RightButtonNormalText = (Texture)Resources.Load("Right-off");
		RightButtonActiveText = (Texture)Resources.Load("Right-on");
		LifterUpButtonNormalText = (Texture)Resources.Load("Lifterup-off");
		LifterUpButtonActiveText = (Texture)Resources.Load("Lifterup-on");
		LifterDownButtonNormalText = (Texture)Resources.Load("Lifterdown-off");
		LifterDownButtonActiveText = (Texture)Resources.Load("Lifterdown-on");
		ParkingToggleBtn = (Texture)Resources.Load("parking");
		ReverseToggleBtn = (Texture)Resources.Load("reverse");
		enginstartsound = (AudioClip)Resources.Load("sound/startsound");
		Idlesound = (AudioClip)Resources.Load("sound/lifter");
		timerbg = (Texture)Resources.Load("time");
		steerbg = (Texture2D)Resources.Load("steeringbg");
		// This overrides the black colour set above, so labels draw in white.
		labels.normal.textColor = Color.white;
		TitleTexture = (Texture2D)Resources.Load("level-cmplted-frame");
		levelfailedtxture = (Texture2D)Resources.Load("failed-frame");
		LevelPausedTexture = (Texture2D)Resources.Load("pause-menu-frame");
		LevelsButtonStyle.normal.background = (Texture2D)Resources.Load("main-menu-btn-off");
		LevelsButtonStyle.hover.background = (Texture2D)Resources.Load("main-menu-btn-on");
		LevelsButtonStyle.active.background = (Texture2D)Resources.Load("main-menu-btn-on");
		RestartButtonStyle.normal.background = (Texture2D)Resources.Load("restart-btn-off");
		RestartButtonStyle.hover.background = (Texture2D)Resources.Load("restart-btn-on");
		RestartButtonStyle.active.background = (Texture2D)Resources.Load("restart-btn-on");
		NextButtonStyle.normal.background = (Texture2D)Resources.Load("next-btn-off");
		NextButtonStyle.hover.background = (Texture2D)Resources.Load("next-btn-on");
		NextButtonStyle.active.background = (Texture2D)Resources.Load("next-btn-on");
		ResumeButtonStyle.normal.background = (Texture2D)Resources.Load("resume-btn-off");
		ResumeButtonStyle.hover.background = (Texture2D)Resources.Load("resume-btn-on");
		ResumeButtonStyle.active.background = (Texture2D)Resources.Load("resume-btn-on");
		PausedButtonStyle.normal.background = (Texture2D)Resources.Load("pause-off");
		PausedButtonStyle.hover.background = (Texture2D)Resources.Load("pause-off");
		PausedButtonStyle.active.background = (Texture2D)Resources.Load("pause-off");
		audio.clip = Idlesound;
		// Absolute pixel sizes are used here, unlike the fractional rectangles above.
		GroupRect = new Rect(Screen.width / 2 - 200, Screen.height / 2 - 200, 350, 350);
		audio.PlayOneShot(enginstartsound);
		// The start clip plays once at once, and the idle clip assigned above begins two seconds
		// later.
		audio.PlayDelayed(2f);
		// GameObject.Find returns null when no object has this name, and reading .gameObject on it
		// then throws. The scene must contain that object.
		GameObject.Find("alladsCallings").gameObject.BroadcastMessage("hidebannerads", SendMessageOptions.DontRequireReceiver);
	}

	public virtual void Update()
	{
		if (Input.GetKey("space"))
		{
			FrontLeftWheel.brakeTorque = 20;
			FrontRightWheel.brakeTorque = 20;
		}
		else
		{
			FrontLeftWheel.brakeTorque = 0;
			FrontRightWheel.brakeTorque = 0;
		}
		// Drag grows with speed: at 50 m/s it is 0.2, at rest 0.
		rigidbody.drag = rigidbody.velocity.magnitude / 250;
		EngineRPM = (FrontLeftWheel.rpm + FrontRightWheel.rpm) / 2 * GearRatio[CurrentGear];
		ShiftGears();
		// Pitch is 1 plus the RPM fraction of maximum, capped at 2. For example, 1500 of 3000 RPM
		// gives 1.5.
		audio.pitch = Mathf.Abs(EngineRPM / MaxEngineRPM) + 1f;
		if (audio.pitch > 2f)
		{
			audio.pitch = 2f;
		}
		// Each tracker gets Clean first, and then this frame's touches update existing trackers or
		// start new ones. Trackers left with isDirty false are ended afterwards.
		foreach (TouchTracker touchTracker in trackers)
		{
			touchTracker.Clean();
		}
		int touchIndex = 0;
		Touch[] touches = Input.touches;
		int tl = touches.Length;
		for (; touchIndex < tl;  touchIndex ++)
		{
			TouchTracker touchTracker = (TouchTracker)trackerLookup[touches[touchIndex].fingerId];
			if (touchTracker != null)
			{
				touchTracker.Update(touches[touchIndex]);
			}
			else
			{
				touchTracker = BeginTracking(touches[touchIndex]);
			}
		}
		// The trackers to end are gathered first because EndTracking removes from trackers, and
		// removing from an ArrayList while enumerating it throws.
		ArrayList trackersToEnd = new ArrayList();
		foreach (TouchTracker touchTracker in trackers)
		{
			if (!touchTracker.isDirty)
			{
				trackersToEnd.Add(touchTracker);
			}
		}
		foreach (TouchTracker tracker in trackersToEnd)
		{
			EndTracking(tracker);
		}
		if (target == totaltarget)
		{
			levelCompleted = true;
		}
		// Torque is divided by the gear ratio: 600 torque, ratio 2 and Accelration 1 give 300 on
		// each front wheel.
		FrontLeftWheel.motorTorque = EngineTorque / GearRatio[CurrentGear] * Accelration;
		FrontRightWheel.motorTorque = EngineTorque / GearRatio[CurrentGear] * Accelration;
		FrontLeftWheel.steerAngle = 20 * steervalue;
		FrontRightWheel.steerAngle = 20 * steervalue;
		// These assignments come after the space-key brake: the touch brake replaces it while
		// brakevaue is above 0 and leaves it otherwise.
		if (brakevaue > 0)
		{
			FrontLeftWheel.brakeTorque = brakevaue;
			FrontRightWheel.brakeTorque = brakevaue;
		}
	}

	/// <summary>
	/// Uses only the left wheel's rpm, while EngineRPM averages both wheels. If no gear satisfies
	/// the test, CurrentGear is left unchanged.
	/// </summary>
	public virtual void ShiftGears()
	{
		int gear;
		if (EngineRPM >= MaxEngineRPM)
		{
			gear = CurrentGear;
			for (int i = 0; i < GearRatio.Length; i++)
			{
				if (FrontLeftWheel.rpm * GearRatio[i] < MaxEngineRPM)
				{
					gear = i;
					break;
				}
			}
			CurrentGear = gear;
		}
		if (EngineRPM <= MinEngineRPM)
		{
			gear = CurrentGear;
			for (int i = GearRatio.Length - 1; i >= 0; i--)
			{
				if (FrontLeftWheel.rpm * GearRatio[i] > MinEngineRPM)
				{
					gear = i;
					break;
				}
			}
			CurrentGear = gear;
		}
	}

	public virtual void OnCollisionEnter(Collision col)
	{
		// Only objects tagged "crash" count. isCrashed is set one second later by Invoke, which
		// lets the crash sound start before showgui freezes play and stops audio. Repeated hits
		// schedule repeated calls, each of which only sets the flag.
		if (col.gameObject.tag == "crash")
		{
			MonoBehaviour.print("crasheddd");
			audio.PlayOneShot(crashed_sound);
			Invoke("oncrashed", 1);
		}
	}

	public virtual void oncrashed()
	{
		isCrashed = true;
	}

	public virtual void OnGUI()
	{
		// Computed before showgui updates startTime in the same call, so the shown time lags by
		// one call.
		Etimer = (int)(timeDuration - startTime);
		// This button toggles ISControlls, which hides the control images drawn by carcantrolGUI.
		if (GUI.Button(new Rect(0.02f * w, 0.44f * h, 0.07f * w, 0.13f * h), string.Empty, controlstexture))
		{
			ISControlls = !ISControlls;
			MonoBehaviour.print(ISControlls);
		}
		GUI.DrawTexture(new Rect(0.45f * w, 0.001f * h, 0.15f * w, 0.10f * h), timerbg);
		GUI.DrawTexture(new Rect(0.01f * w, 0.001f * h, 0.15f * w, 0.10f * h), timerbg);
		if (!ISControlls)
		{
			carcantrolGUI();
		}
		if (GUI.Button(pauseRect, string.Empty, PausedButtonStyle))
		{
			GameObject.Find("alladsCallings").gameObject.BroadcastMessage("failadcall", SendMessageOptions.DontRequireReceiver);
			GameObject.Find("alladsCallings").gameObject.BroadcastMessage("banneradds", SendMessageOptions.DontRequireReceiver);
			isPaused = true;
			MonoBehaviour.print("ads pausedddddddddddddddddddd");
			// Pausing puts the body to sleep. showgui then sees isPaused, stops the clock and
			// shows the pause dialog.
			timer = startTime;
			rigidbody.Sleep();
		}
		GUI.Box(new Rect(0.03f * w, 0.028f * h, 200, 40), "Target : " + target + "/" + totaltarget, labels);
		showgui();
	}

	/// <summary>
	/// Only draws: each control shows its active or normal image according to the static flags, and
	/// the parking rectangle shows parking or reverse according to isParkingGear.
	/// </summary>
	public virtual void carcantrolGUI()
	{
		if (ForwardButtonPressed)
		{
			GUI.DrawTexture(btnForwardRect, ForwardButtonActiveText);
		}
		else
		{
			GUI.DrawTexture(btnForwardRect, ForwardButtonNormalText);
		}
		if (isReversed)
		{
			GUI.DrawTexture(btnBackwardRect, BackwardButtonActiveText);
		}
		else
		{
			GUI.DrawTexture(btnBackwardRect, BackwardButtonNormalText);
		}
		if (isParkingGear)
		{
			GUI.DrawTexture(tglbtnParkingRect, ParkingToggleBtn);
		}
		else
		{
			GUI.DrawTexture(tglbtnParkingRect, ReverseToggleBtn);
		}
		if (LeftButtonPressed)
		{
			GUI.DrawTexture(LeftbuttonRect, LeftButtonActiveText);
		}
		else
		{
			GUI.DrawTexture(LeftbuttonRect, LeftButtonNormalText);
		}
		if (RightButtonPressed)
		{
			GUI.DrawTexture(RightbuttonRect, RightButtonActiveText);
		}
		else
		{
			GUI.DrawTexture(RightbuttonRect, RightButtonNormalText);
		}
	}

	/// <summary>
	/// Registers a new finger in both collections so the next Update finds it through
	/// trackerLookup.
	/// </summary>
	public virtual TouchTracker BeginTracking(Touch touch)
	{
		TouchTracker touchTracker = new TouchTracker(touch);
		trackers.Add(touchTracker);
		trackerLookup[touch.fingerId] = touchTracker;
		return touchTracker;
	}

	public virtual void EndTracking(TouchTracker tracker)
	{
		tracker.End();
		trackers.Remove(tracker);
		trackerLookup[tracker.fingerId] = null;
	}

	public virtual void showgui()
	{
		// The clock advances only during play. timeSinceLevelLoad follows Time.timeScale, so it
		// also stands still while timeScale is 0 and resumes from the same point after Resume.
		if (!(levelCompleted || isCrashed || isPaused))
		{
			startTime = (int)(Time.timeSinceLevelLoad + 1);
		}
		// Running out of time sets isCrashed, so a timeout shows the Crashed dialog rather than
		// TimeOver.
		if (startTime >= timeDuration)
		{
			isCrashed = true;
		}
		else
		{
			GUI.Box(new Rect(0.47f * w, 0.028f * h, 0.2f * w, 0.022f * h), "Time  " + TimerFormat.FormatTime(Etimer), labels);
		}
		// These steps repeat on every OnGUI call while the level stays complete, including the
		// PlayerPrefs write. On level 3 it stores key "LockedLevel4" with value 4.
		if (levelCompleted && !isCrashed)
		{
			rigidbody.Sleep();
			Time.timeScale = 0;
			audio.Stop();
			PlayerPrefs.SetInt("LockedLevel" + (Application.loadedLevel + 1), Application.loadedLevel + 1);
			PlayerPrefs.Save();
			if (isDeathAds)
			{
				GameObject.Find("alladsCallings").gameObject.BroadcastMessage("winadscall", SendMessageOptions.DontRequireReceiver);
				GameObject.Find("alladsCallings").gameObject.BroadcastMessage("banneradds", SendMessageOptions.DontRequireReceiver);
				isDeathAds = false;
			}
			ShowDialog(eDialogs.Success);
		}
		if (!levelCompleted && isCrashed)
		{
			rigidbody.Sleep();
			Time.timeScale = 0;
			audio.Stop();
			if (isDeathAds)
			{
				GameObject.Find("alladsCallings").gameObject.BroadcastMessage("failadcall", SendMessageOptions.DontRequireReceiver);
				GameObject.Find("alladsCallings").gameObject.BroadcastMessage("banneradds", SendMessageOptions.DontRequireReceiver);
				isDeathAds = false;
			}
			ShowDialog(eDialogs.Crashed);
		}
		// Pause applies only while neither end state is set. If both end flags are set, none of
		// the three branches shows a dialog.
		if (isPaused && !levelCompleted && !isCrashed)
		{
			rigidbody.Sleep();
			Time.timeScale = 0;
			audio.Stop();
			if (isheyzapAds)
			{
				isheyzapAds = false;
			}
			ShowDialog(eDialogs.Paused);
		}
	}

	/// <summary>
	/// Draws the chosen full-screen frame and its buttons. GUI.Button returns true on the call that
	/// handles the click, and each click leads to a scene load or, for Resume, back to play.
	/// </summary>
	public virtual void ShowDialog(eDialogs dialog)
	{
		if (dialog == eDialogs.Success)
		{
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), TitleTexture);
			if (GUI.Button(new Rect(Screen.width * 0.25f, Screen.height * 0.68f, Screen.width * 0.5f, Screen.height * 0.15f), string.Empty, LevelsButtonStyle))
			{
				Application.LoadLevel("main manu");
			}
			if (GUI.Button(new Rect(Screen.width * 0.25f, Screen.height * 0.49f, Screen.width * 0.5f, Screen.height * 0.15f), string.Empty, RestartButtonStyle))
			{
				Application.LoadLevel(Application.loadedLevelName);
				GameObject.Find("alladsCallings").gameObject.BroadcastMessage("hidebannerads", SendMessageOptions.DontRequireReceiver);
			}
			if (GUI.Button(new Rect(Screen.width * 0.25f, Screen.height * 0.30f, Screen.width * 0.5f, Screen.height * 0.15f), string.Empty, NextButtonStyle))
			{
				// The next scene loads asynchronously, unlike the blocking loads used by the other
				// buttons.
				Application.LoadLevelAsync("levelmanue");
				GameObject.Find("alladsCallings").gameObject.BroadcastMessage("hidebannerads", SendMessageOptions.DontRequireReceiver);
			}
		}
		else if (dialog == eDialogs.Crashed)
		{
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), levelfailedtxture);
			if (GUI.Button(new Rect(Screen.width * 0.25f, Screen.height * 0.35f, Screen.width * 0.5f, Screen.height * 0.15f), string.Empty, RestartButtonStyle))
			{
				Application.LoadLevel(Application.loadedLevelName);
				GameObject.Find("alladsCallings").gameObject.BroadcastMessage("hidebannerads", SendMessageOptions.DontRequireReceiver);
			}
			if (GUI.Button(new Rect(Screen.width * 0.25f, Screen.height * 0.60f, Screen.width * 0.5f, Screen.height * 0.15f), string.Empty, LevelsButtonStyle))
			{
				Application.LoadLevel("main manu");
			}
		}
		else if (dialog == eDialogs.TimeOver)
		{
			// Fixed pixel offsets from the centre, while the buttons below use screen fractions.
			GUI.DrawTexture(new Rect(Screen.width / 2 - 380, Screen.height / 2 - 230, 280, 200), levelfailedtxture);
			if (GUI.Button(new Rect(Screen.width * 0.25f, Screen.height * 0.35f, Screen.width * 0.5f, Screen.height * 0.15f), string.Empty, RestartButtonStyle))
			{
				Application.LoadLevel(Application.loadedLevelName);
				GameObject.Find("alladsCallings").gameObject.BroadcastMessage("hidebannerads", SendMessageOptions.DontRequireReceiver);
			}
			if (GUI.Button(new Rect(Screen.width * 0.25f, Screen.height * 0.60f, Screen.width * 0.5f, Screen.height * 0.15f), string.Empty, LevelsButtonStyle))
			{
				Application.LoadLevel("main manu");
			}
		}
		else if (dialog == eDialogs.Paused)
		{
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), LevelPausedTexture);
			if (GUI.Button(new Rect(Screen.width * 0.25f, Screen.height * 0.3f, Screen.width * 0.5f, Screen.height * 0.15f), string.Empty, ResumeButtonStyle))
			{
				// Clearing isPaused lets showgui advance the clock again, and setting timeScale
				// back to 1 restarts physics and scaled time.
				isPaused = false;
				Time.timeScale = 1;
				audio.Play();
				GameObject.Find("alladsCallings").gameObject.BroadcastMessage("hidebannerads", SendMessageOptions.DontRequireReceiver);
			}
			if (GUI.Button(new Rect(Screen.width * 0.25f, Screen.height * 0.49f, Screen.width * 0.5f, Screen.height * 0.15f), string.Empty, RestartButtonStyle))
			{
				Application.LoadLevel(Application.loadedLevelName);
				GameObject.Find("alladsCallings").gameObject.BroadcastMessage("hidebannerads", SendMessageOptions.DontRequireReceiver);
			}
			if (GUI.Button(new Rect(Screen.width * 0.25f, Screen.height * 0.68f, Screen.width * 0.5f, Screen.height * 0.15f), string.Empty, LevelsButtonStyle))
			{
				Application.LoadLevel("main manu");
			}
		}
	}

	/// <summary>
	/// Scales a value from a 480-pixel-tall layout to the screen: 150 on a 720-pixel screen is
	/// 31.25 percent, giving 225.
	/// </summary>
	public virtual int GetHeight(float value)
	{
		float percent = value * 100 / 480;
		return (int)(Screen.height * percent / 100);
	}

	/// <summary>
	/// Same scaling against an 800-pixel width: 670 on a 1280-pixel screen gives 1072.
	/// </summary>
	public virtual int GetWidth(float value)
	{
		float percent = value * 100 / 800;
		return (int)(Screen.width * percent / 100);
	}
}
