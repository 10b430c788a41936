/*
 * Drives levels 1 and 3 through host input lines and checks what the car script sets: wheel
 * torques, steering, gears, engine pitch, the drawn buttons and labels, the pause, crash, time-out
 * and success dialogs, the ad broadcasts and the scene loaded next. Car reads the host's car, and
 * Count tells how often one line occurs in Said().
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests : Play
{
	static PlayerCar_Script22 Car
	{
		get { return Host.car; }
	}

	int Count(string line)
	{
		return Said().Count(s => s == line);
	}

	[Fact]
	public void StartPlaysEngineSoundsHidesBannerAndResets()
	{
		PlayerCar_Script22.target = 2;
		PlayerCar_Script22.isCrashed = true;
		Time.timeScale = 0;
		Start(1);
		// Starting prints these three lines in this order and resets the target, crash flag and
		// timeScale set before it.
		Assert.Equal(new[] { "Car AudioSource PlayOneShot sound/startsound", "Car AudioSource PlayDelayed 2 sound/lifter", "alladsCallings BroadcastMessage hidebannerads" }, Said());
		Assert.Equal(0, PlayerCar_Script22.target);
		Assert.False(PlayerCar_Script22.isCrashed);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void TouchButtonsDriveTheFrontWheels()
	{
		// 760,370 lies on the forward button and 40,380 on the left one; 600 / 4.3 is first gear's
		// torque, and the 100 brake shows the parking gear on at the start.
		Start(1, "touch 0 760 370", "touch 1 40 380");
		Assert.Equal(600 / 4.3f, Car.FrontLeftWheel.motorTorque);
		Assert.Equal(-20, Car.FrontRightWheel.steerAngle);
		Assert.Equal(TouchTracker.ParkingBrakeTorque, Car.FrontLeftWheel.brakeTorque);
		Assert.True(Drew("accel-on") && Drew("left-on"));
		// Moved onto the backward and right buttons, the fingers reverse the torque and turn the
		// steering to 20.
		Do("touch 0 640 390", "touch 1 160 380");
		Assert.Equal(-600 / 4.3f, Car.FrontLeftWheel.motorTorque);
		Assert.Equal(20, Car.FrontLeftWheel.steerAngle);
		Assert.True(Drew("reverse-on") && Drew("Right-on") && Drew("accel-off"));
		// A fresh touch at 700,200 toggles the parking gear off, so the brake drops to 0; the same
		// touch below turns it back on.
		Do("lift 0", "lift 1", "touch 2 700 200", "lift 2");
		Assert.Equal(0, Car.FrontLeftWheel.motorTorque);
		Assert.Equal(0, Car.FrontLeftWheel.steerAngle);
		Assert.Equal(0, Car.FrontLeftWheel.brakeTorque);
		Assert.True(Drew("reverse"));
		Do("touch 2 700 200", "lift 2");
		Assert.Equal(TouchTracker.ParkingBrakeTorque, Car.FrontLeftWheel.brakeTorque);
	}

	[Fact]
	public void SpaceKeyBrakes()
	{
		Start(1, "key space");
		Assert.Equal(20, Car.FrontLeftWheel.brakeTorque);
		Assert.Equal(20, Car.FrontRightWheel.brakeTorque);
		// 0.1 s is 3 frames; the key lasts one frame, so the brake is gone.
		Do("wait 0.1");
		Assert.Equal(0, Car.FrontLeftWheel.brakeTorque);
	}

	[Fact]
	public void GearFollowsWheelRpmAndPitchFollowsEngineRpm()
	{
		Start(1, "rpm 1000", "wait 0.1");
		Assert.Equal(1, Car.CurrentGear);
		Assert.Equal(1.9f, Car.audio.pitch, 3);
		Do("rpm 2000");
		Assert.Equal(2f, Car.audio.pitch);
	}

	[Fact]
	public void DownshiftTakesTheLowestGearThatLiftsRpmAndKeepsTheGearWhenNoneDoes()
	{
		Start(1, "rpm 1000", "rpm 300");
		Assert.Equal(0, Car.CurrentGear);
		Do("rpm 2000", "rpm 50");
		Assert.Equal(3, Car.CurrentGear);
	}

	[Fact]
	public void ControlsButtonHidesAndShowsTheDrivingControls()
	{
		Start(1, "click 40 240");
		Assert.False(Drew("accel-off"));
		Do("click 40 240");
		Assert.True(Drew("accel-off"));
	}

	[Fact]
	public void LabelsShowTargetsAndTimeLeft()
	{
		Start(1, "target");
		Assert.True(Drew("Target : 1/3") && Drew("Time  2:40"));
		// With the target line's frame, 990 frames have run, 30.94 s, leaving about 129 of 160
		// seconds, shown as 2:09.
		Do("wait 30.9");
		Assert.True(Drew("Time  2:09"));
	}

	[Fact]
	public void PauseStopsTheCarTimeAndSoundUntilResumed()
	{
		Start(1);
		Said();
		Do("click 730 40", "wait 0.1");
		Assert.Equal(new[] { "alladsCallings BroadcastMessage failadcall", "alladsCallings BroadcastMessage banneradds" }, Said().Where(s => s.Contains("Broadcast")));
		Assert.Equal(0, Time.timeScale);
		Assert.False(Car.audio.isPlaying);
		Assert.True(Drew("pause-menu-frame") && Drew("restart-btn-off") && Drew("main-menu-btn-off"));
		Do("click 400 180");
		Assert.Equal(1, Time.timeScale);
		Assert.True(Car.audio.isPlaying);
		Do("wait 0.1");
		Assert.False(Drew("pause-menu-frame"));
		Do("click 730 40", "click 400 270");
		Assert.Contains("Application.LoadLevel level1", Said());
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void CrashPlaysItsSoundThenShowsTheFailedDialogAndAsksForTheAdOnce()
	{
		Start(1, "crash");
		Assert.Contains("Car AudioSource PlayOneShot sound/crashed", Said());
		// 29 frames (0.91 s) are too few for the dialog; 51 frames (1.59 s) are enough.
		Do("wait 0.9");
		Assert.False(Drew("failed-frame"));
		Do("wait 0.7");
		Assert.True(Drew("failed-frame"));
		Assert.Equal(1, Count("alladsCallings BroadcastMessage failadcall"));
		Do("click 400 320");
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void RunningOutOfTimeShowsTheFailedDialog()
	{
		Start(1, "wait 158.9");
		Assert.False(Drew("failed-frame"));
		Do("wait 0.2");
		Assert.True(Drew("failed-frame"));
		Assert.False(Drew("Time  0:01"));
	}

	[Fact]
	public void ReachingTheTargetsShowsSuccessUnlocksTheNextLevelAndAsksForTheAdOnce()
	{
		// Level 3 needs three targets, so two are not enough.
		Start(3, "target", "target", "wait 0.1");
		Assert.False(Drew("level-cmplted-frame"));
		Do("target", "wait 0.5");
		Assert.True(Drew("level-cmplted-frame"));
		Assert.Equal(4, PlayerPrefs.GetInt("LockedLevel4"));
		Assert.Equal(1, Count("alladsCallings BroadcastMessage winadscall"));
		// Next on the success dialog loads the levels menu, index 11, after the one-second load.
		Do("click 400 180", "wait 1");
		Assert.Equal(11, Application.loadedLevel);
	}

	[Fact]
	public void MenusLeftThroughADialogRunAgain()
	{
		// The main menu, reached from the pause dialog, lifts its loading cover again; the levels
		// menu, reached from success, loads level 1 again.
		Start(1, "click 730 40", "click 400 360", "wait 4");
		Assert.Contains("loadingbg SetActive False", Said());
		Start(3, "target", "target", "target", "click 400 180", "wait 1", "click 200 110", "wait 4.5");
		Assert.Equal(1, Application.loadedLevel);
	}
}
