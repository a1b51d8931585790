using System.Linq;
using UnityEngine;
using Xunit;

public class BattleTests : Game
{
	[Fact]
	public void SetupPlacesBothCharactersFacingEachOther()
	{
		NumSystem.CharacterNum = new[] { 1, 4, 0, 0 };
		Load("Pro");
		UnityChanControlScriptWithRgidBody first = Player(true), second = Player(false);
		Assert.Equal("Character1(Clone)", first.name);
		Assert.Equal("Character4(Clone)", second.name);
		Assert.Equal("(0.0, 0.0, -3.0)", first.transform.position.ToString());
		Assert.Equal("(0.0, 0.0, 3.0)", second.transform.position.ToString());
		Assert.Equal("(0.0, 0.0, 1.0)", first.transform.forward.ToString());
		Assert.Equal("(0.0, 0.0, -1.0)", second.transform.forward.ToString());
		Host.Frame();
		Assert.Equal("HP:50000", Text("HP1P"));
		Assert.Equal("HP:50000", Text("HP2P"));
		char kana = Manager.chrNowSiritori;
		Assert.Equal(kana.ToString(), Text("AnswerText"));
		Assert.NotNull(Saver.NGNL[Saver.ReturnFromHiragana(kana.ToString()), 0]);
		Assert.Equal("現在  0  単語     ハイスコア  0  単語", Text("SaveDataText"));
	}

	[Fact]
	public void AnsweringPicksAWordAndPassesTheTurn()
	{
		Load("Pro");
		Manager.chrNowSiritori = 'か';
		Wait(1.4f);
		Assert.Null(GameObject.Find("Buttons"));
		Wait(0.2f);
		string[] choices = Enumerable.Range(1, 4).Select(i => Text("Buttons/" + i + "/Text")).ToArray();
		int row = Saver.ReturnFromHiragana("か");
		ObjectSaver.cSiritori[] words = Enumerable.Range(0, 100).Select(c => Saver.NGNL[row, c]).Where(w => w != null).ToArray();
		Assert.Equal(4, choices.Distinct().Count());
		Assert.All(choices, c => Assert.Contains(words, w => w.ShowName == c));
		Assert.NotNull(GameObject.Find("LeftTime1P"));

		Press(KeyCode.S);
		Assert.StartsWith("現在  0", Text("SaveDataText"));
		Press(KeyCode.Q, KeyCode.S);
		ObjectSaver.cSiritori word = words.First(w => w.ShowName == choices[0]);
		Assert.Equal(word.ShowName, Text("AnswerText"));
		Assert.StartsWith("現在  1", Text("SaveDataText"));
		Assert.Equal(Saver.SHIFTHiragana(word.ObjName[word.ObjName.Length - 1]), (char)Manager.chrNowSiritori);
		Assert.Null(GameObject.Find("Buttons"));
		WaitForChoices();
		Assert.NotNull(GameObject.Find("LeftTime2P"));
		Assert.Null(GameObject.Find("LeftTime1P"));
	}

	[Fact]
	public void WordsSummonTheirThingsAndRemoveThemAgain()
	{
		Load("Pro");
		Say("ぼーる");
		Assert.Equal("(0.0, 12.0, 3.0)", GameObject.Find("Sphere(Clone)").transform.position.ToString());
		Assert.Equal("ボール　が現れた！", Text("ExplainText"));
		Say("くるま", false);
		SiritoriForwarder car = Find<SiritoriForwarder>("Car(Clone)");
		Assert.Equal("(0.0, 5.0, -5.0)", car.transform.position.ToString());
		Assert.Same(Player(true).gameObject, car.goEnemy);
		Say("くじら");
		Assert.Equal("(0.0, -5.0, 5.0)", GameObject.Find("Whale(Clone)").transform.position.ToString());
		Say("たま", false);
		Assert.Null(GameObject.Find("Sphere(Clone)"));
		Assert.Equal("玉　が消えた！", Text("ExplainText"));
	}

