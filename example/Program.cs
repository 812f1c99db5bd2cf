// The example host: does Unity's part for the game. It lays out the scenes (Scenes.cs), starts scene
// 0, and turns each typed line into input, then runs a frame:
//   tap NAME       calls the button handler NAME of the active scene (tap onClickPlay, tap onClick3)
//   wait SECONDS   runs frames for that long
//   drag DX DY     moves one finger by DX, DY pixels
//   key Escape     presses a key
//   hit TAG        the bullet touches the first zombie part tagged TAG (Head or Body)
//   show           prints the active scene, its active objects and their texts
// Usage: dotnet run --project example [PREFS-FILE [INSTALLED-PACKAGE ...]]
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
	static void Main (string[] args)
	{
		PlayerPrefs.Open (args.Length > 0 ? args[0] : "playerprefs.txt");
		AndroidJavaObject.installedPackages.AddRange (args.Skip (1));
		Start ();
		string line;
		while (!Application.quit && (line = Console.ReadLine ()) != null)
		{
			try
			{
				Do (line);
			}
			catch (Exception e)
			{
				Engine.Print ("Error: " + e);
			}
		}
	}

	public static void Start ()
	{
		Engine.sceneNames = Scenes.names;
		Engine.layScene = Scenes.Lay;
		Engine.Load (0);
		Engine.Step ();
	}

	/// <summary>Carries out one typed line.</summary>
	public static void Do (string line)
	{
		string[] word = line.Split (new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (word.Length == 0)
			return;
		switch (word[0])
		{
		case "tap": Tap (word[1]); break;
		case "wait": Engine.Run (Number (word[1])); return;
		case "drag": Input.touches.Add (new Touch { phase = TouchPhase.Moved, deltaPosition = new Vector2 (Number (word[1]), Number (word[2])) }); break;
		case "key": Input.keysDown.Add ((KeyCode)Enum.Parse (typeof (KeyCode), word[1])); break;
		case "hit": Hit (word[1]); break;
		case "show": Show (); return;
		default: Engine.Print ("Unknown command: " + word[0]); return;
		}
		// A new scene gets its Start before it is seen.
		if (Engine.Step ())
			Engine.Step ();
	}

	static void Tap (string handler)
	{
		foreach (Behaviour script in Engine.Behaviours ())
		{
			MethodInfo method = script.GetType ().GetMethod (handler, Type.EmptyTypes);
			if (method != null)
			{
				try
				{
					method.Invoke (script, null);
				}
				catch (TargetInvocationException e)
				{
					ExceptionDispatchInfo.Capture (e.InnerException).Throw ();
				}
				return;
			}
		}
		Engine.Print ("No button " + handler + " here");
	}

	/// <summary>The zombie's side of the contact first, then the bullet's.</summary>
	static void Hit (string tag)
	{
		GameObject part = Engine.Objects ().FirstOrDefault (o => o.tag == tag);
		GameObject bullet = Engine.Objects ().FirstOrDefault (o => o.tag == "Bullet");
		if (part == null || bullet == null)
		{
			Engine.Print ("Nothing tagged " + tag + " in sight");
			return;
		}
		Engine.Contact (part, bullet.GetComponent<Collider> ());
		Engine.Contact (bullet, part.GetComponent<Collider> ());
	}

	static void Show ()
	{
		Engine.Print ("Scene " + UnityEngine.SceneManagement.SceneManager.GetActiveScene ().name);
		foreach (GameObject o in Engine.Objects ().Where (o => o.transform.parent == null))
			Show (o.transform, "  ");
	}

	static void Show (Transform t, string indent)
	{
		if (!t.gameObject.activeSelf)
			return;
		Text text = t.GetComponent<Text> ();
		Animation animation = t.GetComponent<Animation> ();
		AudioSource sound = t.GetComponent<AudioSource> ();
		NavMeshAgent agent = t.GetComponent<NavMeshAgent> ();
		Engine.Print (indent + t.gameObject.name + (text != null ? ": \"" + text.text + "\"" : "")
			+ (animation != null && animation.playing != null ? " (" + animation.playing + ")" : "")
			+ (sound != null && sound.isPlaying ? " (playing)" : "")
			+ (agent != null ? " (" + agent.remainingDistance.ToString ("0.0") + " m away)" : "")
			+ (t.GetComponent<Image> () != null ? " (scale " + t.localScale.x.ToString ("0.00") + ")" : "")
			+ (t.eulerAngles.x != 0 || t.eulerAngles.y != 0 ? " (turned " + t.eulerAngles.x + ", " + t.eulerAngles.y + ")" : ""));
		for (int i = 0; i < t.childCount; i++)
			Show (t.GetChild (i), indent + "  ");
	}

	static float Number (string word)
	{
		return float.Parse (word, CultureInfo.InvariantCulture);
	}
}
