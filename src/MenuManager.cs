using UnityEngine;

//This script is to manage menu
//Menu
//0 : Title
//1 : CharacterSelect
//2 : StageSelect

public class MenuManager : MonoBehaviour
{
	//Menus
	GameObject goTitle;
	GameObject goCharacterSelect;
	GameObject goStageSelect;

	//Selectors
	GameObject go1P;
	GameObject go2P;

	//Back Image
	UnityEngine.UI.RawImage Raw1P;
	UnityEngine.UI.RawImage Raw2P;

	//color
	Color BlueNotSelect = new Color32(8, 135, 255, 37);
	/// <summary>
	/// Same hue as the unselected colour; only alpha differs (37 against 137 out of 255), so a
	/// locked slot looks more opaque.
	/// </summary>
	Color BlueSelect = new Color32(8, 135, 255, 137);

	Color RedNotSelect = new Color32(255, 0, 0, 37);
	Color RedSelect = new Color32(255, 0, 0, 137);
	
	//Se
	Audioer Auor;

	//bools
	bool Selected1P = false;
	bool Selected2P = false;
	
	//Stage
	int SelectingStage1P = 0;
	int SelectingStage2P = 0;

	//JoyPads
	[SerializeField] bool Horizontal1 = false;
	/// <summary>
	/// Latched when a stick passes 0.7 and cleared only below 0.5, so one push counts as one step.
	/// </summary>
	[SerializeField] bool Horizontal2 = false;

	//================================================================================
	//DecideStage
	//your and enemie's selecting stage numbers are adopted and decide which gets used
	//================================================================================
	void DecideStage()
	{
		// Equal picks need no draw. Otherwise Random.Range with int bounds excludes the upper one,
		// so each player's stage wins half the time.
		if (SelectingStage1P == SelectingStage2P)
			NumSystem.StageNum = SelectingStage1P;
		else
		{
			if (Random.Range(0, 2) == 0)
				NumSystem.StageNum = SelectingStage1P;
			else
				NumSystem.StageNum = SelectingStage2P;
		}
	}
	
	//================================================================================
	//MoveSelecter
	//selecter images is moved and se is played
	//================================================================================
	void MoveSelecter(GameObject Selecter, int intSelect)
	{
		// Slots are 103 units apart in world space from the origin, e.g. index 3 puts the selector
		// at x = 309.
		Selecter.transform.position = new Vector3(103 * intSelect, 0, 0);
		Auor.OneShotSE(1);
	}

	//================================================================================
	//SelectNumLimiter
	//number is limited to 0-5, above 5 is moved to 5, below 0 to 0, another are hold
	//================================================================================
	int SelectNumLimiter(int n)
	{
		// Six slots, 0 to 5; a step past either end stays on the edge slot.
		if (n >= 5)
			return 5;
		else if (n <= 0)
			return 0;
		else
			return n;
	}
	
	//================================================================================
	//Process1PSelected
	//your selected character or stage is shown, color is changed and se is played
	//================================================================================
	void Process1PSelected(bool _Selected)
	{
		if (_Selected)
		{
			Selected1P = true;
			Raw1P.color = BlueSelect;
		}
		else
		{
			Selected1P = false;
			Raw1P.color = BlueNotSelect;
		}
		// The decision sound plays on lock and unlock, and also when a menu change resets the
		// lock.
		Auor.OneShotSE((int)SEs.OutGameDecision);
	}

	//================================================================================
	//Process2PSelected
	//enemie's selected character or stage is shown, color is changed and se is played
	//================================================================================
	void Process2PSelected(bool _Selected)
	{
		if (_Selected)
		{
			Selected2P = true;
			Raw2P.color = RedSelect;
		}
		else
		{
			Selected2P = false;
			Raw2P.color = RedNotSelect;
		}
		Auor.OneShotSE((int)SEs.OutGameDecision);
	}

