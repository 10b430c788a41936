using UnityEngine;

/// <summary>
/// Follows one finger on the touch screen and holds the on-screen button under it, then sets the
/// car's inputs from the buttons held. PlayerCar_Script22 begins one per new finger, cleans it
/// every frame, updates it while the finger is down and ends it when the finger has gone.
/// </summary>
public class TouchTracker
{
	/// <summary>
	/// Brake torque on each front wheel while the parking gear is on.
	/// </summary>
	public const float ParkingBrakeTorque = 100f;

	public int fingerId;
	public bool isDirty;
	// The button under the finger: 0 none, 1 forward, 2 backward, 3 left, 4 right.
	private int button;

	public TouchTracker(Touch touch)
	{
		fingerId = touch.fingerId;
		Update(touch);
	}

	public virtual void Clean()
	{
		isDirty = false;
	}

	public virtual void Update(Touch touch)
	{
		isDirty = true;
		// Touches count from the bottom left, the GUI from the top left.
		Vector2 point = new Vector2(touch.position.x, Screen.height - touch.position.y);
		if (touch.phase == TouchPhase.Began && PlayerCar_Script22.tglbtnParkingRect.Contains(point))
			PlayerCar_Script22.isParkingGear = !PlayerCar_Script22.isParkingGear;
		if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
			Hold(0);
		else if (PlayerCar_Script22.btnForwardRect.Contains(point))
			Hold(1);
		else if (PlayerCar_Script22.btnBackwardRect.Contains(point))
			Hold(2);
		else if (PlayerCar_Script22.LeftbuttonRect.Contains(point))
			Hold(3);
		else if (PlayerCar_Script22.RightbuttonRect.Contains(point))
			Hold(4);
		else
			Hold(0);
	}

	public virtual void End()
	{
		Hold(0);
	}

	private void Hold(int newButton)
	{
		SetButton(button, false);
		SetButton(newButton, true);
		button = newButton;
		PlayerCar_Script22.Accelration = PlayerCar_Script22.ForwardButtonPressed ? 1 : PlayerCar_Script22.isReversed ? -1 : 0;
		PlayerCar_Script22.steervalue = PlayerCar_Script22.LeftButtonPressed ? -1 : PlayerCar_Script22.RightButtonPressed ? 1 : 0;
		PlayerCar_Script22.brakevaue = PlayerCar_Script22.isParkingGear ? ParkingBrakeTorque : 0;
	}

	private static void SetButton(int which, bool pressed)
	{
		if (which == 1)
			PlayerCar_Script22.ForwardButtonPressed = pressed;
		else if (which == 2)
			PlayerCar_Script22.isReversed = pressed;
		else if (which == 3)
			PlayerCar_Script22.LeftButtonPressed = pressed;
		else if (which == 4)
			PlayerCar_Script22.RightButtonPressed = pressed;
	}
}
