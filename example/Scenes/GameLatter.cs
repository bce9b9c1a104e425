// The second half (GameLatter, GM_Latter): the same rooms with their doors open, the close-ups
// each room object opens, the phone slider and telescope view that are dragged, and GM_Latter's
// LatterItem, LatterNear, LatterFar and LatterUI filled from them.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using static Host.Build;

namespace Host
{
	public static partial class Scenes
	{
		/// <summary>
		/// Rooms for the second half. Here BG8 holds Bed and BG8Bed, and BG7 keeps only
		/// UnderDeskGlass.
		/// </summary>
		static readonly string[] LatterRooms =
		{
			"BG0: Sofa0 Telescope FlowerPot Tv TvBoard Rimokon LivingBox BG0bg",
			"BG1: Calendar HiyokoObj Sofa1 GoBtn4",
			"BG2: DiningTable Consent GoBtn3",
			"BG3: BG3Right BG3BathSwitch BG3Blind BG3Sink BG3Glass GoBtn6",
			"BG4: EntranceShelf EscapeTenkey GoBtn5",
			"BG5: Bath Toilet Wash",
			"BG6: UnderDesk UnderDeskDrawer _GoBtn3",
			"BG7: UnderDeskGlass",
			"BG8: Bed BG8Bed",
			"BG9: BG9Shelf BG9Closet",
		};

		/// <summary>
		/// Same entry form as FirstViews: name, openers after &lt;, contents after :. Chains work
		/// the same way: Telescope1, shown in TelescopeUp, opens TelescopeViewUp, where the dragged
		/// telescope view is added.
		/// </summary>
		static readonly string[] LatterViews =
		{
			"SofaUp < Sofa0 Sofa1: SofaL SofaR SofaUp#2~",
			"TelescopeUp < Telescope: TelescopeUp0( Telescope0 ) -TelescopeUp1( Telescope1 )",
			"TelescopeViewUp < Telescope1: TelescopeViewFrame",
			"FlowerPotUp < FlowerPot: FlowerPotHole",
			"TvUp < Tv: TvUp0",
			"TvBoardUp < TvBoard: TvBoardClose#4 -TvBoardUp0( TvBoard0 ) -TvBoardUp1( TvBoard1 ) -TvBoardUp2( TvBoard2 ) -TvBoardUp3( TvBoard3 )",
			"RimokonUp < Rimokon: RimokonUp0 -RimokonUp1( RimokonUp2~ )",
			"LivingBoxUp < LivingBox: LivingBoxUp0! -LivingBoxUp1!( ItemHiyoko1!=LivingRoom_UP_BOX_Hiyoko_00 ) LivingBoxBlockUp LivingBoxDriverUp",
			"LivingBoxBlockUp < LivingBoxBlockUp: LivingBoxBlockHole",
			"LivingBoxDriverUp < LivingBoxDriverUp: BoxDriver BoxDriverHole#2~",
			"CalendarUp < Calendar: CalendarSheet",
			"HiyokoObjUp < HiyokoObj: Hiyoko_L Hiyoko_R Hiyoko_Battery~ -Hiyoko_Fin",
			"DiningTableUp < DiningTable: DiningTablePlate",
			"ConsentUp < Consent: ConsentSumahoUp ConsentHint",
			"ConsentHintUp < ConsentHint: ConsentHintPicture",
			"ConsentSumahoUp < ConsentSumahoUp: SumahoText^",
			"BG3RightUp < BG3Right: Reizouko KitichenTop KitichenBottom",
			"ReizoukoUp < Reizouko: ReizoukoTop~ ReizoukoBottom~",
			"KitichenTopUp < KitichenTop: KitcthenTopLeftDoor~ KitcthenTopRightDoor~",
			"KitichenBottomUp < KitichenBottom: K_BottomClose#4 -KitcthenBottomUp0( KitcthenBottom0 ) -KitcthenBottomUp1( KitcthenBottom1 ) -KitcthenBottomUp2( KitcthenBottom2 ) -KitcthenBottomUp3( KitcthenBottom3 )",
			"BlindUp < BG3Blind: BlindUp0 -BlindUp1",
			"BG3BathSwitchUp < BG3BathSwitch: BathSwichtBtn",
			"BG3SinkUp < BG3Sink: SinkClose#3 -KitcthenShinkUp0( SinkDraw0 ) -KitcthenShinkUp1( SinkDraw1 ) -KitcthenShinkUp2( SinkDraw2 )",
			"BG3GlassUp < BG3Glass: BG3GlassPicture",
			"EntranceShelfUp < EntranceShelf: EntranceShlefClose#2 -EntranceShlefOpen#2",
			"EscapeTenkeyUp < EscapeTenkey: EscapeTenkeyG EscapeTenkeyO EscapeTenkeyL EscapeTenkeyW EscapeTenkeyK EscapeTenkeyD EscapeTenkeyB EscapeTenkeyJ EscapeTenkeyR EscapeTenkeyH EscapeTenkeyT EscapeTenkeyI EscapeTenkeyNG~"
				+ " EntranceDoor~=Entrance_UP_Door_01 EntranceDoor1~^",
			"BathUp < Bath: BathFaucet",
			"BathFaucetUp < BathFaucet: BathFaucetWater",
			"ToiletUp < Toilet: ToiletUp0 -ToiletUp1",
			"WashUp < Wash: WashMirror",
			"WashMirrorUp < WashMirror: WashMirrorClean",
			"UnderDeskUp < UnderDesk: UnderPicture UnderPC",
			"UnderPictureUp < UnderPicture: UnderPictureBilliards",
			"UnderPCUp < UnderPC: KeyBoard",
			"UnderKeyBoardUp < KeyBoard: UnderKeyBoardKeys",
			"UnderDeskDrawerUp < UnderDeskDrawer: UnderDeskClose#2 UnderDeskTenkey@UnderDeskClose1 -UnderDeskUp0 -UnderDeskUp1( ItemHiyoko0 )",
			"UnderDeskTenkeyUp < UnderDeskTenkey: HightBarKey#3",
			"UnderDeskGlassUp < UnderDeskGlass: UnderDeskGlassPicture",
			"BedUp < Bed: Clock PillowUp0 -PillowUp1",
			"ClockUp < Clock: -ClockUp0 -ClockUp1! ClockUp2( ItemBattery )",
			"BG9ShelfUp < BG9Shelf: BG9ShelfBook",
			"BG9ShelfBookUp < BG9ShelfBook: BG9ShelfBookPage",
			"BG9ClosetUp < BG9Closet: BG9ClosetTop BG9ClosetBotttom",
			"BG9ClosetTopUp < BG9ClosetTop: ClosetTopClose ClosetTopTenkey@ClosetTopClose -ClosetTopUp( ItemLens )",
			"BG9ClosetTopUpTenkeyUp < ClosetTopTenkey: ClosetTopBtn#4 ClosetTopNum#4",
			"BG9ClosetBottomUp < BG9ClosetBotttom: ClosetBottomClose#4 ClosetBottomTenkey2@ClosetBottomClose2 -ClosetBottomUp0 -ClosetBottomUp1 -ClosetBottomUp2( ItemDriver ) -ClosetBottomUp3",
			"BG9ClosetBottomTenkeyUp2 < ClosetBottomTenkey2: ClosetBottom_L_Btn#4 ClosetBottom_L_Num#4",
		};

