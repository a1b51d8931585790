/*
 * Stores a table of hiragana words for a word chain, with rows keyed by the plain kana that each
 * word's first character maps to, and hands out random words that start with a given kana. In
 * Awake, InputObjectsName fills the table through the InputWords overloads. Each overload
 * normalizes the first character with SHIFTHiragana, finds its row in RefHiragana and appends a
 * cSiritori at that row's next free column. A caller asks ReturnVailableAccessNum for a random
 * column under the current kana, then passes that column with the same kana to the Return… getters
 * to read the entry, and to ReturnNext for the kana that word ends on. SiritoriSavingNum bounds
 * every random pick, and ReturnRandomAvailableHiragana compares it with SiritoriAnsweredNum to
 * choose a starting kana.
 */
using UnityEngine;

public class ObjectSaver : MonoBehaviour {

    /// <summary>
    /// The position of a kana in these 44 entries is its NGNL row, so ほ is row 29 and わ is row 43.
    /// The や row holds only three kana and there is no を or ん, so ReturnFromHiragana returns -1 for
    /// words starting with those.
    /// </summary>
    public char[] RefHiragana = {
        'あ', 'い', 'う', 'え', 'お',
        'か', 'き', 'く', 'け', 'こ',
        'さ', 'し', 'す', 'せ', 'そ',
        'た', 'ち', 'つ', 'て', 'と',
        'な', 'に', 'ぬ', 'ね', 'の',
        'は', 'ひ', 'ふ', 'へ', 'ほ',
        'ま', 'み', 'む', 'め', 'も',
        'や',        'ゆ',        'よ',
        'ら', 'り', 'る', 'れ', 'ろ',
        'わ'
    };

    /// <summary>
    /// The row is the start kana's index in RefHiragana and the column is insertion order within
    /// that row, so each row holds at most 100 words. Cells at or past SiritoriSavingNum for a row
    /// stay null.
    /// </summary>
    public cSiritori[,] NGNL = new cSiritori[44, 100];

    /// <summary>
    /// Number of filled cells per row. It is also the column the next InputWords call writes to,
    /// and it is the length of every shuffle taken from that row.
    /// </summary>
    private int[] SiritoriSavingNum = new int[44];
    /// <summary>
    /// ReturnRandomAvailableHiragana compares this per-row count against SiritoriSavingNum; nothing
    /// in this class changes it.
    /// </summary>
    public int[] SiritoriAnsweredNum = new int[44];

    /// <summary>
    /// One stored word. ObjName is the hiragana reading used for chaining, TagName and ShowName are
    /// handed back unchanged, and the bools are read through the Return… getters.
    /// ReturnVailableAccessNum sets isSelected, while isUsed starts false and is not set in this
    /// class.
    /// </summary>
    public class cSiritori{

        public string ObjName;
        public string TagName;
        public string ShowName;
        /// <summary>
        /// The initializer keeps ObjFlag true for the two constructors that don't take it.
        /// </summary>
        public bool ObjFlag = true;
        public bool isUsed;
        public bool isSelected;
        public bool isScenePartcle;
        public bool isMoveForward;
        public bool isSpecific;
        public bool isUpper;

        /// <summary>
        /// Used by the first InputWords overload. The optional arguments set ObjFlag, the
        /// scene-particle flag and isSpecific, left to right, and isMoveForward and isUpper stay
        /// false.
        /// </summary>
        public cSiritori(string _ObjName, string _TagName,string _ShowName,bool _ObjFlag = true,bool _isSceneParticle = false,bool _isSpecific = false){
            ObjName = _ObjName;
            TagName = _TagName;
            ShowName = _ShowName;
            ObjFlag = _ObjFlag;
            isScenePartcle = _isSceneParticle;
            isSpecific = _isSpecific;
        }
        /// <summary>
        /// The leading bool goes to isMoveForward, so ObjFlag stays true and every other flag is
        /// false.
        /// </summary>
        public cSiritori(bool _isMoveForward, string _ObjName, string _TagName, string _ShowName){
            ObjName = _ObjName;
            TagName = _TagName;
            ShowName = _ShowName;
            isMoveForward = _isMoveForward;
        }        
        /// <summary>
        /// The two leading bools set isScenePartcle and isUpper, while ObjFlag keeps its true
        /// default. The bools come before the strings, unlike the first constructor.
        /// </summary>
        public cSiritori(bool _isScenePartcle, bool _isUpper, string _ObjName, string _TagName, string _ShowName){
            ObjName = _ObjName;
            TagName = _TagName;
            ShowName = _ShowName;
            isUpper = _isUpper;
            isScenePartcle = _isScenePartcle;
        }
    }
        
