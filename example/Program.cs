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
	HashSet<GameObject> roots = new HashSet<GameObject>();
	Material sky;
	Vector3 gravity = Physics.gravity;
	float timeScale = Time.timeScale;

	public void Print()
	{
		if (scene != Application.loadedLevelName)
		{
			scene = Application.loadedLevelName;
			Console.WriteLine("== " + scene);
			roots = Roots();
			texts.Clear();
			return;
		}
		Dictionary<Text, string> shown = Host.Objects.Where(g => g.activeInHierarchy && g.GetComponent<Text>() != null)
			.ToDictionary(g => g.GetComponent<Text>(), g => g.GetComponent<Text>().text);
		foreach (KeyValuePair<Text, string> t in shown)
			if (t.Value != "" && (!texts.ContainsKey(t.Key) || texts[t.Key] != t.Value))
				Console.WriteLine("[" + t.Key.name + "] " + t.Value);
		texts = shown;
		HashSet<GameObject> now = Roots();
		foreach (GameObject g in roots.Where(g => g == null)) Console.WriteLine("- " + g.name + " at " + g.transform.position);
		foreach (GameObject g in now.Where(g => !roots.Contains(g))) Console.WriteLine("+ " + g.name + " at " + g.transform.position);
		roots = now;
		if (RenderSettings.skybox != sky) Console.WriteLine("sky: " + (sky = RenderSettings.skybox).name);
		if (Physics.gravity.ToString() != gravity.ToString()) Console.WriteLine("gravity: " + (gravity = Physics.gravity));
		if (Time.timeScale != timeScale) Console.WriteLine("time scale: " + (timeScale = Time.timeScale));
		foreach (AudioClip clip in Host.Played) Console.WriteLine("se: " + clip.name);
		Host.Played.Clear();
	}

	static HashSet<GameObject> Roots() { return new HashSet<GameObject>(Host.Objects.Where(g => g.transform.parent == null)); }
}
