// Stand-in for the Unity engine (namespace UnityEngine): game objects, components, messages,
// coroutines, scene loading, input, PlayerPrefs and the Android device, with only the members the
// game's scripts call. Engine is its host side: the example and the tests lay out scenes and step
// frames through it. Nothing is drawn; what a person would see or hear is printed.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		public static void DontDestroyOnLoad (Object target)
		{
			// Unity keeps only a root object, or a component on one. This stub instead marks the
			// root above whatever object it is given, so the whole tree survives scene loads.
			GameObject go = target as GameObject ?? ((Component)target).gameObject;
			while (go.transform.parent != null)
				go = go.transform.parent.gameObject;
			go.kept = true;
		}

		/// <summary>
		/// This only tests for null. Unity also reads a destroyed object as false, but here a
		/// destroyed object still reads true.
		/// </summary>
		public static implicit operator bool (Object exists)
		{
			return exists != null;
		}
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component> ();
		internal bool kept, destroyed;
		public string tag = "Untagged";
		public bool activeSelf { get; private set; }
		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }

		public GameObject (string name)
		{
			this.name = name;
			activeSelf = true;
			transform = new Transform { gameObject = this, name = name };
			components.Add (transform);
			Engine.objects.Add (this);
		}

		public bool activeInHierarchy
		{
			get { return activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value)
		{
			bool was = activeInHierarchy;
			activeSelf = value;
			if (!was && activeInHierarchy)
				Engine.Wake (this);
		}

		public T GetComponent<T> () where T : Component
		{
			return components.OfType<T> ().FirstOrDefault ();
		}

		public T AddComponent<T> () where T : Component, new()
		{
			T component = new T ();
			component.gameObject = this;
			component.name = name;
			components.Add (component);
			// Unity runs Awake on the new component right away. Here, outside a scene load, Wake
			// sends Awake to every behaviour of this object and its active children that has not
			// yet awoken.
			if (activeInHierarchy)
				Engine.Wake (this);
			return component;
		}

		public static GameObject Find (string name)
		{
			// Only an exact name match is found here, whereas Unity also accepts a path with
			// slashes.
			return Engine.objects.FirstOrDefault (o => o.name == name && o.activeInHierarchy);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }

		public T GetComponent<T> () where T : Component
		{
			return gameObject.GetComponent<T> ();
		}
	}

	public enum Space { World }

	public class Transform : Component
	{
		public Transform parent { get; private set; }
		List<Transform> children = new List<Transform> ();
		public Vector3 position;
		public Vector3 eulerAngles;
		public Vector3 localScale = new Vector3 (1, 1, 1);

		public int childCount { get { return children.Count; } }

		public Transform GetChild (int index)
		{
			return children[index];
		}

		public void SetParent (Transform newParent)
		{
			// Unlike Unity, the old parent keeps this child in its list, and the position is not
			// adjusted.
			parent = newParent;
			newParent.children.Add (this);
		}

		public void Rotate (float xAngle, float yAngle, float zAngle, Space relativeTo)
		{
			// This adds the angles axis by axis and ignores relativeTo, whereas Unity composes the
			// rotations.
			eulerAngles = new Vector3 (eulerAngles.x + xAngle, eulerAngles.y + yAngle, eulerAngles.z + zAngle);
		}
	}

	public class Behaviour : Component
	{
		internal bool awoken, started;
	}

	public class MonoBehaviour : Behaviour
	{
		public void StartCoroutine (IEnumerator routine)
		{
			Engine.Resume (new Engine.Routine { owner = this, steps = routine });
		}
	}

	public class Collider : Component { }

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	public static class Time
	{
		public static float timeScale = 1;
	}

	/// <summary>
	/// The host side: lays out scenes, steps frames, delivers contacts and keeps what was printed.
	/// </summary>
	public static class Engine
	{
		internal class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator steps;
			public float wakeAt;
		}

		public static float frameTime = 0.02f;
		public static float time;
		public static List<string> log = new List<string> ();
		public static System.Action<int> layScene;
		public static string[] sceneNames;
		internal static List<GameObject> objects = new List<GameObject> ();
		static List<Routine> routines = new List<Routine> ();
		static List<System.Action> later = new List<System.Action> ();
		internal static int activeScene, sceneToLoad = -1;
		static bool loading;

		/// <summary>Forgets every object, routine, saved value and service state, as on a fresh device.</summary>
		public static void Reset ()
		{
			objects.Clear (); routines.Clear (); later.Clear (); log.Clear ();
			time = 0; Time.timeScale = 1; sceneToLoad = -1; activeScene = 0; AudioListener.volume = 1;
			PlayerPrefs.Open (null);
			Input.touches.Clear (); Input.keysDown.Clear ();
			AndroidJavaObject.installedPackages.Clear ();
			Application.quit = false;
			Random.generator = new System.Random (1);
			GoogleMobileAds.Api.InterstitialAd.noAds = false;
			Advertisements.Advertisement.noAds = false;
			Advertisements.Advertisement.isInitialized = false;
			AdColony.noAds = false;
			AdColony.configured = false;
			Facebook.Unity.FB.IsInitialized = false;
			Billing.paid = false;
		}

		public static void Print (string line)
		{
			System.Console.WriteLine (line);
			log.Add (line);
		}

		/// <summary>Runs on the next frame, as a service's callback does.</summary>
		public static void Later (System.Action callback)
		{
			later.Add (callback);
		}

		public static void Load (int scene)
		{
			foreach (GameObject o in objects.ToList ())
				if (!Root (o).kept)
				{
					o.destroyed = true;
					objects.Remove (o);
				}
			activeScene = scene;
			Print ("Scene " + scene + " (" + sceneNames[scene] + ") loaded");
			loading = true;
			layScene (scene);
			loading = false;
			foreach (GameObject o in objects.ToList ())
				if (o.transform.parent == null && o.activeInHierarchy)
					Wake (o);
		}

		/// <summary>Runs one frame; true when it ended with a scene load.</summary>
		public static bool Step ()
		{
			foreach (System.Action callback in Take (later))
				callback ();
			time += frameTime * Time.timeScale;
			// Scripts that a Start shows get their own Start before the first Update too.
			List<Behaviour> starting;
			while ((starting = Behaviours ().Where (b => b.awoken && !b.started).ToList ()).Count > 0)
				foreach (Behaviour b in starting)
					if (b.gameObject.activeInHierarchy)
					{
						b.started = true;
						Send (b, "Start");
					}
			List<Behaviour> all = Behaviours ();
			foreach (Behaviour b in all)
				if (b.started && b.gameObject.activeInHierarchy)
					Send (b, "Update");
			foreach (NavMeshAgent agent in all.OfType<NavMeshAgent> ())
				if (agent.gameObject.activeInHierarchy)
					agent.Move (frameTime * Time.timeScale);
			foreach (Routine r in routines.ToList ())
				if (!r.owner.gameObject.activeInHierarchy)
					routines.Remove (r);
				else if (time >= r.wakeAt && routines.Contains (r))
					Resume (r);
			Input.touches.Clear ();
			Input.keysDown.Clear ();
			if (sceneToLoad >= 0)
			{
				int scene = sceneToLoad;
				sceneToLoad = -1;
				Load (scene);
				return true;
			}
			return false;
		}

		public static void Run (float seconds)
		{
			for (float t = 0; t < seconds; t += frameTime)
				Step ();
		}

		/// <summary>Delivers a trigger contact with other to every script of target.</summary>
		public static void Contact (GameObject target, Collider other)
		{
			foreach (Behaviour b in target.components.OfType<Behaviour> ().ToList ())
				Send (b, "OnTriggerStay", other);
		}

		/// <summary>The behaviours of the active scene's objects that are active now.</summary>
		public static List<Behaviour> Behaviours ()
		{
			return Objects ().SelectMany (o => o.components).OfType<Behaviour> ().ToList ();
		}

		public static IEnumerable<GameObject> Objects ()
		{
			return objects.Where (o => o.activeInHierarchy);
		}

		internal static void Wake (GameObject go)
		{
			if (loading)
				return;
			foreach (Behaviour b in go.components.OfType<Behaviour> ().ToList ())
				if (!b.awoken)
				{
					b.awoken = true;
					Send (b, "Awake");
				}
			for (int i = 0; i < go.transform.childCount; i++)
				if (go.transform.GetChild (i).gameObject.activeSelf)
					Wake (go.transform.GetChild (i).gameObject);
		}

		internal static void Resume (Routine r)
		{
			if (!routines.Contains (r))
				routines.Add (r);
			if (!r.steps.MoveNext ())
			{
				routines.Remove (r);
				return;
			}
			WaitForSeconds wait = r.steps.Current as WaitForSeconds;
			r.wakeAt = time + (wait != null ? wait.seconds : 0);
		}

		static void Send (Behaviour b, string message, params object[] args)
		{
			MethodInfo method = b.GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try
			{
				if (method != null)
					method.Invoke (b, args);
			}
			catch (TargetInvocationException e)
			{
				ExceptionDispatchInfo.Capture (e.InnerException).Throw ();
			}
		}

		static GameObject Root (GameObject o)
		{
			return o.transform.parent == null ? o : Root (o.transform.parent.gameObject);
		}

		static List<T> Take<T> (List<T> list)
		{
			List<T> taken = list.ToList ();
			list.Clear ();
			return taken;
		}
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2 (float x, float y)
		{
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	public struct Color32
	{
		public byte r, g, b, a;

		public Color32 (byte r, byte g, byte b, byte a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public enum TouchPhase { Moved }

	public enum KeyCode { Escape }

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 deltaPosition;
	}

	/// <summary>Touches and keys that the host sets for one frame.</summary>
	public static class Input
	{
		public static List<Touch> touches = new List<Touch> ();
		public static List<KeyCode> keysDown = new List<KeyCode> ();

		public static int touchCount { get { return touches.Count; } }

		public static Touch GetTouch (int index)
		{
			return touches[index];
		}

		public static bool GetKeyDown (KeyCode key)
		{
			return keysDown.Contains (key);
		}
	}

	/// <summary>Saved values; a missing key reads 0. Kept in the file the host opens, if any.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, int> ints = new Dictionary<string, int> ();
		static Dictionary<string, float> floats = new Dictionary<string, float> ();
		static string file;

		public static void Open (string path)
		{
			ints.Clear ();
			floats.Clear ();
			file = path;
			if (file == null || !System.IO.File.Exists (file))
				return;
			foreach (string[] f in System.IO.File.ReadAllLines (file).Select (l => l.Split ('\t')))
				if (f[0] == "i")
					ints[f[1]] = int.Parse (f[2]);
				else
					floats[f[1]] = float.Parse (f[2], System.Globalization.CultureInfo.InvariantCulture);
		}

		public static int GetInt (string key)
		{
			int value;
			return ints.TryGetValue (key, out value) ? value : 0;
		}

		public static float GetFloat (string key)
		{
			float value;
			return floats.TryGetValue (key, out value) ? value : 0;
		}

		public static void SetInt (string key, int value)
		{
			ints[key] = value;
			// Unlike Unity, which writes to disk on quit or on Save, every set here rewrites the
			// whole file when one is open.
			Save ();
		}

		public static void SetFloat (string key, float value)
		{
			floats[key] = value;
			Save ();
		}

		static void Save ()
		{
			if (file != null)
				System.IO.File.WriteAllLines (file, ints.Select (p => "i\t" + p.Key + "\t" + p.Value)
					.Concat (floats.Select (p => "f\t" + p.Key + "\t" + p.Value.ToString ("R", System.Globalization.CultureInfo.InvariantCulture))));
		}
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			// A null message throws here, whereas Unity logs it as Null.
			Engine.Print (message.ToString ());
		}
	}

	public static class Application
	{
		public static bool quit;

		public static void OpenURL (string url)
		{
			Engine.Print ("Open " + url);
		}

		public static void Quit ()
		{
			quit = true;
			Engine.Print ("Quit");
		}
	}

	public static class Handheld
	{
		public static void Vibrate ()
		{
			Engine.Print ("Vibrate");
		}
	}

	public class AudioSource : Component
	{
		public bool isPlaying;

		public void Play ()
		{
			// isPlaying stays true until Pause, whereas Unity's turns false when the clip ends.
			isPlaying = true;
		}

		public void Pause ()
		{
			isPlaying = false;
		}
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public static class Random
	{
		internal static System.Random generator = new System.Random ();

		public static int Range (int min, int max)
		{
			return generator.Next (min, max);
		}
	}

	public class Texture : Object { }

	public class Sprite : Object { }

	public class Material
	{
		public Texture mainTexture;
	}

	public class Renderer : Component
	{
		public Material material = new Material ();
	}

	/// <summary>Keeps the clip that plays.</summary>
	public class Animation : Component
	{
		public string playing;

		public void Play (string clip)
		{
			playing = clip;
		}

		public void Stop (string clip)
		{
			if (playing == clip)
				playing = null;
		}

		public bool IsPlaying (string clip)
		{
			return playing == clip;
		}

		public void CrossFade (string clip, float fadeLength)
		{
			// The clip takes over at once and fadeLength is ignored, whereas Unity blends over
			// that time.
			playing = clip;
		}
	}

	/// <summary>Walks its object straight toward destination at speed until stopped.</summary>
	public class NavMeshAgent : Behaviour
	{
		public float speed;
		public Vector3 destination;
		bool stopped;

		public float remainingDistance
		{
			get
			{
				Vector3 p = transform.position;
				return (float)System.Math.Sqrt ((destination.x - p.x) * (destination.x - p.x) + (destination.y - p.y) * (destination.y - p.y) + (destination.z - p.z) * (destination.z - p.z));
			}
		}

		public void Stop ()
		{
			stopped = true;
		}

		internal void Move (float seconds)
		{
			float left = remainingDistance;
			if (stopped || left == 0)
				return;
			float part = System.Math.Min (1, speed * seconds / left);
			Vector3 p = transform.position;
			transform.position = new Vector3 (p.x + (destination.x - p.x) * part, p.y + (destination.y - p.y) * part, p.z + (destination.z - p.z) * part);
		}
	}

	/// <summary>The Android device: its package manager gives a launch intent only for installed packages.</summary>
	public class AndroidJavaObject
	{
		public static List<string> installedPackages = new List<string> ();

		public T Call<T> (string methodName, params object[] args)
		{
			if (methodName == "getLaunchIntentForPackage" && !installedPackages.Contains ((string)args[0]))
				return default (T);
			return (T)(object)new AndroidJavaObject ();
		}

		public T GetStatic<T> (string fieldName)
		{
			return (T)(object)new AndroidJavaObject ();
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass (string className) { }
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public int buildIndex;
		public string name;
	}

	public static class SceneManager
	{
		/// <summary>Takes effect at the end of the frame.</summary>
		public static void LoadScene (int sceneBuildIndex)
		{
			Engine.sceneToLoad = sceneBuildIndex;
		}

		public static Scene GetActiveScene ()
		{
			return new Scene { buildIndex = Engine.activeScene, name = Engine.sceneNames[Engine.activeScene] };
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text = "";
	}

	public class Image : Component
	{
		public Sprite sprite;

		public Transform rectTransform { get { return transform; } }
	}
}
