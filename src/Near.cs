 /*
  * Serializable container of puzzle data: for each letter-tagged section it pairs
  * Inspector-assigned colliders, renderers and sprites with a fixed answer array and an input
  * array of the same length. Input slots start as 0 or as empty strings, and each Cnt integer
  * starts at 0, so every keypad begins blank. No checking logic lives here. Because all fields are
  * public and serialized, values saved in the scene replace these initializers, so editing an
  * answer here may not change a scene that already stored one.
  */
 using UnityEngine;

[System.Serializable]
public class Near
{
	//T:TVボード周りの解答
	public int[] TvBoard1Input = new int[4];
	/// <summary>
	/// Same length as TvBoard1Input. No digit here is 0, so a fresh all-zero input can never equal
	/// this answer; TvBoard3Answer has the same property.
	/// </summary>
	public int[] TvBoard1Answer = new int[]{1,4,7,2};
	public int[] TvBoard3Input = new int[4];
	public int[] TvBoard3Answer = new int[]{6,8,9,1};

	public SpriteRenderer[] SofaUp;

	public SpriteRenderer[] TvUp;
	public SpriteRenderer TvRimokon;

	public GameObject[] TvBoardUp;
	public Collider2D TvBoardBluekey;
	public Collider2D TvBoardTenkey1,TvBoardTenkey3;
	public Collider2D TvBoardClose0, TvBoardClose1,TvBoardClose3;
	/// <summary>
	/// Button colliders, digit renderers and digit sprites are separate Inspector arrays, and
	/// nothing in this class makes their lengths agree.
	/// </summary>
	public Collider2D[] TvBoardTenkey1Btn;
	public SpriteRenderer[] TvBoardTenkey1Num;
	public Sprite[] TvBoardTenkey1Sprite;
	public Collider2D[] TvBoardTenkey3Btn;
	public SpriteRenderer[] TvBoardTenkey3Num;
	public Sprite[] TvBoardTenkey3Sprite;

	//B:リビングBOX周りの解答
	public SpriteRenderer LivingBoxUp;
	public Collider2D LivingBoxBlockUp;
	public Collider2D LivingBoxDriverUp;
	public SpriteRenderer LivingBoxUpRenderer;
	public Sprite[] LivingBoxSprite;
	public SpriteRenderer[] RimokonUp;
	public Sprite[] RimokonBattery;

	//C:扉周り
	public Collider2D[] BG2DoorTenkeyBtn;
	public SpriteRenderer[] BG2DoorTenkeyNum;
	public int[] BG2DoorInput = new int[3];
	/// <summary>
	/// Unlike the TV board answers, this one ends in 0, so an untouched third slot of BG2DoorInput
	/// already equals its answer digit.
	/// </summary>
	public int[] BG2DoordAnswer = new int[]{2, 4, 0};
	public Sprite[] BG2DoorTenkeySprite;

	//D:底上げ
	public SpriteRenderer FlowerPot;
	public SpriteRenderer FlowerPotHole;

	//F:旅行先
	public int BG1DoorTenkeyCnt;
	public Collider2D[] BG1DoorTenkeyBtn;
	public SpriteRenderer BG1DoorEnterBtn;
	public SpriteRenderer[] BG1DoorEnterSprite;
	/// <summary>
	/// Empty strings rather than nulls, so every slot holds a string before any key is pressed;
	/// BG1DoorTenkeyCnt starts at 0, the first of these four slots.
	/// </summary>
	public string[] BG1DoorInput = new string[]{string.Empty,string.Empty,string.Empty,string.Empty};
	public string[] BG1DoordAnswer = new string[]{"T","B","T","L"};


	//G:カレンダー
	public GameObject[] CalendarUpObj;

	//H:冷蔵庫
	public int[] ReizoukoInput = new int[4];
	/// <summary>
	/// Four digits, matching the four slots of ReizoukoInput.
	/// </summary>
	public int[] ReizoukoAnswer = new int[]{7,4,6,5};

