// Stand-in for the Unity engine (not the engine): time, screen, camera, input, network, audio and
// the console, each set or read by the host's loop in Engine.cs.
using System;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
	}

	public static class Screen
	{
		public static int width { get; private set; } = 1024;
		public static int height { get; private set; } = 768;

		public static void SetResolution(int width, int height, bool fullscreen)
		{
			Screen.width = width;
			Screen.height = height;
		}
	}

	// An orthographic camera: orthographicSize world units from the screen's middle to its top.
	public class Camera : Component
	{
		public float orthographicSize = 384;

		public static Camera main {
			get { return Engine.s_objects.Where(go => go.activeInHierarchy).Select(go => go.GetComponent<Camera>()).FirstOrDefault(c => c != null); }
		}

		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			float unit = orthographicSize * 2 / Screen.height;
			Vector3 c = transform.position;
			return new Vector3(c.x + (p.x - Screen.width / 2f) * unit, c.y + (p.y - Screen.height / 2f) * unit, c.z + p.z);
		}
	}

	// The mouse, as Engine.SetMouse left it at the start of this frame.
	public static class Input
	{
		internal static bool s_held, s_down, s_up;

		public static Vector3 mousePosition { get; internal set; }

		public static bool GetMouseButtonDown(int button) { return button == 0 && s_down; }
		public static bool GetMouseButton(int button) { return button == 0 && s_held; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && s_up; }
	}

	public enum NetworkReachability
	{
		NotReachable,
		ReachableViaCarrierDataNetwork,
		ReachableViaLocalAreaNetwork
	}

	public static class Application
	{
		public static NetworkReachability internetReachability { get; internal set; } = NetworkReachability.ReachableViaLocalAreaNetwork;
	}

	// Reads a file:// address at once; fails while the network is unreachable.
	public class WWW
	{
		public readonly string text, error;

		public WWW(string url)
		{
			if (Application.internetReachability == NetworkReachability.NotReachable)
				error = "network unreachable";
			else if (!url.StartsWith("file://") || !File.Exists(url.Substring(7)))
				error = "cannot read " + url;
			else
				text = File.ReadAllText(url.Substring(7));
		}
	}

	// Blank: a clip has only its name and length (Engine.ClipLength).
	public class AudioClip : Object
	{
		public float length;
	}

	public static class Resources
	{
		public static Object Load(string path, Type type)
		{
			return type == typeof(AudioClip) ? new AudioClip { name = path, length = Engine.ClipLength } : null;
		}
	}

	// Plays nothing: reports what plays (Engine.Sounds, "object: clip") and for how long.
	public class AudioSource : Component
	{
		public AudioClip clip;
		float m_endsAt = float.MinValue;

		public bool isPlaying { get { return Time.time < m_endsAt; } }

		public void Play()
		{
			m_endsAt = Time.time + clip.length;
			Engine.Sounds.Add(gameObject.name + ": " + clip.name);
			Debug.Log("plays " + gameObject.name + ": " + clip.name + " (" + clip.length + " s)");
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Engine.Log.Add(message.ToString());
			Console.WriteLine("[{0:0.00}] {1}", Time.time, message);
		}

		public static void LogError(object message)
		{
			Log("Error: " + message);
		}
	}
}
