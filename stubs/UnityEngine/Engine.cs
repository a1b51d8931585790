// Stand-in for the Unity engine: time, input, scenes, resources and settings, fed by the host.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		internal static float frameTime, realtime;
		public static float timeScale = 1;
		public static float deltaTime { get { return frameTime * timeScale; } }
	}

	public enum KeyCode
	{
		None, Return, Escape, Space, Slash, Backslash, UpArrow, DownArrow, RightArrow, LeftArrow,
		A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		Joystick1Button0, Joystick1Button1, Joystick1Button3, Joystick1Button4, Joystick1Button6, Joystick1Button7, Joystick1Button8, Joystick1Button9,
		Joystick2Button0, Joystick2Button1, Joystick2Button3, Joystick2Button4, Joystick2Button6, Joystick2Button7, Joystick2Button8, Joystick2Button9,
		Joystick3Button0, Joystick3Button1, Joystick3Button3, Joystick3Button4, Joystick3Button6, Joystick3Button7, Joystick3Button8, Joystick3Button9,
		Joystick4Button0, Joystick4Button1, Joystick4Button3, Joystick4Button4, Joystick4Button6, Joystick4Button7, Joystick4Button8, Joystick4Button9
	}

	public static class Input
	{
		internal static HashSet<KeyCode> held = new HashSet<KeyCode>(), last = new HashSet<KeyCode>();
		internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		internal static bool mouseHeld;
		public static bool GetKey(KeyCode key) { return held.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return held.Contains(key) && !last.Contains(key); }
		public static float GetAxis(string axisName) { float v; return axes.TryGetValue(axisName, out v) ? v : 0; }
		/// <summary>
		/// Gives the same value as GetAxis here; in Unity, only GetAxis is smoothed.
		/// </summary>
		public static float GetAxisRaw(string axisName) { return GetAxis(axisName); }
		public static bool GetMouseButton(int button) { return button == 0 && mouseHeld; }
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }
		public static string persistentDataPath { get; set; } = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Siritori");

		// The scene is destroyed at the end of the frame, and the host builds the named one.
		public static void LoadLevel(string name) { Host.pendingLevel = name; }
		public static void Quit()
		{
			foreach (Object b in Object.FindObjectsOfType(typeof(MonoBehaviour))) Host.Send((MonoBehaviour)b, "OnApplicationQuit", null);
			Host.Quit = true;
		}
	}

	public static class Resources
	{
		public static Object Load(string path) { Object o; return Host.resources.TryGetValue(path, out o) ? o : null; }
	}

	public static class RenderSettings
	{
		public static Material skybox;
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class GUILayout
	{
		public static bool Button(string text) { return Host.Clicked.Contains(text); }
	}

	public static class Random
	{
		static int seedValue = Environment.TickCount;
		static System.Random generator = new System.Random(seedValue);
		public static int seed { get { return seedValue; } set { seedValue = value; generator = new System.Random(value); } }
		public static int Range(int min, int max) { return max <= min ? min : generator.Next(min, max); }
		/// <summary>
		/// Never returns max here, unlike Unity, whose float Range can return max.
		/// </summary>
		public static float Range(float min, float max) { return min + (float)generator.NextDouble() * (max - min); }
	}
}
