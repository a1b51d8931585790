// The Unity player's part: builds, in code, each scene's named objects that the scripts look up,
// and blank placeholder prefabs. No art; values only where the game needs them to show itself.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	/// <summary>
	/// Fills a freshly named scene: LOADER gets only its title label with LOADERDER; every other
	/// scene first gets the SEs object, then either the menu objects or the battle objects.
	/// </summary>
	public static void Build(string name)
	{
		if (name == "LOADER")
		{
			Label("LOADER", "しりとりバトル   E: 2P   S: 1P").gameObject.AddComponent<LOADERDER>();
			return;
		}
		GameObject ses = new GameObject("SEs");
		// The clip order gives the indexes that Audioer's own comment lists, from 0 for Decide to
		// 6 for Damage.
		ses.AddComponent<Audioer>().Clips = new[] { "Decide", "Cursor", "Choices", "Cancel", "GameSet", "Hit", "Damage" }
			.Select(n => new AudioClip { name = n }).ToArray();
		// Only the exact name "Select Menu" builds the two-player menu, and any longer name with
		// that start builds the one-player one; in battle, only "Pro" is two-player.
		if (name.StartsWith("Select Menu"))
			Menu(name == "Select Menu");
		else
			Battle(name == "Pro");
	}

	/// <summary>
	/// Passing RectTransform to the constructor makes it the object's transform; the parent is set
	/// only afterwards.
	/// </summary>
	static Text Label(string name, string text, GameObject parent = null)
	{
		GameObject g = new GameObject(name, typeof(RectTransform));
		if (parent != null) g.transform.parent = parent.transform;
		Text t = g.AddComponent<Text>();
		t.text = text;
		return t;
	}

	static void Menu(bool twoPlayers)
	{
		Label("Title", "タイトル   E: はじめる   Esc: 終了");
		Label("CharacterSelect", "キャラクター選択   A/D ←/→: 選ぶ   E \\: 決定   Q /: 戻る");
		Label("StageSelect", "ステージ選択   A/D ←/→: 選ぶ   E \\: 決定   Q /: 戻る");
		foreach (string player in twoPlayers ? new[] { "1P", "2P" } : new[] { "1P" })
			new GameObject("RawImage", typeof(RectTransform), typeof(RawImage)).transform.parent = new GameObject(player, typeof(RectTransform)).transform;
		new GameObject("MenuManager").AddComponent(twoPlayers ? typeof(MenuManager) : typeof(MenuManagerFor1P));
	}

	static void Battle(bool twoPlayers)
	{
		ObjectSaver words = new GameObject("ObjectSaver").AddComponent<ObjectSaver>();
		ParticleSaver particles = new GameObject("ParticleSaver").AddComponent<ParticleSaver>();
		for (int i = 0; i < particles.Particles.Length; i++)
			particles.Particles[i] = Host.Prefab(new[] { "MagicCircle", "Vanish", "Appear" }.ElementAtOrDefault(i) ?? "Particle" + i, typeof(ParticleDeleter));
		GameObject ground = Host.Prefab("Ground");
		ground.tag = "Ground";
		Host.Register("Ground", ground);
		// Placeholders are made only for non-null, non-specific words whose tag name
		// Resources.Load does not find yet.
		foreach (ObjectSaver.cSiritori word in words.NGNL)
			if (word != null && !word.isSpecific && Resources.Load(word.TagName) == null)
				Host.Register(word.TagName, Thing(word));

		new GameObject("NeoAco").AddComponent<AudioSource>();
		GameObject buttons = new GameObject("Buttons", typeof(RectTransform));
		// Four buttons named 1 to 4, each with an empty Text child, giving paths such as
		// Buttons/3/Text.
		for (int i = 1; i <= 4; i++)
		{
			GameObject button = new GameObject(i.ToString(), typeof(RectTransform), typeof(Image));
			button.transform.parent = buttons.transform;
			Label("Text", "", button);
		}
		GameObject fin = Label("FIN", "FIN").gameObject;
		if (twoPlayers)
			foreach (string result in new[] { "WIN1P", "LOSE1P", "WIN2P", "LOSE2P" })
				Label(result, result.Substring(result.Length - 2) + " " + result.Substring(0, result.Length - 2), fin);
		Label("AnswerText", "");
		Label("ExplainText", "");
		Label("SaveDataText", "");
		for (int p = 1; p <= (twoPlayers ? 2 : 1); p++)
		{
			((RectTransform)new GameObject("HP" + p + "PGage", typeof(RectTransform), typeof(Image)).transform).sizeDelta = new Vector2(300, 30);
			Label("LeftTime" + p + "P", "");
			new GameObject("For" + p + "P");
			// Only player 1's camera is tagged MainCamera, so Camera.main finds it.
			new GameObject(p + "PCamera", typeof(Camera)).tag = p == 1 ? "MainCamera" : "Untagged";
			Label("HP" + p + "P", "");
		}

		// Six characters tagged Players and six stages, each with a Floor child tagged Ground;
		// both arrays and the four skyboxes go to the one manager that fits the player count.
		UnityChanControlScriptWithRgidBody[] characters = Enumerable.Range(0, 6).Select(i =>
		{
			GameObject c = Host.Prefab("Character" + i, typeof(UnityChanControlScriptWithRgidBody));
			c.tag = "Players";
			return c.GetComponent<UnityChanControlScriptWithRgidBody>();
		}).ToArray();
		GameObject[] stages = Enumerable.Range(0, 6).Select(i =>
		{
			GameObject stage = Host.Prefab("Stage" + i), floor = Host.Prefab("Floor");
			floor.tag = "Ground";
			floor.transform.parent = stage.transform;
			return stage;
		}).ToArray();
		Material[] skies = new[] { "Morning", "Dawn", "Croud", "Night" }.Select(n => new Material { name = n }).ToArray();
		GameObject manager = new GameObject("GameManager");
		if (twoPlayers)
		{
			GameManager m = manager.AddComponent<GameManager>();
			m.__Players = characters; m.__Stages = stages; m.Skyboxes = skies;
		}
		else
		{
			GameManagerFor1P m = manager.AddComponent<GameManagerFor1P>();
			m.__Players = characters; m.__Stages = stages; m.Skyboxes = skies;
		}
	}

	// The placeholder of a word's thing: SiritoriParent, so that answering the word again removes it,
	// and what its kind needs.
	static GameObject Thing(ObjectSaver.cSiritori word)
	{
		// The checks run in order: a scene particle gets nothing beyond SiritoriParent, a
		// non-object word becomes a phenomenon with a capsule collider, and isMoveForward wins
		// over isUpper.
		GameObject g = Host.Prefab(word.TagName, typeof(SiritoriParent));
		if (word.isScenePartcle)
			return g;
		if (!word.ObjFlag)
			g.AddComponent<SiritoriPhenomenon>().gameObject.AddComponent<CapsuleCollider>();
		else if (word.isMoveForward)
		{
			SiritoriForwarder f = g.AddComponent<SiritoriForwarder>();
			f.isGotoEnemy = true;
			f.SpeedX = 8;
		}
		else if (word.isUpper)
			g.AddComponent<SiritoriUpper>().SpeedY = 3;
		else
			g.AddComponent<SiritoriObjects>();
		return g;
	}
}
