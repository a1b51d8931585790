using UnityEngine;

//number system to support other scripts
//CharacterNum 0 ... Ann, 1 ... Aoint, 2 ... Papiol, 3... Nhatz
//MenuNum 0 ... Title, 1 ... CharacterSelect, 2 ... StageSelect


public class NumSystem : MonoBehaviour
{
	/// <summary>
	/// Static fields outlive scene loads, so values the menus set are still here when the next
	/// scene reads them.
	/// </summary>
	public static int[] CharacterNum = new int[4];
	public static int StageNum		= 0;
	public static int MenuNum 		= 0;
	public static int WinNum		= 0;
	public static int HowManyPlayers= 2;

	public static int MaxAnsweredWords = 0;

	public static int MaxAnsweredWordsFor1P = 0;


	void Start ()
	{
		
	}
	
	void Update ()
	{
		
	}
}
