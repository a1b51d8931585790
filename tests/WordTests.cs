/*
 * Tests that ObjectSaver yields a word's final kana with voicing dropped, for example べ to へ, and
 * maps ん to -1.
 */
using UnityEngine;
using Xunit;

public class WordTests : Game
{
	[Theory]
	[InlineData("どなべ", 'へ')]
	[InlineData("しゃんぷーはっと", 'と')]
	public void NextKanaIsTheLastOneFolded(string word, char next)
	{
		ObjectSaver saver = new GameObject("ObjectSaver").AddComponent<ObjectSaver>();
		Assert.Equal(next, saver.ReturnNext(Column(saver, word), word[0]));
		Assert.Equal(-1, saver.ReturnFromHiragana("ん"));
	}
}
