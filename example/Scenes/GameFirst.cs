// The first half (GameFirst, GM_First): rooms BG0 ... BG9, the close-ups each room object opens,
// the item views named after item sprites, and GM_First's Item, Near and Far filled from them.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using static Host.Build;

namespace Host
{
	public static partial class Scenes
	{
		/// <summary>
		/// One entry per room: the room name, a colon, then the objects placed in it, separated by
		/// spaces. BG8 has no entry in the first half.
		/// </summary>
		static readonly string[] FirstRooms =
		{
			"BG0: Sofa0 Telescope FlowerPot Tv TvBoard Rimokon LivingBox livingBox~",
			"BG1: BG1DoorTenkey GoBtn4! Calendar HiyokoObj Sofa1 ItemBattery0",
			"BG2: DiningTable Consent BG2DoorTenkey GoBtn3!",
			"BG3: BG3Right BG3BathSwitch BG3Blind BG3Sink BG3Glass Carpet! UnderDoor! GoBtn6! BG3BG ReizoukoLock",
			"BG4: EntranceShelf BG4DoorTenkey GoBtn5! EscapeTenkey",
			"BG5: Bath Toilet Wash -SteamObj BG5bg~",
			"BG6: UnderDesk UnderDeskDrawer ItemGomRoller _GoBtn3",
			"BG7: Bed UnderDeskGlass",
			"BG9: BG9Shelf BG9Closet",
		};

