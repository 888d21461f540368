/*
 * Plays stages through typed commands. It covers spawning at the stored level's point, the
 * countdown and time-up, pause, control scheme, score and lives, and finishing by parking. It also
 * covers restart, the waypoint arrow, the chase camera and the scrollbar buttons. Faces checks an
 * object's forward axis against a target.
 */
using System;
using UnityEngine;
using Xunit;

public class StageTests : GameTest
{
	/// <summary>True when the forward (z) axis of from points at to.</summary>
	static bool Faces(Transform from, Transform to)
	{
		// For unit forward f and offset d, f·d equals |d| only when f points straight at the
		// target. For example, f = (0,0,1) and d = (0,0,5) gives 5 = 5, while d = (3,0,4) gives 4
		// against 5.
		var a = from.eulerAngles;
		var forward = Quaternion.Euler(a.x, a.y, a.z) * Vector3.forward;
		var d = to.position - from.position;
		return Math.Abs(forward.x * d.x + forward.y * d.y + forward.z * d.z - d.magnitude) < 0.01;
	}

	[Fact]
	public void LevelOpens()
	{
		PlayerPrefs.SetInt("level", 4);
		Open(2);
		Assert.True(Shown("level_4"));
		Assert.False(Shown("level_1"));
		// spawn_4 is at (40,0,-20) with yaw 120, as Scenes.Stage places it.
		Assert.Equal(Place("spawn_4").position, Place("mainCar").position);
		Assert.Equal(Place("spawn_4").eulerAngles, Place("mainCar").eulerAngles);
	}

	[Fact]
	public void Countdown()
	{
		Open(2);
		// One frame after opening, the clock already shows 0:01:59 of the 120 s timer.
		Assert.Equal("0:01:59", Script<UnityEngine.UI.Text>("gameTimerText").text);
		Assert.Contains("gameTimerText: 0:01:58", Do("click scorAdd", "wait 1"));
		Do("wait 119");
		Assert.Equal("0:00:00", Script<UnityEngine.UI.Text>("gameTimerText").text);
		Assert.Equal(0, Time.timeScale);
		Assert.True(Shown("TimeUp"));
		Assert.Equal("5", Script<UnityEngine.UI.Text>("timeup").text);
		Assert.False(Shown("Play_panal"));
	}

	[Fact]
	public void Pause()
	{
		Open(2);
		Changes("click OnPause", "+pausemenu_panal", "-Play_panal", "-steering_controls");
		Assert.Equal(0, Time.timeScale);
		Changes("click OnResume", "+Play_panal", "+steering_controls", "-pausemenu_panal");
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void ControlScheme()
	{
		Open(2);
		Changes("click stering_on", "+arrow_controls", "+wheel", "-steering_controls");
		Assert.True(RCC_Settings.Instance.useSteeringWheelForSteering);
		Changes("click arrow_on", "+steering_controls", "-arrow_controls", "-wheel");
		Assert.False(RCC_Settings.Instance.useSteeringWheelForSteering);
	}

	[Fact]
	public void Score()
	{
		Open(2);
		Changes("click scorAdd", "ScoreText: 5", "totalScore = 5");
		Changes("click scorAdd", "ScoreText: 10", "totalScore = 10");
	}

	[Fact]
	public void Lives()
	{
		Open(2);
		Changes("hit", "-image");
		Do("hit", "hit", "hit");
		Assert.True(Shown("image_4"));
		Changes("hit", "-image_4");
		Do("wait 1.9");
		// The failure panel appears between 1.9 s and 2.1 s after the fifth hit.
		Assert.False(Shown("LevelFailed"));
		Do("wait 0.2");
		Assert.True(Shown("LevelFailed"));
		Assert.False(Shown("Play_panal"));
	}

	[Fact]
	public void ParkToFinish()
	{
		PlayerPrefs.SetInt("un_lock_Night", 1);
		PlayerPrefs.SetInt("level", 1);
		Open(3);
		Do("drive 4", "wait 0.1");
		// These lines are the exact text printed on parking, with StartPoint then removed.
		Changes("park", "Here WE GO", "Camera ", "-StartPoint");
		Assert.True(Script<Rigidbody>("mainCar").isKinematic);
		Assert.False(Script<RCC_CarControllerV3>("mainCar").enabled);
		Assert.Contains("un_lock_Night = 2", Do("wait 2.1"));
		Assert.True(Shown("LevelComplete"));
		Assert.False(Shown("Play_panal"));
		Assert.False(Script<Timer>("Timer").enabled);
	}

	[Fact]
	public void Restart()
	{
		PlayerPrefs.SetInt("level", 3);
		Open(3);
		Changes("click Restart_Night", "+LoadingImage", "-steering_controls");
		// Scene index 3 is Stage_2, so a restart reloads the same scene.
		LoadsPastFortyPercent("Heyzap interstitial asked for", "Stage_2");
		Assert.True(Shown("level_3"));
	}

	[Fact]
	public void GuideArrow()
	{
		Open(2);
		Assert.True(Faces(Place("arrow"), Place("waypoint_1")));
		// A bare "waypoint" picks the first live target, waypoint_1. Naming waypoint_2 below skips
		// ahead.
		Changes("waypoint", " mar di ha Change Direction 1", "-waypoint_1");
		Do("wait 0.1");
		Assert.True(Faces(Place("arrow"), Place("waypoint_2")));

		Open(2);
		Changes("waypoint waypoint_2", " mar di ha Change Direction 2", "-waypoint_2");
		Do("wait 0.1");
		Assert.True(Faces(Place("arrow"), Place("waypoint_3")));
	}

	[Fact]
	public void ChaseCamera()
	{
		PlayerPrefs.SetInt("level", 1);
		Open(2);
		Do("wait 3");
		Transform camera = Place("Main Camera"), car = Place("mainCar");
		var behind = car.position - camera.position;
		// 7 and 2.75 are the distance and height that Scenes.Stage set on SmoothFollow. After
		// ChangeCamera, the flat distance becomes 10.
		Assert.Equal(7, Math.Sqrt(behind.x * behind.x + behind.z * behind.z), 3);
		Assert.Equal(car.position.y + 2.75, camera.position.y, 2);
		Assert.True(Faces(camera, car));
		Do("click ChangeCamera", "wait 0.1");
		behind = car.position - camera.position;
		Assert.Equal(10, Math.Sqrt(behind.x * behind.x + behind.z * behind.z), 3);
		Do("click firstView");
		var stood = camera.position;
		car.position = new Vector3(50, 0, 50);
		Do("wait 0.1");
		// After firstView, moving the car leaves the camera where it stood.
		Assert.Equal(stood, camera.position);
	}

	[Fact]
	public void ScrollbarButtons()
	{
		Open(2);
		// OnClick sets the sliderbutton scrollbar to 1, and OnClick_r sets it back to 0.
		Changes("click OnClick", "sliderbutton: 1");
		Changes("click OnClick_r", "sliderbutton: 0");
	}
}
