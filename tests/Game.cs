// Drives the game as the player would: scenes from example/'s scene code, frames with keys.
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Game
{
	protected Game()
	{
		Host.BuildScene = Scenes.Build;
		Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "siritori-tests", System.Guid.NewGuid().ToString());
		UnityEngine.Random.seed = 7;
		Time.timeScale = 1;
		NumSystem.CharacterNum = new int[4];
		NumSystem.StageNum = 0;
	}

	protected static void Load(string scene)
	{
		Host.LoadLevel(scene);
		Host.Frame();
	}

	// One frame with the keys held, then one with them released.
	protected static void Press(params KeyCode[] keys)
	{
		Host.Frame(keys);
		Host.Frame();
	}

	protected static void Wait(float seconds)
	{
		for (int i = 0; i < seconds * 60; i++) Host.Frame();
	}

	// The column of a word in ObjectSaver's table, in the row of its first kana.
	protected static int Column(ObjectSaver saver, string word)
	{
		int row = saver.ReturnFromHiragana(word), column = 0;
		while (saver.NGNL[row, column].ObjName != word) column++;
		return column;
	}

	protected static ObjectSaver Saver { get { return Find<ObjectSaver>("ObjectSaver"); } }
	protected static dynamic Manager { get { return Find<MonoBehaviour>("GameManager"); } }

	protected static UnityChanControlScriptWithRgidBody Player(bool first)
	{
		return Object.FindObjectsOfType(typeof(UnityChanControlScriptWithRgidBody)).Cast<UnityChanControlScriptWithRgidBody>().First(p => p.is1P == first);
	}

	// Makes the word the only one left for its kana and the kana the next one to answer.
	protected static void Offer(string word, bool keep = true)
	{
		ObjectSaver saver = Saver;
		int row = saver.ReturnFromHiragana(word);
		for (int column = 0; saver.NGNL[row, column] != null; column++)
			saver.NGNL[row, column].isUsed = !keep || saver.NGNL[row, column].ObjName != word;
		Manager.chrNowSiritori = saver.RefHiragana[row];
	}

	protected static void WaitForChoices()
	{
		for (int i = 0; i < 600 && GameObject.Find("Buttons") == null; i++) Host.Frame();
	}

	// The player answers the word: Q (1P) or / (2P) held and the first choice picked.
	protected static void Say(string word, bool first = true)
	{
		Offer(word);
		WaitForChoices();
		Press(first ? new[] { KeyCode.Q, KeyCode.S } : new[] { KeyCode.Slash, KeyCode.DownArrow });
	}

	protected static T Find<T>(string name) { return GameObject.Find(name).GetComponent<T>(); }
	protected static string Text(string name) { return Find<Text>(name).text; }
}