		/// <summary>
		/// One entry per close-up: its name, then after &lt; the objects that open it, then after :
		/// what it shows. There may be several openers, as Sofa0 and Sofa1 both open SofaUp. An
		/// opener may itself sit in another close-up, so close-ups chain: TvBoard opens TvBoardUp,
		/// whose TvBoardTenkey1 opens TvBoardTenkey1Up. A close-up may share its opener's name, as
		/// LivingBoxBlockUp does. The + joins are for line length only, and each joined part needs
		/// its leading space or two names would fuse into one word.
		/// </summary>
		static readonly string[] FirstViews =
		{
			"SofaUp < Sofa0 Sofa1: SofaL SofaR SofaUp#2~ ItemBlock0~!",
			"TelescopeUp < Telescope: ItemBlock2",
			"FlowerPotUp < FlowerPot: FlowerPot! FlowerPotHole~ ItemBlock1 ItemGraykey~!",
			"TvUp < Tv: TvUp0 TvUp1* TvRimokon~",
			"TvBoardUp < TvBoard: TvBoardClose0! TvBoardClose1! TvBoardClose2 TvBoardClose3! TvBoardBluekey@TvBoardClose0 TvBoardTenkey1@TvBoardClose1 TvBoardTenkey3@TvBoardClose3"
				+ " -TvBoardUp0( TvBoard0 ) -TvBoardUp1( TvBoard1 ItemShark ) -TvBoardUp2( TvBoard2 ItemSumahoCase ) -TvBoardUp3( TvBoard3 ItemRroller )",
			"TvBoardTenkey1Up < TvBoardTenkey1: TvBoardTenkey1Btn#4 TvBoardTenkey1Num#4",
			"TvBoardTenkey3Up < TvBoardTenkey3: TvBoardTenkey3Btn#4 TvBoardTenkey3Num#4",
			"RimokonUp < Rimokon: RimokonUp0 -RimokonUp1( RimokonUp2~=LivingRoom_UP_TVcontroler_03 )",
			"LivingBoxUp < LivingBox: LivingBoxUp=LivingRoom_UP_BOX_00 LivingBoxUpRenderer~=LivingRoom_UP_BOX_01 LivingBoxBlockUp! LivingBoxDriverUp! ItemPencilSin~!",
			"LivingBoxBlockUp < LivingBoxBlockUp: LivingBoxBlockHole",
			"LivingBoxDriverUp < LivingBoxDriverUp: LivingBoxDriverScrew",
			"BG1DoorTenkeyUp < BG1DoorTenkey: BG1DoorTenkeyBtnT BG1DoorTenkeyBtnR BG1DoorTenkeyBtnB BG1DoorTenkeyBtnL BG1DoorTenkeyBtnE BG1DoorEnterBtn BG1DoorEnterSprite#2~",
			"CalendarUp < Calendar: CalendarUp0 -CalendarUpObj1",
			"HiyokoObjUp < HiyokoObj: Hiyoko_Battery~",
			"DiningTableUp < DiningTable: ItemSmapho ItemBattery1",
			"ConsentUp < Consent: ConsentPlug~ ConsentSumaho~! ConsentSumahoUp! ConsentHint!",
			"ConsentHintUp < ConsentHint: ConsentHintPicture",
			"ConsentSumahoUp < ConsentSumahoUp: ConsentSumahoScreen",
			"BG2DoorTenkeyUp < BG2DoorTenkey: BG2DoorTenkeyBtn#3 BG2DoorTenkeyNum#3",
			"BG3RightUp < BG3Right: Reizouko KitichenTop KitichenBottom",
			"ReizoukoUp < Reizouko: ReizoukoTop~! ReizoukoBottom~! Reizoukolock ReizoukoLockSign#3 ItemKichenBottle~! ItemIcecream~!",
			"ReizoukolockUp < Reizoukolock: ReizoukoTenkey",
			"ReizoukoTenkeyUp < ReizoukoTenkey: ReizoukoTenkeyBtn#4 ReizoukoTenkeyNum#4",
			"KitichenTopUp < KitichenTop: KitcthenTopLeftDoor~ KitcthenTopRightDoor~! KitcthenTopRightLock@KitcthenTopRightDoor ItemSpray~! ItemSpoon~!",
			"KitichenBottomUp < KitichenBottom: K_BottomClose#4 K_BottomTenkey@K_BottomClose1"
				+ " -KitcthenBottomUp0( KitcthenBottom0 ItemScop ) -KitcthenBottomUp1( KitcthenBottom1 ItemBathBom ) -KitcthenBottomUp2( KitcthenBottom2 ItemNote ) -KitcthenBottomUp3( KitcthenBottom3 ItemYellowKey )",
			"K_BottomTenkeyUp < K_BottomTenkey: K_DialTenkey#3",
			"BlindUp < BG3Blind: BlindUp0 -BlindUp1( BlindDirt )",
			"BG3BathSwitchUp < BG3BathSwitch: BathSwichtKey -BathSwichtBtn BathSwichtBtnPush~",
			"BG3SinkUp < BG3Sink: SinkClose#3 SinkTenkey0@SinkClose0 SinkTenkey1@SinkClose1 -KitcthenShinkUp0( SinkDraw0 ItemUSB ) -KitcthenShinkUp1( SinkDraw1 ItemIronBall ) -KitcthenShinkUp2( SinkDraw2 ItemWashBottole )",
			"BG3SinkTenkeyUp0 < SinkTenkey0: TopShinkTenkey#4 TopSinkTenkeyNG~",
			"BG3SinkTenkeyUp1 < SinkTenkey1: BottomShinkTenkey#4 BottomSinkTenkeyNG~",
			"BG3GlassUp < BG3Glass: BG3GlassPicture",
			"EntranceShelfUp < EntranceShelf: EntranceShlefClose#2 -EntranceShlefOpen0( ItemGlass ) -EntranceShlefOpen1( ItemCharger )",
			"BG4DoorTenkeyUp < BG4DoorTenkey: BG4DoorTenkeyBtnL BG4DoorTenkeyBtnC BG4DoorTenkeyBtnR BG4DoorNG~",
			"EscapeTenkeyUp < EscapeTenkey: EscapeTenkeyG EscapeTenkeyO EscapeTenkeyL EscapeTenkeyW EscapeTenkeyK EscapeTenkeyD EscapeTenkeyB EscapeTenkeyJ EscapeTenkeyR EscapeTenkeyH EscapeTenkeyT EscapeTenkeyI EscapeTenkeyNG~",
			"BathUp < Bath: BathFaucet BathCollider! BathAdditive^ BathAdditive1^ BathAdditive2^ RedBom~ ItemBlueKey^!",
			"BathFaucetUp < BathFaucet: BathFaucetUp=BathRoom_UP_Faucet_01",
			"ToiletUp < Toilet: ToiletUp0 -ToiletUp1( ItemRedKey )",
			"WashUp < Wash: WashMirror",
			"WashMirrorUp < WashMirror: WashMirrorUp WashMirror0~",
			"UnderDeskUp < UnderDesk: UnderPicture UnderPC",
			"UnderPictureUp < UnderPicture: UnderPictureBilliards",
			"UnderPCUp < UnderPC: PC PCDisplay* KeyBoard",
			"UnderKeyBoardUp < KeyBoard: UnderKeyBoardKeys",
			"UnderDeskDrawerUp < UnderDeskDrawer: UnderDeskClose#2 UnderDeskTenkey@UnderDeskClose1 -UnderDeskUp0( ItemSheet ) -UnderDeskUp1( UnderDeskInside )",
			"UnderDeskTenkeyUp < UnderDeskTenkey: HightBarKey#3",
			"UnderDeskGlassUp < UnderDeskGlass: UnderDeskGlassPicture",
			"BedUp < Bed: Clock PillowUp0 -PillowUp1",
			"ClockUp < Clock: ClockUp0 -ClockUp1( ClockUp2~=UnderRoom_UP_ClockBattery_01 ) -ClockUp3( HourBtn MinuteBtn ClockOkBtn ClockNum#4 ) -ClockOk -ClockError",
			"BG9ShelfUp < BG9Shelf: BG9ShelfBook BG9ShelfPen ItemShelfPen~! -BG9Slingshot#2 BG9SlingshotBall",
			"BG9ShelfBookUp < BG9ShelfBook: BG9ShelfBookPage",
			"BG9ClosetUp < BG9Closet: BG9ClosetTop BG9ClosetBotttom",
			"BG9ClosetTopUp < BG9ClosetTop: ClosetTopTenkey",
			"BG9ClosetTopUpTenkeyUp < ClosetTopTenkey: ClosetTopBtn#4 ClosetTopNum#4",
			"BG9ClosetBottomUp < BG9ClosetBotttom: ClosetBottomClose#4 ClosetBottomYellowKey@ClosetBottomClose0 ClosetBottomTenkey2@ClosetBottomClose2 ClosetBottomTenkey3@ClosetBottomClose3"
				+ " -ClosetBottomUp0( ItemSlingshot ) -ClosetBottomUp1 -ClosetBottomUp2 -ClosetBottomUp3",
			"BG9ClosetBottomTenkeyUp2 < ClosetBottomTenkey2: ClosetBottom_L_Btn#4 ClosetBottom_L_Num#4",
			"BG9ClosetBottomTenkeyUp3 < ClosetBottomTenkey3: ClosetBottom_R_Btn#4 ClosetBottom_R_Num#4",
		};

