// What every stage scene holds (the template stages, GameFirst and GameLatter): the game manager,
// rooms BG0 ... BG9, the close-up and item view groups, both toolbars, the menu, the fade, the
// tagged blockers, input and the cameras. NGUI objects sit on layer 5 behind the game world.
using System.Linq;
using UnityEngine;
using static Host.Build;

namespace Host
{
	/// <summary>
	/// Handles to the parts of a built stage, filled by Stage and read by the scene builders.
	/// Rectangle is the clear panel, which starts inactive.
	/// </summary>
	public class Skeleton
	{
		public GM_Base Gm;
		public GameObject[] Rooms;
		public GameObject Views;
		public GameObject ItemViews;
		public GameObject Ui;
		public GameObject Rectangle;
		public NGUIManager Manager;
		public InputEventTrigger Input;
	}

	public static partial class Scenes
	{
		/// <summary>
		/// The tap mask set on the input trigger leaves this layer out.
		/// </summary>
		const int UiLayer = 5;

		/// <summary>
		/// Builds the shared skeleton, with T as the game manager component added to GameManager.
		/// The Set calls at the end need every object they name to exist, so they come last.
		/// </summary>
		static Skeleton Stage<T>() where T : GM_Base, new()
		{
			var s = new Skeleton();
			Common();
			var uiCamera = Add<Camera>("UI Camera");
			uiCamera.gameObject.tag = "NGUICamera";
			uiCamera.transform.localPosition = new Vector3(0, 0, -10);
			s.Gm = Obj("GameManager", tag: "GameManager").AddComponent<T>();
			s.Gm.setting = new Setting();

			var stage = Obj("StageGroup", tag: "StageGroup");
			stage.AddComponent<StageGroup>();
			// BG0 sits at 0 and BGi at 10i + 10 for i ≥ 1, giving BG1 at 20, BG2 at 30 and BG9 at
			// 100. Each room is tagged with its own name.
			s.Rooms = Enumerable.Range(0, 10).Select(i => Obj("BG" + i, stage, i == 0 ? 0 : 10 * i + 10, 0, "BG" + i)).ToArray();
			foreach (var room in s.Rooms) room.AddComponent<ObjGroup>();
			s.Views = Obj("GimmicGroup", null, 0, 0, "GimmicGroup");
			// Close-ups at z -1 and item views at -2 lie in front of the rooms at 0.
			s.Views.transform.localPosition = new Vector3(0, 0, -1);
			s.Views.AddComponent<GimmicGroup>();
			s.ItemViews = Obj("GimmicItemGroup", null, 0, 0, "GimmicItemGroup");
			s.ItemViews.transform.localPosition = new Vector3(0, 0, -2);
			s.ItemViews.AddComponent<GimmicItemGroup>();

			// One empty object per blocker tag. GameFirst and GameLatter later give them colliders
			// and depths through Blockers.
			foreach (var tag in new[] { "ActionCollider", "FeadCollider", "GimmicUpCollider", "GimmicItemUpCollider", "TextCollider", "MenuCollider", "HintCollider" })
				Obj(tag, tag: tag);
			s.Input = Obj("Input", tag: "Input").AddComponent<InputEventTrigger>();
			// ~(1 << 5) sets every bit except bit 5, so objects on layer 5 are left out of the tap
			// mask.
			s.Input.taplayers = ~(1 << UiLayer);
			Resources.Register("TouchBase", Obj("TouchBase"));
			Add<SavetoSaver>("SavetoSaver");

			s.Ui = Obj("UI Root");
			s.Ui.transform.localPosition = new Vector3(0, 0, 1);
			var m = s.Manager = s.Ui.AddComponent<NGUIManager>();
			var fead = Obj("Fead", s.Ui);
			var feadBG = Sprite("FeadBG", fead);
			feadBG.gameObject.tag = "FeadBG";

			var top = Obj("Toolbar_T", s.Ui, 0, 4.5f, "Toolbar_T");
			top.AddComponent<UIAnchor>();
			var toolT = top.AddComponent<NGUI_Toolbar_T>();
			toolT.UseItemBox = new UISprite[6];
			toolT.ItemBox = new UISprite[6];
			for (int i = 0; i < 6; i++)
			{
				string box = "ItemBox" + i;
				// Six item boxes run from x -2.5 to 2.5 in steps of 1. box is declared inside the
				// loop, so each button passes its own name, ItemBox0 to ItemBox5.
				toolT.UseItemBox[i] = Button(box, top, () => m.UseItem(box), i - 2.5f, 0).AddComponent<UISprite>();
				toolT.ItemBox[i] = Sprite("Item" + i, toolT.UseItemBox[i].gameObject, string.Empty);
				// Each box's item sprite starts hidden.
				toolT.ItemBox[i].enabled = false;
			}
			toolT.MenuBtn = Button("MenuBtn", top, m.MenuDisp, 2.5f, 0.4f);
			toolT.BtnHint = Button("BtnHint", top, m.HintDisp, -2.5f, 0.4f);
			var hint = Obj("Hint", s.Ui, active: false);
			Set(toolT, "BtnHintClose", Button("BtnHintClose", hint, m.HintUnDisp));
			Set(toolT, "HintCollider", GameObject.FindGameObjectWithTag("HintCollider"));
			Set(toolT, "hintview", Add<AdWebViewHint>("HintView", top, 0, -0.5f));

			var info = Obj("Info", s.Ui, tag: "Info").AddComponent<NGUI_Info>();
			var menu = Obj("Menu", info.gameObject, active: false);
			Set(info, "Menu", menu);
			Set(toolT, "MenuCloseBtn", Button("MenuCloseBtn", menu, m.MenuUnDisp));
			Button("BtnReport", menu, m.BtnReportPush);
			Button("BtnAsobi", menu, m.BtnAsobiPush);
			Button("BtnLine", menu, m.BtnLinePush);
			Button("BtnReview", menu, m.ReviewPush);
			Button("BtnHome", menu, m.SceneHome);
			Button("BtnSelect", menu, m.SceneSelect);
			Button("BtnRetry", menu, m.SceneRetry);
			Button("BtnNext", menu, m.SceneNext);

			var bottom = Obj("Toolbar_B", s.Ui, 0, -4.5f, "Toolbar_B");
			bottom.AddComponent<UIAnchor>();
			var toolB = bottom.AddComponent<NGUI_Toolbar_B>();
			Set(toolB, "info", info);
			toolB.LeftBtn = Button("LeftBtn", bottom, () => m.StageArrow("LeftBtn"), -2, 0);
			toolB.RightBtn = Button("RightBtn", bottom, () => m.StageArrow("RightBtn"), 2, 0);
			toolB.UpBtn = Button("UpBtn", bottom, () => m.StageArrow("UpBtn"), 0, 0.4f, false);
			toolB.BottomBtn = Button("BottomBtn", bottom, () => m.StageArrow("BottomBtn"), 0, -0.4f, false);
			toolB.UpCloseBtn = Button("UpCloseBtn", bottom, m.GimmicUnDisp, 0, 0, false);
			toolB.UpItemCloseBtn = Button("UpItemCloseBtn", bottom, m.GimmicItemUnDisp, 0, 0, false);
			toolB.PlaceName = Add<UI2DSprite>("PlaceName", bottom);
			toolB.PlaceNameSprite = Enumerable.Range(0, 10).Select(i => Sprite("place_" + i)).ToArray();

			var rectangle = s.Rectangle = Obj("Rectangle", s.Ui, active: false);
			Button("RectangleClose", rectangle, m.RectangleUnDisp);
			Button("MoreApp", rectangle, m.MoreAppBtnPush);
			Button("ClearBtn", rectangle, m.ClearBtnPush);

			Set(m, "info", info);
			Set(m, "toolT", toolT);
			Set(m, "toolB", toolB);
			Set(m, "Rectangle", rectangle);
			Set(m, "Fead", feadBG.gameObject);
			Set(m, "FeadBG", feadBG);
			Set(m, "HintObj", hint);
			return s;
		}

		/// <summary>Puts every NGUI object on the UI layer, which taps on the game world pass by.</summary>
		static void UiLayerFor(GameObject ui)
		{
			ui.layer = UiLayer;
			// Recurses depth-first over the children present at call time. Objects added under the
			// UI root afterwards keep their own layer, so callers run this last.
			foreach (Transform child in ui.transform) UiLayerFor(child.gameObject);
		}
	}
}
