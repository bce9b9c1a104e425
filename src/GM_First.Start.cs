/*
 * Binds tap handlers to the stage's gimmick objects, then restores or creates this stage's save
 * data, then starts the fade. The coroutine looks up objects by name in three containers on
 * setting (stage_group, gimmic_group and gimmic_item_group) and sets each one's DownEvent to a
 * handler on this class. It yields a frame between batches, so the binding is spread over several
 * frames. Once every batch is bound, it derives the stage name from the loaded level, builds an
 * XML path under persistentDataPath, and calls Save when no file exists there or Load when one
 * does. Only after that, and one more frame, does it start FeadOut.
 */
using System.Collections;
using UnityEngine;

public partial class GM_First : GM_Base
{
	/// <summary>
	/// Iterator method: calling _Start() only creates the enumerator and runs none of this body. It
	/// advances only when something iterates it, such as Unity's StartCoroutine, which resumes it
	/// one frame after each yield return null. There are eight such yields, so FeadOut is started
	/// on the ninth step. An object in a later batch gets its handler only when the coroutine
	/// reaches that batch.
	/// </summary>
	IEnumerator _Start()
	{
		// First batch: names looked up in stage_group. Each string must match the object's name in
		// that group exactly, spelling included. The handler names are separate identifiers and
		// need not match the strings.
		setting.stage_group.GetGimmicEvent ("GoBtn3").DownEvent = GoBtn3Tap;
		setting.stage_group.GetGimmicEvent ("_GoBtn3").DownEvent = _GoBtn3Tap;
		setting.stage_group.GetGimmicEvent ("GoBtn4").DownEvent = GoBtn4Tap;
		setting.stage_group.GetGimmicEvent ("GoBtn5").DownEvent = GoBtn5Tap;
		setting.stage_group.GetGimmicEvent ("GoBtn6").DownEvent = GoBtn6Tap;
		// Many unrelated stage objects share the single handler GimmicUp. Only a few of them, such
		// as Carpet, UnderDoor and the GoBtn entries, get handlers of their own.
		setting.stage_group.GetGimmicEvent ("Sofa0").DownEvent = GimmicUp;
		setting.stage_group.GetGimmicEvent ("Telescope").DownEvent = GimmicUp;
		setting.stage_group.GetGimmicEvent ("FlowerPot").DownEvent = GimmicUp;
		setting.stage_group.GetGimmicEvent ("Tv").DownEvent = GimmicUp;
		setting.stage_group.GetGimmicEvent ("TvBoard").DownEvent = GimmicUp;
		setting.stage_group.GetGimmicEvent ("Rimokon").DownEvent = GimmicUp;
		setting.stage_group.GetGimmicEvent ("LivingBox").DownEvent = GimmicUp;
		setting.stage_group.GetGimmicEvent ("Telescope").DownEvent = GimmicUp;
		setting.stage_group.GetGimmicEvent ("BG1DoorTenkey").DownEvent = GimmicUp;
		setting.stage_group.GetGimmicEvent ("Calendar").DownEvent = GimmicUp;
		setting.stage_group.GetGimmicEvent ("HiyokoObj").DownEvent = GimmicUp;
		setting.stage_group.GetGimmicEvent ("Sofa1").DownEvent = GimmicUp;
		setting.stage_group.GetGimmicEvent ("DiningTable").DownEvent = GimmicUp;
		setting.stage_group.GetGimmicEvent ("Consent").DownEvent = GimmicUp;
		setting.stage_group.GetGimmicEvent ("BG2DoorTenkey").DownEvent = GimmicUp;
		setting.stage_group.GetGimmicEvent ("BG3Right").DownEvent = GimmicUp;
		setting.stage_group.GetGimmicEvent ("BG3BathSwitch").DownEvent = GimmicUp;
		setting.stage_group.GetGimmicEvent ("BG3Blind").DownEvent = GimmicUp;
		setting.stage_group.GetGimmicEvent ("BG3Sink").DownEvent = GimmicUp;
		// Carpet and UnderDoor sit among the GimmicUp entries but are bound to their own handlers.
		setting.stage_group.GetGimmicEvent ("Carpet").DownEvent = CarpetTap;
		setting.stage_group.GetGimmicEvent ("UnderDoor").DownEvent = UnderDoorTap;
		setting.stage_group.GetGimmicEvent ("BG3Glass").DownEvent = GimmicUp;
		setting.stage_group.GetGimmicEvent ("EntranceShelf").DownEvent = GimmicUp;
		setting.stage_group.GetGimmicEvent ("BG4DoorTenkey").DownEvent = GimmicUp;
		setting.stage_group.GetGimmicEvent ("EscapeTenkey").DownEvent = GimmicUp;
		setting.stage_group.GetGimmicEvent ("Bath").DownEvent = GimmicUp;
		setting.stage_group.GetGimmicEvent ("Toilet").DownEvent = GimmicUp;
		setting.stage_group.GetGimmicEvent ("Wash").DownEvent = GimmicUp;
		setting.stage_group.GetGimmicEvent ("UnderDesk").DownEvent = GimmicUp;
		setting.stage_group.GetGimmicEvent ("UnderDeskDrawer").DownEvent = GimmicUp;
		setting.stage_group.GetGimmicEvent ("UnderDeskGlass").DownEvent = GimmicUp;
		setting.stage_group.GetGimmicEvent ("Bed").DownEvent = GimmicUp;
		setting.stage_group.GetGimmicEvent ("BG9Shelf").DownEvent = GimmicUp;
		setting.stage_group.GetGimmicEvent ("BG9Closet").DownEvent = GimmicUp;

		// Hands control back to Unity until the next frame, splitting the long run of lookups
		// across frames.
		yield return null;
		
		// Second batch: from here the lookups go to gimmic_group rather than stage_group.
		setting.gimmic_group.GetGimmicEvent ("SofaL").DownEvent = SofaLTap;
		setting.gimmic_group.GetGimmicEvent ("SofaR").DownEvent = SofaRTap;
		// Numbered objects map to numbered handlers one to one: TvBoard0 to TvBoardTap0, up to
		// TvBoard3 to TvBoardTap3. The matching close objects below follow the same numbering.
		setting.gimmic_group.GetGimmicEvent ("TvBoard0").DownEvent = TvBoardTap0;
		setting.gimmic_group.GetGimmicEvent ("TvBoard1").DownEvent = TvBoardTap1;
		setting.gimmic_group.GetGimmicEvent ("TvBoard2").DownEvent = TvBoardTap2;
		setting.gimmic_group.GetGimmicEvent ("TvBoard3").DownEvent = TvBoardTap3;
		setting.gimmic_group.GetGimmicEvent ("TvBoardClose0").DownEvent = TvBoardCloseTap0;
		setting.gimmic_group.GetGimmicEvent ("TvBoardClose1").DownEvent = TvBoardCloseTap1;
		setting.gimmic_group.GetGimmicEvent ("TvBoardClose2").DownEvent = TvBoardCloseTap2;
		setting.gimmic_group.GetGimmicEvent ("TvBoardClose3").DownEvent = TvBoardCloseTap3;
		// TvBoardBluekey has its own handler. The two TvBoardTenkey panels themselves only get
		// GimmicUp, and their numbered buttons below each get a handler per index.
		setting.gimmic_group.GetGimmicEvent ("TvBoardBluekey").DownEvent = TvBoardBluekeyTap;
		setting.gimmic_group.GetGimmicEvent ("TvBoardTenkey1").DownEvent = GimmicUp;
		setting.gimmic_group.GetGimmicEvent ("TvBoardTenkey3").DownEvent = GimmicUp;
		// Each panel's buttons Btn0 to Btn3 go to the matching Tap0 to Tap3 handler for that
		// panel, eight handlers over the two panels.
		setting.gimmic_group.GetGimmicEvent ("TvBoardTenkey1Btn0").DownEvent = TvBoardTenkey1Tap0;
		setting.gimmic_group.GetGimmicEvent ("TvBoardTenkey1Btn1").DownEvent = TvBoardTenkey1Tap1;
		setting.gimmic_group.GetGimmicEvent ("TvBoardTenkey1Btn2").DownEvent = TvBoardTenkey1Tap2;
		setting.gimmic_group.GetGimmicEvent ("TvBoardTenkey1Btn3").DownEvent = TvBoardTenkey1Tap3;
		setting.gimmic_group.GetGimmicEvent ("TvBoardTenkey3Btn0").DownEvent = TvBoardTenkey3Tap0;
		setting.gimmic_group.GetGimmicEvent ("TvBoardTenkey3Btn1").DownEvent = TvBoardTenkey3Tap1;
		setting.gimmic_group.GetGimmicEvent ("TvBoardTenkey3Btn2").DownEvent = TvBoardTenkey3Tap2;
		setting.gimmic_group.GetGimmicEvent ("TvBoardTenkey3Btn3").DownEvent = TvBoardTenkey3Tap3;
		setting.gimmic_group.GetGimmicEvent ("LivingBoxUp").DownEvent = LivingBoxUpTap;
		setting.gimmic_group.GetGimmicEvent ("RimokonUp0").DownEvent = RimokonUpTap0;
		setting.gimmic_group.GetGimmicEvent ("RimokonUp1").DownEvent = RimokonUpTap1;
		setting.gimmic_group.GetGimmicEvent ("RimokonUp2").DownEvent = RimokonUpTap2;
		// This door keypad has three buttons, indexed 0 to 2.
		setting.gimmic_group.GetGimmicEvent ("BG2DoorTenkeyBtn0").DownEvent = BG2DoorTenkeyTap0;
		setting.gimmic_group.GetGimmicEvent ("BG2DoorTenkeyBtn1").DownEvent = BG2DoorTenkeyTap1;
		setting.gimmic_group.GetGimmicEvent ("BG2DoorTenkeyBtn2").DownEvent = BG2DoorTenkeyTap2;
		setting.gimmic_group.GetGimmicEvent ("LivingBoxBlockUp").DownEvent = GimmicUp;
		setting.gimmic_group.GetGimmicEvent ("LivingBoxDriverUp").DownEvent = GimmicUp;
		// FlowerPot is also bound in stage_group above, to GimmicUp. The lookup is per container,
		// so this gimmic_group entry is a separate object and gets FlowerPotTap instead.
		setting.gimmic_group.GetGimmicEvent ("FlowerPot").DownEvent = FlowerPotTap;
		// This keypad's buttons carry letter suffixes T, R, B, L and E rather than indices. Each
		// suffix goes to the handler with the same letter.
		setting.gimmic_group.GetGimmicEvent ("BG1DoorTenkeyBtnT").DownEvent = BG1DoorTenkeyTapT;
		setting.gimmic_group.GetGimmicEvent ("BG1DoorTenkeyBtnR").DownEvent = BG1DoorTenkeyTapR;
		setting.gimmic_group.GetGimmicEvent ("BG1DoorTenkeyBtnB").DownEvent = BG1DoorTenkeyTapB;
		setting.gimmic_group.GetGimmicEvent ("BG1DoorTenkeyBtnL").DownEvent = BG1DoorTenkeyTapL;
		setting.gimmic_group.GetGimmicEvent ("BG1DoorTenkeyBtnE").DownEvent = BG1DoorTenkeyTapE;
		// The object named CalendarUp0 goes to CalendarUpTap, which has no index in its name.
		setting.gimmic_group.GetGimmicEvent ("CalendarUp0").DownEvent = CalendarUpTap;
		setting.gimmic_group.GetGimmicEvent ("ConsentPlug").DownEvent = ConsentPlugTap;
		setting.gimmic_group.GetGimmicEvent ("ConsentSumaho").DownEvent = ConsentSumahoTap;
		setting.gimmic_group.GetGimmicEvent ("ConsentSumahoUp").DownEvent = GimmicUp;
		setting.gimmic_group.GetGimmicEvent ("ConsentHint").DownEvent = GimmicUp;
		// The name Hiyoko_Battery and its handler both keep the underscore.
		setting.gimmic_group.GetGimmicEvent ("Hiyoko_Battery").DownEvent = Hiyoko_BatteryTap;
		
		// Second frame break; the kitchen and bath objects follow.
		yield return null;
		
		// Third batch, still in gimmic_group. The string spellings (Kitichen, Kitcthen) differ
		// between objects and must be kept as they are to match the scene names.
		setting.gimmic_group.GetGimmicEvent ("KitichenTop").DownEvent = GimmicUp;
		setting.gimmic_group.GetGimmicEvent ("KitichenBottom").DownEvent = GimmicUp;
		// The top-right door and its lock have separate handlers, so tapping the lock and tapping
		// the door are handled apart.
		setting.gimmic_group.GetGimmicEvent ("KitcthenTopLeftDoor").DownEvent = KitcthenTopLeftTap;
		setting.gimmic_group.GetGimmicEvent ("KitcthenTopRightDoor").DownEvent = KitcthenTopRightTap;
		setting.gimmic_group.GetGimmicEvent ("KitcthenTopRightLock").DownEvent = KitcthenTopRightLockTap;
		// The four bottom drawers 0 to 3 each pair with a close object of the same index below.
		setting.gimmic_group.GetGimmicEvent ("KitcthenBottom0").DownEvent = KitcthenBottomTap0;
		setting.gimmic_group.GetGimmicEvent ("KitcthenBottom1").DownEvent = KitcthenBottomTap1;
		setting.gimmic_group.GetGimmicEvent ("KitcthenBottom2").DownEvent = KitcthenBottomTap2;
		setting.gimmic_group.GetGimmicEvent ("KitcthenBottom3").DownEvent = KitcthenBottomTap3;
		// The close objects use the prefix K_BottomClose, but the handlers are named
		// KitcthenBottomCloseTap. Only the string has to match the scene.
		setting.gimmic_group.GetGimmicEvent ("K_BottomClose0").DownEvent = KitcthenBottomCloseTap0;
		setting.gimmic_group.GetGimmicEvent ("K_BottomClose1").DownEvent = KitcthenBottomCloseTap1;
		setting.gimmic_group.GetGimmicEvent ("K_BottomClose2").DownEvent = KitcthenBottomCloseTap2;
		setting.gimmic_group.GetGimmicEvent ("K_BottomClose3").DownEvent = KitcthenBottomCloseTap3;
		setting.gimmic_group.GetGimmicEvent ("K_BottomTenkey").DownEvent = GimmicUp;
		// Three dial buttons, indexed 0 to 2, each with its own handler.
		setting.gimmic_group.GetGimmicEvent ("K_DialTenkey0").DownEvent = K_DialTenkeyTap0;
		setting.gimmic_group.GetGimmicEvent ("K_DialTenkey1").DownEvent = K_DialTenkeyTap1;
		setting.gimmic_group.GetGimmicEvent ("K_DialTenkey2").DownEvent = K_DialTenkeyTap2;
		// ReizoukoTop and ReizoukoBottom get handlers. The parent Reizouko, its lock and its
		// keypad panel only get GimmicUp.
		setting.gimmic_group.GetGimmicEvent ("ReizoukoTop").DownEvent = ReizoukoTopTap;
		setting.gimmic_group.GetGimmicEvent ("ReizoukoBottom").DownEvent = ReizoukoBottomTap;
		setting.gimmic_group.GetGimmicEvent ("Reizouko").DownEvent = GimmicUp;
		setting.gimmic_group.GetGimmicEvent ("Reizoukolock").DownEvent = GimmicUp;
		setting.gimmic_group.GetGimmicEvent ("ReizoukoTenkey").DownEvent = GimmicUp;
		// Keypad buttons 0 to 3 map to ReizoukoTenkeyTap0 to ReizoukoTenkeyTap3.
		setting.gimmic_group.GetGimmicEvent ("ReizoukoTenkeyBtn0").DownEvent = ReizoukoTenkeyTap0;
		setting.gimmic_group.GetGimmicEvent ("ReizoukoTenkeyBtn1").DownEvent = ReizoukoTenkeyTap1;
		setting.gimmic_group.GetGimmicEvent ("ReizoukoTenkeyBtn2").DownEvent = ReizoukoTenkeyTap2;
		setting.gimmic_group.GetGimmicEvent ("ReizoukoTenkeyBtn3").DownEvent = ReizoukoTenkeyTap3;
		// BlindUp0 and BlindUp1 map to BlindTap0 and BlindTap1, and BlindDirt has its own handler.
		setting.gimmic_group.GetGimmicEvent ("BlindUp0").DownEvent = BlindTap0;
		setting.gimmic_group.GetGimmicEvent ("BlindUp1").DownEvent = BlindTap1;
		setting.gimmic_group.GetGimmicEvent ("BlindDirt").DownEvent = BlindDirtTap;
		// The string spelling BathSwicht is kept in both the object names and the handler names.
		setting.gimmic_group.GetGimmicEvent ("BathSwichtKey").DownEvent = BathSwichtKeyTap;
		setting.gimmic_group.GetGimmicEvent ("BathSwichtBtn").DownEvent = BathSwichtBtnTap;
		// The objects are named SinkDraw and SinkClose, but the handlers are KitcthenShinkTap and
		// KitcthenShinkCloseTap. There are three of each, indexed 0 to 2.
		setting.gimmic_group.GetGimmicEvent ("SinkDraw0").DownEvent = KitcthenShinkTap0;
		setting.gimmic_group.GetGimmicEvent ("SinkDraw1").DownEvent = KitcthenShinkTap1;
		setting.gimmic_group.GetGimmicEvent ("SinkDraw2").DownEvent = KitcthenShinkTap2;
		setting.gimmic_group.GetGimmicEvent ("SinkClose0").DownEvent = KitcthenShinkCloseTap0;
		setting.gimmic_group.GetGimmicEvent ("SinkClose1").DownEvent = KitcthenShinkCloseTap1;
		setting.gimmic_group.GetGimmicEvent ("SinkClose2").DownEvent = KitcthenShinkCloseTap2;
		setting.gimmic_group.GetGimmicEvent ("SinkTenkey0").DownEvent = GimmicUp;
		setting.gimmic_group.GetGimmicEvent ("SinkTenkey1").DownEvent = GimmicUp;
		// Two four-button keypads: the Top set and the Bottom set each map indices 0 to 3 to their
		// own handlers, eight in all.
		setting.gimmic_group.GetGimmicEvent ("TopShinkTenkey0").DownEvent = TopShinkTenkeyTap0;
		setting.gimmic_group.GetGimmicEvent ("TopShinkTenkey1").DownEvent = TopShinkTenkeyTap1;
		setting.gimmic_group.GetGimmicEvent ("TopShinkTenkey2").DownEvent = TopShinkTenkeyTap2;
		setting.gimmic_group.GetGimmicEvent ("TopShinkTenkey3").DownEvent = TopShinkTenkeyTap3;
		setting.gimmic_group.GetGimmicEvent ("BottomShinkTenkey0").DownEvent = BottomShinkTenkeyTap0;
		setting.gimmic_group.GetGimmicEvent ("BottomShinkTenkey1").DownEvent = BottomShinkTenkeyTap1;
		setting.gimmic_group.GetGimmicEvent ("BottomShinkTenkey2").DownEvent = BottomShinkTenkeyTap2;
		setting.gimmic_group.GetGimmicEvent ("BottomShinkTenkey3").DownEvent = BottomShinkTenkeyTap3;
		
		// Third frame break; the entrance, bath, desk and bedroom objects follow.
		yield return null;
		
		// The string spelling Shlef is part of the object names and must stay as it is.
		setting.gimmic_group.GetGimmicEvent ("EntranceShlefOpen0").DownEvent = EntranceShlefTap0;
		setting.gimmic_group.GetGimmicEvent ("EntranceShlefOpen1").DownEvent = EntranceShlefTap1;
		setting.gimmic_group.GetGimmicEvent ("EntranceShlefClose0").DownEvent = EntranceShlefCloseTap0;
		setting.gimmic_group.GetGimmicEvent ("EntranceShlefClose1").DownEvent = EntranceShlefCloseTap1;
		// Three buttons with suffixes L, C and R.
		setting.gimmic_group.GetGimmicEvent ("BG4DoorTenkeyBtnL").DownEvent = BG4DoorTenkeyTapL;
		setting.gimmic_group.GetGimmicEvent ("BG4DoorTenkeyBtnC").DownEvent = BG4DoorTenkeyTapC;
		setting.gimmic_group.GetGimmicEvent ("BG4DoorTenkeyBtnR").DownEvent = BG4DoorTenkeyTapR;
		// Twelve letter buttons, each bound to the handler ending in the same letter. The letters
		// are not in alphabetical order, so add or remove entries by name rather than by position.
		setting.gimmic_group.GetGimmicEvent ("EscapeTenkeyG").DownEvent = EscapeTenkeyTapG;
		setting.gimmic_group.GetGimmicEvent ("EscapeTenkeyO").DownEvent = EscapeTenkeyTapO;
		setting.gimmic_group.GetGimmicEvent ("EscapeTenkeyL").DownEvent = EscapeTenkeyTapL;
		setting.gimmic_group.GetGimmicEvent ("EscapeTenkeyW").DownEvent = EscapeTenkeyTapW;
		setting.gimmic_group.GetGimmicEvent ("EscapeTenkeyK").DownEvent = EscapeTenkeyTapK;
		setting.gimmic_group.GetGimmicEvent ("EscapeTenkeyD").DownEvent = EscapeTenkeyTapD;
		setting.gimmic_group.GetGimmicEvent ("EscapeTenkeyB").DownEvent = EscapeTenkeyTapB;
		setting.gimmic_group.GetGimmicEvent ("EscapeTenkeyJ").DownEvent = EscapeTenkeyTapJ;
		setting.gimmic_group.GetGimmicEvent ("EscapeTenkeyR").DownEvent = EscapeTenkeyTapR;
		setting.gimmic_group.GetGimmicEvent ("EscapeTenkeyH").DownEvent = EscapeTenkeyTapH;
		setting.gimmic_group.GetGimmicEvent ("EscapeTenkeyT").DownEvent = EscapeTenkeyTapT;
		setting.gimmic_group.GetGimmicEvent ("EscapeTenkeyI").DownEvent = EscapeTenkeyTapI;
		// BathFaucet and WashMirror only get GimmicUp, while WashMirrorUp has its own handler.
		setting.gimmic_group.GetGimmicEvent ("BathFaucet").DownEvent = GimmicUp;
		setting.gimmic_group.GetGimmicEvent ("WashMirror").DownEvent = GimmicUp;
		setting.gimmic_group.GetGimmicEvent ("WashMirrorUp").DownEvent = WashMirrorUpTap;
		setting.gimmic_group.GetGimmicEvent ("ToiletUp0").DownEvent = ToiletUpTap0;
		setting.gimmic_group.GetGimmicEvent ("ToiletUp1").DownEvent = ToiletUpTap1;
		setting.gimmic_group.GetGimmicEvent ("BathCollider").DownEvent = BathColliderTap;
		// UnderPicture is bound to UnderPictureUp. This handler ends in Up rather than Tap, unlike
		// its neighbours.
		setting.gimmic_group.GetGimmicEvent ("UnderPicture").DownEvent = UnderPictureUp;
		setting.gimmic_group.GetGimmicEvent ("UnderPC").DownEvent = GimmicUp;
		// PC has its own handler, while UnderPC and KeyBoard only get GimmicUp.
		setting.gimmic_group.GetGimmicEvent ("PC").DownEvent = PCTap;
		setting.gimmic_group.GetGimmicEvent ("KeyBoard").DownEvent = GimmicUp;
		setting.gimmic_group.GetGimmicEvent ("UnderDeskUp0").DownEvent = UnderDeskTap0;
		setting.gimmic_group.GetGimmicEvent ("UnderDeskUp1").DownEvent = UnderDeskTap1;
		setting.gimmic_group.GetGimmicEvent ("UnderDeskClose0").DownEvent = UnderDeskCloseTap0;
		setting.gimmic_group.GetGimmicEvent ("UnderDeskClose1").DownEvent = UnderDeskCloseTap1;
		setting.gimmic_group.GetGimmicEvent ("UnderDeskTenkey").DownEvent = GimmicUp;
		// Three keys, indexed 0 to 2, each with its own handler.
		setting.gimmic_group.GetGimmicEvent ("HightBarKey0").DownEvent = HightBarKeyTap0;
		setting.gimmic_group.GetGimmicEvent ("HightBarKey1").DownEvent = HightBarKeyTap1;
		setting.gimmic_group.GetGimmicEvent ("HightBarKey2").DownEvent = HightBarKeyTap2;
		setting.gimmic_group.GetGimmicEvent ("PillowUp0").DownEvent = PillowTap0;
		setting.gimmic_group.GetGimmicEvent ("PillowUp1").DownEvent = PillowTap1;
		setting.gimmic_group.GetGimmicEvent ("Clock").DownEvent = GimmicUp;
		// The clock body gets GimmicUp and its three zoom objects get indexed handlers. The hour,
		// minute and OK buttons then each have their own handler.
		setting.gimmic_group.GetGimmicEvent ("ClockUp0").DownEvent = ClockUpTap0;
		setting.gimmic_group.GetGimmicEvent ("ClockUp1").DownEvent = ClockUpTap1;
		setting.gimmic_group.GetGimmicEvent ("ClockUp2").DownEvent = ClockUpTap2;
		setting.gimmic_group.GetGimmicEvent ("HourBtn").DownEvent = ClockHourBtnTap;
		setting.gimmic_group.GetGimmicEvent ("MinuteBtn").DownEvent = ClockMinuteBtnTap;
		setting.gimmic_group.GetGimmicEvent ("ClockOkBtn").DownEvent = ClockOkBtnTap;

		// Fourth frame break; the shelf and closet objects follow.
		yield return null;

		// On BG9Shelf only the pen has its own handler; the book gets GimmicUp.
		setting.gimmic_group.GetGimmicEvent ("BG9ShelfBook").DownEvent = GimmicUp;
		setting.gimmic_group.GetGimmicEvent ("BG9ShelfPen").DownEvent = BG9ShelfPenTap;
		setting.gimmic_group.GetGimmicEvent ("BG9ClosetTop").DownEvent = GimmicUp;
		setting.gimmic_group.GetGimmicEvent ("BG9ClosetBotttom").DownEvent = GimmicUp;
		setting.gimmic_group.GetGimmicEvent ("ClosetTopTenkey").DownEvent = GimmicUp;
		// Drawers 0 to 3 and close objects 0 to 3 map index for index to ClosetBottomTap and
		// ClosetBottomCloseTap.
		setting.gimmic_group.GetGimmicEvent ("ClosetBottomUp0").DownEvent = ClosetBottomTap0;
		setting.gimmic_group.GetGimmicEvent ("ClosetBottomUp1").DownEvent = ClosetBottomTap1;
		setting.gimmic_group.GetGimmicEvent ("ClosetBottomUp2").DownEvent = ClosetBottomTap2;
		setting.gimmic_group.GetGimmicEvent ("ClosetBottomUp3").DownEvent = ClosetBottomTap3;
		setting.gimmic_group.GetGimmicEvent ("ClosetBottomClose0").DownEvent = ClosetBottomCloseTap0;
		setting.gimmic_group.GetGimmicEvent ("ClosetBottomClose1").DownEvent = ClosetBottomCloseTap1;
		setting.gimmic_group.GetGimmicEvent ("ClosetBottomClose2").DownEvent = ClosetBottomCloseTap2;
		setting.gimmic_group.GetGimmicEvent ("ClosetBottomClose3").DownEvent = ClosetBottomCloseTap3;
		setting.gimmic_group.GetGimmicEvent ("ClosetBottomYellowKey").DownEvent = ClosetBottomYellowKeyTap;
		setting.gimmic_group.GetGimmicEvent ("ClosetBottomTenkey2").DownEvent = GimmicUp;
		setting.gimmic_group.GetGimmicEvent ("ClosetBottomTenkey3").DownEvent = GimmicUp;
		// The left and right button rows each map indices 0 to 3 to their own set of handlers,
		// eight handlers in all.
		setting.gimmic_group.GetGimmicEvent ("ClosetBottom_L_Btn0").DownEvent = ClosetBottom_L_Tap0;
		setting.gimmic_group.GetGimmicEvent ("ClosetBottom_L_Btn1").DownEvent = ClosetBottom_L_Tap1;
		setting.gimmic_group.GetGimmicEvent ("ClosetBottom_L_Btn2").DownEvent = ClosetBottom_L_Tap2;
		setting.gimmic_group.GetGimmicEvent ("ClosetBottom_L_Btn3").DownEvent = ClosetBottom_L_Tap3;
		setting.gimmic_group.GetGimmicEvent ("ClosetBottom_R_Btn0").DownEvent = ClosetBottom_R_Tap0;
		setting.gimmic_group.GetGimmicEvent ("ClosetBottom_R_Btn1").DownEvent = ClosetBottom_R_Tap1;
		setting.gimmic_group.GetGimmicEvent ("ClosetBottom_R_Btn2").DownEvent = ClosetBottom_R_Tap2;
		setting.gimmic_group.GetGimmicEvent ("ClosetBottom_R_Btn3").DownEvent = ClosetBottom_R_Tap3;
		// ClosetTopTenkey is also bound at the start of this batch, to the same GimmicUp handler.
		setting.gimmic_group.GetGimmicEvent ("ClosetTopTenkey").DownEvent = GimmicUp;
		// The four top-closet buttons, indexed 0 to 3.
		setting.gimmic_group.GetGimmicEvent ("ClosetTopBtn0").DownEvent = ClosetTopBtnTap0;
		setting.gimmic_group.GetGimmicEvent ("ClosetTopBtn1").DownEvent = ClosetTopBtnTap1;
		setting.gimmic_group.GetGimmicEvent ("ClosetTopBtn2").DownEvent = ClosetTopBtnTap2;
		setting.gimmic_group.GetGimmicEvent ("ClosetTopBtn3").DownEvent = ClosetTopBtnTap3;


		// Fifth frame break; the item pick-up objects follow.
		yield return null;

		// Item pick-ups: each Item name goes to a handler ending in Get. Most are looked up in
		// gimmic_group, and the few exceptions are noted below.
		setting.gimmic_group.GetGimmicEvent ("ItemBlock0").DownEvent = ItemBlockGet0;
		setting.gimmic_group.GetGimmicEvent ("ItemBlock1").DownEvent = ItemBlockGet1;
		setting.gimmic_group.GetGimmicEvent ("ItemBlock2").DownEvent = ItemBlockGet2;
		setting.gimmic_group.GetGimmicEvent ("ItemSmapho").DownEvent = ItemSmaphoGet;
		setting.gimmic_group.GetGimmicEvent ("ItemSumahoCase").DownEvent = ItemSumahoCaseGet;
		setting.gimmic_group.GetGimmicEvent ("ItemPencilSin").DownEvent = ItemPencilSinGet;
		// ItemBattery0 is looked up in stage_group, while ItemBattery1 on the next line is looked
		// up in gimmic_group. The two batteries live in different containers.
		setting.stage_group.GetGimmicEvent ("ItemBattery0").DownEvent = ItemBatteryGet0;
		setting.gimmic_group.GetGimmicEvent ("ItemBattery1").DownEvent = ItemBatteryGet1;
		setting.gimmic_group.GetGimmicEvent ("ItemSpray").DownEvent = ItemSprayGet;
		setting.gimmic_group.GetGimmicEvent ("ItemScop").DownEvent = ItemScopGet;
		setting.gimmic_group.GetGimmicEvent ("ItemWashBottole").DownEvent = ItemWashBottoleGet;
		setting.gimmic_group.GetGimmicEvent ("ItemKichenBottle").DownEvent = ItemKichenBottleGet;
		setting.gimmic_group.GetGimmicEvent ("ItemIcecream").DownEvent = ItemIcecreamGet;
		setting.gimmic_group.GetGimmicEvent ("ItemGraykey").DownEvent = ItemGraykeyGet;
		setting.gimmic_group.GetGimmicEvent ("ItemSpoon").DownEvent = ItemSpoonGet;
		setting.gimmic_group.GetGimmicEvent ("ItemCharger").DownEvent = ItemChargerGet;
		setting.gimmic_group.GetGimmicEvent ("ItemGlass").DownEvent = ItemGlassGet;
		setting.gimmic_group.GetGimmicEvent ("ItemBathBom").DownEvent = ItemBathBomGet;
		setting.gimmic_group.GetGimmicEvent ("ItemRedKey").DownEvent = ItemRedKeyGet;
		setting.gimmic_group.GetGimmicEvent ("ItemRroller").DownEvent = ItemRrollerGet;
		setting.gimmic_group.GetGimmicEvent ("ItemBlueKey").DownEvent = ItemBlueKeyGet;
		setting.gimmic_group.GetGimmicEvent ("ItemShark").DownEvent = ItemSharkGet;
		setting.gimmic_group.GetGimmicEvent ("ItemIronBall").DownEvent = ItemIronBallGet;
		setting.gimmic_group.GetGimmicEvent ("ItemSlingshot").DownEvent = ItemSlingshotGet;
		// ItemGomRoller is also found in stage_group, not gimmic_group.
		setting.stage_group.GetGimmicEvent ("ItemGomRoller").DownEvent = ItemGomRollerGet;
		// ItemGom is found in gimmic_item_group. Moving any of these three objects to another
		// container means changing which group the lookup uses.
		setting.gimmic_item_group.GetGimmicEvent ("ItemGom").DownEvent = ItemGomGet;
		setting.gimmic_group.GetGimmicEvent ("ItemShelfPen").DownEvent = ItemShelfPenGet;
		setting.gimmic_group.GetGimmicEvent ("ItemNote").DownEvent = ItemNoteGet;
		setting.gimmic_group.GetGimmicEvent ("ItemYellowKey").DownEvent = ItemYellowKeyGet;
		setting.gimmic_group.GetGimmicEvent ("ItemUSB").DownEvent = ItemUSBGet;
		setting.gimmic_group.GetGimmicEvent ("ItemSheet").DownEvent = ItemSheetGet;

		// Sixth frame break; the gimmic_item_group objects follow.
		yield return null;


		// Last binding batch, all in gimmic_item_group. Paired objects such as Smapho0 and Smapho1
		// share one handler, so that handler cannot tell the pair apart from the binding alone.
		setting.gimmic_item_group.GetGimmicEvent ("Smapho0").DownEvent = SmaphoTap;
		setting.gimmic_item_group.GetGimmicEvent ("Smapho1").DownEvent = SmaphoTap;
		setting.gimmic_item_group.GetGimmicEvent ("SmaphoCase0").DownEvent = SmaphoCaseTap;
		setting.gimmic_item_group.GetGimmicEvent ("SmaphoCase1").DownEvent = SmaphoCaseTap;
		setting.gimmic_item_group.GetGimmicEvent ("SmaphoSet0").DownEvent = SmaphoSetTap;
		setting.gimmic_item_group.GetGimmicEvent ("SmaphoSet1").DownEvent = SmaphoSetTap;
		// The string WathBottle is spelled this way in both the object name and the handler name.
		setting.gimmic_item_group.GetGimmicEvent ("Spray").DownEvent = SprayTap;
		setting.gimmic_item_group.GetGimmicEvent ("WathBottle").DownEvent = WathBottleTap;
		// IcecreamTap0 and IcecreamTap1 are separate handlers, as are BathBomTap0 and BathBomTap1,
		// unlike the shared Smapho handlers above.
		setting.gimmic_item_group.GetGimmicEvent ("Icecream0").DownEvent = IcecreamTap0;
		setting.gimmic_item_group.GetGimmicEvent ("Icecream1").DownEvent = IcecreamTap1;
		setting.gimmic_item_group.GetGimmicEvent ("IceContents").DownEvent = IceContentsTap;
		setting.gimmic_item_group.GetGimmicEvent ("Charger").DownEvent = ChargerTap;
		setting.gimmic_item_group.GetGimmicEvent ("BathBom0").DownEvent = BathBomTap0;
		setting.gimmic_item_group.GetGimmicEvent ("BathBom1").DownEvent = BathBomTap1;
		setting.gimmic_item_group.GetGimmicEvent ("Shark").DownEvent = SharkTap;
		setting.gimmic_item_group.GetGimmicEvent ("SharkOpener").DownEvent = SharkOpenerTap;
		setting.gimmic_item_group.GetGimmicEvent ("PictureBottle0").DownEvent = PictureBottleTap0;
		setting.gimmic_item_group.GetGimmicEvent ("PictureBottle1").DownEvent = PictureBottleTap1;
		setting.gimmic_item_group.GetGimmicEvent ("Photo0").DownEvent = PhotoTap0;
		// Slingshot, Gom, Slingshot_Gom and Slingshot_Ball each get their own handler.
		setting.gimmic_item_group.GetGimmicEvent ("Slingshot").DownEvent = SlingshotTap;
		setting.gimmic_item_group.GetGimmicEvent ("Gom").DownEvent = GomTap;
		setting.gimmic_item_group.GetGimmicEvent ("Slingshot_Gom").DownEvent = Slingshot_GomTap;
		setting.gimmic_item_group.GetGimmicEvent ("Slingshot_Ball").DownEvent = Slingshot_BallTap;
		// PenSin and Pen go to handlers prefixed Item even though they are in gimmic_item_group.
		// Note0 goes to NoteWriting, which has no Tap suffix.
		setting.gimmic_item_group.GetGimmicEvent ("PenSin").DownEvent = ItemPenSinTap;
		setting.gimmic_item_group.GetGimmicEvent ("Pen").DownEvent = ItemPenTap;
		setting.gimmic_item_group.GetGimmicEvent ("Note0").DownEvent = NoteWriting;

		// Seventh frame break, after all handlers are bound and before the save file is touched.
		yield return null;
		
		// Drops the first four characters of the loaded level's name. For example, a level named
		// "xxxxRoom" gives StageName "Room". A name shorter than four characters makes Substring
		// throw, so the lines after this one never run. A name of exactly four characters gives an
		// empty StageName.
		setting.StageName = Application.loadedLevelName.Substring(4);
		// Per-stage file path. With StageName "Room" this becomes persistentDataPath +
		// "/SerializeData_Room.xml", so each stage keeps its own file. An empty StageName would
		// give "/SerializeData_.xml".
		serializeDataPath = Application.persistentDataPath + "/SerializeData_" + setting.StageName + ".xml";
		
		// File.Exists returns false not only when the file is absent but also when the path is
		// invalid or the caller lacks permission. Any of these cases leads to the Save branch.
		if( !System.IO.File.Exists( serializeDataPath )  )
		{
			// Taken when no file was found at serializeDataPath. Load is not called on this run.
			Save();
		}
		else {
			// Taken only when a file exists at serializeDataPath. Because this runs after all the
			// bindings above, every handler is already attached when the saved state is read.
			Load();
		}
		
		// Eighth and last frame break, between Save or Load and the fade.
		yield return null;

		// FeadOut runs as its own coroutine, and _Start ends right after starting it. The fade
		// begins only after Save or Load has returned.
		StartCoroutine( FeadOut() );

	}

}