		/// <summary>
		/// Item views, keyed by the item sprite name, each followed by the objects the view holds.
		/// For example, LivingRoom_item_Rroller_01 shows only ItemGom.
		/// </summary>
		static readonly string[] FirstItemViews =
		{
			"item_SmartPhone: Smapho0 -Smapho1",
			"item_PhoneCase: SmaphoCase0 -SmaphoCase1",
			"item_CaseSet: SmaphoSet0 -SmaphoSet1",
			"Kitchen_item_Spray_01: Spray",
			"Kitchen_item_WashBottle_01: WathBottle",
			"Kitchen_item_Icecream_01: Icecream0 -Icecream1 -Icecream2( IceContents )",
			"Eentrance_item_Charger_01: Charger",
			"Kitchen_item_BathBom_01: BathBom0 -BathBom1",
			"LivingRoom_item_SharkObje_01: Shark",
			"LivingRoom_item_SharkOpener_01: SharkOpener",
			"Kitchen_item_Bottle_01: PictureBottle0 -PictureBottle1",
			"Kitchen_item_Photo_01: Photo0 -Photo1",
			"UnderRoom_item_Slingshot_01: Slingshot",
			"UnderRoom_item_Gom_01: Gom",
			"UnderRoom_item_Slingshot_02: Slingshot_Gom",
			"UnderRoom_item_Slingshot_03: Slingshot_Ball",
			"item_Pencil_SIN: PenSin",
			"UnderRoom_item_Pencil_01: Pen",
			"Kitchen_item_Note_01: Note0 -Note1",
			"LivingRoom_item_Rroller_01: ItemGom~!",
		};

		/// <summary>
		/// Item sprites whose views hold nothing. GameFirst appends a colon to each, giving the
		/// same "name:" form as an item view with an empty list.
		/// </summary>
		static readonly string[] FirstPlainItems =
		{
			"item_3block_Red", "item_3block_Blue", "item_3block_Yellow", "item_3block_Red_Blue", "item_3block_Red_Yellow",
			"item_3block_Blue_Yellow", "item_3block_Fin", "item_SmarttPhone-Charger", "item_Battery_01", "item_Battery_02",
			"Kitchen_item_Spray_02", "Kitchen_item_Shovel_01", "Kitchen_item_Icecream_02", "LivingRoom_item_GrayKey_01",
			"Kitchen_item_Spoon_01", "Entrance_item_Glass_01", "BathRoom_item_RedKey", "BathRoom_item_BlueKey_01",
			"UnderRoom_item_IronBall_01", "UnderRoom_item_Slingshot_04", "Kitchen_item_YellowKey_01", "UnderRoom_item_USB_01",
			"UnderRoom_item_Sheet_01",
		};