	void Start()
	{
		goTitle 			= GameObject.Find("Title");

		// Each object is found while still active, since GameObject.Find skips inactive objects;
		// hiding one first would make its later lookup return null.
		goCharacterSelect 	= GameObject.Find("CharacterSelect");
		goCharacterSelect.SetActive(false);

		goStageSelect 		= GameObject.Find("StageSelect");
		goStageSelect.SetActive(false);

		go1P 				= GameObject.Find("1P");
		// The child is looked up before go1P is hidden, for the same reason.
		Raw1P				= GameObject.Find("1P/RawImage").GetComponent<UnityEngine.UI.RawImage>();
		go1P.SetActive(false);

		go2P 				= GameObject.Find("2P");
		Raw2P				= GameObject.Find("2P/RawImage").GetComponent<UnityEngine.UI.RawImage>();
		go2P.SetActive(false);
		
		Auor				= GameObject.Find("SEs").GetComponent<Audioer>();


		// Static menu state can still hold values from an earlier visit to this scene, so it is
		// reset here.
		ChangeToTitle();
	}

	void Update()
	{
		//key cords
		int[] SelectNum = new int[2];
		// Per-player step for this frame; pressing right and left together cancels to zero.
		bool[] Decide = new bool[2];
		// Either player's back button acts for both.
		bool Return = false;
		//Keyboard
		if (Input.GetKeyDown(KeyCode.D) || GetJoypadDownHorizontalAx(1, true)) SelectNum[0]++;
		if (Input.GetKeyDown(KeyCode.A) || GetJoypadDownHorizontalAx(1, false)) SelectNum[0]--;
		if (Input.GetKeyDown(KeyCode.E) || ReturnJoyKeyDownABCDButton(1)) Decide[0] = true;
		if (Input.GetKeyDown(KeyCode.Q) || ReturnJoyKeyDownLRButton(1)) Return = true;

		if (Input.GetKeyDown(KeyCode.RightArrow) || GetJoypadDownHorizontalAx(2, true)) SelectNum[1]++;
		if (Input.GetKeyDown(KeyCode.LeftArrow) || GetJoypadDownHorizontalAx(2, false)) SelectNum[1]--;
		if (Input.GetKeyDown(KeyCode.Backslash) || ReturnJoyKeyDownABCDButton(2)) Decide[1] = true;
		if (Input.GetKeyDown(KeyCode.Slash) || ReturnJoyKeyDownLRButton(2)) Return = true;
		
		//at each menu
		switch (NumSystem.MenuNum)
		{
		case 0:
			if (Decide[0] || Decide[1])
				ChangeToCharacterSelect();
			break;
		case 1:
			//change num and move when select changed unless someone decided
			if (!Selected1P && SelectNum[0] != 0)
			{
				// Steps are applied before decide is read, so a step and a decide in the same
				// frame lock in the new slot.
				NumSystem.CharacterNum[0] = SelectNumLimiter(NumSystem.CharacterNum[0] + SelectNum[0]);
				MoveSelecter(go1P, NumSystem.CharacterNum[0]);
			}
			if (!Selected2P && SelectNum[1] != 0)
			{
				NumSystem.CharacterNum[1] = SelectNumLimiter(NumSystem.CharacterNum[1] + SelectNum[1]);
				MoveSelecter(go2P, NumSystem.CharacterNum[1]);
			}
			
			//chacter decide Processes
			if (!Selected1P && Decide[0])
				Process1PSelected(true);
			else if (Selected1P && Decide[0])
				Process1PSelected(false);
			// Each decide press toggles that player's lock. The menu advances in the same frame
			// both are locked, before Return is looked at.
			if (!Selected2P && Decide[1])
				Process2PSelected(true);
			else if (Selected2P && Decide[1])
				Process2PSelected(false);
			
			//if both processed change menu
			if (Selected1P && Selected2P)
				ChangeToStageSelect();
			else if (Return)
				ChangeToTitle();
			break;

		case 2:
			//change selecting stage and move
			if (!Selected1P && SelectNum[0] != 0)
			{
				// Stage picks stay local and reach NumSystem.StageNum only once both players lock
				// in.
				SelectingStage1P = SelectNumLimiter(SelectingStage1P + SelectNum[0]);
				MoveSelecter(go1P, SelectingStage1P);
			}
			if (!Selected2P && SelectNum[1] != 0)
			{
				SelectingStage2P = SelectNumLimiter(SelectingStage2P + SelectNum[1]);
				MoveSelecter(go2P, SelectingStage2P);
			}
			
			//stage decide Processes
			if (!Selected1P && Decide[0])
				Process1PSelected(true);
			else if (Selected1P && Decide[0])
				Process1PSelected(false);
			if (!Selected2P && Decide[1])
				Process2PSelected(true);
			else if (Selected2P && Decide[1])
				Process2PSelected(false);
			
			//if both processed change menu
			if (Selected1P && Selected2P)
			{
				// StageNum is set before the scene load so the new scene can read the static
				// field. MenuNum stays 2 until Start calls ChangeToTitle again.
				DecideStage();
				Application.LoadLevel("Pro");
			}
			else if (Return)
				ChangeToCharacterSelect();
			break;
		}
		
		//reset horizontal key joypad var
		ResetJoyPadDownHorizontalAX();
		
		//escape for end
		if (Input.GetKeyDown(KeyCode.Escape))
			Application.Quit();
	}
	
