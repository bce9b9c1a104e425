/*
 * Runs one stage of a room puzzle. Start binds tap handlers by object name on two groups:
 * stage_group holds arrows and room objects, and gimmic_group holds close-up parts and pickups. It
 * then either writes a first save or restores one from an XML file and starts FeadOut. Progress is
 * kept in private string flags such as "get", "clear", "phase1"/"phase2" and "in"/"out". Handlers
 * set these flags, Save copies them into SaveData, and Load turns each one back into the
 * colliders, sprites and active objects it implies. Item puzzles check which inventory slot is
 * selected through toolT's ItemPushFlg and SpriteName arrays, and they consume items through
 * NGUIManager. Timed coroutines lock input while they animate, and the exit keypad ends the stage
 * by loading the "Result" scene.
 */
using UnityEngine;
using System.Collections;
using System.IO;

public class GM_Latter : GM_Base {

    /// <summary>
    /// Written and read as XML, holding one string per progress flag. An empty string means the
    /// step was never reached. Load only acts on the exact values the handlers write, so any other
    /// text is ignored.
    /// </summary>
    [System.Serializable]
    public struct SaveData {
        /// <summary>
        /// Load passes this straight to ForcingStageMove.
        /// </summary>
        public int StageState;
        /// <summary>
        /// Inventory slot names in slot order, taken from toolT.SpriteName. Load re-adds each
        /// non-empty entry with FirstItemGet.
        /// </summary>
        public string[] ItemName;
        /// <summary>
        /// Index of the selected slot, stored as text. It is empty when no slot was selected.
        /// </summary>
        public string ItemPushNo;
        public string _ItemHiyoko0; // Item2_1_01
        public string _ItemHiyoko1; // Item2_1_02
        public string _ItemBattery; // Item2_2
        public string _ItemDriver; // Item3_1
        public string _ItemLens; // Item3_2
        public string _HightBarKey; //2_HightBarKeyEvent 
        public string _ClosetBottomTenkey2; //3_ClosetBottom_L_Event
        public string _BoxDriver; //3_BoxDriverEvent
        public string _HiyokoL; //3_Hiyoko_LEvent
        public string _HiyokoR; //3_Hiyoko_REvent
        public string _HiyokoBattery; //3_Hiyoko_BatteryEvent
        public string _HiyokoAll;
        public string _ClosetTopTenkey; //4_ClosetTopEvent
        public string _Telescope; //6_TelescopeUp
        public string _LatterGame;
    }

    /// <summary>
    /// Replaced as a whole on every Save and Load, so no field carries over between calls.
    /// </summary>
    public SaveData saveData;
    /// <summary>
    /// Set in Start. Save and Load both write or read this path, so they depend on Start having
    /// run.
    /// </summary>
    private string serializeDataPath;

    /// <summary>
    /// None of these four references is assigned in this class, so they must already be set when
    /// Start and Load use them.
    /// </summary>
    public LatterItem    itemobj;            //アイテム
    public LatterNear    nearobj;            //クリックオブジェクト
    public LatterFar     farobj;             //装飾オブジェクト
    public LatterUI      ui;                 //ObjUI

    // Item
    private string itemHiyoko0 = string.Empty;
    /// <summary>
    /// Each item flag is either empty or "get". The matching pickup handler sets it, and Load uses
    /// it to hide the object again.
    /// </summary>
    private string itemHiyoko1 = string.Empty;
    private string itemBattery = string.Empty;
    private string itemDriver = string.Empty;
    private string itemLens = string.Empty;

    // Gimmic
    private string hightBarKey = string.Empty;
    /// <summary>
    /// Puzzle flags. The keypads use "clear", boxDriver moves through "phase1" then "phase2", and
    /// hiyokoBattery switches between "in" and "out".
    /// </summary>
    private string closetBottomTenkey2 = string.Empty;
    private string boxDriver = string.Empty;
    private string hiyokoL = string.Empty;
    private string hiyokoR = string.Empty;
    private string hiyokoBattery = string.Empty;
    private string hiyokoAll = string.Empty;
    private string closetTopTenkey = string.Empty;
    private string telescope = string.Empty;
    private string latterGame = string.Empty;

    /// <summary>
    /// Adds nothing to the base Awake.
    /// </summary>
    public override void Awake() {
        base.Awake();
    }

