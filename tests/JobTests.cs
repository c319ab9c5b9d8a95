/*
 * Tests for the moving platform, the countdown, weapon selection and rock throwing, driven through
 * MonoBehaviour.Frame. The constructor resets the shared scene, input and time before each test.
 * Frames then holds the given buttons over a batch of frames and clears input afterwards, so a
 * following call with no buttons is the release frame.
 */
using UnityEngine;
using Xunit;

// One class, so the tests run one at a time over the stand-in's shared scene, input and time.
public class JobTests
{
	public JobTests()
	{
		// GameObject.scene is static, so without this, behaviours from earlier tests would keep
		// running in Frame and their colliders would stay in raycasts.
		GameObject.scene.Clear();
		Input.buttonsHeld.Clear();
		Input.keysDown.Clear();
		Input.mousePosition = new Vector3();
		Time.deltaTime = 1.0f;
	}

	static void Frames(int count, params string[] held)
	{
		// Keys added before a call stay down for every frame of that batch, since keysDown is
		// cleared only at the end.
		Input.buttonsHeld.AddRange(held);
		for (int i = 0; i < count; i++) MonoBehaviour.Frame();
		Input.buttonsHeld.Clear();
		Input.keysDown.Clear();
	}

	// The last travel frame may stop one frame's step short: 10 * 0.5 / 5 = 1 here.
	static void Near(Vector3 expected, Vector3 actual)
	{
		Vector3 d = actual - expected;
		// A squared distance of at most 1 means the point is within distance 1 of the expected
		// one.
		Assert.True(d.x * d.x + d.y * d.y + d.z * d.z <= 1, expected + " != " + actual);
	}

	[Fact]
	public void PlatformWaitsTravelsAlongItsAxisAndComesBack()
	{
		Time.deltaTime = 0.5f;
		Vector3 start = new Vector3(1, 2, 3);
		Vector3[] directions = { Vector3.right, Vector3.up, Vector3.forward };
		for (int axis = 0; axis < 3; axis++)
		{
			// Platforms from earlier axes stay in the scene and keep moving, but only the new one
			// is checked.
			AxisTranslate platform = Program.Make(start).AddComponent<AxisTranslate>();
			platform.translationAxis = (AxisTranslate.TranslationAxis)axis;
			Vector3 end = start + directions[axis] * platform.travelDistance;
			Frames(10);
			Assert.Equal(start, platform.transform.position);
			Frames(10);
			Near(end, platform.transform.position);
			Frames(10);
			Near(end, platform.transform.position);
			Frames(10);
			Near(start, platform.transform.position);
		}
	}

	[Fact]
	public void CountdownShowsWholeSecondsThenRunsOut()
	{
		GameObject display = new GameObject();
		GUIText text = display.AddComponent<GUIText>();
		// With deltaTime 1, the expected texts fit 1.5, 0.5 and then -0.5 seconds left, shown as
		// whole seconds.
		display.AddComponent<Countdown>().timeLeft = 2.5f;
		Frames(1);
		Assert.Equal("Time left = 1 seconds", text.text);
		Frames(1);
		Assert.Equal("Time left = 0 seconds", text.text);
		Frames(1);
		Assert.Equal("You ran out of time", text.text);
	}

	class LoggingWeapon : Weapon
	{
		public string log = "";
		public override void FirePrimary() { log += "p"; }
		public override void FirePrimaryPressed() { log += "P"; }
		public override void FirePrimaryReleased() { log += "R"; }
		public override void FireSecondary() { log += "s"; }
		public override void FireSecondaryPressed() { log += "S"; }
		public override void FireSecondaryReleased() { log += "T"; }
	}

	[Fact]
	public void SelectorRoutesButtonsAndNumberKeysToChildWeapons()
	{
		GameObject player = new GameObject();
		player.AddComponent<WeaponSelector>();
		LoggingWeapon[] weapons = new LoggingWeapon[2];
		for (int i = 0; i < 2; i++)
		{
			weapons[i] = new GameObject().AddComponent<LoggingWeapon>();
			weapons[i].transform.parent = player.transform;
		}
		// Expected for the first weapon: P p S s on the first frame, p s on the second, then R T
		// on the release frame.
		Frames(2, "Fire1", "Fire2");
		Frames(1);
		Assert.Equal("PpSspsRT", weapons[0].log);

		Input.keysDown.Add("2");
		Frames(1);
		// No weapon answers key 5, so the second weapon stays selected and gets Pp.
		Input.keysDown.Add("5");
		Frames(1, "Fire1");
		Assert.Equal("PpSspsRT", weapons[0].log);
		Assert.Equal("Pp", weapons[1].log);
	}

	[Fact]
	public void RockIsPickedUpThenThrownWithChargedPower()
	{
		WeaponRock weapon = Program.MakePlayer(1)[0];
		GameObject rock = Program.MakeRock(0, true);
		rock.rigidbody.velocity = new Vector3(0, -3, 0);
		// The press that picks the rock up starts no charge, so letting go keeps it held.
		Frames(1, "Fire1");
		Frames(1);
		Assert.Same(weapon.transform, rock.transform.parent);
		Assert.Equal(weapon.transform.position, rock.transform.position);
		Assert.False(rock.renderer.enabled);
		Assert.True(rock.rigidbody.isKinematic);
		Assert.Equal(new Vector3(), rock.rigidbody.velocity);

		// Three held frames give a velocity of 30 along z; the next test expects the charge to
		// stop at 50 after eight.
		Frames(3, "Fire1");
		Frames(1);
		Assert.Null(rock.transform.parent);
		Assert.True(rock.renderer.enabled);
		Assert.False(rock.rigidbody.isKinematic);
		Assert.Equal(new Vector3(0, 0, 30), rock.rigidbody.velocity);
		Assert.Contains(weapon.transform.root.collider, rock.collider.ignored);
	}

	[Fact]
	public void CrateAndFarRockAreNotPickedUpAndChargeStopsAtPowerUpForce()
	{
		Program.MakePlayer(1);
		GameObject crate = Program.MakeRock(0, false);
		GameObject rock = Program.MakeRock(3, true);
		// The rock is moved out to z 25, far enough that it is expected not to be picked up.
		rock.transform.position = new Vector3(3, 0, 25);
		Frames(1, "Fire1");
		// The first press aims at screen point (0, 0), which is the crate; this moves the ray over
		// to the rock at x 3.
		Input.mousePosition = new Vector3(3, 0, 0);
		Frames(1);
		Frames(1, "Fire1");
		Assert.Null(crate.transform.parent);
		Assert.Null(rock.transform.parent);

		rock.transform.position = new Vector3(3, 0, 10);
		Frames(1, "Fire1");
		Frames(1);
		Frames(8, "Fire1");
		Frames(1);
		Assert.Equal(new Vector3(0, 0, 50), rock.rigidbody.velocity);
	}
}
