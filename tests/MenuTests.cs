using UnityEngine;
using Xunit;

public class MenuTests : Game
{
	[Theory]
	[InlineData(KeyCode.E, "Select Menu")]
	[InlineData(KeyCode.S, "Select MenuFor1P")]
	public void TitleKeyPicksTheMode(KeyCode key, string menu)
	{
		// S opens the one-player menu scene and E opens the other one, both reached from LOADER.
		Load("LOADER");
		Press(key);
		Assert.Equal(menu, Application.loadedLevelName);
	}

	/// <summary>
	/// Zero or negative times presses nothing.
	/// </summary>
	static void PressTimes(int times, KeyCode key)
	{
		for (int i = 0; i < times; i++) Press(key);
	}

	[Fact]
	public void TwoPlayerMenuGoesToTheBattleWithTheChoices()
	{
		Load("Select Menu");
		Press(KeyCode.E);
		Press(KeyCode.Q);
		Assert.NotNull(GameObject.Find("Title"));
		Assert.Null(GameObject.Find("CharacterSelect"));
		Press(KeyCode.Backslash);
		Assert.NotNull(GameObject.Find("CharacterSelect"));
		Press(KeyCode.E);
		Press(KeyCode.Backslash);
		Assert.NotNull(GameObject.Find("StageSelect"));
		// Slash steps back, here from stage select to character select.
		Press(KeyCode.Slash);
		Assert.NotNull(GameObject.Find("CharacterSelect"));

		PressTimes(7, KeyCode.D);
		PressTimes(2, KeyCode.LeftArrow);
		Assert.Equal(new[] { 5, 0 }, new[] { NumSystem.CharacterNum[0], NumSystem.CharacterNum[1] });
		Press(KeyCode.E);
		Press(KeyCode.A);
		// Once E has been pressed, A leaves player one's pick at 5.
		Assert.Equal(5, NumSystem.CharacterNum[0]);
		Press(KeyCode.E);
		Press(KeyCode.A);
		PressTimes(2, KeyCode.RightArrow);
		Press(KeyCode.E);
		Press(KeyCode.Backslash);
		Assert.NotNull(GameObject.Find("StageSelect"));
		PressTimes(2, KeyCode.D);
		PressTimes(2, KeyCode.RightArrow);
		Press(KeyCode.E);
		Press(KeyCode.Backslash);
		// Backslash after both stage picks loads the battle scene Pro with the chosen stage and
		// characters.
		Assert.Equal("Pro", Application.loadedLevelName);
		Assert.NotNull(GameObject.Find("Stage2(Clone)"));
		Assert.NotNull(GameObject.Find("For1P/Character4(Clone)"));
		Assert.NotNull(GameObject.Find("For2P/Character2(Clone)"));
	}

	[Fact]
	public void DifferingStagesGiveOneOfTheTwo()
	{
		Load("Select Menu");
		Press(KeyCode.E);
		Press(KeyCode.E);
		Press(KeyCode.Backslash);
		Press(KeyCode.D);
		PressTimes(3, KeyCode.RightArrow);
		Press(KeyCode.E);
		Press(KeyCode.Backslash);
		// The two players chose different stages, so either one is accepted.
		Assert.Contains(NumSystem.StageNum, new[] { 1, 3 });
	}

	[Fact]
	public void OnePlayerMenuGoesToItsBattle()
	{
		Load("Select MenuFor1P");
		Press(KeyCode.E);
		Press(KeyCode.E);
		Press(KeyCode.Q);
		Assert.NotNull(GameObject.Find("CharacterSelect"));
		PressTimes(3, KeyCode.D);
		Press(KeyCode.E);
		Press(KeyCode.D);
		Press(KeyCode.E);
		Assert.Equal("Pro1", Application.loadedLevelName);
		Assert.NotNull(GameObject.Find("Stage1(Clone)"));
		Assert.NotNull(GameObject.Find("For1P/Character3(Clone)"));
	}
}