    // Use this for initialization
    public override void Start() {
        // The base Start runs before any handler binding or save handling below.
        base.Start();

        // StageArrow
        setting.stage_group.GetGimmicEvent("GoBtn3").DownEvent = GoBtn3Tap;
        setting.stage_group.GetGimmicEvent("_GoBtn3").DownEvent = _GoBtn3Tap;
        setting.stage_group.GetGimmicEvent("GoBtn4").DownEvent = GoBtn4Tap;
        setting.stage_group.GetGimmicEvent("GoBtn5").DownEvent = GoBtn5Tap;
        setting.stage_group.GetGimmicEvent("GoBtn6").DownEvent = GoBtn6Tap;

        // Gimmic
        setting.stage_group.GetGimmicEvent("Sofa0").DownEvent = GimmicUp;
        setting.stage_group.GetGimmicEvent("Telescope").DownEvent = GimmicUp;
        setting.stage_group.GetGimmicEvent("FlowerPot").DownEvent = GimmicUp;
        setting.stage_group.GetGimmicEvent("Tv").DownEvent = GimmicUp;
        setting.stage_group.GetGimmicEvent("TvBoard").DownEvent = GimmicUp;
        setting.stage_group.GetGimmicEvent("Rimokon").DownEvent = GimmicUp;
        setting.stage_group.GetGimmicEvent("LivingBox").DownEvent = GimmicUp;
        setting.stage_group.GetGimmicEvent("Telescope").DownEvent = GimmicUp;
        setting.stage_group.GetGimmicEvent("Calendar").DownEvent = GimmicUp;
        setting.stage_group.GetGimmicEvent("HiyokoObj").DownEvent = GimmicUp;
        setting.stage_group.GetGimmicEvent("Sofa1").DownEvent = GimmicUp;
        setting.stage_group.GetGimmicEvent("DiningTable").DownEvent = GimmicUp;
        setting.stage_group.GetGimmicEvent("Consent").DownEvent = GimmicUp;

        //BG3
        setting.stage_group.GetGimmicEvent("BG3Right").DownEvent = GimmicUp;
        setting.stage_group.GetGimmicEvent("BG3BathSwitch").DownEvent = GimmicUp;
        setting.stage_group.GetGimmicEvent("BG3Blind").DownEvent = GimmicUp;
        setting.stage_group.GetGimmicEvent("BG3Sink").DownEvent = GimmicUp;
        setting.stage_group.GetGimmicEvent("BG3Glass").DownEvent = GimmicUp;

        setting.stage_group.GetGimmicEvent("EntranceShelf").DownEvent = GimmicUp;
        setting.stage_group.GetGimmicEvent("EscapeTenkey").DownEvent = GimmicUp;
        setting.stage_group.GetGimmicEvent("Bath").DownEvent = GimmicUp;
        setting.stage_group.GetGimmicEvent("Toilet").DownEvent = GimmicUp;
        setting.stage_group.GetGimmicEvent("Wash").DownEvent = GimmicUp;

        setting.stage_group.GetGimmicEvent("UnderDesk").DownEvent = GimmicUp;
        setting.stage_group.GetGimmicEvent("UnderDeskDrawer").DownEvent = GimmicUp;
        setting.stage_group.GetGimmicEvent("UnderDeskGlass").DownEvent = GimmicUp;
        setting.stage_group.GetGimmicEvent("Bed").DownEvent = GimmicUp;
        setting.stage_group.GetGimmicEvent("BG9Shelf").DownEvent = GimmicUp;
        setting.stage_group.GetGimmicEvent("BG9Closet").DownEvent = GimmicUp;

        // Near
        setting.gimmic_group.GetGimmicEvent("SofaL").DownEvent = SofaLTap;
        setting.gimmic_group.GetGimmicEvent("SofaR").DownEvent = SofaRTap;
        setting.gimmic_group.GetGimmicEvent("TvBoard0").DownEvent = TvBoardTap0;
        setting.gimmic_group.GetGimmicEvent("TvBoard1").DownEvent = TvBoardTap1;
        setting.gimmic_group.GetGimmicEvent("TvBoard2").DownEvent = TvBoardTap2;
        setting.gimmic_group.GetGimmicEvent("TvBoard3").DownEvent = TvBoardTap3;
        setting.gimmic_group.GetGimmicEvent("TvBoardClose0").DownEvent = TvBoardCloseTap0;
        setting.gimmic_group.GetGimmicEvent("TvBoardClose1").DownEvent = TvBoardCloseTap1;
        setting.gimmic_group.GetGimmicEvent("TvBoardClose2").DownEvent = TvBoardCloseTap2;
        setting.gimmic_group.GetGimmicEvent("TvBoardClose3").DownEvent = TvBoardCloseTap3;
        setting.gimmic_group.GetGimmicEvent("RimokonUp0").DownEvent = RimokonUpTap0;
        setting.gimmic_group.GetGimmicEvent("RimokonUp1").DownEvent = RimokonUpTap1;
        setting.gimmic_group.GetGimmicEvent("RimokonUp2").DownEvent = RimokonUpTap2;
        setting.gimmic_group.GetGimmicEvent("LivingBoxBlockUp").DownEvent = GimmicUp;
        setting.gimmic_group.GetGimmicEvent("LivingBoxDriverUp").DownEvent = GimmicUp;
        setting.gimmic_group.GetGimmicEvent("Telescope0").DownEvent = TelescopeTap0;
        setting.gimmic_group.GetGimmicEvent("Telescope1").DownEvent = GimmicUp;
        setting.gimmic_group.GetGimmicEvent("ConsentSumahoUp").DownEvent = GimmicUp;
        setting.gimmic_group.GetGimmicEvent("ConsentHint").DownEvent = GimmicUp;
        setting.gimmic_group.GetGimmicEvent("LivingBoxUp0").DownEvent = LivingBoxUpTap0;
        setting.gimmic_group.GetGimmicEvent("LivingBoxUp1").DownEvent = LivingBoxUpTap1;
        setting.gimmic_group.GetGimmicEvent("BoxDriver").DownEvent = BoxDriverTap;
        setting.gimmic_group.GetGimmicEvent("Hiyoko_L").DownEvent = Hiyoko_LTap;
        setting.gimmic_group.GetGimmicEvent("Hiyoko_R").DownEvent = Hiyoko_RTap;
        setting.gimmic_group.GetGimmicEvent("Hiyoko_Battery").DownEvent = Hiyoko_BatteryTap;
        setting.gimmic_group.GetGimmicEvent("KitichenTop").DownEvent = GimmicUp;
        setting.gimmic_group.GetGimmicEvent("KitichenBottom").DownEvent = GimmicUp;
        setting.gimmic_group.GetGimmicEvent("KitcthenTopLeftDoor").DownEvent = KitcthenTopLeftTap;
        setting.gimmic_group.GetGimmicEvent("KitcthenTopRightDoor").DownEvent = KitcthenTopRightTap;
        setting.gimmic_group.GetGimmicEvent("KitcthenBottom0").DownEvent = KitcthenBottomTap0;
        setting.gimmic_group.GetGimmicEvent("KitcthenBottom1").DownEvent = KitcthenBottomTap1;
        setting.gimmic_group.GetGimmicEvent("KitcthenBottom2").DownEvent = KitcthenBottomTap2;
        setting.gimmic_group.GetGimmicEvent("KitcthenBottom3").DownEvent = KitcthenBottomTap3;
        setting.gimmic_group.GetGimmicEvent("K_BottomClose0").DownEvent = KitcthenBottomCloseTap0;
        setting.gimmic_group.GetGimmicEvent("K_BottomClose1").DownEvent = KitcthenBottomCloseTap1;
        setting.gimmic_group.GetGimmicEvent("K_BottomClose2").DownEvent = KitcthenBottomCloseTap2;
        setting.gimmic_group.GetGimmicEvent("K_BottomClose3").DownEvent = KitcthenBottomCloseTap3;
        setting.gimmic_group.GetGimmicEvent("ReizoukoTop").DownEvent = ReizoukoTopTap;
        setting.gimmic_group.GetGimmicEvent("ReizoukoBottom").DownEvent = ReizoukoBottomTap;
        setting.gimmic_group.GetGimmicEvent("Reizouko").DownEvent = GimmicUp;
        setting.gimmic_group.GetGimmicEvent("BlindUp0").DownEvent = BlindTap0;
        setting.gimmic_group.GetGimmicEvent("BlindUp1").DownEvent = BlindTap1;
        setting.gimmic_group.GetGimmicEvent("SinkDraw0").DownEvent = KitcthenShinkTap0;
        setting.gimmic_group.GetGimmicEvent("SinkDraw1").DownEvent = KitcthenShinkTap1;
        setting.gimmic_group.GetGimmicEvent("SinkDraw2").DownEvent = KitcthenShinkTap2;
        setting.gimmic_group.GetGimmicEvent("SinkClose0").DownEvent = KitcthenShinkCloseTap0;
        setting.gimmic_group.GetGimmicEvent("SinkClose1").DownEvent = KitcthenShinkCloseTap1;
        setting.gimmic_group.GetGimmicEvent("SinkClose2").DownEvent = KitcthenShinkCloseTap2;
        setting.gimmic_group.GetGimmicEvent("EntranceShlefOpen0").DownEvent = EntranceShlefTap0;
        setting.gimmic_group.GetGimmicEvent("EntranceShlefOpen1").DownEvent = EntranceShlefTap1;
        setting.gimmic_group.GetGimmicEvent("EntranceShlefClose0").DownEvent = EntranceShlefCloseTap0;
        setting.gimmic_group.GetGimmicEvent("EntranceShlefClose1").DownEvent = EntranceShlefCloseTap1;
        // Each letter key forwards its own letter to EscapeTenkeyTap, which collects them in
        // order.
        setting.gimmic_group.GetGimmicEvent("EscapeTenkeyG").DownEvent = EscapeTenkeyTapG;
        setting.gimmic_group.GetGimmicEvent("EscapeTenkeyO").DownEvent = EscapeTenkeyTapO;
        setting.gimmic_group.GetGimmicEvent("EscapeTenkeyL").DownEvent = EscapeTenkeyTapL;
        setting.gimmic_group.GetGimmicEvent("EscapeTenkeyW").DownEvent = EscapeTenkeyTapW;
        setting.gimmic_group.GetGimmicEvent("EscapeTenkeyK").DownEvent = EscapeTenkeyTapK;
        setting.gimmic_group.GetGimmicEvent("EscapeTenkeyD").DownEvent = EscapeTenkeyTapD;
        setting.gimmic_group.GetGimmicEvent("EscapeTenkeyB").DownEvent = EscapeTenkeyTapB;
        setting.gimmic_group.GetGimmicEvent("EscapeTenkeyJ").DownEvent = EscapeTenkeyTapJ;
        setting.gimmic_group.GetGimmicEvent("EscapeTenkeyR").DownEvent = EscapeTenkeyTapR;
        setting.gimmic_group.GetGimmicEvent("EscapeTenkeyH").DownEvent = EscapeTenkeyTapH;
        setting.gimmic_group.GetGimmicEvent("EscapeTenkeyT").DownEvent = EscapeTenkeyTapT;
        setting.gimmic_group.GetGimmicEvent("EscapeTenkeyI").DownEvent = EscapeTenkeyTapI;
        setting.gimmic_group.GetGimmicEvent("BathFaucet").DownEvent = GimmicUp;
        setting.gimmic_group.GetGimmicEvent("WashMirror").DownEvent = GimmicUp;
        setting.gimmic_group.GetGimmicEvent("ToiletUp0").DownEvent = ToiletUpTap0;
        setting.gimmic_group.GetGimmicEvent("ToiletUp1").DownEvent = ToiletUpTap1;
        setting.gimmic_group.GetGimmicEvent("UnderPicture").DownEvent = GimmicUp;
        setting.gimmic_group.GetGimmicEvent("UnderPC").DownEvent = GimmicUp;
        setting.gimmic_group.GetGimmicEvent("KeyBoard").DownEvent = GimmicUp;
        setting.gimmic_group.GetGimmicEvent("UnderDeskUp0").DownEvent = UnderDeskTap0;
        setting.gimmic_group.GetGimmicEvent("UnderDeskUp1").DownEvent = UnderDeskTap1;
        setting.gimmic_group.GetGimmicEvent("UnderDeskClose0").DownEvent = UnderDeskCloseTap0;
        setting.gimmic_group.GetGimmicEvent("UnderDeskClose1").DownEvent = UnderDeskCloseTap1;
        setting.gimmic_group.GetGimmicEvent("UnderDeskTenkey").DownEvent = GimmicUp;
        setting.gimmic_group.GetGimmicEvent("HightBarKey0").DownEvent = HightBarKeyTap0;
        setting.gimmic_group.GetGimmicEvent("HightBarKey1").DownEvent = HightBarKeyTap1;
        setting.gimmic_group.GetGimmicEvent("HightBarKey2").DownEvent = HightBarKeyTap2;
        setting.gimmic_group.GetGimmicEvent("PillowUp0").DownEvent = PillowTap0;
        setting.gimmic_group.GetGimmicEvent("PillowUp1").DownEvent = PillowTap1;
        setting.gimmic_group.GetGimmicEvent("Clock").DownEvent = GimmicUp;
        setting.gimmic_group.GetGimmicEvent("ClockUp0").DownEvent = ClockUpTap0;
        setting.gimmic_group.GetGimmicEvent("ClockUp1").DownEvent = ClockUpTap1;
        setting.gimmic_group.GetGimmicEvent("ClockUp2").DownEvent = ClockUpTap2;

        setting.gimmic_group.GetGimmicEvent("BG9ShelfBook").DownEvent = GimmicUp;

        setting.gimmic_group.GetGimmicEvent("BG9ClosetTop").DownEvent = GimmicUp;
        setting.gimmic_group.GetGimmicEvent("BG9ClosetBotttom").DownEvent = GimmicUp;
        setting.gimmic_group.GetGimmicEvent("ClosetTopUp").DownEvent = ClosetTopUpTap;
        setting.gimmic_group.GetGimmicEvent("ClosetTopClose").DownEvent = ClosetTopCloseTap;
        setting.gimmic_group.GetGimmicEvent("ClosetTopTenkey").DownEvent = GimmicUp;
        setting.gimmic_group.GetGimmicEvent("ClosetBottomTenkey2").DownEvent = GimmicUp;
        setting.gimmic_group.GetGimmicEvent("ClosetBottom_L_Btn0").DownEvent = ClosetBottom_L_Tap0;
        setting.gimmic_group.GetGimmicEvent("ClosetBottom_L_Btn1").DownEvent = ClosetBottom_L_Tap1;
        setting.gimmic_group.GetGimmicEvent("ClosetBottom_L_Btn2").DownEvent = ClosetBottom_L_Tap2;
        setting.gimmic_group.GetGimmicEvent("ClosetBottom_L_Btn3").DownEvent = ClosetBottom_L_Tap3;
        setting.gimmic_group.GetGimmicEvent("ClosetBottomUp0").DownEvent = ClosetBottomTap0;
        setting.gimmic_group.GetGimmicEvent("ClosetBottomUp1").DownEvent = ClosetBottomTap1;
        setting.gimmic_group.GetGimmicEvent("ClosetBottomUp2").DownEvent = ClosetBottomTap2;
        setting.gimmic_group.GetGimmicEvent("ClosetBottomUp3").DownEvent = ClosetBottomTap3;
        setting.gimmic_group.GetGimmicEvent("ClosetBottomClose0").DownEvent = ClosetBottomCloseTap0;
        setting.gimmic_group.GetGimmicEvent("ClosetBottomClose1").DownEvent = ClosetBottomCloseTap1;
        setting.gimmic_group.GetGimmicEvent("ClosetBottomClose2").DownEvent = ClosetBottomCloseTap2;
        setting.gimmic_group.GetGimmicEvent("ClosetBottomClose3").DownEvent = ClosetBottomCloseTap3;
        setting.gimmic_group.GetGimmicEvent("ClosetTopBtn0").DownEvent = ClosetTopBtnTap0;
        setting.gimmic_group.GetGimmicEvent("ClosetTopBtn1").DownEvent = ClosetTopBtnTap1;
        setting.gimmic_group.GetGimmicEvent("ClosetTopBtn2").DownEvent = ClosetTopBtnTap2;
        setting.gimmic_group.GetGimmicEvent("ClosetTopBtn3").DownEvent = ClosetTopBtnTap3;

        // Item
        setting.gimmic_group.GetGimmicEvent("ItemHiyoko0").DownEvent = ItemHiyokoGet0;
        setting.gimmic_group.GetGimmicEvent("ItemHiyoko1").DownEvent = ItemHiyokoGet1;
        setting.gimmic_group.GetGimmicEvent("ItemBattery").DownEvent = ItemBatteryGet;
        setting.gimmic_group.GetGimmicEvent("ItemDriver").DownEvent = ItemDriverGet;
        setting.gimmic_group.GetGimmicEvent("ItemLens").DownEvent = ItemLensGet;

        //シリアライズデータ
        setting.StageName = Application.loadedLevelName.Substring(4);
        // For a StageName of "Room" the path ends in "/SerializeData_Room.xml", so each stage
        // keeps its own file.
        serializeDataPath = Application.persistentDataPath + "/SerializeData_" + setting.StageName + ".xml";
        // With no file, the stage is forced to state 8 and saved at once, so later launches take
        // the Load branch. With a file, FeadBG is made fully opaque first so the restore is
        // covered until FeadOut runs.
        if (!File.Exists(serializeDataPath)) {
            setting.toolB.ForcingStageMove(8);
            Save();
        } else {
            setting.FeadBG.color = new Color(1, 1, 1, 1);
            Load();
        }

        StartCoroutine(FeadOut());
    }

