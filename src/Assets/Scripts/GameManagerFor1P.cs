/*
 * Runs a one-player shiritori round. Start loads the saved high score, finds the UI and helper
 * objects, spawns the stage and the chosen character with the camera parented to it, and picks a
 * random starting kana. Update then alternates two phases: while waiting it adds to AnswerCounter
 * until AnswerStart opens four word buttons filled from ObjectSaver, and while answering it adds
 * to WaintingCounter until a pick or a timeout. A pick runs VoidAnswer, which spawns, removes or
 * toggles the word's effect and moves on to the next kana. At zero HP, ToLoadScene shows the
 * finish screen, and ReallyLoadScene later saves the high score, restores global settings and
 * loads the menu.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Linq;



public class GameManagerFor1P : MonoBehaviour {

	/* ===インスペクタからの変数=== */

	public UnityChanControlScriptWithRgidBody[] __Players = new UnityChanControlScriptWithRgidBody[6];
	/// <summary>
	/// Stage prefabs, indexed by NumSystem.StageNum; exactly one is instantiated in Start.
	/// </summary>
	public GameObject[] __Stages = new GameObject[6];


	/* ===読み込む＆代入用の変数=== */

	//GameObject
	private GameObject ForPlayers, ForCamera;
	private GameObject goButtons, goFIN;

	//Text
	private Text[] Buttons = new Text[4];
	/// <summary>
	/// Backgrounds of the four answer buttons; IMGANSWERCOLORCHANGE sets their alpha.
	/// </summary>
	private Image[] ImgButtons = new Image[4];
	private Text AnswerText, ExplainText, SaveDataText, LeftTimes;

	//==各クラスを読み込むための変数===
	private Audioer Auor;
	private AudioSource NeoAco;
	private ObjectSaver OJS;
	private ParticleSaver Particler;

	private RectTransform HPImage1P;
	private UnityChanControlScriptWithRgidBody Players;


	/* ===変数=== */

	public char chrNowSiritori = 'せ';										//今現在の文字
	public bool isNowAnswer1P = true;										//true=自分がプレイヤー  false=相手がプレイヤー
	
	private Vector3 ButtonPosition1P = new Vector3(0,250,0),
					ButtonPosition2P = new Vector3(0,170,0);				//プレイヤーに応じてのポジション変更
	
	/// <summary>
	/// Word index for each button slot in the current kana's row of OJS.NGNL, or -1 when the slot
	/// has no word. AnswerStart fills it, and Update and VoidAnswer read it.
	/// </summary>
	private int[] CanAccessNum = new int[4];								//使用可能な単語の一覧番号を参照（カレントの文字の単語[i]の番号を保存する）

	

	private int NowHowManyAnswered = 0;										//今回何単語答えたか

	/// <summary>
	/// Chooses which timer Update advances: AnswerCounter while false, WaintingCounter while true.
	/// </summary>
	private bool Answering = false;											//文字を回答中か？
	private float AnswerCounter = 0;										//↑用の時間
	private float WaintingCounter = 0;										//しりとりに使えた時間
	public float SiritoriWaitingTime = 15.0f;								//しりとりに使える秒数

	private int MaxHP1P;													//最大HP
	private float BaseHPWidth;												//↑の横長さ

	/// <summary>
	/// Seconds of non-answering time before AnswerStart opens the next set of buttons.
	/// </summary>
	private float SiritoriMovingWaitTime = 1.5f;							

	/* =変化するパラメータ関係= */
	private bool ExistAir = true,					//空気                      	あります
				 ExistOxygen = true,				//酸素                      	あります
				 ExistGravity = true,				//重力                      	あります
				 ExistGround = true,                //足場						あります
				 ExistSpeedy = false,				//速さ					ありません
				 ExistSlowly = false;				//遅さ					ありません

	//ゲーム終了用のフラグ
	private bool FINSCENE = false,
			     ChangedToSCENE = false;

	/* = 試験的要素= */
	private CIntData Datas = new CIntData("For1PData");						//データ保存用
	/// <summary>
	/// Indexed 0–3 by ChangeSkybox, in this order: morning, dusk, cloudy, night.
	/// </summary>
	public Material[] Skyboxes = new Material[4];							//空の背景マテリアル
	private int SkyboxNum = 0;												//↑の現在の変数
	/// <summary>
	/// Seconds since the finish screen appeared; above 5.0 the menu loads without a key press.
	/// </summary>
	private float FINTIME = 0.0f;											//ゲーム終了から実際にシーン遷移するまでの時間


	//==各キャラクターに対応した移動用関数==
	private Vector3 CharaCameraPos(int n){
		// Local camera offset under the spawned player; any index not listed gets the default.
		switch(n){
			case (int)CharaName.Cule    : return new Vector3( 0f, 5.4f,	-6.71f);
			case (int)CharaName.ALLOY	: return new Vector3( 0f,   5.0f,  -6.7f	);
			case (int)CharaName.Redverk	: return new Vector3( 0f,   6.3f,  -6.6f	);
			case (int)CharaName.Magician: return new Vector3( 0f,   3.1f,  -6.6f	);
			case (int)CharaName.Dragoness:return new Vector3( 0f,   7.87f, -9.48f	);
			default						: return new Vector3( 0f,   6.83f,  -7.72f	);
		}
	}
	/// <summary>
	/// Extra pitch in degrees, added by Rotate on top of the camera's existing rotation.
	/// </summary>
	private float CharaCameraAngleX(int n){
		switch(n){
			case (int)CharaName.Cule    : return 16.0f;
			case (int)CharaName.ALLOY	: return 12.0f;
			case (int)CharaName.Redverk	: return 15.3f;
			case (int)CharaName.Magician: return  3.5f;
			case (int)CharaName.Dragoness:return 30.5f;
			default						: return 23.2f;
		}
	}


	/****** ゲーム起動時の初期化処理 ******/

	void Start () {

		/*** ゲーム統計データ読み込み→変数に代入 ***/
		Datas.ReadData();
		// The stored best is copied into a static, so ShowSaveTextFunc and ReallyLoadScene use the
		// same value.
		NumSystem.MaxAnsweredWordsFor1P = Datas.Data[(int)DataOrders.For1PAnsweredNum];


		/*** プレイヤー設定 ***/

		//オブジェクトを探し当てて読み込む
		NeoAco			= GameObject.Find("NeoAco").GetComponent<AudioSource>();
		goButtons 		= GameObject.Find("Buttons");
		goFIN			= GameObject.Find("FIN");
		// Kept hidden until ToLoadScene runs for the first time.
		goFIN.SetActive(false);

		Particler 		= GameObject.Find("ParticleSaver").GetComponent<ParticleSaver>();
		OJS				= GameObject.Find("ObjectSaver").GetComponent<ObjectSaver>();
		Auor 			= GameObject.Find("SEs").GetComponent<Audioer>();

		//ボタン設定
		for(int i = 0; i < 4; i++){
			// Slot i is found at child i+1, e.g. slot 0 is "Buttons/1/Text", so slot indexes match
			// the AnserTops directions in Update.
			Buttons[i] = GameObject.Find("Buttons/" + (i+1).ToString() + "/Text").GetComponent<Text>();
			Buttons[i].text = string.Empty;
			ImgButtons[i] = GameObject.Find("Buttons/" + (i + 1).ToString()).GetComponent<Image>();
		}
		
		// Hidden until AnswerStart shows it. It must be found before this line, because
		// GameObject.Find does not return inactive objects.
		goButtons.SetActive(false);

		//ステージ挿入
		AnswerText		= GameObject.Find("AnswerText").GetComponent<Text>();
		ExplainText		= GameObject.Find("ExplainText").GetComponent<Text>();
		SaveDataText	= GameObject.Find("SaveDataText").GetComponent<Text>();
		Instantiate(__Stages[NumSystem.StageNum]);

		//プレイヤー挿入			   
		__Players[0].is1P	= true;

		//UIテキスト挿入
		HPImage1P 		= GameObject.Find("HP1PGage").GetComponent<RectTransform>();								//HP
		LeftTimes		= GameObject.Find("LeftTime1P").GetComponent<Text>();										//残り時間
		LeftTimes.gameObject.SetActive(false);


		ForPlayers 		= GameObject.Find("For1P");																//１P専用カメラ
		ForCamera 		= GameObject.Find("1PCamera");
		//プレイヤー
		Players = 
		(UnityChanControlScriptWithRgidBody)Instantiate(__Players[NumSystem.CharacterNum[0]]);

		//プレイヤーとカメラのオブジェクトを親子設定
		Players.transform.parent 		= ForPlayers.transform;
		// The camera follows the player. ToLoadScene moves it back under ForPlayers before
		// destroying the player, so the camera is not destroyed too.
		ForCamera.transform.parent 		= Players.transform;
		//プレイヤー名設定
		Players.is1P = true;
		//カメラ位置修正
		ForCamera.transform.localPosition = CharaCameraPos(NumSystem.CharacterNum[0]);
		ForCamera.transform.Rotate(CharaCameraAngleX(NumSystem.CharacterNum[0]),0,0);
		//全体視点倍率設定
		ForPlayers.transform.localScale = new Vector3(2.0f, 2.0f, 2.0f);


		/*** しりとり用変数追加（プレイヤーが先攻であるほうの初期化）***/
		chrNowSiritori = OJS.ReturnRandomAvailableHiragana();
		
		AnswerText.text = chrNowSiritori.ToString();
		ExplainText.text = string.Empty;
		SaveDataText.text = ShowSaveTextFunc();

		// The spawned player's starting HP becomes the divisor for the HP bar width in Update.
		MaxHP1P	= Players.HP;
		BaseHPWidth = HPImage1P.rect.width;

	}

	private string ShowSaveTextFunc(){
		return "現在  " + NowHowManyAnswered + "  単語     ハイスコア  " + NumSystem.MaxAnsweredWordsFor1P + "  単語";
	}


	/// <summary>
	/// Pads 0–9 to two digits, e.g. 7 → "07". Negative numbers and numbers of 10 or more are
	/// returned unchanged.
	/// </summary>
	private string Keta2by10sin(int n){
		if(0 <= n && n < 10)
			return "0" + n;
		else
			return n.ToString();
	}

	
	/****** ゲーム進行の処理 ******/

	void Update () {

		// Once FINSCENE is set, all round logic stops, and the only work left is the ToLoadScene
		// countdown.
		if(!FINSCENE){
			//変数更新
			if(!Answering ){
				// Only one counter runs at a time. AnswerStart resets both, so the waiting delay
				// starts over after each prompt.
				AnswerCounter   += Time.deltaTime;
			}else{
				WaintingCounter += Time.deltaTime;
			}


			//回答開始処理
			AnswerStart();
			
			//回答中の履歴処理
			if(Answering){


				//回答キャンセル処理
				if(ReturnJoyKeyDownLRButton(1) || Input.GetKeyDown(KeyCode.Q)){
					// Only the cancel sound plays here; Answering and the timers are left as they
					// are.
					Auor.OneShotSE((int)SEs.Cancel);
				}

				//回答中の選択判定（LRが押されていなければ回答はできない機能）
				bool AnserRight = Input.GetKey(KeyCode.Q) || ReturnJoyKeyLRButton(1);
				// Slots by index are 0 down/S, 1 up/W, 2 right/D and 3 left/A. Stick tilts past
				// 0.7 count on every frame they are held, while keys count only on the frame they
				// are pressed.
				bool[] AnserTops = new bool[]{	Input.GetAxis("YJoy1") < -0.7f || Input.GetKeyDown(KeyCode.S)
												,Input.GetAxis("YJoy1") >  0.7f || Input.GetKeyDown(KeyCode.W)
												,Input.GetAxis("XJoy1") >  0.7f || Input.GetKeyDown(KeyCode.D)
												,Input.GetAxis("XJoy1") < -0.7f || Input.GetKeyDown(KeyCode.A)};
				
				//残り時間表示更新
				LeftTimes.text = "残り" + (int)(SiritoriWaitingTime - WaintingCounter) + "秒";

				//キーの入力による判定
				if(AnserRight){

					// While the modifier is held, every slot that has a word is highlighted.
					for(int i = 0; i < 4; i++){
						if(CanAccessNum[i] != -1) IMGANSWERCOLORCHANGE(i,true);
					}

					// The first direction that matches a filled slot wins. _i is always 0 here, so
					// VoidAnswer sets isNowAnswer1P to false.
					if(AnserTops[0] && CanAccessNum[0] != -1){
						VoidAnswer(0,0);
					}else if(AnserTops[1] && CanAccessNum[1] != -1){
						VoidAnswer(0,1);
					}else if(AnserTops[2] && CanAccessNum[2] != -1){
						VoidAnswer(0,2);
					}else if(AnserTops[3] && CanAccessNum[3] != -1){
						VoidAnswer(0,3);
					}

				}else{
					for(int i = 0; i < 4; i++){
						IMGANSWERCOLORCHANGE(i,false);
					}
				}


				//回答時間制限用の時間
				if(WaintingCounter > SiritoriWaitingTime){
					// Timeout zeroes HP, and the end check below reacts in this same frame.
					Players.HP = 0;
					ExplainText.text = "時間切れだ！";
				}
			}

			//酸素がない
			if(!ExistOxygen)
				Players.AirDamaging();

			//酸素あり＋空気がない
			if(ExistOxygen && !ExistAir)
				Players.OxygenDamaging();
            
			//終了判定
			if(Players.HP <= 0)
				ToLoadScene();

			// The bar scales linearly with HP, e.g. a base width of 300 with HP 60 of 100 gives
			// 180. BaseHPWidth is a float, so no integer truncation occurs.
			HPImage1P.sizeDelta = new Vector2(BaseHPWidth * Players.HP / MaxHP1P, HPImage1P.rect.height);

		}else{
			// After the finish, ToLoadScene is called every frame so that its timer and key checks
			// keep running.
			ToLoadScene();
		}

		// Escape quits the application at any point, including after the finish.
		if(Input.GetKeyDown(KeyCode.Escape))
			Application.Quit();
	}


	/****** ステージ終了時の処理 ******/

	//１試合終了したら移行するSceneの選択
	private void ToLoadScene(){

		// ChangedToSCENE makes this setup run only once; later calls take the countdown branch.
		if(!ChangedToSCENE){
			Auor.OneShotSE((int)SEs.GameSet);						//終了音
			goFIN.SetActive(true);
			// The buttons are destroyed rather than hidden. AnswerStart never runs again, because
			// FINSCENE blocks the round logic.
			Destroy(goButtons);
			Players.HPText.text = "HP:0";
			// The camera must be moved out from under the player first, or Destroy would remove it
			// together with the player.
			ForCamera.transform.parent = ForPlayers.transform;

			Destroy(Players.gameObject);

			ChangedToSCENE = true;
			FINSCENE = true;

		}else{
			//一定時間からZキーでセレクトに推移するシーン処理
			FINTIME += Time.deltaTime;
			// Z or Backslash skips the wait; otherwise the scene changes once FINTIME passes 5
			// seconds.
			if((Input.GetKeyDown(KeyCode.Z) || Input.GetKeyDown(KeyCode.Backslash) || FINTIME > 5.0f)){
				ReallyLoadScene("Select MenuFor1P");
			}
		}
	}




	//空虚なオブジェクトを削除してロードシーンを実行する関数
	
	private void ReallyLoadScene(string _SceneName){

		// The stored best rises only, e.g. a stored 12 and a current 9 keep 12.
		NumSystem.MaxAnsweredWordsFor1P = Mathf.Max(NumSystem.MaxAnsweredWordsFor1P,NowHowManyAnswered);
		Datas.Data[(int)DataOrders.For1PAnsweredNum] = NumSystem.MaxAnsweredWordsFor1P;
		Datas.WriteData();

		// Each word object's and phenomenon's OnApplicationQuit runs before its component is
		// destroyed, ahead of the scene load.
		foreach (SiritoriObjects soj in FindObjectsOfType(typeof(SiritoriObjects))){
			soj.OnApplicationQuit();
			Destroy(soj);
		}
		foreach (SiritoriPhenomenon sph in FindObjectsOfType(typeof(SiritoriPhenomenon))){
			sph.OnApplicationQuit();
			Destroy(sph);
		}
		
		//設定をすべて戻す
		Physics.gravity = new Vector3(0,-19.6f,0);
		Time.timeScale = 1.0f;
		
		//ロード
		Application.LoadLevel(_SceneName);
		
		return;
	}

	
	
	/****** ゲーム中の記録処理 ******/

	//ラウンドの単語回答が終了したかどうか
	private void VoidAnswer(int _i,int _AnswerNum){

		char _chrNow = chrNowSiritori;

		//SEスタート
		Auor.OneShotSE((int)SEs.InGameDecision);

		//使われた文字を異なるものに代入する
		NowHowManyAnswered++;
		SaveDataText.text = ShowSaveTextFunc();

		// Marks the chosen word as used in the answered kana's row of the word table.
		OJS.NGNL[OJS.ReturnFromHiragana(_chrNow.ToString()),CanAccessNum[_AnswerNum]].isUsed = true;


		//カレントの言葉のうちで他のもののisUsedがfalseになっているものが見える不具合を解消
		for(int i = 0; i < 4; i++){
			// Clears isSelected on all four words that were offered, not only on the one that was
			// chosen.
			if(CanAccessNum[i] != -1)
				OJS.NGNL[OJS.ReturnFromHiragana(_chrNow.ToString()),CanAccessNum[i]].isSelected = false;
		}





		//出現させるオブジェクト名を代入する

		//出現するオブジェクト
		string GoName = OJS.ReturnTagName(CanAccessNum[_AnswerNum],chrNowSiritori);

		//同名↑オブジェクトが存在するかどうか
		GameObject FoundObject = GameObject.Find(GoName + "(Clone)");

		// Spawn points: PPos is 12 units above the player, PTrn is the player's feet, and PTrf is
		// 6.5 units up, 4 forward and 8 to the right.
		Vector3 PPos = new Vector3(Players.transform.position.x,Players.transform.position.y + 12.0f,Players.transform.position.z);
		Vector3 PTrn = Players.transform.position;
		Vector3 PTrf = new Vector3(Players.transform.position.x,Players.transform.position.y + 6.5f,Players.transform.position.z)
						+ Players.transform.forward	* 4.0f + Players.transform.right * 8.0f;



		//オブジェクトの設定
		if(FoundObject == null){
			// The kinds are tested in order: scene particle, then object (forward-moving, rising
			// or plain), then a named effect, and finally the default placement 10 units ahead.
			ExplainText.text = OJS.ReturnShowName(CanAccessNum[_AnswerNum],chrNowSiritori) + "　が現れた！";
			if(OJS.ReturnIsSceneParticle(CanAccessNum[_AnswerNum],chrNowSiritori)){
				Instantiate(Resources.Load(GoName),PTrn,new Quaternion(0,0,0,0));
			}else if(OJS.ReturnIsObject(CanAccessNum[_AnswerNum],chrNowSiritori)){
				if(OJS.ReturnIsMoveForward(CanAccessNum[_AnswerNum],chrNowSiritori)){
					SiritoriForwarder NewFM = 
					(Instantiate(Resources.Load(GoName),PTrf,Players.transform.rotation) as GameObject).GetComponent<SiritoriForwarder>();
					// The projectile's goEnemy is set to this player's own object.
					NewFM.goEnemy = Players.gameObject;		//Enemyは敵のゲーム素材

					Instantiate(Particler.Particles[(int)ParticleName.MagicCircle],PTrf,new Quaternion(0,0,0,0));
				}else if(OJS.ReturnIsUpper(CanAccessNum[_AnswerNum],chrNowSiritori)){
					// Rising objects appear 10 units below PTrf, with the magic circle at PTrf
					// itself.
					Instantiate(Resources.Load(GoName),
					PTrf + new Vector3(0,-10.0f,0),Players.transform.rotation);

					Instantiate(Particler.Particles[(int)ParticleName.MagicCircle],PTrf,new Quaternion(0,0,0,0));
				}else{
					Instantiate(Resources.Load(GoName),PPos,new Quaternion(0,0,0,0));
					Instantiate(Particler.Particles[(int)ParticleName.MagicCircle],PTrn,new Quaternion(0,0,0,0));
				}
			}else if(OJS.ReturnIsSpecific(CanAccessNum[_AnswerNum],chrNowSiritori)){
				if(GoName == "Morning"){
					ChangeSkybox(0);
				}else if(GoName == "Dawn"){
					ChangeSkybox(1);
				}else if(GoName == "Croud"){
					ChangeSkybox(2);
				}else if(GoName == "Night"){
					ChangeSkybox(3);
				}else if(GoName == "Gravity"){
					// Toggles gravity between zero and -19.6 on y; the same word turns it off and
					// on again.
					if(ExistGravity){
						Physics.gravity = new Vector3(0,0,0);
						ExistGravity = false;

						ExplainText.text = "重力が消えた！";
					}else{
						Physics.gravity = new Vector3(0,-19.6f,0);
						ExistGravity = true;

						ExplainText.text = "重力が戻った！";
					}
				}else if(GoName == "Air"){
					// Removing air forces the night sky and mutes NeoAco. Restoring it returns to
					// morning only if oxygen is also present.
					if(ExistAir){
						ExistAir = false;
						ChangeSkybox(3);
						NeoAco.mute = true;
						ExplainText.text = "空気が消えた！" +
										"空気がないのでHPが減っていく！";

					}else{
						ExistAir = true;
						if(ExistOxygen)ChangeSkybox(0);
						NeoAco.mute = false;
						ExplainText.text = "空気が戻った！";
					}
				}else if(GoName == "Oxygen"){
					if(ExistOxygen){
						ExistOxygen = false;
						ChangeSkybox(3);
						NeoAco.mute = true;
						ExplainText.text = "酸素が消えた！" + 
										"酸素がないのでHPが減っていく";
					}else{
						ExistOxygen = true;
						if(ExistAir)ChangeSkybox(0);
						NeoAco.mute = false;
						ExplainText.text = "酸素が戻った！";
					}
				}else if(GoName == "Ground"){
					if(ExistGround){
						// Only the first object tagged "Ground" is destroyed.
						Destroy(GameObject.FindWithTag("Ground"));
						ExistGround = false;
						ExplainText.text = "浮かんでいる足場が消えた！";
					}else{
						// Restoring spawns the ground prefab and the circle at their own prefab
						// positions.
						Instantiate(Resources.Load(GoName));
						Instantiate(Particler.Particles[(int)ParticleName.MagicCircle]);
						ExistGround = true;
						ExplainText.text = "浮かんでいる足場が復活した！";
					}
				}else if(GoName == "Slowly"){
					// Slowly and Speedy both write the global timeScale. The last toggle decides
					// the value, and turning either one off sets 1.0 whatever the other flag is.
					if(ExistSlowly){
						ExistSlowly = false;
						Time.timeScale = 1.0f;
						ExplainText.text = "「遅さ」が消えた！";
					}else{
						ExistSlowly = true;
						Time.timeScale = 0.5f;
						ExplainText.text = "遅くなった！";
					}
				}else if(GoName == "Speedy"){
					if(ExistSpeedy){
						ExistSpeedy = false;
						Time.timeScale = 1.0f;
						ExplainText.text = "「速さ」が消えた！";
					}else{
						ExistSpeedy = true;
						Time.timeScale = 2.0f;
						ExplainText.text = "速くなった！";
					}
				}
			}else{
				// The default kind spawns 10 units in front of the player, together with
				// Particles[2].
				Instantiate(Resources.Load(GoName),PTrn + Players.transform.forward * 10.0f,new Quaternion(0,0,0,0));
				Instantiate(Particler.Particles[2],PTrn + Players.transform.forward * 10.0f,new Quaternion(0,0,0,0));
			}

			// For "Light", this message replaces the "appeared" text that was set above.
			if(GoName == "Light"){
				ExplainText.text = "灯りが戻った！";
			}

		}else{
			// A clone with the same name already exists, so answering the word again removes it
			// instead of spawning another.
			ExplainText.text = OJS.ReturnShowName(CanAccessNum[_AnswerNum],chrNowSiritori) + "　が消えた！";
			// Every SiritoriParent whose name matches the clone name is destroyed, not only the
			// one found above.
			foreach(SiritoriParent spar in FindObjectsOfType(typeof(SiritoriParent))){
				if(spar.name.Equals(GoName + "(Clone)")){
					Destroy(spar.gameObject);
				}
			}


			if(GoName == "Light"){
				ExplainText.text = "灯りが消えた！";
			}
		}








		//変数初期化
		Answering = false;
		// Ends the answering phase. AnswerCounter was reset to 0 in AnswerStart and is now
		// counting again, so the next prompt comes after SiritoriMovingWaitTime.
		LeftTimes.gameObject.SetActive(false);
		isNowAnswer1P = _i == 0 ? false : true;
		AnswerText.text = OJS.ReturnShowName(CanAccessNum[_AnswerNum],chrNowSiritori);
		// The next kana comes from the chosen word, not from the text of its display name.
		chrNowSiritori = OJS.ReturnNext(CanAccessNum[_AnswerNum],chrNowSiritori);



		//「ん」が付いた時の判定
		if(chrNowSiritori == 'ん'){
			// Cuts HP to about 80%, e.g. HP 100 gives 101/1.25 = 80.8, truncated to 80.
			Players.HP = (int)((1 + Players.HP ) / 1.25);					//→ 大体HPが80%になるように調節

			// A word ending in "ん" cannot be continued, so play restarts from a random kana.
			chrNowSiritori = OJS.ReturnRandomAvailableHiragana();
			AnswerText.text = 
				OJS.ReturnShowName(CanAccessNum[_AnswerNum], _chrNow) + "！ ん なのでHPは80%に！" + "次は  " + chrNowSiritori.ToString() ;
		}

		goButtons.SetActive(false);
		
	}
	
	
	
	//回答可能の地点で
	private void AnswerStart(){

		// Runs once per prompt, after the waiting time passes; both counters are then cleared.
		if(AnswerCounter > SiritoriMovingWaitTime){

			AnswerCounter = 0;
			WaintingCounter = 0;
			goButtons.SetActive(true);

			Auor.OneShotSE((int)SEs.OutGameDecision);

			// _OFH is the current kana's row in OJS.NGNL, used to look up the button labels.
			int _OFH = OJS.ReturnFromHiragana(chrNowSiritori.ToString());
			
			bool NoLeft = false;
			
			// Each slot asks ObjectSaver for a word separately. Only an empty slot 0 counts as "no
			// words left"; empty later slots just show blank labels.
			for(int i = 0; i < 4; i++){
				
				IMGANSWERCOLORCHANGE(i,false);
				CanAccessNum[i] = OJS.ReturnVailableAccessNum(chrNowSiritori);
				
				if(CanAccessNum[i] != -1)
					Buttons[i].text = OJS.NGNL[_OFH,CanAccessNum[i]].ShowName;
				else{
					Buttons[i].text = string.Empty;
					if(i == 0)NoLeft = true;
				}
			}

			//なお選ばれた文字の回数を分けて収集
			OJS.SiritoriAnsweredNum[OJS.ReturnFromHiragana(chrNowSiritori.ToString())]++;		//しりとりで選ばれた単語数

			LeftTimes.gameObject.SetActive(true);
			// The 1P position is used for every prompt; ButtonPosition2P is not applied here.
			goButtons.transform.position = ButtonPosition1P;
			Answering = true;

			//１つも答えられなかった時（返答不可となりしりとりオーバー）
			if(NoLeft){
				// The four labels spell out the "out of words" message, arranged by slot position.
				Buttons[3].text = "HPが90%になった！";
				Buttons[1].text = "この文字では";
				Buttons[0].text = "もう思いつかない！";
				Buttons[2].text = "HPが90%になった！";

				//HPを90%にする
				Players.HP = (int)((1 + Players.HP ) * 0.9);

				//現在回答中状態を解除
				Answering = false;
				LeftTimes.gameObject.SetActive(false);
				isNowAnswer1P = !isNowAnswer1P;

				//次の文字を決定
				chrNowSiritori = OJS.ReturnRandomAvailableHiragana();
				// The character '0' is treated as meaning no kana is available; only a log line is
				// written, and AnswerText stays as it was.
				if(chrNowSiritori == '0')
				{
					Debug.Log("NoLeft!!");

				}else{
					AnswerText.text = "次は    " + chrNowSiritori.ToString();
				}
			}
		}
		
	}


	//回答中、画像の色を変更させることで、解答画面をある程度把握できるようにする。
	private void IMGANSWERCOLORCHANGE(int _i,bool ToSelected){
		// Idle buttons use alpha 0.5 and highlighted buttons use 0.8; white keeps the image's own
		// colours.
		Color ToUsed = new Color(1.0f,1.0f,1.0f,0.5f);
		Color ToSelect = new Color(1.0f,1.0f,1.0f,0.8f);

		if(ToSelected){
			ImgButtons[_i].color = ToSelect;
		}else{
			ImgButtons[_i].color = ToUsed;
		}
	}


	//背景を変える関数
	private void ChangeSkybox(int n){
		// The message is set first and is replaced below when the repeat rule applies.
		switch(n){
			case 0: ExplainText.text = "朝になった！"; break;
			case 1: ExplainText.text = "夕暮れになった！"; break;
			case 2: ExplainText.text = "曇りになった！"; break;
			case 3: ExplainText.text = "夜になった！"; break;
		}
		// Picking the sky that is already shown switches to morning, or to night if morning is
		// already shown; e.g. SkyboxNum 3 with n 3 becomes 0. This also applies when Air or Oxygen
		// forces night while it is already night.
		if(SkyboxNum == n){
			if(n != 0){
				n = 0;
				ExplainText.text = "前の時間が消えて朝になった！";
			}	
			else		{n = 3;
				ExplainText.text = "朝が消えて夜になった！";			
			}
		}
		SkyboxNum = n;
		RenderSettings.skybox = Skyboxes[n];
	}






	/****** PS3コントローラー用の判定関数 ******/

	//LRボタンが押されているかどうか
	public bool ReturnJoyKeyLRButton(int n){
		// n picks joystick 1–4 and checks its buttons 6–9 while they are held; any other n returns
		// false.
		if(n == 1)
			return	Input.GetKey(KeyCode.Joystick1Button6)  || Input.GetKey(KeyCode.Joystick1Button7) || 
					Input.GetKey(KeyCode.Joystick1Button8)  || Input.GetKey(KeyCode.Joystick1Button9);
		else if(n == 2)
			return	Input.GetKey(KeyCode.Joystick2Button6)  || Input.GetKey(KeyCode.Joystick2Button7) || 
					Input.GetKey(KeyCode.Joystick2Button8)  || Input.GetKey(KeyCode.Joystick2Button9);
		else if(n == 3)
			return	Input.GetKey(KeyCode.Joystick3Button6)  || Input.GetKey(KeyCode.Joystick3Button7) || 
					Input.GetKey(KeyCode.Joystick3Button8)  || Input.GetKey(KeyCode.Joystick3Button9);
		else if(n == 4)
			return	Input.GetKey(KeyCode.Joystick4Button6)  || Input.GetKey(KeyCode.Joystick4Button7) || 
					Input.GetKey(KeyCode.Joystick4Button8)  || Input.GetKey(KeyCode.Joystick4Button9);
		else return false;
	}
	
	//上と同じで、こちらは押された瞬間のみを判定する。
	public bool ReturnJoyKeyDownLRButton(int n){
		// This is the pressed-this-frame form of the check above, with the same n mapping and
		// buttons 6–9.
		if(n == 1)
			return	Input.GetKeyDown(KeyCode.Joystick1Button6)  || Input.GetKeyDown(KeyCode.Joystick1Button7) || 
					Input.GetKeyDown(KeyCode.Joystick1Button8)  || Input.GetKeyDown(KeyCode.Joystick1Button9);
		else if(n == 2)
			return	Input.GetKeyDown(KeyCode.Joystick2Button6)  || Input.GetKeyDown(KeyCode.Joystick2Button7) || 
					Input.GetKeyDown(KeyCode.Joystick2Button8)  || Input.GetKeyDown(KeyCode.Joystick2Button9);
		else if(n == 3)
			return	Input.GetKeyDown(KeyCode.Joystick3Button6)  || Input.GetKeyDown(KeyCode.Joystick3Button7) || 
					Input.GetKeyDown(KeyCode.Joystick3Button8)  || Input.GetKeyDown(KeyCode.Joystick3Button9);
		else if(n == 4)
			return	Input.GetKeyDown(KeyCode.Joystick4Button6)  || Input.GetKeyDown(KeyCode.Joystick4Button7) || 
					Input.GetKeyDown(KeyCode.Joystick4Button8)  || Input.GetKeyDown(KeyCode.Joystick4Button9);
		else return false;
	}

}