		/// <summary>
		/// These are already in "name:" form with no contents, so Layout gets them as they are,
		/// without the colon step used in the first half.
		/// </summary>
		static readonly string[] LatterItemViews =
		{
			"LivingRoom_item_Hiyoko_01:", "LivingRoom_item_Hiyoko_02:", "item_Battery_01:", "item_Battery_02:",
			"UnderRoom_item_Driver_01:", "UnderRoom_item_Telescope:",
		};

		/// <summary>
		/// Builds the second-half stage the same way as GameFirst. It then adds the two dragged
		/// objects that have no layout entry: the phone slider and the telescope view.
		/// </summary>
		static void GameLatter()
		{
			var s = Stage<GM_Latter>();
			var gm = (GM_Latter)s.Gm;
			var layout = new Layout(s, LatterRooms, LatterViews, LatterItemViews);
			// Only the two closet tenkeys get digit lists here, ten names each from Numbered.
			// EntranceDoorSpritre is a key used exactly as spelled.
			var lists = new Dictionary<string, string>
			{
				{ "HiyokoObjSprite", "LivingRoom_Hiyoko_L LivingRoom_Hiyoko_R LivingRoom_Hiyoko_Fin" },
				{ "EntranceDoorSpritre", "Entrance_UP_Door_02 Entrance_UP_Door_03" },
				{ "EscapeTenkeyBtn", "EscapeTenkeyG EscapeTenkeyO EscapeTenkeyL EscapeTenkeyW EscapeTenkeyK EscapeTenkeyD EscapeTenkeyB EscapeTenkeyJ EscapeTenkeyR EscapeTenkeyH EscapeTenkeyT EscapeTenkeyI" },
				{ "ClosetTopTenkeySprite", Numbered("ClosetTopTenkeySprite_", 10) },
				{ "ClosetBottom_L_TenkeySprite", Numbered("ClosetBottom_L_TenkeySprite_", 10) },
			};
			// The item and far sets get no pairs. Only the near set pairs the two kitchen doors
			// with their differently spelled laid-out names.
			gm.itemobj = layout.Fill<LatterItem>(new Dictionary<string, string>(), lists);
			gm.nearobj = layout.Fill<LatterNear>(new Dictionary<string, string> { { "KitcthenTopDoorLeft", "KitcthenTopLeftDoor" }, { "KitcthenTopDoorRight", "KitcthenTopRightDoor" } }, lists);
			gm.farobj = layout.Fill<LatterFar>(new Dictionary<string, string>(), lists);
			gm.ui = new LatterUI { Toolbar_T = GameObject.FindGameObjectWithTag("Toolbar_T") };

			// The slider goes under the ConsentSumahoUp close-up, looked up in Layout.Views, at
			// (0, -3). Its default-size Collider2D lets a tap or drag find it as touchable.
			var slider = Add<SumahoMove>("SumahoSlider", layout.Views["ConsentSumahoUp"], 0, -3);
			slider.gameObject.AddComponent<Collider2D>();
			slider.gm = gm;
			// SumahoText is laid out in ConsentSumahoUp, so this lookup finds it.
			slider.SumahoText = layout.Find("SumahoText").GetComponent<SpriteRenderer>();
			var view = Add<TelescopeViewMove>("TelescopeView", layout.Views["TelescopeViewUp"], 0, 0);
			// Overrides the placement to z -0.01, slightly nearer the camera than objects at its
			// parent's depth. The 3 × 3 collider gives a drag room to start on it.
			view.transform.localPosition = new Vector3(0, 0, -0.01f);
			view.gameObject.AddComponent<Collider2D>().size = new Vector2(3, 3);
			Blockers(s);
			UiLayerFor(s.Ui);
		}
	}
}