    // セーブ
    public void Save() {
        // Builds a new snapshot from current state each time. Exactly six slot names, indexes 0 to
        // 5, are copied, so SpriteName needs at least six entries.
        saveData = new SaveData {
            StageState = setting.toolB.StageState,
            ItemName = new string[6]{setting.toolT.SpriteName[0], setting.toolT.SpriteName[1],setting.toolT.SpriteName[2],setting.toolT.SpriteName[3],setting.toolT.SpriteName[4],setting.toolT.SpriteName[5] },
            ItemPushNo = setting.itemPushNo,
           
            // Item
            _ItemHiyoko0=itemHiyoko0,
            _ItemHiyoko1=itemHiyoko1,
            _ItemBattery=itemBattery,
            _ItemDriver=itemDriver,
            _ItemLens = itemLens,//8

            // Gimmic
            _HightBarKey=hightBarKey,//9
            _ClosetBottomTenkey2 = closetBottomTenkey2,//10
            _BoxDriver=boxDriver,     //11
            _HiyokoL=hiyokoL,        //12
            _HiyokoR=hiyokoR,        //13
            _HiyokoBattery=hiyokoBattery,   //14
            _HiyokoAll=hiyokoAll,   //15
            _ClosetTopTenkey=closetTopTenkey, //16
            _Telescope=telescope,  //17
            _LatterGame=latterGame,    //18
        };
        // Writes the snapshot to serializeDataPath, overwriting the file left by the previous
        // save.
        XmlUtil.Seialize(serializeDataPath, saveData);
    }

    // ロード
    public void Load() {
        // The order matters: stage position first, then the inventory is refilled, then the
        // selection is restored against the refilled slots, and only after that are the flags
        // replayed.
        saveData = XmlUtil.Deserialize<SaveData>(serializeDataPath);
        setting.toolB.ForcingStageMove(saveData.StageState);
        // Names are re-added in saved order and empty slots are skipped. For example, saved names
        // {"A", "", "B"} land as "A" then "B", which closes the gap.
        for (int i = 0; i < setting.toolT.UseItemBox.Length; i++) {
            if (saveData.ItemName[i] != string.Empty) {
                setting.toolT.FirstItemGet(saveData.ItemName[i]);
            }
        }
        if (saveData.ItemPushNo != string.Empty) {
                // The text must parse as an int; for example, "2" saved the third slot. The slots
                // come back without their gaps, so the selected item is found again by its name.
                int n = System.Array.IndexOf(setting.toolT.SpriteName, saveData.ItemName[int.Parse(saveData.ItemPushNo)]);
                setting.toolT.ItemPushFlg[n] = true;
                // The yellow tint (1,1,0,1) marks the selected slot. itemPushNo is restored too,
                // so the next Save writes the same selection, and another slot clears it.
                setting.toolT.UseItemBox[n].color = new Color(1, 1, 0, 1);
                setting.itemPushNo = n.ToString();
                setting.toolT.OldUseItemNo = setting.itemPushNo;
        }

        // Item
        if (saveData._ItemHiyoko0 == "get") {
            itemHiyoko0 = "get";
            itemobj.ItemHiyoko0.SetActive(false);
        }
        if (saveData._ItemHiyoko1 == "get") {
            itemHiyoko1 = "get";
            // Matches ItemHiyokoGet1, which disables the same collider once this item is taken.
            nearobj.LivingBoxUp0.GetComponent<Collider2D>().enabled = false;
            itemobj.ItemHiyoko1.SetActive(false);
        }
        // Re-applies the clock close-up state that follows the battery pickup. ClockUp[1]'s
        // collider is also enabled in ItemBatteryGet.
        if (saveData._ItemBattery == "get") {
            itemBattery = "get";
            itemobj.ItemBattery.SetActive(false);

            nearobj.ClockUp[0].SetActive(true);//初期値
            nearobj.ClockUp[2].SetActive(false);
            nearobj.ClockUp[1].GetComponent<Collider2D>().enabled = true;
        }

        if (saveData._ItemDriver == "get") {
            itemDriver = "get";
            itemobj.ItemDriver.SetActive(false);
        }

        if (saveData._ItemLens == "get") {
            itemLens = "get";
            itemobj.ItemLens.SetActive(false);
        }

        // Gimmic
        if (saveData._HightBarKey == "clear") {
            nearobj.UnderDeskTenkey.enabled = false;
            hightBarKey = saveData._HightBarKey;
        }

        if (saveData._ClosetBottomTenkey2 == "clear") {
            nearobj.ClosetBottomTenkey2.enabled = false;
            closetBottomTenkey2 = saveData._ClosetBottomTenkey2;
        }
         
        // "phase1" means the driver was used and both holes are shown. "phase2" adds the end state
        // of ItemHiyoko1Anime without its timing.
        if (saveData._BoxDriver != string.Empty) {
            if (saveData._BoxDriver == "phase1") {
                nearobj.BoxDriverHole[0].enabled = true;
                nearobj.BoxDriverHole[1].enabled = true;
            }
            if (saveData._BoxDriver == "phase2") {
                nearobj.BoxDriverHole[0].enabled = true;
                nearobj.BoxDriverHole[1].enabled = true;
                nearobj.BoxDriver.GetComponent<Collider2D>().enabled = false;
                nearobj.LivingBoxDriverUp.enabled = false;
                nearobj.LivingBoxUp0.GetComponent<Collider2D>().enabled = true;
                nearobj.LivingBoxUp1.GetComponent<Collider2D>().enabled = true;
                itemobj.ItemHiyoko1.sprite = itemobj.itemHiyoko1;
                itemobj.ItemHiyoko1.GetComponent<Collider2D>().enabled = true;
            }
            // This check must stay after the phase2 branch, because that branch re-enables
            // LivingBoxUp0's collider even when ItemHiyoko1 was already picked up.
            if (saveData._ItemHiyoko1 == "get") {
                nearobj.LivingBoxUp0.GetComponent<Collider2D>().enabled = false;
            }
            boxDriver = saveData._BoxDriver;
        }

        // The L, R and All checks run in this order, and each one overwrites HiyokoObj's sprite.
        // With L and R both clear but All not, sprite index 1 is what remains.
        if (saveData._HiyokoL == "clear") {
            nearobj.Hiyoko_L.GetComponent<Collider2D>().enabled = false;
            nearobj.Hiyoko_L.sprite = nearobj.Hiyoko_L_Sprite;
            farobj.HiyokoObj.sprite = farobj.HiyokoObjSprite[0];
            hiyokoL = saveData._HiyokoL;
        }
        if (saveData._HiyokoR == "clear") {
            nearobj.Hiyoko_R.GetComponent<Collider2D>().enabled = false;
            nearobj.Hiyoko_R.sprite = nearobj.Hiyoko_R_Sprite;
            farobj.HiyokoObj.sprite = farobj.HiyokoObjSprite[1];
            hiyokoR = saveData._HiyokoR;
        }

        // Only "in" shows the battery part again. The stored flag is copied back for either value,
        // so the next Save keeps it.
        if (saveData._HiyokoBattery != string.Empty) {
            if (saveData._HiyokoBattery == "in") {
                nearobj.Hiyoko_Battery.enabled = true;
            }
            if (saveData._HiyokoBattery == "out") {
            }
            hiyokoBattery = saveData._HiyokoBattery;
        }

        // Restores the end state of Hiyoko_BatteryAllClear, with the battery collider off and
        // Hiyoko_Fin shown, without the half-second pause.
        if (saveData._HiyokoAll == "clear") {
            nearobj.Hiyoko_Battery.GetComponent<Collider2D>().enabled = false;
            nearobj.Hiyoko_Fin.SetActive(true);
            farobj.HiyokoObj.sprite = farobj.HiyokoObjSprite[2];
            hiyokoAll = saveData._HiyokoAll;
        }

        if (saveData._ClosetTopTenkey == "clear") {
            nearobj.ClosetTopTenkey.enabled = false;
            closetTopTenkey = saveData._ClosetTopTenkey;
        }

        // Same scene changes as TelescopeTap0, but no item is removed, because the inventory was
        // already restored from the save.
        if (saveData._Telescope == "clear") {
            nearobj.TelescopeUp[0].SetActive(false);
            nearobj.TelescopeUp[1].SetActive(true);
            farobj.BG0bg.sprite = farobj.BG0bgSprite;
            telescope = saveData._Telescope;
        }
        // Only the flag is restored. No scene state is tied to it.
        if (saveData._LatterGame == "clear") {
            latterGame = saveData._LatterGame;
        }
    }