    /// <summary>
    /// Unity runs Awake before Start for objects loaded with the scene, so the table is full before
    /// other scripts' Start methods query it.
    /// </summary>
    void Awake() {
        InputObjectsName();
    }

    //ランダムな数字を含んだ配列を返す
    public int[] ReturnRNDINT(int n)
    {
        // Returns a random permutation of 0..n-1 by rejection sampling. frag marks indexes already
        // placed and draws that hit a marked index are discarded, so the loop ends only when all n
        // indexes appear. For n of 1 or less it returns a single 0 without drawing.
        if (n <= 1) { return new int[1]; }
        bool[] frag = new bool[n];

        int count = 0;
        int[] ret = new int[n];

        while (count < n)
        {
            // The int overload of Random.Range excludes its upper bound, so r always indexes frag.
            // Example for n = 3: draws 2, 2, 0, 1 give ret = {2, 0, 1}, and the second 2 is
            // skipped.
            int r = Random.Range(0, n);
            if (!frag[r])
            {
                frag[r] = true;
                ret[count] = r;
                count++;
            }
        }
        return ret;
    }


    //アクセスできる単語の添字を返す
    //無ければ-1を返す
    public int ReturnVailableAccessNum(char _Word)
    {
        // SHIFTHiragana folds the kana onto its base form first, so a request for が searches the か
        // row.
        int _IndexOfNGNLFirst = ReturnFromHiragana(_Word.ToString());
        // Shuffling the filled part of the row makes each call scan the row's words in a fresh
        // random order. For an empty row the loop below does not run and the method returns -1.
        int[] rand = ReturnRNDINT(SiritoriSavingNum[_IndexOfNGNLFirst]);

        for (int i = 0; i < SiritoriSavingNum[_IndexOfNGNLFirst]; i++){
            int ii = rand[i];
            // Takes the first shuffled entry that is neither selected nor used and marks it
            // selected, so later calls on the same kana skip it. The getters expect the returned
            // column together with the same kana.
            if (NGNL[_IndexOfNGNLFirst, ii].isSelected == false && NGNL[_IndexOfNGNLFirst, ii].isUsed == false){
                NGNL[_IndexOfNGNLFirst, ii].isSelected = true;
                return ii;
            }
        }
        // Every entry in the row is selected or used, or the row is empty.
        return -1;
    }

    //44音に基づいて配列の添え字を返す
    //どこにもない場合-1を返す
    public int ReturnFromHiragana(string _str){
        // Only the first character counts, and it is normalized first: "ぼーる" gives 'ぼ', then 'ほ',
        // then row 29. _str must not be empty because index 0 is read.
        char _chr = SHIFTHiragana(_str[0]);

        // A linear search over the 44 entries; the matching position is the NGNL row.
        for (int i = 0; i < 44; i++){
            if (RefHiragana[i] == _chr){
                return i;
            }
        }
        return -1;
    }


    //濁音・半濁音・小書き文字を清音に変換する
    public char SHIFTHiragana(char _chr) {
        // Maps voiced and semi-voiced kana to their plain form, and small vowels and small ゃゅょ to
        // full size, so both a word's first kana and its last kana land on a RefHiragana row.
        // Other characters, including small っ and ー, pass through unchanged.
        switch (_chr)
        {
            case 'ぁ':
                return 'あ';
            case 'ぃ':
                return 'い';
            case 'ぅ':
                return 'う';
            case 'ぇ':
                return 'え';
            case 'ぉ':
                return 'お';
            case 'が':
                return 'か';
            case 'ぎ':
                return 'き';
            case 'ぐ':
                return 'く';
            case 'げ':
                return 'け';
            case 'ご':
                return 'こ';
            case 'ざ':
                return 'さ';
            case 'じ':
                return 'し';
            case 'ず':
                return 'す';
            case 'ぜ':
                return 'せ';
            case 'ぞ':
                return 'そ';
            case 'だ':
                return 'た';
            case 'ぢ':
                return 'ち';
            case 'づ':
                return 'つ';
            case 'で':
                return 'て';
            case 'ど':
                return 'と';
            case 'ば':
                return 'は';
            case 'び':
                return 'ひ';
            case 'ぶ':
                return 'ふ';
            case 'べ':
                return 'へ';
            case 'ぼ':
                return 'ほ';
            // Semi-voiced forms fold onto the same base as voiced forms, so ば and ぱ both give は.
            case 'ぱ':
                return 'は';
            case 'ぴ':
                return 'ひ';
            case 'ぷ':
                return 'ふ';
            case 'ぺ':
                return 'へ';
            case 'ぽ':
                return 'ほ';
            case 'ゃ':
                return 'や';
            case 'ゅ':
                return 'ゆ';
            case 'ょ':
                return 'よ';
            default:
                return _chr;
        }
    }
    