		/// <summary>
		/// Space-separated names prefix0 through prefix(count-1). Numbered("ClockNum_", 3) gives
		/// "ClockNum_0 ClockNum_1 ClockNum_2", and a count of 0 gives an empty string.
		/// </summary>
		static string Numbered(string prefix, int count)
		{
			return string.Join(" ", Enumerable.Range(0, count).Select(i => prefix + i));
		}

		/// <summary>
		/// Builds the stage skeleton with a GM_First, lays out rooms, close-ups and item views,
		/// then fills GM_First's object sets from the laid-out names. The Fill calls come before
		/// the animation wiring, because it reads gm.nearobj and gm.itemobj. UiLayerFor runs last
		/// so the labels and frame added under the UI root also land on the UI layer.
		/// </summary>
		static void GameFirst()
		{
			var s = Stage<GM_First>();
			// Stage<GM_First> adds the manager component as GM_First, so this cast holds.
			var gm = (GM_First)s.Gm;
			// The plain items follow the item views with contents, as "name:" entries.
			var layout = new Layout(s, FirstRooms, FirstViews, FirstItemViews.Concat(FirstPlainItems.Select(n => n + ":")).ToArray());
			// Each pair links a name to a differently spelled laid-out object, such as
			// ItemPencilSIN to ItemPencilSin from LivingBoxUp.
			var items = new Dictionary<string, string>
			{
				{ "ItemPencilSIN", "ItemPencilSin" }, { "item_Smapho", "Smapho" }, { "item_SmaphoCase", "SmaphoCase" },
				{ "item_SmaphoSet", "SmaphoSet" }, { "itemBathBom", "BathBom" }, { "itemPictureBottle", "PictureBottle" },
				{ "itemPhoto", "Photo" }, { "itemNoteObj", "Note" }, { "IcecreamContents", "IceContents" },
			};
			// Same pairing for the near set, for example ReizoukoLock to ReizoukoLockSign and
			// KitcthenTopDoorLeft to KitcthenTopLeftDoor.
			var near = new Dictionary<string, string>
			{
				{ "ReizoukoLock", "ReizoukoLockSign" }, { "ReizoukoTenkeyObj", "ReizoukoTenkey" },
				{ "KitcthenTopDoorLeft", "KitcthenTopLeftDoor" }, { "KitcthenTopDoorRight", "KitcthenTopRightDoor" },
				{ "KitcthenTopDoorLock", "KitcthenTopRightLock" }, { "TopSinkTenkeyBtn", "TopShinkTenkey" },
				{ "BottomSinkTenkeyBtn", "BottomShinkTenkey" },
			};
			// Each value is a space-separated list. It holds either laid-out objects
			// (CalendarUpObj lists CalendarUp0 and CalendarUpObj1) or sprite names
			// (LivingBoxSprite lists eight box sprites).
			var lists = new Dictionary<string, string>
			{
				{ "CalendarUpObj", "CalendarUp0 CalendarUpObj1" },
				{ "WashMirror", "WashMirror0 WashMirrorUp" },
				{ "item_Icecream", "Icecream0 Icecream1 Icecream2" },
				{ "BG1DoorTenkeyBtn", "BG1DoorTenkeyBtnT BG1DoorTenkeyBtnR BG1DoorTenkeyBtnB BG1DoorTenkeyBtnL BG1DoorTenkeyBtnE" },
				{ "BG4DoorTenkeyBtn", "BG4DoorTenkeyBtnL BG4DoorTenkeyBtnC BG4DoorTenkeyBtnR" },
				{ "EscapeTenkeyBtn", "EscapeTenkeyG EscapeTenkeyO EscapeTenkeyL EscapeTenkeyW EscapeTenkeyK EscapeTenkeyD EscapeTenkeyB EscapeTenkeyJ EscapeTenkeyR EscapeTenkeyH EscapeTenkeyT EscapeTenkeyI" },
				{ "ClockBtn", "HourBtn MinuteBtn ClockOkBtn" },
				{ "LivingBoxSprite", "LivingRoom_UP_BOX_01_Red LivingRoom_UP_BOX_01_RedBlue LivingRoom_UP_BOX_01_Blue LivingRoom_UP_BOX_01_BlueYellow LivingRoom_UP_BOX_01_Yellow LivingRoom_UP_BOX_01_RedYellow LivingRoom_UP_BOX_02 LivingRoom_UP_BOX_03" },
				{ "RimokonBattery", "LivingRoom_UP_TVcontroler_04 LivingRoom_UP_TVcontroler_05 LivingRoom_UP_TVcontroler_06" },
				{ "ClockBattery", "UnderRoom_UP_ClockBattery_02 UnderRoom_UP_ClockBattery_03" },
				{ "BathFaucetSprite", "BathRoom_UP_Faucet_01 BathRoom_UP_Faucet_02" },
				{ "BathAdditiveSprite", "BathRoom_UP_Additive_01 BathRoom_UP_Additive_02" },
				{ "BG3BGSprite", "Kitchen_BG_02 Kitchen_BG_03" },
			};
			// Each tenkey and clock digit key gets ten sprite names, key_0 to key_9, for example
			// ClockRedSprite_0 … ClockRedSprite_9. They are added before any Fill reads the
			// dictionary.
			foreach (var digits in new[] { "TvBoardTenkey1Sprite", "TvBoardTenkey3Sprite", "BG2DoorTenkeySprite", "ReizoukoTenkeySprite", "ClockRedSprite", "ClockBlueSprite", "ClosetTopTenkeySprite", "ClosetBottom_L_TenkeySprite", "ClosetBottom_R_TenkeySprite" })
				lists[digits] = Numbered(digits + "_", 10);
			// The same lists dictionary goes to all three Fill calls.
			gm.itemobj = layout.Fill<Item>(items, lists);
			gm.nearobj = layout.Fill<Near>(near, lists);
			gm.farobj = layout.Fill<Far>(new Dictionary<string, string> { { "TV", "Tv" } }, lists);
			// Toolbar_T is found by the tag Stage gave it. The loading labels and the frame are
			// new children of the UI root.
			gm.ui = new UI { Toolbar_T = GameObject.FindGameObjectWithTag("Toolbar_T"), Loading = Label("Loading", s.Ui), LoadingText = Label("LoadingText", s.Ui), RectangleFrame = Add<UI2DSprite>("RectangleFrame", s.Ui) };
			gm.ui.RectangleFrame.enabled = false;

			// The slingshot ball and the falling pen each get a half-second clip ending in
			// AnimationEnd, and their scripts are handed this GM_First.
			Animated(gm.nearobj.BG9SlingshotBall.gameObject).AddComponent<BallAnimation>().gm = gm;
			Animated(gm.itemobj.ItemShelfPen.gameObject).AddComponent<PenFallAnimation>().gm = gm;
			// The gray key gets an Animation with no clip.
			gm.itemobj.ItemGraykey.gameObject.AddComponent<Animation>();
			// Blockers looks up the tagged objects that Stage created, so it runs after Stage.
			Blockers(s);
			UiLayerFor(s.Ui);
		}