	//================================================================================
	//ChangeToTitle
	//everything is reset and set to each num
	//================================================================================
	void ChangeToTitle()
	{
		goTitle				.SetActive(true);
		
		// Clears the picks so the next round starts from slot 0.
		NumSystem.CharacterNum[0] = 0;
		NumSystem.CharacterNum[1] = 0;
		NumSystem.StageNum = 0;
		
		goCharacterSelect	.SetActive(false);
		goStageSelect		.SetActive(false);
		
		go1P				.SetActive(false);
		go2P				.SetActive(false);
		
		NumSystem.MenuNum = 0;
	}

	//================================================================================
	//ChangeToCharacterSelect
	//title is disabled and characterselect is enabled, selecter is reset and won't 
	//move until decided 
	//================================================================================
	void ChangeToCharacterSelect()
	{
		goTitle				.SetActive(false);
		
		goCharacterSelect	.SetActive(true);
		goStageSelect		.SetActive(false);
		
		go1P				.SetActive(true);
		// Clears any lock left from the stage menu or an earlier round. This call and MoveSelecter
		// also play their sounds.
		Process1PSelected(false);
		NumSystem.CharacterNum[0] = 0;
		MoveSelecter(go1P, 0);

		go2P				.SetActive(true);
		Process2PSelected(false);
		NumSystem.CharacterNum[1] = 0;
		MoveSelecter(go2P, 0);
		
		NumSystem.MenuNum = 1;
	}

	//================================================================================
	//ChangeToStageSelect
	//characterselect is disabled and stageselect is enabled, selectings stages are 
	//reset and selectings won't move until decided 
	//================================================================================
	void ChangeToStageSelect()
	{
		goTitle				.SetActive(false);
		goCharacterSelect	.SetActive(false);
		goStageSelect		.SetActive(true);
		
		go1P				.SetActive(true);
		Process1PSelected(false);
		// CharacterNum is kept as chosen; only the stage cursors restart at slot 0.
		SelectingStage1P = 0;
		MoveSelecter(go1P, 0);
		
		go2P				.SetActive(true);
		Process2PSelected(false);
		SelectingStage2P = 0;
		MoveSelecter(go2P, 0);
		
		NumSystem.MenuNum = 2;
	}
	