    // フェード終了
    public override void StartFeadEnd() {
        setting.FeadBG.color = new Color(1, 1, 1, 0);
    }

    #region ------------StageArrow--------------

    // 右に進む
    void GoBtn3Tap() {
        // Each arrow handler plays a clip and then passes a key to StageArrow. _GoBtn3Tap sends
        // the same "GoBtn3" key as GoBtn3Tap and differs only in the clip it plays.
        AudioController.Play("開く");
        setting.toolB.StageArrow("GoBtn3");
    }

    // 右に進む
    void _GoBtn3Tap() {
        AudioController.Play("移動音");
        setting.toolB.StageArrow("GoBtn3");
    }


    // 前に進む
    void GoBtn4Tap() {
        AudioController.Play("開く");
        setting.toolB.StageArrow("GoBtn4");
    }

    // 左に進む
    void GoBtn5Tap() {
        AudioController.Play("開く");
        setting.toolB.StageArrow("GoBtn5");
    }

    // 左に進む
    void GoBtn6Tap() {
        AudioController.Play("移動音");
        setting.toolB.StageArrow("GoBtn6");
    }

    #endregion

    #region　------------Stage3--------------

    /// <summary>
    /// Does nothing. It is the shared DownEvent for every object whose tap needs no logic here.
    /// </summary>
    void GimmicUp(){
    }

    /// <summary>
    /// Toggles SofaUp[0] each tap, so taps alternate it between shown and hidden. SofaRTap does the
    /// same for SofaUp[1].
    /// </summary>
    void SofaLTap() {

        if (nearobj.SofaUp[0].enabled) {
            nearobj.SofaUp[0].enabled = false;

        } else {
            nearobj.SofaUp[0].enabled = true;

        }
    }

    void SofaRTap() {

        if (nearobj.SofaUp[1].enabled) {
            nearobj.SofaUp[1].enabled = false;

        } else {
            nearobj.SofaUp[1].enabled = true;

        }
    }

    /// <summary>
    /// Hides every TvBoardUp entry. TvBoardCloseTap later shows a single index again, so the panels
    /// act as an open/closed pair.
    /// </summary>
    void TvBoardTap(int No) {
        AudioController.Play("引き出し");
        for (int i = 0; i < nearobj.TvBoardUp.Length; i++) {
            nearobj.TvBoardUp[i].SetActive(false);
        }
    }

    void TvBoardTap0() {
        TvBoardTap(0);
    }

    void TvBoardTap1() {
        TvBoardTap(1);
    }

    void TvBoardTap2() {
        TvBoardTap(2);
    }

    void TvBoardTap3() {
        TvBoardTap(3);
    }

    /// <summary>
    /// Hides every entry and then shows entry No. For example, No = 2 leaves only TvBoardUp[2]
    /// visible, and No must be below TvBoardUp.Length.
    /// </summary>
    void TvBoardCloseTap(int No) {
        AudioController.Play("引き出し");
        for (int i = 0; i < nearobj.TvBoardUp.Length; i++) {
            nearobj.TvBoardUp[i].SetActive(false);
        }
        nearobj.TvBoardUp[No].SetActive(true);
    }



    void TvBoardCloseTap0() {
        TvBoardCloseTap(0);
    }

    void TvBoardCloseTap1() {
        TvBoardCloseTap(1);
    }

    void TvBoardCloseTap2() {
        TvBoardCloseTap(2);
    }

    void TvBoardCloseTap3() {
        TvBoardCloseTap(3);
    }

    /// <summary>
    /// RimokonUpTap0 and RimokonUpTap1 swap between two views, so exactly one of the pair is active
    /// after either tap.
    /// </summary>
    void RimokonUpTap0() {
        nearobj.RimokonUp[0].gameObject.SetActive(false);
        nearobj.RimokonUp[1].gameObject.SetActive(true);
    }

    void RimokonUpTap1() {
        nearobj.RimokonUp[0].gameObject.SetActive(true);
        nearobj.RimokonUp[1].gameObject.SetActive(false);
    }

    /// <summary>
    /// This handler only ever turns RimokonUp[2] on. Nothing in this class turns it back off.
    /// </summary>
    void RimokonUpTap2() {
        if (!nearobj.RimokonUp[2].enabled) {
            nearobj.RimokonUp[2].enabled = true;
        }
    }

    /// <summary>
    /// Succeeds only when a selected slot holds "UnderRoom_item_Telescope", the name that
    /// ItemLensGet adds. Without that selection the tap changes nothing. The loop indexes
    /// ItemPushFlg and SpriteName by ItemBox.Length, so those arrays must be at least that long.
    /// </summary>
    void TelescopeTap0() {
        bool getFlg = false;
        for (int i = 0; i < setting.toolT.ItemBox.Length; i++) {
            if (setting.toolT.ItemPushFlg[i]==true && setting.toolT.SpriteName[i] == "UnderRoom_item_Telescope") {
                getFlg = true;
            }
        }
        if (getFlg == true) {
            telescope = "clear";
            AudioController.Play("合体");
            nearobj.TelescopeUp[0].SetActive(false);
            nearobj.TelescopeUp[1].SetActive(true);
            farobj.BG0bg.sprite = farobj.BG0bgSprite;
            NGUIManager.Instance.ItemDelete("UnderRoom_item_Telescope");
        }
    }

    void LivingBoxUpTap0() {
        nearobj.LivingBoxUp0.gameObject.SetActive(false);
        nearobj.LivingBoxUp1.gameObject.SetActive(true);
    }

    void LivingBoxUpTap1() {
        nearobj.LivingBoxUp0.gameObject.SetActive(true);
        nearobj.LivingBoxUp1.gameObject.SetActive(false);
    }

    /// <summary>
    /// Works in two taps. Tap 1 with the driver selected while the holes are hidden gives "phase1",
    /// consumes the driver and shows the holes. Any later tap then falls to the else branch,
    /// because Hole[0] is now enabled, and moves to "phase2". A tap with the holes hidden and no
    /// driver selected does nothing.
    /// </summary>
    void BoxDriverTap() {
        bool getFlg = false;
        for (int i = 0; i < setting.toolT.ItemBox.Length; i++) {
            if (setting.toolT.ItemPushFlg[i]==true && setting.toolT.SpriteName[i] == "UnderRoom_item_Driver_01") {
                getFlg = true;
            }
        }
        if (getFlg == true && nearobj.BoxDriverHole[0].enabled== false) {
            boxDriver = "phase1";
            NGUIManager.Instance.ItemDelete("UnderRoom_item_Driver_01");
            nearobj.BoxDriverHole[0].enabled = true;
            nearobj.BoxDriverHole[1].enabled = true;
        } else {
            if (nearobj.BoxDriverHole[0].enabled == true && boxDriver == "phase1") {
                    boxDriver = "phase2";
                    AudioController.Play("ボタン");
                    nearobj.BoxDriver.GetComponent<Collider2D>().enabled = false;
                    StartCoroutine(ItemHiyoko1Anime());
            }
        }
    }