    //ひらがなをランダム選択して返す
    private char ReturnRandomHiragana() {
        // Picks uniformly among all 44 kana, whether or not the row holds any words.
        return RefHiragana[Random.Range(0, 44)];
    }

    //領域にある文字を選択して返す
    public char ReturnRandomAvailableHiragana() {
        // Fragments marks rows already drawn and count counts distinct rows, so the loop stops
        // once every row has been drawn at least once.
        bool[] Fragments = new bool[44];
        int count = 0;
        while (count < 44) {
            int a = Random.Range(0, 44);
            // count grows only on a row's first draw, so repeat draws do not shorten the search.
            if (!Fragments[a])
            {
                count++;
            }
            Fragments[a] = true;
            // A row qualifies while it holds more words than its answered count. The first
            // qualifying row drawn is returned, which makes each qualifying row equally likely.
            if (SiritoriSavingNum[a] > SiritoriAnsweredNum[a])
            {
                return RefHiragana[a];
            }
        }
        // No row qualifies. The character '0' marks "not found", as it does in ReturnNext.
        return '0';
    }

    //次の文字を返す
    public char ReturnNext(int _CanAccess,char _Nowchr)
    {
        int _IndexOfNGNLFirst = ReturnFromHiragana(_Nowchr.ToString());
        if (_IndexOfNGNLFirst != -1)
        {
            // _CanAccess must be a column that ReturnVailableAccessNum returned for this same
            // kana.
            string StrFromObjName = NGNL[_IndexOfNGNLFirst,_CanAccess].ObjName;
            // The next kana is the normalized last character of ObjName. For example, "かっぷ" ends
            // in 'ぷ' and gives 'ふ', and "うじゃ" ends in 'ゃ' and gives 'や'.
            return SHIFTHiragana(StrFromObjName[StrFromObjName.Length - 1]);
        }

        // Returned when _Nowchr maps to no row.
        return '0';
    }

    //与えられた条件からオブジェクトの名前を取り出して返す
    public string ReturnObjName(int _CanAccess, char _Nowchr)
    {
        // Like the getters below, this finds the row from _Nowchr and reads column _CanAccess with
        // no range check, so both values should come from one ReturnVailableAccessNum call.
        int _IndexOfNGNLFirst = ReturnFromHiragana(_Nowchr.ToString());
        return NGNL[_IndexOfNGNLFirst, _CanAccess].ObjName;
    }

    //与えられた条件からタグの名前を返す
    public string ReturnTagName(int _CanAccess, char _Nowchr)
    {
        int _IndexOfNGNLFirst = ReturnFromHiragana(_Nowchr.ToString());
        return NGNL[_IndexOfNGNLFirst, _CanAccess].TagName;
    }

    public string ReturnShowName(int _CanAccess,char _Nowchr)
    {
        int _IndexOfNGNLFirst = ReturnFromHiragana(_Nowchr.ToString());
        return NGNL[_IndexOfNGNLFirst, _CanAccess].ShowName;
    }

    //与えられた条件からObjFlagをreturnする
    public bool ReturnIsObject(int _CanAccess, char _Nowchr)
    {
        int _IndexOfNGNLFirst = ReturnFromHiragana(_Nowchr.ToString());
        // ObjFlag is false for the entries registered with a trailing false and true for the rest,
        // including those from the two bool-first overloads.
        return NGNL[_IndexOfNGNLFirst, _CanAccess].ObjFlag;
    }

    //与えられた条件からisSpecificをreturnする
    public bool ReturnIsSpecific(int _CanAccess, char _Nowchr)
    {
        int _IndexOfNGNLFirst = ReturnFromHiragana(_Nowchr.ToString());
        // True only for entries registered with the arguments false, false, true.
        return NGNL[_IndexOfNGNLFirst, _CanAccess].isSpecific;
    }

    //与えられた条件からisSceneParticleをreturnする
    public bool ReturnIsSceneParticle(int _CanAccess, char _Nowchr)
    {
        int _IndexOfNGNLFirst = ReturnFromHiragana(_Nowchr.ToString());
        return NGNL[_IndexOfNGNLFirst, _CanAccess].isScenePartcle;
    }