	//return true if the case abcd key is pushed
	public bool ReturnJoyKeyDownABCDButton(int n)
	{
		// Buttons 0, 1, 3 and 4 of the given joystick count as decide; any n outside 1 to 4 gives
		// false.
		if (n==1)
			return (Input.GetKeyDown(KeyCode.Joystick1Button0) || Input.GetKeyDown(KeyCode.Joystick1Button1) || Input.GetKeyDown(KeyCode.Joystick1Button3) || Input.GetKeyDown(KeyCode.Joystick1Button4));
		
		else if (n==2)
			return (Input.GetKeyDown(KeyCode.Joystick2Button0) || Input.GetKeyDown(KeyCode.Joystick2Button1) || Input.GetKeyDown(KeyCode.Joystick2Button3) || Input.GetKeyDown(KeyCode.Joystick2Button4));
		
		else if (n==3)
			return (Input.GetKeyDown(KeyCode.Joystick3Button0) || Input.GetKeyDown(KeyCode.Joystick3Button1) || Input.GetKeyDown(KeyCode.Joystick3Button3) || Input.GetKeyDown(KeyCode.Joystick3Button4));
		
		else if (n==4)
			return (Input.GetKeyDown(KeyCode.Joystick4Button0) || Input.GetKeyDown(KeyCode.Joystick4Button1) || Input.GetKeyDown(KeyCode.Joystick4Button3) || Input.GetKeyDown(KeyCode.Joystick4Button4));
		
		else
			return false;
	}
	
	//return true if the case lr key is pushed
	public bool ReturnJoyKeyDownLRButton(int n)
	{
		// Buttons 6 to 9 count as back; any n outside 1 to 4 gives false.
		if (n==1)
			return (Input.GetKeyDown(KeyCode.Joystick1Button6) || Input.GetKeyDown(KeyCode.Joystick1Button7) || Input.GetKeyDown(KeyCode.Joystick1Button8) || Input.GetKeyDown(KeyCode.Joystick1Button9));
		
		else if (n==2)
			return (Input.GetKeyDown(KeyCode.Joystick2Button6) || Input.GetKeyDown(KeyCode.Joystick2Button7) || Input.GetKeyDown(KeyCode.Joystick2Button8) || Input.GetKeyDown(KeyCode.Joystick2Button9));
		
		else if (n==3)
			return (Input.GetKeyDown(KeyCode.Joystick3Button6) || Input.GetKeyDown(KeyCode.Joystick3Button7) || Input.GetKeyDown(KeyCode.Joystick3Button8) || Input.GetKeyDown(KeyCode.Joystick3Button9));
		
		else if (n==4)
			return (Input.GetKeyDown(KeyCode.Joystick4Button6) || Input.GetKeyDown(KeyCode.Joystick4Button7) || Input.GetKeyDown(KeyCode.Joystick4Button8) || Input.GetKeyDown(KeyCode.Joystick4Button9));
		else
			return false;
	}
	
	
	//================================================================================
	//GetJoypadDownHorizontalAx
	//return true if horizontal axis is changed
	//n==1 ... joysick1, n==2 ... joysck2
	//isRight==true ... right, isRight==false ... left
	//================================================================================
	public bool GetJoypadDownHorizontalAx(int n, bool isRight)
	{
		// Both directions share one latch per stick, so after a step the stick must come back near
		// centre before either direction fires again.
		if (n==1 && isRight && !Horizontal1 && Input.GetAxis("XJoy1")>0.7f){Horizontal1 = true; return true;}
		else if (n==1 && !isRight && !Horizontal1 && Input.GetAxis("XJoy1")<-0.7f){Horizontal1 = true; return true;}
		else if (n==2 && isRight && !Horizontal2 && Input.GetAxis("XJoy2")>0.7f){Horizontal2 = true; return true;}
		else if (n==2 && !isRight && !Horizontal2 && Input.GetAxis("XJoy2")<-0.7f){Horizontal2 = true; return true;}
		else return false;
	}
	
	//================================================================================
	//ResetJoyPadDownHorizontalAX
	//reset joypad when horizontal axis changed done to false, bound 0.5
	//================================================================================
	private void ResetJoyPadDownHorizontalAX()
	{
		// This runs after every read in Update, so a latch set this frame holds until the stick
		// drops below 0.5. Both axis names must be defined in the input settings, since
		// Input.GetAxis throws on an unknown name.
		if (Mathf.Abs(Input.GetAxis("XJoy1"))<0.5f)
			Horizontal1 = false;
		if (Mathf.Abs(Input.GetAxis("XJoy2"))<0.5f)
			Horizontal2 = false;
	}
}
