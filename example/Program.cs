using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Plays the engine's part: builds the scene in code and plays one frame for each line of input.
/// A line holds the buttons held (Fire1, Fire2), a mouse point "x,y" and the keys that go down.
/// </summary>
class Program
{
	static void Main(string[] args)
	{
		Time.deltaTime = args.Length > 0 ? float.Parse(args[0], CultureInfo.InvariantCulture) : 1.0f;

		MakePlayer(1, -1);
		GameObject[] targets = { MakeRock(0, true), MakeRock(3, true), MakeRock(-3, false) };
		string[] names = { "rock1", "rock2", "crate" };
		AxisTranslate platform = Make(new Vector3(0, -5, 20)).AddComponent<AxisTranslate>();
		GameObject display = new GameObject();
		GUIText countdownText = display.AddComponent<GUIText>();
		display.AddComponent<Countdown>();

		string line;
		for (int frame = 1; (line = Console.ReadLine()) != null; frame++)
		{
			Input.buttonsHeld.Clear();
			Input.keysDown.Clear();
			foreach (string word in line.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
			{
				string[] point = word.Split(',');
				if (word == "Fire1" || word == "Fire2") Input.buttonsHeld.Add(word);
				else if (point.Length == 2) Input.mousePosition = new Vector3(float.Parse(point[0], CultureInfo.InvariantCulture), float.Parse(point[1], CultureInfo.InvariantCulture), 0);
				else Input.keysDown.Add(word);
			}
			MonoBehaviour.Frame();

			string shown = frame + ": platform " + platform.transform.position + " | " + countdownText.text;
			for (int i = 0; i < targets.Length; i++)
			{
				shown += " | " + names[i] + " " + targets[i].transform.position + (targets[i].renderer.enabled ? "" : " hidden") + " v=" + targets[i].rigidbody.velocity;
			}
			Console.WriteLine(shown);
		}
	}

	// The camera at the origin and the player behind it, so rays don't start inside the player,
	// with a rock weapon at each x, chosen by keys 1, 2 in that order.
	internal static WeaponRock[] MakePlayer(params float[] weaponXs)
	{
		Camera.mainCamera = new GameObject().AddComponent<Camera>();
		GameObject player = Make(new Vector3(0, 0, -2));
		player.AddComponent<Collider>();
		player.AddComponent<WeaponSelector>();
		WeaponRock[] weapons = new WeaponRock[weaponXs.Length];
		for (int i = 0; i < weapons.Length; i++)
		{
			weapons[i] = Make(new Vector3(weaponXs[i], 0, -2)).AddComponent<WeaponRock>();
			weapons[i].transform.parent = player.transform;
		}
		return weapons;
	}

	internal static GameObject Make(Vector3 position)
	{
		GameObject gameObject = new GameObject();
		gameObject.transform.position = position;
		return gameObject;
	}

	// Rocks and the crate stand 10 in front of the camera, at screen point (x, 0).
	internal static GameObject MakeRock(float x, bool isRock)
	{
		GameObject rock = Make(new Vector3(x, 0, 10));
		rock.AddComponent<Collider>();
		rock.AddComponent<Rigidbody>();
		rock.AddComponent<Renderer>();
		if (isRock) rock.AddComponent<RockObject>();
		return rock;
	}
}