		/// <summary>A placeholder clip of half a second whose event is AnimationEnd, played when the code asks.</summary>
		static GameObject Animated(GameObject g)
		{
			var animation = g.AddComponent<Animation>();
			animation.clip = Clip(0.5f, "AnimationEnd");
			animation.playAutomatically = false;
			return g;
		}

		/// <summary>
		/// The tagged blockers cover the screen while they are active: the up-view blockers lie
		/// between the rooms, the close-ups and the item views; the others before everything.
		/// </summary>
		static void Blockers(Skeleton s)
		{
			// Each tagged object gets a 20 × 20 Collider2D and a depth. GimmicUpCollider at z -0.5
			// sits between the rooms at 0 and the close-up group at -1. GimmicItemUpCollider at
			// -1.5 sits between the close-ups and the item views at -2. The rest sit at -5, in
			// front of all of them.
			foreach (var tag in new[] { "ActionCollider", "FeadCollider", "GimmicUpCollider", "GimmicItemUpCollider", "TextCollider", "MenuCollider", "HintCollider" })
			{
				// Stage creates exactly one object for each of these tags, and this finds it.
				var g = GameObject.FindGameObjectWithTag(tag);
				g.AddComponent<Collider2D>().size = new Vector2(20, 20);
				g.transform.localPosition = new Vector3(0, 0, tag == "GimmicUpCollider" ? -0.5f : tag == "GimmicItemUpCollider" ? -1.5f : -5);
			}
		}
	}
}