	[Fact]
	public void WorldWordsChangeTheWorld()
	{
		Load("Pro");
		Say("じゅうりょく");
		Assert.Equal("(0.0, 0.0, 0.0)", Physics.gravity.ToString());
		Say("ぐらびてい", false);
		Assert.Equal("(0.0, -19.6, 0.0)", Physics.gravity.ToString());

		Say("くうき");
		Assert.Equal("Night", RenderSettings.skybox.name);
		int hp = Player(true).HP;
		Host.Frame();
		Assert.Equal(hp - 10, Player(true).HP);
		Say("えあ", false);
		Assert.Equal("Morning", RenderSettings.skybox.name);
		Say("さんそ");
		hp = Player(false).HP;
		Host.Frame();
		Assert.Equal(hp - 2, Player(false).HP);
		Say("おきしげん", false);

		Say("よる");
		Assert.Equal("夜になった！", Text("ExplainText"));
		Say("ないと", false);
		Assert.Equal("Morning", RenderSettings.skybox.name);
		Say("あさ");
		Assert.Equal("Night", RenderSettings.skybox.name);
		Assert.Equal("朝が消えて夜になった！", Text("ExplainText"));

		Say("おそさ", false);
		Assert.Equal(0.5f, Time.timeScale);
		Say("すろう");
		Say("はやさ", false);
		Assert.Equal(2f, Time.timeScale);
		Say("すぴーど");
		Assert.Equal(1f, Time.timeScale);

		Say("じめん", false);
		Assert.Null(GameObject.FindWithTag("Ground"));
		Say("あしば");
		Assert.Equal("Ground(Clone)", GameObject.FindWithTag("Ground").name);
	}

	[Theory]
	[InlineData("Pro", 25000, 12500)]
	[InlineData("Pro1", 40000, 36000)]
	public void PenaltiesCostHp(string scene, int afterN, int afterNoWord)
	{
		Load(scene);
		Say("やかん");
		Assert.Equal(afterN, Player(true).HP);
		Assert.Contains("ん なのでHPは", Text("AnswerText"));
		Assert.NotEqual('ん', (char)Manager.chrNowSiritori);

		Manager.isNowAnswer1P = true;
		Offer("ぼーる", false);
		WaitForChoices();
		Host.Frame();
		Assert.Equal(afterNoWord, Player(true).HP);
		Assert.False((bool)Manager.isNowAnswer1P);
		Assert.StartsWith("次は", Text("AnswerText"));
	}

	[Fact]
	public void TimeLimitEndsTheGameAndTheScoreIsKept()
	{
		Load("Pro");
		Say("ぼーる");
		UnityChanControlScriptWithRgidBody second = Player(false);
		WaitForChoices();
		Wait(50.1f);
		Assert.Equal(0, second.HP);
		Assert.Equal("時間切れだ！", Text("ExplainText"));
		Assert.NotNull(GameObject.Find("FIN"));
		Assert.Equal(new[] { "LOSE2P", "WIN1P" }, new[] { "WIN1P", "LOSE1P", "WIN2P", "LOSE2P" }.Where(n => GameObject.Find(n) != null).OrderBy(n => n));
		Wait(4.9f);
		Assert.Equal("Pro", Application.loadedLevelName);
		Wait(0.2f);
		Assert.Equal("Select Menu", Application.loadedLevelName);
		Press(KeyCode.Escape);
		Assert.True(Host.Quit);

		Load("Pro1");
		Assert.EndsWith("ハイスコア  0  単語", Text("SaveDataText"));
		Load("Pro");
		Assert.EndsWith("ハイスコア  1  単語", Text("SaveDataText"));
	}

	[Fact]
	public void OnePlayerBattleRunsToTheEndWithItsOwnHighScore()
	{
		Load("Pro1");
		Say("ぼーる");
		Assert.Equal("(0.0, 12.0, 0.0)", GameObject.Find("Sphere(Clone)").transform.position.ToString());
		Say("ろーりんぐたんく");
		Assert.StartsWith("現在  2", Text("SaveDataText"));
		WaitForChoices();
		Wait(15.1f);
		Assert.NotNull(GameObject.Find("FIN"));
		Wait(5.1f);
		Assert.Equal("Select MenuFor1P", Application.loadedLevelName);
		Load("Pro1");
		Assert.EndsWith("ハイスコア  2  単語", Text("SaveDataText"));
		Load("Pro");
		Assert.EndsWith("ハイスコア  0  単語", Text("SaveDataText"));
	}
}