    public bool ReturnIsMoveForward(int _CanAccess, char _Nowchr)
    {
        int _IndexOfNGNLFirst = ReturnFromHiragana(_Nowchr.ToString());
        // True only for entries added through InputWords(true, ...).
        return NGNL[_IndexOfNGNLFirst, _CanAccess].isMoveForward;
    }

    public bool ReturnIsUpper(int _CanAccess, char _Nowchr)
    {
        int _IndexOfNGNLFirst = ReturnFromHiragana(_Nowchr.ToString());
        // True only for entries added through InputWords(false, true, ...), which also leaves
        // isScenePartcle false.
        return NGNL[_IndexOfNGNLFirst, _CanAccess].isUpper;
    }

    //ObjFlag・シーンパーティクル・特殊指定を指定して保存
    public void InputWords(string _ObjName, string _TagName, string _ShowName, bool _ObjFlag = true, bool _isSceneParticle = false, bool _isSpecific = false)
    {
        // The row comes from the normalized first character, the entry goes into the row's next
        // free column, and then the count grows by one. For example, the first call, "ぼーる", lands
        // at [29, 0] and sets SiritoriSavingNum[29] to 1. Each row takes at most 100 words.
        int _IndexOfNGNLFirst = ReturnFromHiragana(_ObjName);
        NGNL[_IndexOfNGNLFirst, SiritoriSavingNum[_IndexOfNGNLFirst]] = new cSiritori(_ObjName, _TagName, _ShowName, _ObjFlag, _isSceneParticle, _isSpecific);
        SiritoriSavingNum[_IndexOfNGNLFirst]++;
    }

    //前駆後続のboolを指定するバージョン
    public void InputWords(bool _IsMoveForward, string _ObjName, string _TagName, string _ShowName)
    {
        // Same append step, but the entry is built with the isMoveForward constructor.
        int _IndexOfNGNLFirst = ReturnFromHiragana(_ObjName);
        NGNL[_IndexOfNGNLFirst, SiritoriSavingNum[_IndexOfNGNLFirst]] = new cSiritori(_IsMoveForward, _ObjName, _TagName, _ShowName);
        SiritoriSavingNum[_IndexOfNGNLFirst]++;
    }

    //上に移動するかどうかを追加したバージョン
    public void InputWords(bool _IsSceneParticle,bool _IsUpper, string _ObjName, string _TagName, string _ShowName)
    {
        // Same append step, but the entry is built with the isScenePartcle/isUpper constructor.
        int _IndexOfNGNLFirst = ReturnFromHiragana(_ObjName);
        NGNL[_IndexOfNGNLFirst, SiritoriSavingNum[_IndexOfNGNLFirst]] = new cSiritori(_IsSceneParticle,_IsUpper, _ObjName, _TagName, _ShowName);
        SiritoriSavingNum[_IndexOfNGNLFirst]++;
    }



    //保存している個数を表示する関数
    private void LogHowMany()
    {
        // Builds two lines. One pairs each kana with its row count; the other lists only the
        // counts in the same order. Both end with the total number of words loaded.
        string LogAcsess = string.Empty;
        string LogTrue = string.Empty;
        int SUMTRUE = 0;
        for (int i = 0; i < 44; i++)
        {
            LogAcsess += (RefHiragana[i].ToString() + ":" + SiritoriSavingNum[i] + " ");
            LogTrue += (SiritoriSavingNum[i] + " ");
            SUMTRUE += SiritoriSavingNum[i];
        }
        LogAcsess += ("   Sum is " + SUMTRUE);
        LogTrue += ("   Sum is " + SUMTRUE);
        Debug.Log(LogAcsess);
        Debug.Log(LogTrue);
    }

    //オブジェクトの名前入力
    //ひらがな単独であること。それ以外のものは入力不可能