	//I:公演
	public SpriteRenderer ConsentPlug;
	public SpriteRenderer ConsentSumaho;
	public Collider2D ConsentSumahoUp;
	public Collider2D ConsentHint;

	//J:ひよこ
	public SpriteRenderer Hiyoko_Battery;

	//K:キッチン台所
	public SpriteRenderer KitcthenTopDoorLeft;
	public SpriteRenderer KitcthenTopDoorRight;
	public Collider2D KitcthenTopDoorLock;

	//L:
	public GameObject[] KitcthenBottomUp;
	public Collider2D[] K_BottomClose;
	/// <summary>
	/// Eight angles stepping by -45 degrees from 0 to -315, one full turn, so entry i equals -45 ×
	/// i; for example, entry 6 is -270.
	/// </summary>
	public float[] K_BottomTenkeyRote = new float[]{0.0f,-45.0f,-90.0f,-135.0f,-180.0f,-225.0f,-270.0f,-315.0f};
	public int[] K_BottomTenkeyInput = new int[3];
	/// <summary>
	/// Each answer value (0, 6, 4) lies within 0..7, the index range of K_BottomTenkeyRote.
	/// </summary>
	public int[] K_BottomTenkeyAnswer = new int[]{0, 6, 4};

	//M:ブラインド
	public GameObject[] BlindUp;
	public SpriteRenderer BlindDirt;

	//O:キッチン流し
	public GameObject[] KitcthenShinkUp;

	//P:冷蔵庫下の台
	public Collider2D[] ReizoukoTenkeyBtn;
	public SpriteRenderer[] ReizoukoTenkeyNum;
	public Sprite[] ReizoukoTenkeySprite;
	public Collider2D ReizoukoTenkeyObj;
	public Sprite ReizoukoLockSprite;
	public SpriteRenderer[] ReizoukoLock;
	public SpriteRenderer ReizoukoTop;
	public SpriteRenderer ReizoukoBottom;
	public Collider2D K_BottomTenkey;
	public SpriteRenderer[] K_DialTenkey;

	//Q:お風呂のお湯出すやつ
	public GameObject BathSwichtKey;
	public GameObject BathSwichtBtn;
	public SpriteRenderer BathSwichtBtnPush;

	//S:キッチンの水表示テンキー
	public Collider2D SinkTenkey0;
	public Collider2D SinkTenkey1;
	public Collider2D[] TopSinkTenkeyBtn;
	public SpriteRenderer TopSinkTenkeyNG;
	public string[] TopSinkTenkeyInput = new string[]{string.Empty,string.Empty,string.Empty,string.Empty};
	/// <summary>
	/// Digits are kept as strings, so the answer "0" differs from an empty, untouched slot.
	/// </summary>
	public string[] TopSinkTenkeyAnswer = new string[]{"1","3","2","0"};
	public int TopSinkTenkeyCnt;
	public Collider2D[] BottomSinkTenkeyBtn;
	public SpriteRenderer BottomSinkTenkeyNG;
	public string[] BottomSinkTenkeyInput = new string[]{string.Empty,string.Empty,string.Empty,string.Empty,string.Empty};
	/// <summary>
	/// Five slots here against four for the top sink keypad; each has its own NG renderer and
	/// counter.
	/// </summary>
	public string[] BottomSinkTenkeyAnswer = new string[]{"3","1","0","3","0"};
	public int BottomSinkTenkeyCnt;

	//T:
	public GameObject[] EntranceShlefOpen;

	//U:BG4ドア
	public Collider2D[] BG4DoorTenkeyBtn;
	public SpriteRenderer BG4DoorNG;
	public string[] BG4DoorInput = new string[]{string.Empty,string.Empty,string.Empty,string.Empty,string.Empty};
	/// <summary>
	/// Only L, C and R appear here, so this keypad's answer uses three distinct symbols.
	/// </summary>
	public string[] BG4DoordAnswer = new string[]{"L","C","L","C","R"};
	public int BG4DoorTenkeyCnt;