    /// <summary>
    /// Locks the item box, the close button and input, through ActionCollider, for about one
    /// second. It opens the box view with LivingBoxUpTap0, swaps the ItemHiyoko1 sprite at 0.5 s,
    /// and makes it pickable at 1.0 s. Load's phase2 branch sets the same final state directly.
    /// </summary>
    IEnumerator ItemHiyoko1Anime() {
        ItemBoxColliderFlase();
        setting.toolB.UpCloseBtn.GetComponent<Collider2D>().enabled = false;
        setting.ActionCollider.SetActive(true);

        nearobj.LivingBoxDriverUp.enabled = false;
        nearobj.LivingBoxUp0.GetComponent<Collider2D>().enabled = true;
        nearobj.LivingBoxBlockUp.enabled = false;
        LivingBoxUpTap0();
        NGUIManager.Instance.GimmicUnDisp();

        yield return new WaitForSeconds(0.5f);
        AudioController.Play("ペン落下音");
        itemobj.ItemHiyoko1.sprite = itemobj.itemHiyoko1;

        yield return new WaitForSeconds(0.5f);
        itemobj.ItemHiyoko1.GetComponent<Collider2D>().enabled = true;
        nearobj.LivingBoxUp1.GetComponent<Collider2D>().enabled = true;
        nearobj.LivingBoxBlockUp.enabled = true;

        setting.ActionCollider.SetActive(false);
        setting.toolB.UpCloseBtn.GetComponent<Collider2D>().enabled = true;
        ItemBoxColliderTrue();
    }

    /// <summary>
    /// Takes either Hiyoko item from the selected slot. If several selected slots match, the last
    /// one in slot order sets itemName, and only that one item is deleted.
    /// </summary>
    void Hiyoko_LTap() {
        bool getFlg = false;
        string itemName = string.Empty;
        for (int i = 0; i < setting.toolT.ItemBox.Length; i++) {
            if (setting.toolT.ItemPushFlg[i]==true && setting.toolT.SpriteName[i] == "LivingRoom_item_Hiyoko_01") {
                getFlg = true;
                itemName = "LivingRoom_item_Hiyoko_01";
            }
            if (setting.toolT.ItemPushFlg[i]==true && setting.toolT.SpriteName[i] == "LivingRoom_item_Hiyoko_02") {
                getFlg = true;
                itemName = "LivingRoom_item_Hiyoko_02";
            }
        }
        if (getFlg == true) {
            hiyokoL = "clear";
            AudioController.Play("合体");

            farobj.HiyokoObj.sprite = farobj.HiyokoObjSprite[0];
            NGUIManager.Instance.ItemDelete(itemName);
            nearobj.Hiyoko_L.GetComponent<Collider2D>().enabled = false;
            nearobj.Hiyoko_L.sprite = nearobj.Hiyoko_L_Sprite;

            // L, R and the inserted battery can be completed in any order. Whichever step finishes
            // the set starts the combined clear; for example, with R clear and the battery in,
            // this L tap starts it.
            if (hiyokoBattery == "in" && hiyokoR == "clear") {
                StartCoroutine(Hiyoko_BatteryAllClear());
            }
        }
    }

    /// <summary>
    /// Mirrors Hiyoko_LTap for the right side, with sprite index 1 and the right-hand part.
    /// </summary>
    void Hiyoko_RTap() {
        bool getFlg = false;
        string itemName = string.Empty;

        for (int i = 0; i < setting.toolT.ItemBox.Length; i++) {
            if (setting.toolT.ItemPushFlg[i]==true && setting.toolT.SpriteName[i] == "LivingRoom_item_Hiyoko_01") {
                getFlg = true;
                itemName = "LivingRoom_item_Hiyoko_01";
            }
            if (setting.toolT.ItemPushFlg[i]==true && setting.toolT.SpriteName[i] == "LivingRoom_item_Hiyoko_02") {
                getFlg = true;
                itemName = "LivingRoom_item_Hiyoko_02";
            }
        }

        if (getFlg == true) {
            hiyokoR = "clear";
            AudioController.Play("合体");

            farobj.HiyokoObj.sprite = farobj.HiyokoObjSprite[1];
            NGUIManager.Instance.ItemDelete(itemName);
            nearobj.Hiyoko_R.GetComponent<Collider2D>().enabled = false;
            nearobj.Hiyoko_R.sprite = nearobj.Hiyoko_R_Sprite;

            if (hiyokoBattery == "in" && hiyokoL == "clear") {
                StartCoroutine(Hiyoko_BatteryAllClear());
            }
        }
    }

    /// <summary>
    /// Hiyoko_Battery.enabled decides the branch: when it is hidden the tap inserts a battery, and
    /// when it is shown the tap removes it. The rest of the handler swaps battery names so that
    /// inserting and then removing gives back what was there before.
    /// </summary>
    void Hiyoko_BatteryTap() {
        if (nearobj.Hiyoko_Battery.enabled != true) {
            bool getFlg = false;
            string itemName = string.Empty;
            for (int i = 0; i < setting.toolT.ItemBox.Length; i++) {
                if (setting.toolT.ItemPushFlg[i] && setting.toolT.SpriteName[i] == "item_Battery_01") {
                    getFlg = true;
                    itemName = "item_Battery_01";
                }
                if (setting.toolT.ItemPushFlg[i] && setting.toolT.SpriteName[i] == "item_Battery_02") {
                    getFlg = true;
                    itemName = "item_Battery_02";
                }
            }
            if (getFlg == true) {
                hiyokoBattery = "in";
                AudioController.Play("合体");

                NGUIManager.Instance.ItemDelete(itemName);
                // Inserting "item_Battery_02" hands back "item_Battery_01". For example, an
                // inventory holding 02 ends up holding 01 while the battery is in.
                if (itemName == "item_Battery_02") {
                    setting.toolT.FirstItemGet("item_Battery_01");
                }

                nearobj.Hiyoko_Battery.enabled = true;
                if (hiyokoR == "clear" && hiyokoL == "clear") {
                    StartCoroutine(Hiyoko_BatteryAllClear());
                }
            }
        } else {
            // On removal, an existing "item_Battery_01" is swapped for 02, which undoes the
            // exchange made on insert; otherwise 01 is added. The removal branch does not check
            // hiyokoAll, but the all-clear coroutine disables this collider.
            hiyokoBattery = "out";
            bool exist = false;
            for (int i = 0; i < setting.toolT.ItemBox.Length; i++) {
                if (setting.toolT.SpriteName[i] == "item_Battery_01") {
                    exist = true;
                }
            }
            if (exist == true) {
                AudioController.Play("アイテムゲット");
                NGUIManager.Instance.ItemDelete("item_Battery_01");
                setting.toolT.FirstItemGet("item_Battery_02");
            } else {
                AudioController.Play("アイテムゲット");
                setting.toolT.FirstItemGet("item_Battery_01");
            }
            nearobj.Hiyoko_Battery.enabled = false;
        }
        
    }

    /// <summary>
    /// Sets hiyokoAll before the delay, so a Save during the 0.5 s pause already records it. That
    /// flag is what lets ClosetTopBtnTap and EscapeTenkeyTap succeed.
    /// </summary>
    IEnumerator Hiyoko_BatteryAllClear() {
        hiyokoAll = "clear";

        farobj.HiyokoObj.sprite = farobj.HiyokoObjSprite[2];
        nearobj.Hiyoko_Battery.GetComponent<Collider2D>().enabled = false;
        ItemBoxColliderFlase();
        setting.toolB.UpCloseBtn.GetComponent<Collider2D>().enabled = false;

        yield return new WaitForSeconds(0.5f);
        AudioController.Play("合体");
        nearobj.Hiyoko_Fin.SetActive(true);
        setting.toolB.UpCloseBtn.GetComponent<Collider2D>().enabled = true;
        ItemBoxColliderTrue();
    }

    /// <summary>
    /// Opening one top door always closes the other. A tap toggles its own door and forces the
    /// other off, so at most one door shows.
    /// </summary>
    void KitcthenTopLeftTap() {
        AudioController.Play("扉開閉");
        nearobj.KitcthenTopDoorRight.enabled = false;
        if (nearobj.KitcthenTopDoorLeft.enabled) {
            nearobj.KitcthenTopDoorLeft.enabled = false;
        } else {
            nearobj.KitcthenTopDoorLeft.enabled = true;
        }
    }

    void KitcthenTopRightTap() {
        AudioController.Play("扉開閉");
        nearobj.KitcthenTopDoorLeft.enabled = false;
        if (nearobj.KitcthenTopDoorRight.enabled) {
            nearobj.KitcthenTopDoorRight.enabled = false;
        } else {
            nearobj.KitcthenTopDoorRight.enabled = true;
        }
    }

