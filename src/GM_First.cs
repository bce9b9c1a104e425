using UnityEngine;

public partial class GM_First : GM_Base {

	//アイテムブロックの取ったか判定用
	string[] itemBlockGet = {"","",""};
	//アイテムスマホ取ったか判定用
	string itemSmaphoGet = "";
	//アイテムスマホケース取ったか判定用
	string itemSumahoCaseGet = "";
	//アイテム鉛筆SIN取ったか判定用
	string itemPencilSINGet = "";
	//アイテム単三電池(上)取ったか判定用
	string itemBattery0 = "";
	//アイテム単三電池(下)取ったか判定用
	string itemBattery1 = "";
	//アイテムスプレー取ったか判定用
	string itemSpray = "";
	//アイテムスコープと取ったか判定用
	string itemScop = "";
	//アイテムボトル(洗剤)取ったか判定用
	string itemWashBottole = "";
	//アイテムボトル(調理用)取ったか判定用
	string itemKichenBottle = "";
	//アイテムアイスクリーム取ったか判定用
	string itemIcecream = "";
	//アイテムアイスクリーム2取ったか判定用
	string itemIcecream2 = "";
	//アイテムカギ(灰)取ったか判定用
	string itemGraykey = "";
	//アイテムスプーン取ったか判定用
	string itemSpoon = "";
	//アイテム充電コード取ったか判定用
	string itemCharger = "";
	//アイテムグラス取ったか判定用
	string itemGlass = "";
	//アイテム入浴剤取ったか判定用
	string itemBathBom = "";
	//アイテムカギ(赤)取ったか判定用
	string itemRedKey = "";
	//アイテムローラー取ったか判定用
	string itemRroller = "";
	//アイテムカギ(青)取ったか判定用
	string itemBlueKey = "";
	//アイテムさめ取ったか判定用
	string itemShark = "";
	//アイテム鉄球取ったか判定用
	string itemIronBall = "";
	//アイテムパチンコ取ったか判定用
	string itemSlingshot = "";
	//アイテムゴムローラー取ったか判定用
	string itemGomRoller = "";
	//アイテムゴム取ったか判定用
	string itemGom = "";
	//アイテム棚の上ペン立て取ったか判定用
	string itemShelfPen = "";
	//アイテムペン立て取ったか判定用
	string itemPenDocking = "";
	//アイテムペン立て取ったか判定用
	bool itemPenDockFlg;
	//アイテムノート取ったか判定用
	string itemNote = "";
	//アイテムノート書いてあるノート取ったか判定用
	string itemNoteWriting = "";
	//アイテムカギ(黄)取ったか判定用
	string itemYellowKey = "";
	//アイテムUSB取ったか判定用
	string itemUSB = "";
	//アイテム地図取ったか判定用
	string itemSheet = "";

	//リビングの箱の名前
	string livingBoxUpName = "LivingRoom_UP_BOX_01";
	//リモコンの電源入れたかの判定
	string rimokonUpState = "";
	//テレビボードブルーキー入力かの判定
	string tvBoardBluekey = "";
	//テレビボード1テンキー入力かの判定
	string tvBoardTenkey1 = "";
	//テレビボード3テンキー入力かの判定
	string tvBoardTenkey3 = "";
	//ブラインド汚れの判定
	string blindDirt = "";
	//冷蔵庫のテンキー
	string reizoukoTenkey = "";
	//植物を引っ張れるかの判定
	string flowerPot = "";
	//台所上のロックが解除されているか判定
	string kitcthenTopLock = "";
	//冷蔵庫のコンセントの状態判定
	string consentPlug = "";
	//ひよこ電池入っているかの判定
	string hiyokoBattery = "";
	//洗面所の鏡を触れることが出来るかの判定
	string bathmirror = "";
	//台所に置くダイアルのテンキー
	string kitcthenDialTenkey = "";
	//風呂場スイッチを入れれるオブジェクトの鍵番号
	string bathSwichtKey = "";
	//風呂場スイッチが押せるかの判定
	string bathSwichtBtn = "";
	//バスボムが溶けるアニメーションが終了したか
	string bathbomAnime = "";
	//棚の上のペン立てアニメーション終了したか
	string shelfPenAnime = "";
	//台所上のテンキーロックされているか判定
	string topShinkTenkey = "";
	//台所下のテンキーロックされているか判定
	string bottomShinkTenkey = "";
	//台所下引き出しのイエローキーの判定
	string closetBottomYellowkey = "";
	//モニターに表示されている判定
	string displayshow = "";
	//棚下戸右テンキーの解除判定
	string closetBottom_R_Tenkey = "";
	//カレンダーの解除判定
	string calendarSheet = "";
	//お菓子の何か開くか
	string clockUpState ="";
	//地下1側の扉テンキーロックの判定
	string bG1DoorTenkey = "";
	//地下2側の扉テンキーロックの判定
	string bG2DoorTenkey = "";
	//地下4側の扉テンキーロックの判定
	string bG4DoorTenkey = "";
	//地下へ行く判定
	string tounderground = "";
	//ドッキングの判定
	string sumahoDock = "";
	//リモコン電池の判定
	string rimokon_battery = "";
	//スプレーを使ったか判定
	string spray_use = "";
	//アイス2食べたか判定
	string iceeat = "";
	//スマホ充電中か判定
	string sumahocharge = "";
	//ビリヤード台上
	string billiardsUp = "";
	//1stゲームオーバー画面行くか判定
	string firstGame = "";

	/// <summary>
	/// Public fields are set in the Unity inspector and stay null if left unassigned there. These
	/// four link the item, near view, far view and interface parts, which this stage controller
	/// coordinates.
	/// </summary>
	public Item itemobj;
	public Near nearobj;
	public Far farobj;
	public UI ui;

	private string serializeDataPath;
	/// <summary>
	/// Public, so Unity serializes it with the component and it can be set in the inspector.
	/// </summary>
	public SaveData saveData;

	// Use this for initialization
	public override void Awake(){
		// Only forwards to the base. Unity calls Awake before any Start, so base setup done here
		// is ready when Start runs.
		base.Awake ();
	}

	public override void Start () {
		// The base Start runs first so its setup is in place before the stage coroutine begins.
		base.Start ();
		// StartCoroutine ties the stage coroutine to this component, so Unity stops it if the
		// object is destroyed or deactivated. Start returns before the coroutine finishes, and the
		// rest of it runs over later frames.
		StartCoroutine (_Start());
	}
	
}
