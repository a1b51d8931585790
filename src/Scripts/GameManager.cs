/*
 * Runs a two-player shiritori battle scene. Start reads the saved high score, builds the chosen
 * stage and up to four characters with their cameras, and picks a random starting hiragana. Each
 * frame, Update advances the turn counters. AnswerStart opens a turn by filling up to four answer
 * buttons from OJS for chrNowSiritori, and VoidAnswer applies the chosen word's effect and passes
 * the turn to the other player. When 1P or 2P reaches zero HP, ToLoadScene shows the finish
 * screen, and ReallyLoadScene saves the high score, resets global physics and time, and loads the
 * menu.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class GameManager : MonoBehaviour
{

	/// <summary>
	/// Prefab table indexed by NumSystem.CharacterNum; Start clones one entry per player from it
	/// and also writes flags on entries 0 to 3 directly.
	/// </summary>
	public UnityChanControlScriptWithRgidBody[] __Players = new UnityChanControlScriptWithRgidBody[6];
	public GameObject[] __Stages = new GameObject[6];
	/// <summary>
	/// Per-player arrays indexed 0 = 1P to 3 = 4P; Start fills only the first
	/// NumSystem.HowManyPlayers slots.
	/// </summary>
	GameObject[] ForPlayers = new GameObject[4];
	GameObject[] ForCamera = new GameObject[4];
	Text[] Buttons = new Text[4];
	Image[] ImgButtons = new Image[4];
	Text[] LeftTimes = new Text[4];
	UnityChanControlScriptWithRgidBody[] Players = new UnityChanControlScriptWithRgidBody[4];
	GameObject goButtons;
	GameObject goFIN;
	Audioer Auor;
	AudioSource NeoAco;
	ObjectSaver OJS;
	ParticleSaver Particler;
	RectTransform HPImage1P;
	RectTransform HPImage2P;
	RectTransform HPImage3P;
	RectTransform HPImage4P;
	/// <summary>
	/// Screen positions for the buttons panel; AnswerStart picks one by which player is answering.
	/// </summary>
	Vector3 ButtonPosition1P = new Vector3(0f, 410f, 0f);
	Vector3 ButtonPosition2P = new Vector3(0f, 170f, 0f);
	/// <summary>
	/// The hiragana the next word must start with; AnswerStart looks up choices for it, and
	/// VoidAnswer or a forced pass replaces it.
	/// </summary>
	public char chrNowSiritori = 'せ';
	/// <summary>
	/// True when 1P takes the next turn; flipped after every answer and every forced pass.
	/// </summary>
	public bool isNowAnswer1P = true;
	/// <summary>
	/// Whether 1P or 2P currently holds the buttons; while either is true, Update advances
	/// WaintingCounter instead of AnswerCounter.
	/// </summary>
	bool[] Answering = new bool[2];
	Text AnswerText;
	Text ExplainText;
	Text SaveDataText;
	/// <summary>
	/// Words answered this match; ReallyLoadScene compares it with the stored high score.
	/// </summary>
	int NowHowManyAnswered;
	/// <summary>
	/// Seconds a player has to answer; once WaintingCounter passes it, that player's HP is set to
	/// 0.
	/// </summary>
	public float SiritoriWaitingTime = 50f;
	/// <summary>
	/// Seconds AnswerCounter must exceed, with nobody answering, before AnswerStart opens the next
	/// turn.
	/// </summary>
	float SiritoriMovingWaitTime = 1.5f;
	float AnswerCounter;
	float WaintingCounter;
	/// <summary>
	/// OJS entry indices behind the four buttons; -1 marks a blank button, and input handling and
	/// highlighting skip it.
	/// </summary>
	int[] CanAccessNum = new int[4];
	/// <summary>
	/// World-state toggles flipped by VoidAnswer; Update reads ExistOxygen and ExistAir every frame
	/// to apply damage.
	/// </summary>
	bool ExistSpeedy;
	bool ExistSlowly;
	bool ExistAir = true;
	bool ExistOxygen = true;
	bool ExistGravity = true;
	bool ExistGround = true;
	/// <summary>
	/// Saved data; slot 0 holds the high-score word count.
	/// </summary>
	CIntData Datas = new CIntData("ForData");
	/// <summary>
	/// FINSCENE stops the game loop and sends Update into ToLoadScene; ChangedToSCENE makes the
	/// finish setup run once, after which FINTIME counts up.
	/// </summary>
	bool FINSCENE;
	bool ChangedToSCENE;
	float FINTIME;
	/// <summary>
	/// Starting HP captured in Start; each gauge is scaled by current HP over this value.
	/// </summary>
	int MaxHP1P;
	int MaxHP2P;
	int MaxHP3P;
	int MaxHP4P;
	/// <summary>
	/// Width of the 1P gauge at start, used as the full width for both gauges.
	/// </summary>
	float BaseHPWidth;

	/// <summary>
	/// Indexed 0 to 3 by ChangeSkybox, which labels them morning, dusk, cloudy and night.
	/// </summary>
	public Material[] Skyboxes = new Material[4];
	int SkyboxNum = 0;



	#region CharaPositions
	/// <summary>
	/// Local offset of a player's camera under its character; any unlisted character number uses
	/// the default.
	/// </summary>
	Vector3 CharaCameraPos(int n)
	{
		switch(n)
		{
			case (int)CharaName.Cule:    return new Vector3(0f, 5.4f, -6.71f);
			case (int)CharaName.ALLOY:    return new Vector3(0f, 5.0f, -6.70f);
			case (int)CharaName.Redverk:    return new Vector3(0f, 6.3f, -6.60f);
			case (int)CharaName.Magician:    return new Vector3(0f, 3.1f, -6.60f);
			case (int)CharaName.Dragoness:    return new Vector3(0f, 7.87f, -9.48f);
			default:    return new Vector3(0f, 6.83f, -7.72f);
		}
	}

	/// <summary>
	/// Pitch in degrees, applied with Rotate on top of the camera's existing rotation.
	/// </summary>
	float CharaCameraAngleX(int n)
	{
		switch(n)
		{
			case (int)CharaName.Cule:    return 16f;
			case (int)CharaName.ALLOY:    return 12f;
			case (int)CharaName.Redverk:    return 15.3f;
			case (int)CharaName.Magician:    return 3.5f;
			case (int)CharaName.Dragoness:    return 30.5f;
			default:    return 23.2f;
		}
	}
	#endregion CharaPositions

	#region StartFunctions

	//ゲーム開始前の準備
	void Start()
	{
		//セーブする数値
		{
			// Slot 0 is copied into NumSystem.MaxAnsweredWords before ShowSaveTextFunc runs at the
			// end of Start.
			Datas.ReadData();       //ハイスコアの読み込み
			NumSystem.MaxAnsweredWords = Datas.Data[0];
		}
		NeoAco = GameObject.Find("NeoAco").GetComponent<AudioSource>();
		goButtons = GameObject.Find("Buttons");
		goFIN = GameObject.Find("FIN");
		// Deactivated only after Find, because GameObject.Find cannot locate inactive objects;
		// ToLoadScene later re-enables it through this stored reference.
		goFIN.SetActive(false);
		Particler = GameObject.Find("ParticleSaver").GetComponent<ParticleSaver>();
		OJS = GameObject.Find("ObjectSaver").GetComponent<ObjectSaver>();
		Auor = GameObject.Find("SEs").GetComponent<Audioer>();
		for(int i = 0; i < 4; i++)
		{
			Buttons[i] = GameObject.Find("Buttons/" + (i + 1).ToString() + "/Text").GetComponent<Text>();
			Buttons[i].text = string.Empty;
			ImgButtons[i] = GameObject.Find("Buttons/" + (i + 1).ToString()).GetComponent<Image>();
		}
		// The button texts and images are found before the panel is hidden, for the same reason.
		goButtons.SetActive(false);
		AnswerText = GameObject.Find("AnswerText").GetComponent<Text>();
		ExplainText = GameObject.Find("ExplainText").GetComponent<Text>();
		SaveDataText = GameObject.Find("SaveDataText").GetComponent<Text>();
		// The stage prefab is chosen by NumSystem.StageNum.
		Instantiate(__Stages[NumSystem.StageNum]);
		__Players[0].is1P = true;
		__Players[1].is1P = false;
		HPImage1P = GameObject.Find("HP1PGage").GetComponent<RectTransform>();
		if(NumSystem.HowManyPlayers > 1)
		{
			__Players[1].is1P = false;
			HPImage2P = GameObject.Find("HP2PGage").GetComponent<RectTransform>();
		}
		if(NumSystem.HowManyPlayers > 2)
		{
			__Players[2].is3P = true;
			HPImage3P = GameObject.Find("HP3PGage").GetComponent<RectTransform>();
		}
		if(NumSystem.HowManyPlayers > 3)
		{
			__Players[3].is4P = true;
			HPImage4P = GameObject.Find("HP4PGage").GetComponent<RectTransform>();
		}
		// For each player, finds the UI and anchors by name, clones the character under its
		// anchor, and parents the camera to the character so it follows it.
		for(int i = 0; i < NumSystem.HowManyPlayers; i++)
		{
			LeftTimes[i] = GameObject.Find("LeftTime" + (i + 1) + "P").GetComponent<Text>();
			LeftTimes[i].gameObject.SetActive(false);
			ForPlayers[i] = GameObject.Find("For" + (i + 1) + "P");
			// Evaluates left to right as integer addition, then concatenation: i = 0 gives
			// "1PCamera".
			ForCamera[i] = GameObject.Find(i + 1 + "PCamera");
			Players[i] = (UnityChanControlScriptWithRgidBody)Instantiate(__Players[NumSystem.CharacterNum[i]]);
			Players[i].transform.parent = ForPlayers[i].transform;
			ForCamera[i].transform.parent = Players[i].transform;
			// 1P and 2P face each other at z = -3 and z = 3, with 2P turned 180 degrees; 3P and 4P
			// stand between them at -1.5 and 1.5, with 4P turned.
			if(i == 0)
			{
				Players[i].is1P = true;
				ForPlayers[i].transform.position = new Vector3(0f, 0f, -3f);
			}
			else if(i == 1)
			{
				Players[i].is1P = false;
				ForPlayers[i].transform.position = new Vector3(0f, 0f, 3f);
				ForPlayers[i].transform.Rotate(new Vector3(0, 180f, 0));
			}
			else if(i == 2)
			{
				Players[i].is1P = false;
				Players[i].is3P = true;
				ForPlayers[i].transform.position = new Vector3(0f, 0f, -1.5f);
			}
			else if(i == 3)
			{
				Players[i].is1P = false;
				Players[i].is4P = true;
				ForPlayers[i].transform.position = new Vector3(0f, 0f, 1.5f);
				ForPlayers[i].transform.Rotate(new Vector3(0, 180f, 0));
			}
			ForCamera[i].transform.localPosition = CharaCameraPos(NumSystem.CharacterNum[i]);
			ForCamera[i].transform.Rotate(CharaCameraAngleX(NumSystem.CharacterNum[i]), 0, 0);
			// Scaling the anchor doubles both the character and the camera offset in world space.
			ForPlayers[i].transform.localScale = new Vector3(2, 2, 2);
		}

		chrNowSiritori = OJS.ReturnRandomAvailableHiragana();
		AnswerText.text = chrNowSiritori.ToString();
		ExplainText.text = string.Empty;
		SaveDataText.text = ShowSaveTextFunc();
		// Reads Players[1] and the 1P gauge, so Start expects at least two players.
		MaxHP1P = Players[0].HP;
		MaxHP2P = Players[1].HP;
		BaseHPWidth = HPImage1P.rect.width;
	}

	/// <summary>
	/// With 3 words answered and a high score of 12, this produces a line showing 3 now and 12 as
	/// the high score.
	/// </summary>
	string ShowSaveTextFunc()
	{
		return "現在  " + NowHowManyAnswered + "  単語     ハイスコア  " + NumSystem.MaxAnsweredWords + "  単語";
	}
	/// <summary>
	/// Pads 0 to 9 to two digits, so 7 gives "07"; 12 gives "12" and -3 gives "-3" unchanged.
	/// </summary>
	string Keta2by10sin(int n)
	{
		if(n < 0 || n >= 10)
		{
			return n.ToString();
		}
		return "0" + n;
	}
	#endregion StartFunctions


	#region UpdateFunctions
	void Update()
	{
		if(FINSCENE == false)
		{
			//カウンター更新
			if(!Answering[0] && !Answering[1])
			{ AnswerCounter += Time.deltaTime; }
			else
			{ WaintingCounter += Time.deltaTime; }
			// Runs after the counters are updated, so a turn opens on the first frame
			// AnswerCounter passes SiritoriMovingWaitTime.
			AnswerStart();             //しりとりが進んだか？
			// Only 1P and 2P are handled here; 3P and 4P never answer and take no air or oxygen
			// damage in this loop.
			for(int i = 0; i < 2; i++)
			{
				if(Answering[i])
				{
					if(i == 0)
					{
						// Pressing the modifier (Q, Slash, or joystick buttons 6 to 9) only plays
						// a sound; it does not end the turn.
						if(ReturnJoyKeyDownLRButton(1) || Input.GetKeyDown(KeyCode.Q))
						{
							Auor.OneShotSE((int)SEs.Cancel);
						}
					}
					else if(i == 1)
					{
						if(ReturnJoyKeyDownLRButton(2) || Input.GetKeyDown(KeyCode.Slash))
						{
							Auor.OneShotSE((int)SEs.Cancel);
						}
					}
					// The modifier must be held to pick an answer; the directions map down, up,
					// right and left to buttons 0 to 3, with a stick threshold of 0.7.
					bool IsPressedLRButton = ((i == 0) ? Input.GetKey(KeyCode.Q) || ReturnJoyKeyLRButton(1) : Input.GetKey(KeyCode.Slash) || ReturnJoyKeyLRButton(2));
					bool[] UDLRkeyDowns =
					{
						((i == 0) ? Input.GetKeyDown(KeyCode.S) || Input.GetAxis("YJoy1") < -0.7f   : Input.GetKeyDown(KeyCode.DownArrow) || Input.GetAxis("YJoy2") < -0.7f),
						((i == 0) ? Input.GetKeyDown(KeyCode.W) || Input.GetAxis("YJoy1") > 0.7f    : Input.GetKeyDown(KeyCode.UpArrow)   || Input.GetAxis("YJoy2") > 0.7f),
						((i == 0) ? Input.GetKeyDown(KeyCode.D) || Input.GetAxis("XJoy1") > 0.7f    : Input.GetKeyDown(KeyCode.RightArrow) || Input.GetAxis("XJoy2") > 0.7f),
						((i == 0) ? Input.GetKeyDown(KeyCode.A) || Input.GetAxis("XJoy1") < -0.7f   : Input.GetKeyDown(KeyCode.LeftArrow)  || Input.GetAxis("XJoy2") < -0.7f)
					};
					// Remaining seconds are truncated: 50 - 12.7 = 37.3 shows 37.
					if(i == 0) { LeftTimes[0].text = "残り" + (int)(SiritoriWaitingTime - WaintingCounter) + "秒"; }
					else if(i == 1) { LeftTimes[1].text = "残り" + (int)(SiritoriWaitingTime - WaintingCounter) + "秒"; }
					// While the modifier is held, non-blank buttons brighten, and the first
					// matching direction in the order down, up, right, left is taken.
					if(IsPressedLRButton)      //LRボタンが押された状態か？
																				//回答ボタン後の文字のIMG色を変えコマンドを受付可能な状態に。
					{
						for(int ii = 0; ii < 4; ii++)
						{
							if(CanAccessNum[ii] != -1)
							{ IMGANSWERCOLORCHANGE(ii, true); }
						}

						//回答選択肢の件数によるコマンド反映条件分布
						if(UDLRkeyDowns[0] && CanAccessNum[0] != -1)
						{ VoidAnswer(i, 0); }
						else if(UDLRkeyDowns[1] && CanAccessNum[1] != -1)
						{ VoidAnswer(i, 1); }
						else if(UDLRkeyDowns[2] && CanAccessNum[2] != -1)
						{ VoidAnswer(i, 2); }
						else if(UDLRkeyDowns[3] && CanAccessNum[3] != -1)
						{ VoidAnswer(i, 3); }
					}
					else
					{
						for(int ii = 0; ii < 4; ii++)
						{ IMGANSWERCOLORCHANGE(ii, false); }
					}

					//回答に制限時間があるか？
					if(WaintingCounter > SiritoriWaitingTime)
					{
						Players[i].HP = 0;
						ExplainText.text = "時間切れだ！";
					}
				}
				// Applied to both players every frame, whoever is answering: AirDamaging when
				// oxygen is gone, and OxygenDamaging when oxygen exists but air does not.
				if(ExistOxygen == false)
				{
					Players[i].AirDamaging();
				}
				if(ExistOxygen && ExistAir == false)
				{
					Players[i].OxygenDamaging();
				}
			}
			//勝敗判定
			if(Players[0].HP <= 0 || Players[1].HP <= 0)
			{
				// The match ends when either 1P or 2P is at zero HP or below.
				ToLoadScene();
			}

			//HPの更新
			HPImage1P.sizeDelta = new Vector2(BaseHPWidth * Players[0].HP / MaxHP1P, HPImage1P.rect.height);
			HPImage2P.sizeDelta = new Vector2(BaseHPWidth * Players[1].HP / MaxHP2P, HPImage2P.rect.height);
		}
		else
		{
			// After the finish, ToLoadScene keeps being called so that its timer branch runs every
			// frame.
			ToLoadScene();
		}
		//終了処理
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			Application.Quit();
		}
	}


	//結果画面に移行
	private void ToLoadScene()
	{
		// The first call sets up the finish screen; later calls only count time toward leaving.
		if(!ChangedToSCENE)
		{
			Auor.OneShotSE((int)SEs.GameSet);
			//結果画面用の演出
			goFIN.SetActive(true);
			// Destroys LOSE for a surviving player and WIN for a dead one, leaving the matching
			// banner; for example, with 1P at 0 and 2P at 30, WIN1P and LOSE2P are removed.
			string ToDeath1P = (Players[0].HP > 0) ? "LOSE1P" : "WIN1P";
			string ToDeath2P = (Players[1].HP > 0) ? "LOSE2P" : "WIN2P";
			Destroy(GameObject.Find(ToDeath1P));
			Destroy(GameObject.Find(ToDeath2P));
			Destroy(goButtons);
			if(Players[0].HP <= 0)
			{
				Players[0].HPText.text = "HP:0";
				// The camera is moved back to the anchor first, because destroying the character
				// would also destroy its child camera.
				ForCamera[0].transform.parent = ForPlayers[0].transform;
				Destroy(Players[0].gameObject);
			}
			if(Players[1].HP <= 0)
			{
				Players[1].HPText.text = "HP:0";
				ForCamera[1].transform.parent = ForPlayers[1].transform;
				Destroy(Players[1].gameObject);
			}
			ChangedToSCENE = true;
			FINSCENE = true;
		}
		else
		{
			FINTIME += Time.deltaTime;
			// Leaves after E or Backslash is pressed, or after 5 seconds.
			if(Input.GetKeyDown(KeyCode.E) || Input.GetKeyDown(KeyCode.Backslash) || FINTIME > 5f)
			{
				ReallyLoadScene("Select Menu");
			}
		}
	}

	//メニューレベルに移行
	private void ReallyLoadScene(string _SceneName)
	{
		// Stores the larger of the saved high score and this match's count.
		NumSystem.MaxAnsweredWords = Mathf.Max(NumSystem.MaxAnsweredWords, NowHowManyAnswered);
		Datas.Data[0] = NumSystem.MaxAnsweredWords;
		Datas.WriteData();
		//各しりとりパーツの削除
		foreach(SiritoriObjects soj in FindObjectsOfType(typeof(SiritoriObjects)))
		{
			// Each component gets OnApplicationQuit called before it is destroyed.
			soj.OnApplicationQuit();
			Destroy(soj);
		}
		foreach(SiritoriPhenomenon sph in FindObjectsOfType(typeof(SiritoriPhenomenon)))
		{
			sph.OnApplicationQuit();
			Destroy(sph);
		}
		//いつもの設定に戻す
		Physics.gravity = new Vector3(0f, -9.8f * 2.0f, 0f);
		// Gravity and time scale are global and outlive the scene, so effects from Gravity, Slowly
		// and Speedy are undone here; the line above restores gravity to -19.6.
		Time.timeScale = 1f;
		Application.LoadLevel(_SceneName);
	}

	/// <summary>
	/// _i is the answering player (0 or 1), and _AnswerNum is the button index whose CanAccessNum
	/// entry is valid.
	/// </summary>
	private void VoidAnswer(int _i, int _AnswerNum)
	{
		char chrOldSiritori = chrNowSiritori;
		// The opponent index is 1 - _i, so this works only for players 0 and 1.
		int EnemyNum = 1 - _i;
		Auor.OneShotSE((int)SEs.InGameDecision);              //SE
		NowHowManyAnswered++;
		SaveDataText.text = ShowSaveTextFunc();
		// Marks the chosen entry used and clears isSelected on every shown entry, all in the row
		// of the starting character.
		OJS.NGNL[OJS.ReturnFromHiragana(chrOldSiritori.ToString()), CanAccessNum[_AnswerNum]].isUsed = true;
		for(int kk = 0; kk < 4; kk++)
		{
			if(CanAccessNum[kk] != -1)
			{ OJS.NGNL[OJS.ReturnFromHiragana(chrOldSiritori.ToString()), CanAccessNum[kk]].isSelected = false; }
		}
		//構成部品タグ
		string VoidTagName = OJS.ReturnTagName(CanAccessNum[_AnswerNum], chrNowSiritori);

		// Unity names spawned copies with "(Clone)"; if one exists, choosing the word removes it
		// instead of spawning another.
		GameObject FoundObject = GameObject.Find(VoidTagName + "(Clone)");
		// Three spawn points: 12 units above the opponent, at the opponent's feet, and 5 units up
		// and 8 units ahead of the answerer.
		Vector3 UpperPos_Enemy = new Vector3(Players[EnemyNum].transform.position.x,
				Players[EnemyNum].transform.position.y + 12f,
				Players[EnemyNum].transform.position.z);      //敵の頭上
		Vector3 EnemyPosition = Players[EnemyNum].transform.position;      //敵の立ち位置
		Vector3 PlayerInfrontPosition = new Vector3(Players[_i].transform.position.x,
				Players[_i].transform.position.y + 5f,
				Players[_i].transform.position.z)
				+ Players[_i].transform.forward * 8f;     //自分の前方

		if(FoundObject == null)
		{
			//出たものの解説文
			ExplainText.text = OJS.ReturnShowName(CanAccessNum[_AnswerNum], chrNowSiritori) + "　が現れた！";

			//シーンから生成するものは特殊な例
			if(OJS.ReturnIsSceneParticle(CanAccessNum[_AnswerNum], chrNowSiritori))
			{
				Instantiate(Resources.Load(VoidTagName), EnemyPosition, new Quaternion(0f, 0f, 0f, 0f));
			}
			//あとからオブジェクトを生成する
			else if(OJS.ReturnIsObject(CanAccessNum[_AnswerNum], chrNowSiritori))
			{
				// A forward-moving word gets the opponent as its goEnemy target and spawns in
				// front of the answerer.
				if(OJS.ReturnIsMoveForward(CanAccessNum[_AnswerNum], chrNowSiritori))
				{
					SiritoriForwarder soifw = ((GameObject)Instantiate(Resources.Load(VoidTagName), PlayerInfrontPosition, Players[_i].transform.rotation)).GetComponent<SiritoriForwarder>();
					soifw.goEnemy = Players[EnemyNum].gameObject;
					Instantiate(Particler.Particles[(int)ParticleName.MagicCircle], PlayerInfrontPosition, new Quaternion(0f, 0f, 0f, 0f));
				}
				else if(OJS.ReturnIsUpper(CanAccessNum[_AnswerNum], chrNowSiritori))
				{
					// This word spawns 10 units below the front point, while the magic circle
					// appears at the point itself.
					Instantiate(Resources.Load(VoidTagName), PlayerInfrontPosition + new Vector3(0, -10f, 0), Players[_i].transform.rotation);
					Instantiate(Particler.Particles[(int)ParticleName.MagicCircle], PlayerInfrontPosition, new Quaternion(0f, 0f, 0f, 0f));
				}
				else
				{
					Instantiate(Resources.Load(VoidTagName), UpperPos_Enemy, new Quaternion(0f, 0f, 0f, 0f));
					Instantiate(Particler.Particles[(int)ParticleName.MagicCircle], EnemyPosition, new Quaternion(0f, 0f, 0f, 0f));
				}
			}
			//特殊なものは各変数に代入
			else if(OJS.ReturnIsSpecific(CanAccessNum[_AnswerNum], chrNowSiritori))
			{
				//空の色を変化
				if(VoidTagName == "Morning")
				{
					// ChangeSkybox sets its own message, replacing the one written above.
					ChangeSkybox(0);
				}
				else if(VoidTagName == "Dawn")
				{
					ChangeSkybox(1);
				}
				else if(VoidTagName == "Croud")
				{
					ChangeSkybox(2);
				}
				else if(VoidTagName == "Night")
				{
					ChangeSkybox(3);
				}
				//重力の消滅
				else if(VoidTagName == "Gravity")
				{
					// Each special word toggles: its first use removes the effect, and its next
					// use restores it.
					if(ExistGravity)
					{
						Physics.gravity = new Vector3(0f, 0f, 0f);
						ExistGravity = false;
						ExplainText.text = "重力が消えた！";
					}
					else
					{
						Physics.gravity = new Vector3(0f, -9.8f * 2.0f, 0f);
						ExistGravity = true;
						ExplainText.text = "重力が戻った！";
					}
				}
				//空気の消滅
				else if(VoidTagName == "Air")
				{
					if(ExistAir)
					{
						// Air and Oxygen both switch to night and mute the music; when one is
						// restored, morning returns only if the other is also present.
						ExistAir = false;
						ChangeSkybox(3);
						NeoAco.mute = true;             //サイレント
						ExplainText.text = "空気が消えた！空気がないのでHPが減っていく！";
					}
					else
					{
						ExistAir = true;
						if(ExistOxygen)
						{ ChangeSkybox(0); }
						NeoAco.mute = false;
						ExplainText.text = "空気が戻った！";
					}
				}
				//酸素の消滅
				else if(VoidTagName == "Oxygen")
				{
					if(ExistOxygen)
					{
						ExistOxygen = false;
						ChangeSkybox(3);
						NeoAco.mute = true;     //サイレント
						ExplainText.text = "酸素が消えた！酸素がないのでHPが減っていく";
					}
					else
					{
						ExistOxygen = true;
						if(ExistAir)
						{ ChangeSkybox(0); }
						NeoAco.mute = false;
						ExplainText.text = "酸素が戻った！";
					}
				}
				//フィールド足場の消滅
				else if(VoidTagName == "Ground")
				{
					if(ExistGround)
					{
						// Removes one object tagged Ground; restoring loads the Ground resource at
						// its prefab's own position.
						Destroy(GameObject.FindWithTag("Ground"));
						ExistGround = false;
						ExplainText.text = "浮かんでいる足場が消えた！";
					}
					else
					{
						Instantiate(Resources.Load(VoidTagName));
						Instantiate(Particler.Particles[(int)ParticleName.MagicCircle]);
						ExistGround = true;
						ExplainText.text = "浮かんでいる足場が復活した！";
					}
				}
				//スロー効果
				else if(VoidTagName == "Slowly")
				{
					// Slowly and Speedy both write Time.timeScale directly, so the latest change
					// wins, and turning either off sets 1 whatever the other flag says.
					if(ExistSlowly)
					{
						ExistSlowly = false;
						Time.timeScale = 1f;
						ExplainText.text = "「遅さ」が消えた！";
					}
					else
					{
						ExistSlowly = true;
						Time.timeScale = 0.5f;
						ExplainText.text = "遅くなった！";
					}
				}
				//速い効果
				else if(VoidTagName == "Speedy")
				{
					if(ExistSpeedy)
					{
						ExistSpeedy = false;
						Time.timeScale = 1f;
						ExplainText.text = "「速さ」が消えた！";
					}
					else
					{
						ExistSpeedy = true;
						Time.timeScale = 2f;
						ExplainText.text = "速くなった！";
					}
				}
			}
			//上や前方でないならば、構成要素を相手プレイヤーの前方に生成する
			else
			{
				// Any other word is placed 2 units in front of the opponent, along with particle
				// 2.
				Instantiate(Resources.Load(VoidTagName), EnemyPosition + Players[EnemyNum].transform.forward * 2f, new Quaternion(0f, 0f, 0f, 0f));
				Instantiate(Particler.Particles[2], EnemyPosition + Players[EnemyNum].transform.forward * 2f, new Quaternion(0f, 0f, 0f, 0f));
			}
			//個々ごとに外部文を変更
			{
				// Light gets its own message, replacing the generic one.
				if(VoidTagName == "Light")
				{
					ExplainText.text = "灯りが戻った！";
				}
			}
		}
		//すでにそのキャラがある場合はその場から削除する
		else
		{
			ExplainText.text = OJS.ReturnShowName(CanAccessNum[_AnswerNum], chrNowSiritori) + "　が消えた！";
			// Removes every SiritoriParent whose object name matches the clone name, not just the
			// one Find returned.
			foreach(SiritoriParent spar in FindObjectsOfType(typeof(SiritoriParent)))
			{
				if(spar.name.Equals(VoidTagName + "(Clone)"))
				{
					Destroy(spar.gameObject);
				}
			}
			//個々ごとに外部文を変更
			if(VoidTagName == "Light")
			{
				ExplainText.text = "灯りが消えた！";
			}
		}

		//回答するプレイヤーの回答終了
		Answering[_i] = false;
		// Ends this player's turn and hands the next turn to the other player.
		LeftTimes[_i].gameObject.SetActive(false);
		isNowAnswer1P = (_i == 0) ? false : true;   //次の回答プレイヤー

		AnswerText.text = OJS.ReturnShowName(CanAccessNum[_AnswerNum], chrNowSiritori);
		// The next starting character comes from the chosen word through OJS.ReturnNext.
		chrNowSiritori = OJS.ReturnNext(CanAccessNum[_AnswerNum], chrNowSiritori);
		//次の時の文字も保存
		if(chrNowSiritori == 'ん')
		{
			// A word ending in ん halves HP, rounding up: 7 becomes 4, 1 stays 1, and 0 stays 0. A
			// random character is then picked, so the word name is looked up with chrOldSiritori.
			Players[_i].HP = (1 + Players[_i].HP) / 2;
			chrNowSiritori =  OJS.ReturnRandomAvailableHiragana();
			AnswerText.text = OJS.ReturnShowName(CanAccessNum[_AnswerNum], chrOldSiritori) + "！" +
			" ん なのでHPは半分に！次は  " + chrNowSiritori.ToString();
		}
		// Hiding the buttons clears Answering, so AnswerCounter starts the next pause.
		goButtons.SetActive(false);

	}


	void AnswerStart()
	{
		if(AnswerCounter > SiritoriMovingWaitTime)
		{
			AnswerCounter = 0;
			WaintingCounter = 0;
			//回答選択肢を表示
			goButtons.SetActive(true);
			Auor.OneShotSE((int)SEs.OutGameDecision);
			// The row index of the current character, used to read button names from OJS.NGNL.
			int AnsNum = OJS.ReturnFromHiragana(chrNowSiritori.ToString());
			bool Stop = false;
			//4件の可読待機処理
			for(int i = 0; i < 4; i++)
			{
				IMGANSWERCOLORCHANGE(i, false);
				// Each button gets its own call, and -1 leaves it blank; only a blank first button
				// triggers the forced pass.
				CanAccessNum[i] = OJS.ReturnVailableAccessNum(chrNowSiritori);
				if(CanAccessNum[i] != -1)
				{
					Buttons[i].text = OJS.NGNL[AnsNum, CanAccessNum[i]].ShowName;
				}
				else
				{
					Buttons[i].text = string.Empty;
					if(i == 0)
						Stop = true;
				}
			}
			// Counts one more turn opened for the current character in OJS.
			OJS.SiritoriAnsweredNum[OJS.ReturnFromHiragana(chrNowSiritori.ToString())]++;
			//回答選択肢の表示
			if(isNowAnswer1P == true)
			{
				LeftTimes[0].gameObject.SetActive(true);
				goButtons.transform.position = ButtonPosition1P;
				Answering[0] = true;
			}
			else
			{
				LeftTimes[1].gameObject.SetActive(true);
				goButtons.transform.position = ButtonPosition2P;
				Answering[1] = true;
			}
			//回答選択肢がなくなった時の処理
			if(Stop)
			{
				Buttons[3].text = "もう思いつかない！";
				Buttons[0].text = "HPが半分になった！";
				Buttons[1].text = "次の人にパスします!";
				Buttons[2].text = "もう思いつかない！";
				int AnsweringPlayerNum = ((isNowAnswer1P == true) ? 0 : 1);
				Players[AnsweringPlayerNum].HP = (1 + Players[AnsweringPlayerNum].HP) / 2;
				Answering[AnsweringPlayerNum] = false;
				LeftTimes[AnsweringPlayerNum].gameObject.SetActive(false);
				isNowAnswer1P = (isNowAnswer1P == true) ? false : true;       //次の回答プレイヤー
				chrNowSiritori = OJS.ReturnRandomAvailableHiragana();
				if(chrNowSiritori == '0')
				{ Debug.Log("NoLeft!!"); }
				else
				{ AnswerText.text = "次は    " + chrNowSiritori.ToString(); }
			}
		}
	}

	private void IMGANSWERCOLORCHANGE(int _i, bool ToSelected)
	{
		// Unselected buttons use alpha 0.5 and selected ones 0.8, with white color kept.
		Color UnSelected = new Color(1, 1f, 1f, 0.5f);
		Color Selected = new Color(1f, 1f, 1f, 0.8f);
		if(ToSelected == true)
		{
			ImgButtons[_i].color = Selected;
		}
		else
		{
			ImgButtons[_i].color = UnSelected;
		}
	}
	#endregion UpdateFunctions

	//時間経過
	void ChangeSkybox(int n)
	{
		// Writes the message for the requested sky first, then checks whether it is already the
		// current sky.
		switch(n)
		{
			case 0:
				ExplainText.text = "朝になった！";
				break;
			case 1:
				ExplainText.text = "夕暮れになった！";
				break;
			case 2:
				ExplainText.text = "曇りになった！";
				break;
			case 3:
				ExplainText.text = "夜になった！";
				break;
		}
		// Asking for the current sky flips it: a repeated non-morning becomes morning, and a
		// repeated morning becomes night. For example, with SkyboxNum 2, ChangeSkybox(2) sets 0.
		if(SkyboxNum == n)
		{
			if(n != 0)
			{
				n = 0;
				ExplainText.text = "前の時間が消えて朝になった！";
			}
			else
			{
				n = 3;
				ExplainText.text = "朝が消えて夜になった！";
			}
		}
		SkyboxNum = n;
		RenderSettings.skybox = Skyboxes[n];
	}
	/// <summary>
	/// Reports whether any of joystick n's buttons 6 to 9 is held (n from 1 to 4; any other value
	/// returns false); the KeyDown version below fires only on the frame a button is pressed.
	/// </summary>
	public bool ReturnJoyKeyLRButton(int n)
	{
		if(n == 1) return (Input.GetKey(KeyCode.Joystick1Button6) || Input.GetKey(KeyCode.Joystick1Button7) || Input.GetKey(KeyCode.Joystick1Button8) || Input.GetKey(KeyCode.Joystick1Button9));
		if(n == 2) return (Input.GetKey(KeyCode.Joystick2Button6) || Input.GetKey(KeyCode.Joystick2Button7) || Input.GetKey(KeyCode.Joystick2Button8) || Input.GetKey(KeyCode.Joystick2Button9));
		if(n == 3) return (Input.GetKey(KeyCode.Joystick3Button6) || Input.GetKey(KeyCode.Joystick3Button7) || Input.GetKey(KeyCode.Joystick3Button8) || Input.GetKey(KeyCode.Joystick3Button9));
		if(n == 4) return (Input.GetKey(KeyCode.Joystick4Button6) || Input.GetKey(KeyCode.Joystick4Button7) || Input.GetKey(KeyCode.Joystick4Button8) || Input.GetKey(KeyCode.Joystick4Button9));
		else
			return false;
	}
	public bool ReturnJoyKeyDownLRButton(int n)
	{
		if(n == 1) return (Input.GetKeyDown(KeyCode.Joystick1Button6) || Input.GetKeyDown(KeyCode.Joystick1Button7) || Input.GetKeyDown(KeyCode.Joystick1Button8) || Input.GetKeyDown(KeyCode.Joystick1Button9));
		if(n == 2) return (Input.GetKeyDown(KeyCode.Joystick2Button6) || Input.GetKeyDown(KeyCode.Joystick2Button7) || Input.GetKeyDown(KeyCode.Joystick2Button8) || Input.GetKeyDown(KeyCode.Joystick2Button9));
		if(n == 3) return (Input.GetKeyDown(KeyCode.Joystick3Button6) || Input.GetKeyDown(KeyCode.Joystick3Button7) || Input.GetKeyDown(KeyCode.Joystick3Button8) || Input.GetKeyDown(KeyCode.Joystick3Button9));
		if(n == 4) return (Input.GetKeyDown(KeyCode.Joystick4Button6) || Input.GetKeyDown(KeyCode.Joystick4Button7) || Input.GetKeyDown(KeyCode.Joystick4Button8) || Input.GetKeyDown(KeyCode.Joystick4Button9));
		else
			return false;
	}
}