    /// <summary>
    /// Indexes 0 and 1 play the drawer clip, and 2 and 3 play the door clip. The tap hides every
    /// bottom panel, and KitcthenBottomCloseTap shows the chosen one again.
    /// </summary>
    void KitcthenBottomTap(int No) {
        if (No <= 1) {
            AudioController.Play("引き出し");
        } else {
            AudioController.Play("扉開閉");
        }
        for (int i = 0; i < nearobj.KitcthenBottomUp.Length; i++) {
            nearobj.KitcthenBottomUp[i].SetActive(false);
        }
    }

    void KitcthenBottomCloseTap(int No) {
        if (No <= 1) {
            AudioController.Play("引き出し");
        } else {
            AudioController.Play("扉開閉");
        }
        for (int i = 0; i < nearobj.KitcthenBottomUp.Length; i++) {
            nearobj.KitcthenBottomUp[i].SetActive(false);
        }
        nearobj.KitcthenBottomUp[No].SetActive(true);
    }

    void KitcthenBottomTap0() {
        KitcthenBottomTap(0);
    }

    void KitcthenBottomTap1() {
        KitcthenBottomTap(1);
    }

    void KitcthenBottomTap2() {
        KitcthenBottomTap(2);
    }

    void KitcthenBottomTap3() {
        KitcthenBottomTap(3);
    }

    void KitcthenBottomCloseTap0() {
        KitcthenBottomCloseTap(0);
    }

    void KitcthenBottomCloseTap1() {
        KitcthenBottomCloseTap(1);
    }

    void KitcthenBottomCloseTap2() {
        KitcthenBottomCloseTap(2);
    }

    void KitcthenBottomCloseTap3() {
        KitcthenBottomCloseTap(3);
    }

    /// <summary>
    /// Same exclusive pattern as the kitchen top doors: the top and bottom doors are never both
    /// shown.
    /// </summary>
    void ReizoukoTopTap() {
        AudioController.Play("扉開閉");
        nearobj.ReizoukoBottom.enabled = false;
        if (nearobj.ReizoukoTop.enabled) {
            nearobj.ReizoukoTop.enabled = false;
        } else {
            nearobj.ReizoukoTop.enabled = true;
        }
    }

    void ReizoukoBottomTap() {
        AudioController.Play("扉開閉");
        nearobj.ReizoukoTop.enabled = false;
        if (nearobj.ReizoukoBottom.enabled) {
            nearobj.ReizoukoBottom.enabled = false;
        } else {
            nearobj.ReizoukoBottom.enabled = true;
        }
    }

    /// <summary>
    /// BlindTap0 and BlindTap1 swap BlindUp[0] and BlindUp[1], so one of the two is active after
    /// either tap.
    /// </summary>
    void BlindTap0() {
        AudioController.Play("ブラインド開閉");
        nearobj.BlindUp[0].SetActive(false);
        nearobj.BlindUp[1].SetActive(true);
    }

    void BlindTap1() {
        AudioController.Play("ブラインド開閉");
        nearobj.BlindUp[0].SetActive(true);
        nearobj.BlindUp[1].SetActive(false);
    }

    /// <summary>
    /// Index 0 plays the drawer clip and indexes 1 and 2 play the door clip. The tap hides every
    /// sink panel.
    /// </summary>
    void KitcthenShinkTap(int No) {
        if (No == 0) {
            AudioController.Play("引き出し");
        } else {
            AudioController.Play("扉開閉");
        }

        for (int i = 0; i < nearobj.KitcthenShinkUp.Length; i++) {
            nearobj.KitcthenShinkUp[i].SetActive(false);
        }
        
    }

    void KitcthenShinkTap0() {
        KitcthenShinkTap(0);
    }

    void KitcthenShinkTap1() {
        KitcthenShinkTap(1);
    }

    void KitcthenShinkTap2() {
        KitcthenShinkTap(2);
    }

    void KitcthenShinkCloseTap(int No) {
        if (No == 0) {
            AudioController.Play("引き出し");
        } else {
            AudioController.Play("扉開閉");
        }
        for (int i = 0; i < nearobj.KitcthenShinkUp.Length; i++) {
            nearobj.KitcthenShinkUp[i].SetActive(false);
        }
        nearobj.KitcthenShinkUp[No].SetActive(true);
    }

    void KitcthenShinkCloseTap0() {
        KitcthenShinkCloseTap(0);
    }

    void KitcthenShinkCloseTap1() {
        KitcthenShinkCloseTap(1);
    }

    void KitcthenShinkCloseTap2() {
        KitcthenShinkCloseTap(2);
    }

    /// <summary>
    /// Exactly two entries, [0] and [1], are hidden here. The close handler shows No again, which
    /// must be 0 or 1.
    /// </summary>
    void EntranceShlefTap(int No) {
        AudioController.Play("引き出し");
        nearobj.EntranceShlefOpen[0].SetActive(false);
        nearobj.EntranceShlefOpen[1].SetActive(false);
    }

    void EntranceShlefTap0() {
        EntranceShlefTap(0);
    }

    void EntranceShlefTap1() {
        EntranceShlefTap(1);
    }

    void EntranceShlefCloseTap(int No) {
        AudioController.Play("引き出し");
        nearobj.EntranceShlefOpen[0].SetActive(false);
        nearobj.EntranceShlefOpen[1].SetActive(false);
        nearobj.EntranceShlefOpen[No].SetActive(true);
    }

    void EntranceShlefCloseTap0() {
        EntranceShlefCloseTap(0);
    }

    void EntranceShlefCloseTap1() {
        EntranceShlefCloseTap(1);
    }

    void EscapeTenkeyTapG() {
        EscapeTenkeyTap("G");
    }

    void EscapeTenkeyTapO() {
        EscapeTenkeyTap("O");
    }

    void EscapeTenkeyTapL() {
        EscapeTenkeyTap("L");
    }

    void EscapeTenkeyTapW() {
        EscapeTenkeyTap("W");
    }

    void EscapeTenkeyTapK() {
        EscapeTenkeyTap("K");
    }

    void EscapeTenkeyTapD() {
        EscapeTenkeyTap("D");
    }

    void EscapeTenkeyTapB() {
        EscapeTenkeyTap("B");
    }

    void EscapeTenkeyTapJ() {
        EscapeTenkeyTap("J");
    }

    void EscapeTenkeyTapR() {
        EscapeTenkeyTap("R");
    }

    void EscapeTenkeyTapH() {
        EscapeTenkeyTap("H");
    }

    void EscapeTenkeyTapT() {
        EscapeTenkeyTap("T");
    }

    void EscapeTenkeyTapI() {
        EscapeTenkeyTap("I");
    }

    /// <summary>
    /// Adds the letter at EscapeTenkeyCnt and checks only once the count reaches
    /// EscapeTenkeyInput.Length. EscapeTenkeyAnswer must be at least as long, because it is indexed
    /// by the same i.
    /// </summary>
    void EscapeTenkeyTap(string No) {
        AudioController.Play("テンキー");

        nearobj.EscapeTenkeyInput[nearobj.EscapeTenkeyCnt] = No;
        nearobj.EscapeTenkeyCnt++;
        // For example, with four slots and three positions matching, answer is 3 and the code
        // fails. A correct code also fails while hiyokoAll is not "clear", and it then clears the
        // input just like a wrong one.
        if (nearobj.EscapeTenkeyCnt == nearobj.EscapeTenkeyInput.Length) {
            int answer = 0;
            for (int i = 0; i < nearobj.EscapeTenkeyInput.Length; i++) {
                if (nearobj.EscapeTenkeyInput[i] == nearobj.EscapeTenkeyAnswer[i]) {
                    answer++;
                }
            }
            // The buttons are disabled on both outcomes. Only EscapeTenkeyNotClear turns them back
            // on, so after a success they stay off.
            for (int i = 0; i < nearobj.EscapeTenkeyBtn.Length; i++) {
                nearobj.EscapeTenkeyBtn[i].enabled = false;
            }
            if (answer == nearobj.EscapeTenkeyAnswer.Length && hiyokoAll=="clear") {
                AudioController.Play("テンキー正解");
                StartCoroutine(EscapeTenkeyClear());
            } else {
                for (int i = 0; i < nearobj.EscapeTenkeyInput.Length; i++) {
                    nearobj.EscapeTenkeyInput[i] = string.Empty;
                }
                nearobj.EscapeTenkeyCnt = 0;
                AudioController.Play("テンキー不正解");
                StartCoroutine(EscapeTenkeyNotClear());
            }
        }
    }

