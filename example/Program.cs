// The start: does the Unity player's part. Each line of standard input is one frame of 1/60 s and
// names the keys held in it ("Q S", "Slash DownArrow"); "wait N" runs N seconds with no key.
// After each frame it prints what changed on the screen.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

Host.BuildScene = Scenes.Build;
Host.LoadLevel("LOADER");
Screen screen = new Screen();
screen.Print();
Host.Frame();
screen.Print();
string line;
while (!Host.Quit && (line = Console.ReadLine()) != null)
{
	string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	float seconds;
	if (words.Length == 2 && words[0] == "wait" && float.TryParse(words[1], out seconds))
	{
		for (int i = 0; i < seconds * 60 && !Host.Quit; i++)
		{
			Host.Frame();
			screen.Print();
		}
		continue;
	}
	KeyCode[] keys = new KeyCode[words.Length];
	string unknown = words.Where((w, i) => !Enum.TryParse(w, true, out keys[i])).FirstOrDefault();
	if (unknown != null)
	{
		Console.WriteLine("unknown key: " + unknown);
		continue;
	}
	Host.Frame(keys);
	screen.Print();
}

// What the screen would show: prints only what changed since the last frame.
class Screen
{
	string scene;
	Dictionary<Text, string> texts = new Dictionary<Text, string>();
	Dictionary<GameObject, string> places = new Dictionary<GameObject, string>();
	Material sky;
	Vector3 gravity = Physics.gravity;
	float timeScale = Time.timeScale;

	public void Print()
	{
		if (scene != Application.loadedLevelName)
		{
			scene = Application.loadedLevelName;
			Console.WriteLine("== " + scene);
			places = Places();
			texts.Clear();
			return;
		}
		Dictionary<Text, string> shown = Host.Objects.Where(g => g.activeInHierarchy && g.GetComponent<Text>() != null)
			.ToDictionary(g => g.GetComponent<Text>(), g => g.GetComponent<Text>().text);
		foreach (KeyValuePair<Text, string> t in shown)
			if (t.Value != "" && (!texts.ContainsKey(t.Key) || texts[t.Key] != t.Value))
				Console.WriteLine("[" + t.Key.name + "] " + t.Value);
		texts = shown;
		Dictionary<GameObject, string> now = Places();
		// Destroyed roots ("is null": a destroyed parent equals null).
		foreach (GameObject g in places.Keys.Where(g => g == null && g.transform.parent is null)) Console.WriteLine("- " + g.name + " at " + g.transform.position);
		foreach (KeyValuePair<GameObject, string> p in now)
		{
			// New: a root, or a child of an object that was there (not the children of a new clone).
			Transform parent = p.Key.transform.parent;
			if (!places.ContainsKey(p.Key) && (parent == null || places.ContainsKey(parent.gameObject)))
				Console.WriteLine("+ " + p.Key.name + " at " + p.Value);
			else if (parent == null && p.Key.activeInHierarchy && places.ContainsKey(p.Key) && places[p.Key] != p.Value)
				Console.WriteLine("> " + p.Key.name + " at " + p.Value);
		}
		places = now;
		if (RenderSettings.skybox != sky) Console.WriteLine("sky: " + (sky = RenderSettings.skybox).name);
		if (Physics.gravity.ToString() != gravity.ToString()) Console.WriteLine("gravity: " + (gravity = Physics.gravity));
		if (Time.timeScale != timeScale) Console.WriteLine("time scale: " + (timeScale = Time.timeScale));
		foreach (AudioClip clip in Host.Played) Console.WriteLine("se: " + clip.name);
		Host.Played.Clear();
	}

	static Dictionary<GameObject, string> Places() { return Host.Objects.ToDictionary(g => g, g => g.transform.position.ToString()); }
}
