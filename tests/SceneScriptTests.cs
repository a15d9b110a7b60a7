/*
 * Tests that load scenes through the GameTest host and check each scene script by what it leaves
 * behind: theme materials and skybox per level, the swipe-driven driver camera, the roaming
 * animal's hunt and death states, the pulsing offer button, and the sizes the camera config
 * derives from a car's renderers. Time advances only through Host.Step and Host.Run, so every
 * expected value is tied to the frames or seconds those calls run.
 */
using UnityEngine;
using Xunit;

public class SceneScriptTests : GameTest
{
	/// <summary>
	/// Callers compare the result with Assert.Same, so a match needs the very material object the
	/// theme assigned, not an equal one.
	/// </summary>
	static Material Painted(GameObject g) => g.GetComponent<MeshRenderer>().material;

	static void AssertTheme(bool winter)
	{
		var t = ChangeTexture.mee;
		Assert.Same(winter ? t.Ground_Winter : t.Ground_Summer, Painted(t.GroundObj));
		// The road mesh has two material slots: slot 0 takes the road material and slot 1 takes
		// the wall.
		var road = t.RoadObj.GetComponent<MeshRenderer>().materials;
		Assert.Same(winter ? t.Road_Winter : t.Road_Summer, road[0]);
		Assert.Same(winter ? t.Wall_Winter : t.Wall_Summer, road[1]);
		Assert.Same(winter ? t.Cliff_Winter : t.Cliff_Summer, Painted(GameObject.FindWithTag("Hills")));
		Assert.Same(winter ? t.Trees_04_Winter : t.Trees_04_Summer, Painted(GameObject.FindWithTag("Trees")));
	}

	[Fact]
	public void ThemesPaintSummerOrWinterAndLevelsFourAndSixAreFixed()
	{
		Drive(1);
		AssertTheme(false);
		// Summer levels leave the skybox unset, while level 2 switches to the snow skybox.
		Assert.Null(RenderSettings.skybox);
		Drive(2);
		AssertTheme(true);
		Assert.Same(ChangeTexture.mee.Snow_Skybox, RenderSettings.skybox);
		// Levels 4 and 6 break the odd/even pattern: 4 is winter and 6 is summer.
		Drive(4);
		AssertTheme(true);
		Drive(6);
		AssertTheme(false);
	}

	[Fact]
	public void SwipeTurnsTheDriverCameraOnlyWhileEnabled()
	{
		Drive();
		var look = GameObject.Find("PlayerCar").GetComponent<FirstPersonCamera>();
		Assert.Same(GameObject.FindWithTag("DriverCam"), look.MParent);
		Input.SetAxis("Mouse X", 2);
		Host.Step();
		// Mouse input is ignored until SwipeEnabler is called, so the yaw stays at 0.
		Assert.Equal(0, look.MParent.transform.eulerAngles.y, 3);
		look.SwipeEnabler();
		Host.Run(0.04f);
		Assert.Equal(8, look.MParent.transform.eulerAngles.y, 3);
		look.SwipeDisable();
		Host.Step();
		// With swipe disabled, the yaw holds at 8 even though the axis is still set.
		Assert.Equal(8, look.MParent.transform.eulerAngles.y, 3);
	}

	[Fact]
	public void AnimalWalksOrHuntsInRangeStaysOutOfRangeAndDiesOnTheDinosaur()
	{
		Drive();
		var roam = Object.FindObjectOfType<RoamAnim1>();
		var deer = roam.Animal1.transform;
		Assert.True(roam.Animal1.GetComponent<Animation>().IsPlaying("WalkNew"));
		Assert.True(deer.position.z < 20);
		Assert.Equal(0, deer.eulerAngles.y, 3);
		Assert.True(roam.GetComponent<AudioSource>().loop);

		roam.Is_Hunt = true;
		Host.Step();
		Assert.True(roam.Animal1.GetComponent<Animation>().IsPlaying("RunNew"));
		Assert.Equal(5, roam.Animal1Speed);

		// Moved out of range, at z of -100, the animal stays exactly where it was placed.
		deer.position = new Vector3(20, 0, -100);
		Host.Step();
		Assert.Equal(new Vector3(20, 0, -100), deer.position);

		deer.position = new Vector3(20, 0, 20);
		// A collision with the object tagged Dinos plays the die animation, turns off the audio
		// loop and stops all further movement.
		roam.gameObject.SendMessage("OnCollisionEnter", new Collision(GameObject.FindWithTag("Dinos")));
		Assert.True(roam.Animal1.GetComponent<Animation>().IsPlaying("DieNew"));
		Assert.False(roam.GetComponent<AudioSource>().loop);
		Host.Step();
		Assert.Equal(new Vector3(20, 0, 20), deer.position);
	}

	[Fact]
	public void OfferButtonPulsesByTurns()
	{
		Load("MenuScene");
		var button = MenuPageHandler.mee.UnlockAllLevelsBtn.transform;
		// The scale starts at 0.9, reaches 1 after 0.3 s, and falls back to 0.9 after another 0.35
		// s.
		Assert.Equal(0.9f, button.localScale.x);
		Host.Run(0.3f);
		Assert.Equal(1, button.localScale.y);
		Host.Run(0.35f);
		Assert.Equal(0.9f, button.localScale.y);
	}

	[Fact]
	public void CameraConfigTakesTheLargestBodyExtentLeavingOutTrailsAndParticles()
	{
		Drive();
		var car = new GameObject("Car");
		// The bodies span z from -0.3 to 0.3 and from 0.3 to 0.9, so their combined depth is 1.2.
		// That is the largest extent and gives the distance of 1.2. The 50-unit trail and particle
		// bounds would win if they were counted.
		foreach (float z in new[] { 0f, 0.6f }) {
			var body = new GameObject("Body");
			body.transform.parent = car.transform;
			body.AddComponent<MeshRenderer>().bounds = new Bounds(new Vector3(0, 0, z), new Vector3(0.4f, 0.2f, 0.6f));
		}
		var effects = new GameObject("Effects");
		effects.transform.parent = car.transform;
		effects.AddComponent<TrailRenderer>().bounds = new Bounds(Vector3.zero, Vector3.one * 50);
		effects.AddComponent<ParticleSystemRenderer>().bounds = new Bounds(Vector3.zero, Vector3.one * 50);
		var config = car.AddComponent<RCC_CameraConfig>();
		Assert.Equal(1.2f, config.distance, 4);
		Assert.Equal(1, config.height);
		config.SetCameraSettings();
		Assert.Equal(1.2f, RCC_Camera.mee.TPSDistance, 4);
		Assert.Equal(1, RCC_Camera.mee.TPSHeight);
	}
}