    /// <summary>
    /// The flag is set before anything else, and an active object named "SavetoSaver" must exist,
    /// because GameObject.Find returns null otherwise. Inventory, fade, close and arrow input are
    /// all locked and are not restored, since the coroutine ends by loading another scene.
    /// </summary>
    IEnumerator EscapeTenkeyClear() {
        latterGame = "clear";
        ItemBoxColliderFlase();
        setting.FeadCollider.SetActive(true);
        setting.toolB.UpCloseBtn.GetComponent<Collider2D>().enabled = false;
        setting.toolB.LeftBtn.GetComponent<Collider2D>().enabled = false;
        setting.toolB.RightBtn.GetComponent<Collider2D>().enabled = false;
        GameObject.Find("SavetoSaver").SendMessage("StageSave");

        yield return new WaitForSeconds(0.5f);
        ui.Toolbar_T.SetActive(false);
        setting.toolB.UpCloseBtn.SetActive(false);
        nearobj.EntranceDoor.enabled = true;
        nearobj.EntranceDoor1.enabled = true;
        yield return new WaitForSeconds(0.5f);
        AudioController.Play("鍵");
        nearobj.EntranceDoor.sprite = nearobj.EntranceDoorSpritre[0];
        yield return new WaitForSeconds(0.5f);

        // Fades in over interval seconds of Time.timeSinceLevelLoad. For example, at diff 0.5 the
        // alpha is 0.5; the last frame has diff above 1, but Lerp clamps t, so the alpha ends at
        // exactly 1.
        float starttime = Time.timeSinceLevelLoad;
        float diff = Time.timeSinceLevelLoad - starttime;
        float interval = 1f;
        while (diff <= interval) {
            diff = Time.timeSinceLevelLoad - starttime;
            float alpha = Mathf.Lerp(0.0f, 1, diff / interval);
            nearobj.EntranceDoor1.color = new Color(1, 1, 1, alpha);
            yield return null;
        }

        yield return new WaitForSeconds(0.25f);
        // Switches to the second door sprite at alpha 0 and moves it to z -0.023 before fading it
        // in. This is the same one-second fade as above.
        nearobj.EntranceDoor.sprite = nearobj.EntranceDoorSpritre[1];
        nearobj.EntranceDoor.color = new Color(1, 1, 1, 0);
        nearobj.EntranceDoor.transform.localPosition = new Vector3(0, 0, -0.023f);
        starttime = Time.timeSinceLevelLoad; ;
        diff = Time.timeSinceLevelLoad - starttime;
        AudioController.Play("開く");
        while (diff <= interval) {
            diff = Time.timeSinceLevelLoad - starttime;
            float alpha = Mathf.Lerp(0.0f, 1, diff / interval);
            nearobj.EntranceDoor.color = new Color(1, 1, 1, alpha);
            yield return null;
        }

        yield return new WaitForSeconds(0.5f);

        // A two-second fade of FeadBG to opaque before the scene change. With the waits above, the
        // whole sequence takes about 6.25 s plus frame time.
        setting.FeadBG.color = new Color(1, 1, 1, 0);
        setting.FeadBG.gameObject.SetActive(true);
        starttime = Time.timeSinceLevelLoad;
        diff = Time.timeSinceLevelLoad - starttime;
        interval = 2f;
        while (diff <= interval) {
            diff = Time.timeSinceLevelLoad - starttime;
            float alpha = Mathf.Lerp(0.0f, 1, diff / interval);
            setting.FeadBG.SetColor(alpha);
            yield return null;
        }

        Application.LoadLevel("Result");
    }

    /// <summary>
    /// Blocks inventory taps while the NG marker shows for 0.5 s. It then re-enables every keypad
    /// button, which EscapeTenkeyTap had disabled.
    /// </summary>
    IEnumerator EscapeTenkeyNotClear() {
        ItemBoxColliderFlase();
        nearobj.EscapeTenkeyNG.enabled = true;
        yield return new WaitForSeconds(0.5f);
        nearobj.EscapeTenkeyNG.enabled = false;
        for (int i = 0; i < nearobj.EscapeTenkeyBtn.Length; i++) {
            nearobj.EscapeTenkeyBtn[i].enabled = true;
        }
        ItemBoxColliderTrue();
    }

    /// <summary>
    /// Both toilet handlers change only ToiletUp[1]. ToiletUp[0] is left as it is.
    /// </summary>
    void ToiletUpTap0() {
        AudioController.Play("鍵");
        nearobj.ToiletUp[1].SetActive(true);
    }

    void ToiletUpTap1() {
        AudioController.Play("鍵");
        nearobj.ToiletUp[1].SetActive(false);
    }

    /// <summary>
    /// PillowTap0 and PillowTap1 swap the two PillowUp entries so that one of them is active.
    /// </summary>
    void PillowTap0() {
        nearobj.PillowUp[0].SetActive(false);
        nearobj.PillowUp[1].SetActive(true);
    }

    void PillowTap1() {
        nearobj.PillowUp[0].SetActive(true);
        nearobj.PillowUp[1].SetActive(false);
    }

    void ClockUpTap0() {
    }

    /// <summary>
    /// ClockUpTap2 moves the view from ClockUp[2] to [1], and ClockUpTap1 moves it from [1] to [0].
    /// ItemBatteryGet and Load enable the ClockUp[1] collider.
    /// </summary>
    void ClockUpTap1() {
        nearobj.ClockUp[0].gameObject.SetActive(true);
        nearobj.ClockUp[1].gameObject.SetActive(false);
    }

    void ClockUpTap2() {
        nearobj.ClockUp[1].gameObject.SetActive(true);
        nearobj.ClockUp[2].gameObject.SetActive(false);
    }

    /// <summary>
    /// Hides both under-desk views. UnderDeskCloseTap shows one again, and HightBarKeyClear also
    /// uses it, with index 1.
    /// </summary>
    void UnderDeskTap(int No) {
        AudioController.Play("引き出し");
        for (int i = 0; i < nearobj.UnderDeskUp.Length; i++) {
            nearobj.UnderDeskUp[i].SetActive(false);
        }
    }

    void UnderDeskTap0() {
        UnderDeskTap(0);
    }

    void UnderDeskTap1() {
        UnderDeskTap(1);
    }

    void UnderDeskCloseTap(int No) {
        AudioController.Play("引き出し");
        for (int i = 0; i < nearobj.UnderDeskUp.Length; i++) {
            nearobj.UnderDeskUp[i].SetActive(false);
        }
        nearobj.UnderDeskUp[No].SetActive(true);
    }

    void UnderDeskCloseTap0() {
        UnderDeskCloseTap(0);
    }

    void UnderDeskCloseTap1() {
        UnderDeskCloseTap(1);
    }

    /// <summary>
    /// Each bar steps its index and wraps to 0 at HightBarKeyPos.Length. For example, with four
    /// positions, index 3 becomes 4, which resets to 0, and the bar moves to HightBarKeyPos[0] on
    /// y. Unlike the closet and exit keypads, this keypad has no hiyokoAll gate.
    /// </summary>
    void HightBarKeyTap(int No) {
        AudioController.Play("テンキーバー");
        nearobj.HightBarKeyInput[No]++;
        if (nearobj.HightBarKeyInput[No] == nearobj.HightBarKeyPos.Length) {
            nearobj.HightBarKeyInput[No] = 0;
        }
        Vector3 pos = nearobj.HightBarKey[No].transform.localPosition;
        nearobj.HightBarKey[No].transform.localPosition = new Vector3(pos.x, nearobj.HightBarKeyPos[nearobj.HightBarKeyInput[No]], pos.z);

        int answer = 0;

        // Every bar is rechecked on each tap. A full match disables all bar colliders, so the
        // finished combination can't be changed during HightBarKeyClear.
        for (int i = 0; i < nearobj.HightBarKeyInput.Length; i++) {
            if (nearobj.HightBarKeyInput[i] == nearobj.HightBarKeyAnswer[i]) {
                answer++;
            }
        }
        if (answer == nearobj.HightBarKeyAnswer.Length) {
            for (int i = 0; i < nearobj.HightBarKey.Length; i++) {
                   nearobj.HightBarKey[i].GetComponent<Collider2D>().enabled = false;
            }

            AudioController.Play("テンキー正解");
            StartCoroutine(HightBarKeyClear());
        }
    }

    /// <summary>
    /// The flag is set at once, and input is locked for one second. At 0.5 s the close-up is
    /// dismissed; at 1.0 s the keypad is hidden and UnderDeskUp[1] is shown again. Load restores
    /// only the hidden keypad.
    /// </summary>
    IEnumerator HightBarKeyClear() {
        hightBarKey = "clear";
        ItemBoxColliderFlase();
        setting.FeadCollider.SetActive(true);
        setting.toolB.UpCloseBtn.GetComponent<Collider2D>().enabled = false;
        yield return new WaitForSeconds(0.5f);
        NGUIManager.Instance.GimmicUnDisp();
        yield return new WaitForSeconds(0.5f);
        nearobj.UnderDeskTenkey.enabled = false;
        UnderDeskCloseTap1();
        setting.toolB.UpCloseBtn.GetComponent<Collider2D>().enabled = true;
        setting.FeadCollider.SetActive(false);
        ItemBoxColliderTrue();
    }

    void HightBarKeyTap0() {
        HightBarKeyTap(0);
    }

    void HightBarKeyTap1() {
        HightBarKeyTap(1);
    }

    void HightBarKeyTap2() {
        HightBarKeyTap(2);
    }

    /// <summary>
    /// ClosetTopUpTap and ClosetTopCloseTap hide and show the same object, with the same clip in
    /// both directions.
    /// </summary>
    void ClosetTopUpTap() {
        AudioController.Play("扉開閉");
        nearobj.ClosetTopUp.SetActive(false);
    }

    void ClosetTopCloseTap() {
        AudioController.Play("扉開閉");
        nearobj.ClosetTopUp.SetActive(true);
    }

    void ClosetTopBtnTap0() {
        ClosetTopBtnTap(0);
    }