	//V:お手洗いテンキー
	public Collider2D[] EscapeTenkeyBtn;
	public SpriteRenderer EscapeTenkeyNG;
	public string[] EscapeTenkeyInput = new string[]{string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty};
	/// <summary>
	/// Eight slots, one per letter of the answer, and EscapeTenkeyCnt starts at 0.
	/// </summary>
	public string[] EscapeTenkeyAnswer = new string[]{"T","W","I","L","I","G","H","T"};
	public int EscapeTenkeyCnt;

	//W:ランドリールーム
	public SpriteRenderer[] WashMirror;
	public Sprite WashMirrorSprite;

	//X:お手洗い・シャワー周り
	public GameObject[] ToiletUp;
	public GameObject BathFaucet;
	public SpriteRenderer BathFaucetUp;
	public Sprite[] BathFaucetSprite;

	public SpriteRenderer BathAdditive;
	public Collider2D BathCollider;
	public SpriteRenderer BathAdditive1,BathAdditive2;
	public SpriteRenderer RedBom;
	public Sprite[] BathAdditiveSprite;

	//Y:PC
	public GameObject[] UnderDeskUp;
	public Collider2D PC;
	public SpriteRenderer PCDisplay;
	public Collider2D UnderDeskTenkey;

	//Z:ハトバーキー
	public SpriteRenderer[] HightBarKey;
	/// <summary>
	/// Three evenly spaced positions: -1.05 + 0.65 = -0.4 and -0.4 + 0.65 = 0.25. HightBarKeyInput
	/// has one slot for each.
	/// </summary>
	public float[] HightBarKeyPos= new float[]{-1.05f,-0.4f,0.25f};
	public int[] HightBarKeyInput = new int[3];

	//AA:置時計
	public GameObject[] PillowUp;
	public SpriteRenderer[] ClockUp;
	public Sprite[] ClockBattery;
	public int[] ClockInput = new int[4];
	/// <summary>
	/// Four answer digits; Clock_H_Input and Clock_M_Input are separate integers, both starting at
	/// 0.
	/// </summary>
	public int[] ClockAnswer = new int[]{1,8,2,6};
	public int Clock_H_Input,Clock_M_Input;
	public Collider2D[] ClockBtn;
	public SpriteRenderer[] ClockNum;
	public Sprite[] ClockRedSprite;
	public Sprite[] ClockBlueSprite;
	public GameObject ClockOk;
	public GameObject ClockError;

	//AB:
	public GameObject[] BG9Slingshot;
	public SpriteRenderer BG9SlingshotBall;
	public SpriteRenderer BG9ShelfPen;

	//AC:引き出し
	public Collider2D ClosetTopTenkey;
	public Collider2D[] ClosetTopBtn;
	public SpriteRenderer[] ClosetTopNum;
	public Sprite[] ClosetTopTenkeySprite;
	public int[] ClosetTopInput = new int[4];
	/// <summary>
	/// Two answer digits are 0, so the two middle slots of a fresh ClosetTopInput already match.
	/// </summary>
	public int[] ClosetTopAnswer = new int[]{1,0,0,1};

	public GameObject[] ClosetBottomUp;
	public Collider2D ClosetBottomYellowKey;

	public Collider2D ClosetBottomTenkey2;
	public Collider2D ClosetBottomTenkey3;
	public Collider2D[] ClosetBottom_L_Btn;
	public SpriteRenderer[] ClosetBottom_L_Num;
	public Sprite[] ClosetBottom_L_TenkeySprite;
	public int[] ClosetBottom_L_Input = new int[4];
	/// <summary>
	/// The left and right closet keypads each have their own buttons, renderers, sprites, four
	/// input slots and a four-digit answer.
	/// </summary>
	public int[] ClosetBottom_L_Answer = new int[]{5,4,5,1};
	public Collider2D[] ClosetBottom_R_Btn;
	public SpriteRenderer[] ClosetBottom_R_Num;
	public Sprite[] ClosetBottom_R_TenkeySprite;
	public int[] ClosetBottom_R_Input = new int[4];
	public int[] ClosetBottom_R_Answer = new int[]{8,2,2,4};
}