    void InputObjectsName()
    {
        ////ボール
        InputWords("ぼーる", "Sphere", "ボール");
        // Three-string calls take every default: ObjFlag true and no scene-particle or specific
        // flag. Several readings share one TagName, so words in different rows can yield the same
        // tag. Order within a row only decides the column, because picks are shuffled.
        InputWords("たま", "Sphere", "玉");
        InputWords("きゅう", "Sphere", "球");
        InputWords("すふぃあ", "Sphere", "スフィア");
        InputWords("まる", "Sphere", "丸");

        ////キャラクター
        InputWords("さる","Monkey", "猿");
        InputWords("すざんぬ", "Monkey", "スザンヌ");
        InputWords("ごじゅうのとう", "Goju", "五重塔");
        InputWords("れきしてきけんぞうぶつ", "Goju", "歴史的建造物");
        InputWords("さんじゅうのとう", "Sanju", "三重塔");
        InputWords("むかしのたてもの", "Sanju", "昔の建物");
        InputWords("にかいだて", "TwoHouse", "二階建て");
        InputWords("いえ", "House", "家");
        InputWords("はうす", "House", "ハウス");
        InputWords("かおく", "House", "家屋");
        InputWords("ほーむ", "House", "ホーム");
        InputWords("いっけんや", "House", "一軒家");
        InputWords("こーん", "Cone", "コーン");
        InputWords("えんすい", "Cone", "円錐");
        InputWords("ぼっくす", "Box", "ボックス");
        InputWords("りっぽうたい", "Box", "立方体");
        InputWords("しかく", "Box", "四角");
        InputWords("はこ", "Box", "箱");
        InputWords("ましかく", "Box", "真四角");
        InputWords("さんかくすい", "Triangle", "三角錐");
        InputWords("えんちゅう", "Sylinder", "円柱");
        InputWords("しりんだあ", "Sylinder", "シリンダー");
        InputWords("でんちゅう", "Denchu", "電柱");
        InputWords("でんしんばしら", "Denchu", "電信柱");
        InputWords("せいにじゅうめんたい", "SeiNiju", "正二十面体");
        InputWords("かっぷ", "Cup", "カップ");
        InputWords("こっぷ", "Cup", "コップ");
        InputWords("まぐかっぷ", "Cup", "マグカップ");
        InputWords("たわ", "Tower", "タワー");
        InputWords("とう", "Tower", "塔");
        InputWords("かさ", "Umblerra", "傘");
        InputWords("ぱらそる", "Umblerra", "パラソル");
        InputWords("あんぶれら", "Umblerra", "アンブレラ");
        InputWords("でぃっしゅ", "Dish", "ディッシュ");
        InputWords("さら", "Dish", "皿");
        InputWords("しゃんぷーはっと", "Dish", "シャンプーハット");
        InputWords("ふらいぱん", "FlyingPan", "フライパン");
        InputWords("るーぺ", "FlyingPan", "ルーペ");
        InputWords("なべ", "Cauldron", "鍋");
        InputWords("どなべ", "Cauldron", "土鍋");
        InputWords("とうだい", "lighthouse", "灯台");
        InputWords("らいとはうす", "lighthouse", "ライトハウス");
        InputWords("びーこん", "lighthouse", "ビーコン");
        InputWords("だいす", "Dais", "ダイス");
        InputWords("さいころ", "Dais", "サイコロ");
        InputWords("さい", "Dais", "サイ");
        InputWords("るーびっくきゅーぶ", "Rubic", "ルービックキューブ");
        InputWords("るびい", "Ruby", "ルビー");
        InputWords("べにだま", "Ruby", "紅玉");
        InputWords("どかん", "ConcretePipe", "土管");
        InputWords("ぱいぷ", "ConcretePipe", "パイプ");
        InputWords("こんくりーとぱいぷ", "ConcretePipe", "コンクリートパイプ");
        InputWords("すとーん", "Stone", "ストーン");
        InputWords("いわ", "Stone", "いわ");
        InputWords("がんせき", "Stone", "がんせき");
        InputWords("ろっく", "Stone", "ロック");
        InputWords("いし", "Stone", "石");
        InputWords("へい", "Fence", "塀");
        InputWords("ふぇんす", "Fence", "フェンス");
        InputWords("かなあみ", "Fence", "金網");
        InputWords("とけい", "Clock", "時計");
        InputWords("くろっく", "Clock", "クロック");
        InputWords("たいまあ", "Clock", "タイマー");

        InputWords("るーれっと", "Roulette", "ルーレット");

        InputWords("ぬいばり", "Nuibari", "縫い針");
        InputWords("はり", "Nuibari", "針");
        InputWords("にーどる", "Nuibari", "ニードル");
        InputWords("はんまあ", "Hamma", "ハンマー");
        InputWords("かなづち", "Hamma", "金槌");
        InputWords("てっつい", "Hamma", "鉄槌");
        InputWords("こづち", "Hamma", "小槌");

        InputWords("ほうちょう", "Hocho", "包丁");
        ////刃物パック
        InputWords("はし", "Chopsticks", "箸");
        InputWords("ちょっぷすてぃっくす", "Chopsticks", "チョップスティックス");
        InputWords("おはし", "Chopsticks", "おはし");
        InputWords("おてもと", "Chopsticks", "お手元");
        InputWords("わりばし", "Chopsticks", "わりばし");
        InputWords("そらばし", "Chopsticks", "そらばし");
        InputWords("おたま", "Ladle", "おたま");
        InputWords("たまじゃくし", "Ladle", "玉杓子");
        InputWords("れーどる", "Ladle", "レードル");
        InputWords("さじ", "Ladle", "さじ");

        InputWords("やかん", "TeaKettle", "やかん");
        InputWords("けとる", "TeaKettle", "ケトル");
        InputWords("ゆわかし", "TeaKettle", "湯沸し");
        InputWords("てぃーけとる", "TeaKettle", "ティーケトル");

        InputWords("てぃーぽっと", "TeaPot", "ティーポット");
        InputWords("おちゃいれ", "TeaPot", "お茶入れ");
        InputWords("きゅうす", "TeaPot", "きゅうす");
        InputWords("きびしょ", "TeaPot", "急焼");


        ////光
        InputWords("あかり", "Light", "灯り");
        InputWords("ひかり", "Light", "光");
        InputWords("らいと", "Light", "ライト");
        InputWords("たいようこう", "Light", "太陽光");
        InputWords("くらやみ", "Light", "暗闇");
        InputWords("あんこく", "Light", "暗黒");
        InputWords("だーく", "Light", "ダーク");
        InputWords("やみ", "Light", "闇");

        ////炎.mp

        InputWords("ほのお", "PlaneFire", "炎", false);
        InputWords("かえん", "PlaneFire", "火炎", false);
        InputWords("ふぁいあ", "PlaneFire", "ファイアー", false);
        InputWords("ふれいむ", "PlaneFire", "フレイム", false);

        InputWords("ひばしら", "TowerFlame", "火柱", false);
        InputWords("ばーにんぐ", "TowerFlame", "バーニング", false);
        ////水.mp

        InputWords("かんけつせん", "WaterSplash", "間欠泉", false);
        InputWords("みずしぶき", "WaterSplash", "水しぶき", false);
        InputWords("うぉーた", "WaterSplash", "ウォータ", false);
        InputWords("あくあ", "WaterSplash", "アクア", false);
        InputWords("ふんすい", "WaterSplash", "噴水", false);

        InputWords("たき", "Waterfall", "滝", false);
        InputWords("うぉーたーふぁーる", "Waterfall", "ウォーターフォール", false);
        InputWords("ばくふ", "Waterfall", "瀑布", false);

        ////自然.mp

        InputWords("さんどすとーむ", "SandStorm", "サンドストーム", false);
        InputWords("すなあらし", "SandStorm", "砂嵐", false);
        InputWords("さじん", "SandStorm", "砂塵", false);
        InputWords("さんどぶらすと", "SandStorm", "サンドブラスト", false);


        InputWords("ごっどへいず", "GodHaze", "ゴッドヘイズ", false);
        InputWords("しんぴのひかり", "GodHaze", "神秘の光", false);
        InputWords("かいふくえりあ", "GodHaze", "回復エリア", false);
        InputWords("かみのいぶき", "GodHaze", "神の息吹", false);
        InputWords("わんだーぞーん", "GodHaze", "ワンダーゾーン", false);
        InputWords("てんのひかり", "GodHaze", "天の光", false);
        InputWords("ひーる", "GodHaze", "ヒール", false);
        InputWords("きゅあ", "GodHaze", "キュア", false);

        InputWords("ぐりーんこあ", "GreenCore", "グリーンコア", false);
        InputWords("ばいお", "GreenCore", "バイオ", false);
        InputWords("えねるぎ", "GreenCore", "エネルギー", false);
        InputWords("えなじ", "GreenCore", "エナジー", false);

        InputWords("えれきぼーる", "ErekiBall", "エレキボール", false);
        InputWords("でんじほう", "ErekiBall", "電磁砲", false);
        InputWords("えれき", "ErekiBall", "エレキ", false);
        InputWords("あっしゅくえねるぎ", "ErekiBall", "圧縮エネルギー", false);
        InputWords("おーぶ", "ErekiBall", "オーブ", false);
        InputWords("でんきだま", "ErekiBall", "でんきだま", false);
        InputWords("ぼるてっか", "ErekiBall", "ボルテッカー", false);
        InputWords("すぱーく", "ErekiBall", "スパーク", false);

        InputWords("やみのちから", "Spark", "闇の力", false);
        InputWords("だーくねす", "Spark", "ダークネス", false);
        InputWords("どく", "Spark", "毒", false);
        InputWords("ぽいずん", "Spark", "ポイズン", false);
        InputWords("ま", "Spark", "魔", false);

        InputWords("うじゃ", "Makkuro", "ウジャ", false);
        InputWords("まっくろくろすけ", "Makkuro", "まっくろくろすけ", false);

        InputWords("ぬま", "Numa", "ぬま", false);
        InputWords("まーし", "Numa", "マーシュ", false);
        InputWords("みずたまり", "Numa", "みずたまり", false);
        InputWords("どろぬま", "Numa", "どろぬま", false);

        InputWords("うみ", "Sea", "海", false);
        InputWords("おおうなばら", "Sea", "大海原", false);
        InputWords("たいかい", "Sea", "大海", false);
        InputWords("しい", "Sea", "シー", false);
        InputWords("なみ", "Sea", "波", false);

        InputWords("いんふぇるの", "Inferno", "インフェルノ", false);
        InputWords("むかえび", "Inferno", "迎え火", false);
        InputWords("じごくのたいか", "Inferno", "地獄の大火", false);

        InputWords("りく", "Riku", "陸", false);
        InputWords("りそすふぇあ", "Riku", "リソスフェア", false);
        InputWords("まち", "Riku", "町", false);
        InputWords("がんせきけん", "Riku", "岩石圏", false);
        InputWords("がいていとし", "Riku", "海底都市", false);
        InputWords("ちていとし", "Riku", "地底都市", false);

        ////画面遮蔽エフェクト


        InputWords("すなぼこり", "DustStorm", "砂ぼこり", false, true);
        InputWords("つちけむり", "DustStorm", "土煙", false, true);
        InputWords("だすとすとーむ", "DustStorm", "ダストストーム", false, true);

        InputWords("ゆき", "LightSnow", "雪", false, true);
        InputWords("ほわいとどーむ", "LightSnow", "ホワイトドーム", false, true);

        InputWords("しゃぼんだま", "SoapBubbles", "シャボン玉", false, true);
        InputWords("ばぶる", "SoapBubbles", "バブル", false, true);
        InputWords("あわ", "SoapBubbles", "泡", false, true);

        InputWords("おちば", "BlowingLeaves", "落ち葉", false, true);
        InputWords("こがらし", "BlowingLeaves", "木枯らし", false, true);
        InputWords("せんぷう", "BlowingLeaves", "旋風", false, true);
        InputWords("つむじ", "BlowingLeaves", "つむじ",false,true);
        InputWords("つむじかぜ", "BlowingLeaves", "つむじ風", false, true);
        InputWords("らくよう", "BlowingLeaves", "落葉", false, true);

        InputWords("くも", "ScrollingSky", "雲", false, true);
        InputWords("くらうど", "ScrollingSky", "クラウド", false, true);
        InputWords("にゅうどうぐも", "ScrollingSky", "入道雲", false, true);
        InputWords("せきらんうん", "ScrollingSky", "積乱雲", false, true);

        // false, false, true: ObjFlag is cleared and isSpecific is set. This is the only way
        // isSpecific turns on.
        InputWords("あさ", "Morning", "朝", false, false, true);
        InputWords("もーにんぐ", "Morning", "モーニング", false, false, true);
        InputWords("はれ", "Morning", "晴れ", false, false, true);
        InputWords("おてんき", "Morning", "お天気", false, false, true);
        InputWords("あおぞら", "Morning", "青空", false, false, true);
        InputWords("ふぁいんでい", "Morning", "ファインデイ", false, false, true);

        InputWords("ゆうぐれ", "Dawn", "夕暮れ", false, false, true);
        InputWords("たそがれ", "Dawn", "黄昏", false, false, true);
        InputWords("ゆうぞら", "Dawn", "夕空", false, false, true);
        InputWords("ゆうやみ", "Dawn", "夕闇", false, false, true);
        InputWords("にちぼつ", "Dawn", "日没", false, false, true);
        InputWords("ひのいり", "Dawn", "日の入り", false, false, true);

        InputWords("くもり", "Croud", "曇り", false, false, true);
        InputWords("どんてん", "Croud", "曇天", false, false, true);

        InputWords("よる", "Night", "夜", false, false, true);
        InputWords("ないと", "Night", "ナイト", false, false, true);
        InputWords("ばん", "Night", "晩", false, false, true);
        InputWords("よい", "Night", "宵", false, false, true);


        InputWords("じゅうりょく", "Gravity", "重力", false, false, true);
        InputWords("ぐらびてい", "Gravity", "グラビティ", false, false, true);
        InputWords("むじゅうりょく", "Gravity", "無重力", false, false, true);
        // SHIFTHiragana files "ぜろぐらびてぃ" under the せ row, and ReturnNext turns its last character
        // 'ぃ' into 'い'.
        InputWords("ぜろぐらびてぃ", "Gravity", "ゼロ・グラビティ", false, false, true);

        InputWords("くうき", "Air", "空気", false, false, true);
        InputWords("えあ", "Air", "エア", false, false, true);
        InputWords("たいきけん", "Air", "大気圏", false, false, true);
        InputWords("きたい", "Air", "気体", false, false, true);
        InputWords("あともすふぇあ", "Air", "アトモスフェア", false, false, true);

        InputWords("さんそ", "Oxygen", "酸素", false, false, true);
        InputWords("おきしげん", "Oxygen", "オキシゲン", false, false, true);

        InputWords("じめん", "Ground", "地面", false, false, true);
        InputWords("あしば", "Ground", "足場", false, false, true);
        InputWords("どだい", "Ground", "土台", false, false, true);
        InputWords("ゆか", "Ground", "床", false, false, true);


        InputWords("おそさ", "Slowly", "遅さ", false, false, true);
        InputWords("すろう", "Slowly", "スロー", false, false, true);
        InputWords("ゆっくり", "Slowly", "ゆっくり", false, false, true);
        InputWords("ゆとり", "Slowly", "ゆとり", false, false, true);
        InputWords("のんびり", "Slowly", "のんびり", false, false, true);
        InputWords("げんそく", "Slowly", "減速", false, false, true);

        InputWords("はやさ", "Speedy", "速さ", false, false, true);
        InputWords("すぴーど", "Speedy", "スピード", false, false, true);
        InputWords("いそぐ", "Speedy", "いそぐ", false, false, true);
        InputWords("せわしなさ", "Speedy", "せわしなさ", false, false, true);
        InputWords("ばくそく", "Speedy", "爆速", false, false, true);

        //くるま.car
        InputWords(true, "くるま", "Car", "車");
        InputWords(true, "かあ", "Car", "カー");
        InputWords(true, "じどうしゃ", "Car", "自動車");

        //トラック.tk
        InputWords(true, "とらっく", "Track", "トラック");
        InputWords(true, "けいとら", "Track", "軽トラ");
        InputWords(true, "にとんとらっく", "Track", "2tトラック");

        //どりる.drcar
        InputWords(true, "どりる", "Drill", "ドリル");
        InputWords(true, "どりるか", "Drill", "ドリルカー");
        InputWords(true, "ちゃりおっと", "Drill", "チャリオット");

        //ほーす.ho

        InputWords(true, "ほーす", "Horse", "ホース");
        InputWords(true, "うま", "Horse", "馬");
        InputWords(true, "さらぶれっど", "Horse", "サラブレッド");
        InputWords(true, "くぉーたーほーす", "Horse", "クォーターホース");
        InputWords(true, "ふりーじあん", "Horse", "フリージアン");
        InputWords(true, "きんぐかめはめは", "Horse", "キングカメハメハ");

        //たんく.tank
        InputWords(true, "たんく", "Tank", "タンク");
        InputWords(true, "ぱんつぁあ", "Tank", "パンツァー");
        InputWords(true, "せんしゃ", "Tank", "戦車");
        InputWords(true, "じそうほう", "Tank", "自走砲");

        //ろーりんぐたんく.tank
        InputWords(true, "ろーりんぐたんく", "RollingTank", "ローリングタンク");
        InputWords(true, "まきこみせんしゃ", "RollingTank", "まきこみせんしゃ");

        //だんがん.ja
        InputWords(true, "だんがん", "Bullet", "弾丸");
        InputWords(true, "びゅれっと", "Bullet", "ビュレット");
        InputWords(true, "めりこみちょーく", "Bullet", "めりこみチョーク");
        InputWords(true, "ほのおのちょーく", "Bullet", "炎のチョーク");

        // The two leading bools select the third overload, with isScenePartcle false and isUpper
        // true.
        InputWords(false, true, "くじら", "Whale", "くじら");
        InputWords(false, true, "ほえーる", "Whale", "ホエール");
        InputWords(false, true, "ひげくじら", "Whale", "ヒゲクジラ");

        InputWords(false, true, "いるか", "Iruka", "イルカ");
        InputWords(false, true, "ねずみいるか", "Iruka", "ネズミイルカ");
        InputWords(false, true, "どるふぃん", "Iruka", "ドルフィン");

        // Logs the per-row counts once the whole table is loaded.
        LogHowMany();
    }
}