    void ClosetTopBtnTap1() {
        ClosetTopBtnTap(1);
    }

    void ClosetTopBtnTap2() {
        ClosetTopBtnTap(2);
    }

    void ClosetTopBtnTap3() {
        ClosetTopBtnTap(3);
    }

    /// <summary>
    /// Each dial cycles through ClosetTopTenkeySprite.Length values and shows the matching sprite.
    /// ClosetTopAnswer must be at least as long as ClosetTopInput.
    /// </summary>
    void ClosetTopBtnTap(int No) {
        AudioController.Play("テンキー");

        nearobj.ClosetTopInput[No]++;
        if (nearobj.ClosetTopInput[No] == nearobj.ClosetTopTenkeySprite.Length) {
            nearobj.ClosetTopInput[No] = 0;
        }

        nearobj.ClosetTopNum[No].sprite = nearobj.ClosetTopTenkeySprite[nearobj.ClosetTopInput[No]];

        int answer = 0;

        for (int i = 0; i < nearobj.ClosetTopInput.Length; i++) {
            if (nearobj.ClosetTopInput[i] == nearobj.ClosetTopAnswer[i]) {
                answer++;
            }
        }

        // A correct code entered before hiyokoAll is "clear" does nothing. The check runs again
        // only when a dial changes, so the code has to be re-entered after the set is finished.
        if (answer == nearobj.ClosetTopAnswer.Length && hiyokoAll == "clear") {
            for (int i = 0; i < nearobj.ClosetTopBtn.Length; i++) {
                nearobj.ClosetTopBtn[i].enabled = false;
            }
            AudioController.Play("テンキー正解");
            StartCoroutine(ClosetTopClear());
        }
    }

    /// <summary>
    /// Same timing and locking as HightBarKeyClear, but it hides ClosetTopTenkey and then shows
    /// ClosetTopUp again through ClosetTopCloseTap.
    /// </summary>
    IEnumerator ClosetTopClear() {
        closetTopTenkey = "clear";
        ItemBoxColliderFlase();
        setting.FeadCollider.SetActive(true);
        setting.toolB.UpCloseBtn.GetComponent<Collider2D>().enabled = false;
        yield return new WaitForSeconds(0.5f);
        NGUIManager.Instance.GimmicUnDisp();
        yield return new WaitForSeconds(0.5f);
        nearobj.ClosetTopTenkey.enabled = false;
        ClosetTopCloseTap();
        setting.toolB.UpCloseBtn.GetComponent<Collider2D>().enabled = true;
        setting.FeadCollider.SetActive(false);
        ItemBoxColliderTrue();
    }

    /// <summary>
    /// Hides all closet-bottom drawers. ClosetBottomCloseTap shows one again by index, and the _L
    /// keypad clear uses index 2.
    /// </summary>
    void ClosetBottomTap(int No) {
        AudioController.Play("引き出し");
        for (int i = 0; i < nearobj.ClosetBottomUp.Length; i++) {
               nearobj.ClosetBottomUp[i].SetActive(false);
        }
    }

    void ClosetBottomTap0() {
        ClosetBottomTap(0);
    }

    void ClosetBottomTap1() {
        ClosetBottomTap(1);
    }

    void ClosetBottomTap2() {
        ClosetBottomTap(2);
    }

    void ClosetBottomTap3() {
        ClosetBottomTap(3);
    }

    void ClosetBottomCloseTap(int No) {
        AudioController.Play("引き出し");
        for (int i = 0; i < nearobj.ClosetBottomUp.Length; i++) {
            nearobj.ClosetBottomUp[i].SetActive(false);
        }
        nearobj.ClosetBottomUp[No].SetActive(true);
    }

    void ClosetBottomCloseTap0() {
        ClosetBottomCloseTap(0);
    }

    void ClosetBottomCloseTap1() {
        ClosetBottomCloseTap(1);
    }

    void ClosetBottomCloseTap2() {
        ClosetBottomCloseTap(2);
    }

    void ClosetBottomCloseTap3() {
        ClosetBottomCloseTap(3);
    }

    void ClosetBottom_L_Tap0() {
        ClosetBottom_L_Tap(0);
    }

    void ClosetBottom_L_Tap1() {
        ClosetBottom_L_Tap(1);
    }

    void ClosetBottom_L_Tap2() {
        ClosetBottom_L_Tap(2);
    }

    void ClosetBottom_L_Tap3() {
        ClosetBottom_L_Tap(3);
    }

    /// <summary>
    /// Same dial-and-wrap logic as ClosetTopBtnTap, using its own sprites and answer, but without
    /// the hiyokoAll condition.
    /// </summary>
    void ClosetBottom_L_Tap(int No) {
        AudioController.Play("テンキー");

        nearobj.ClosetBottom_L_Input[No]++;
        if (nearobj.ClosetBottom_L_Input[No] == nearobj.ClosetBottom_L_TenkeySprite.Length) {
            nearobj.ClosetBottom_L_Input[No] = 0;
        }

        nearobj.ClosetBottom_L_Num[No].sprite = nearobj.ClosetBottom_L_TenkeySprite[nearobj.ClosetBottom_L_Input[No]];

        int answer = 0;

        for (int i = 0; i < nearobj.ClosetBottom_L_Input.Length; i++) {
            if (nearobj.ClosetBottom_L_Input[i] == nearobj.ClosetBottom_L_Answer[i]) {
                answer++;
            }
        }
        if (answer == nearobj.ClosetBottom_L_Answer.Length) {
            for (int i = 0; i < nearobj.ClosetBottom_L_Btn.Length; i++) {
                nearobj.ClosetBottom_L_Btn[i].enabled = false;
            }
            AudioController.Play("テンキー正解");
            StartCoroutine(ClosetBottom_L_Clear());
        }
    }

    /// <summary>
    /// On success the code waits one second with input locked, hides ClosetBottomTenkey2 and shows
    /// ClosetBottomUp[2] again. Load restores only the hidden keypad.
    /// </summary>
    IEnumerator ClosetBottom_L_Clear() {
        closetBottomTenkey2 = "clear";
        ItemBoxColliderFlase();
        setting.FeadCollider.SetActive(true);
        setting.toolB.UpCloseBtn.GetComponent<Collider2D>().enabled = false;
        yield return new WaitForSeconds(0.5f);
        NGUIManager.Instance.GimmicUnDisp();
        yield return new WaitForSeconds(0.5f);
        nearobj.ClosetBottomTenkey2.enabled = false;
        ClosetBottomCloseTap2();
        setting.toolB.UpCloseBtn.GetComponent<Collider2D>().enabled = true;
        setting.FeadCollider.SetActive(false);
        ItemBoxColliderTrue();
    }

    #endregion

    #region　------------Item--------------

    /// <summary>
    /// Each pickup sets its flag, hides the object and adds a fixed name. Hiyoko0 adds
    /// "LivingRoom_item_Hiyoko_01" and Hiyoko1 adds "_02"; both are accepted by the two Hiyoko tap
    /// handlers.
    /// </summary>
    void ItemHiyokoGet0() {
        itemHiyoko0 = "get";
        itemobj.ItemHiyoko0.gameObject.SetActive(false);
        NGUIManager.Instance.ItemGet("LivingRoom_item_Hiyoko_01");
    }

    /// <summary>
    /// Also turns off LivingBoxUp0's collider and switches back to that view through
    /// LivingBoxUpTap1. Load does the same when this item was saved as taken.
    /// </summary>
    void ItemHiyokoGet1() {
        itemHiyoko1 = "get";
        itemobj.ItemHiyoko1.gameObject.SetActive(false);
        nearobj.LivingBoxUp0.GetComponent<Collider2D>().enabled = false;
        LivingBoxUpTap1();
        NGUIManager.Instance.ItemGet("LivingRoom_item_Hiyoko_02");
    }

    /// <summary>
    /// Adds "item_Battery_02", which Hiyoko_BatteryTap swaps for 01 on insert. It also enables
    /// ClockUp[1]'s collider.
    /// </summary>
    void ItemBatteryGet() {
        itemBattery = "get";
        itemobj.ItemBattery.gameObject.SetActive(false);
        NGUIManager.Instance.ItemGet("item_Battery_02");
        nearobj.ClockUp[1].GetComponent<Collider2D>().enabled = true;
    }

    /// <summary>
    /// "UnderRoom_item_Driver_01" is the name BoxDriverTap needs selected to reach phase1.
    /// </summary>
    void ItemDriverGet() {
        itemDriver = "get";
        itemobj.ItemDriver.gameObject.SetActive(false);
        NGUIManager.Instance.ItemGet("UnderRoom_item_Driver_01");
    }

    /// <summary>
    /// "UnderRoom_item_Telescope" is the name TelescopeTap0 needs selected.
    /// </summary>
    void ItemLensGet() {
        itemLens = "get";
        itemobj.ItemLens.gameObject.SetActive(false);
        NGUIManager.Instance.ItemGet("UnderRoom_item_Telescope");
    }

    #endregion

    /// <summary>
    /// Unity calls this with true when the app is paused, so progress is saved before the app goes
    /// to the background. Nothing is saved when it resumes.
    /// </summary>
    void OnApplicationPause(bool Pause) {
        if (Pause) {
            Save();
        }
    }
}
