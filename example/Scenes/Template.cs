// The studio's template stage, built for any scene "st" + number: the stage skeleton with GM_Base
// itself, the chapter cut-in, tutorial, movie cards, clear panel and the small components.
using UnityEngine;
using static Host.Build;

namespace Host
{
	public static partial class Scenes
	{
		/// <summary>
		/// A clip of the given length with the named events. With no names, params supplies an
		/// empty events array.
		/// </summary>
		static AnimationClip Clip(float length, params string[] events)
		{
			return new AnimationClip { length = length, events = events };
		}

		/// <summary>NGUI_Cutin's chapter titles: only st1 ... st11 have a cut-in.</summary>
		const int ChapterTitles = 11;

		/// <summary>
		/// Builds the numbered stages: the shared skeleton with plain GM_Base, then the extra UI
		/// and popups these scenes use. UiLayerFor comes last so every object under the UI root
		/// joins the UI layer. MoviePopUp, BtnChange and BtnEnable are not under it, so they keep
		/// their layer and stay inside the tap mask.
		/// </summary>
		static void Template()
		{
			var s = Stage<GM_Base>();
			var gm = s.Gm;
			var ui = s.Ui;
			Button("StairsBtn", ui, () => gm.StartCoroutine(gm.StairsAnime()), 0, 2);
			Button("AllClearBtn", ui, () => gm.StartCoroutine(gm.AllClearFead()), 0, 2.5f);

			// The scene name minus its first two characters is the stage number. "st7" gives 7 and
			// gets a cut-in; "st12" gives 12 and does not.
			if (int.Parse(Application.loadedLevelName.Substring(2)) <= ChapterTitles)
			{
				var cutin = Obj("Cutin", ui);
				var cutinScript = cutin.AddComponent<NGUI_Cutin>();
				Set(cutinScript, "Cutin", cutin);
				Set(cutinScript, "Label", Label("CutinLabel", cutin));
				Set(cutinScript, "Collider", Sprite("CutinSprite", cutin));
				Obj("CutinCollider", tag: "CutinCollider");
			}
			Set(Obj("StageNo", ui).AddComponent<NoChange>(), "Nums", Label("StageNoLabel", ui));

			var tuto = Obj("Tutorial", ui);
			var tutorial = tuto.AddComponent<NGUITutorial>();
			Set(tutorial, "Tuto", tuto);
			// Only the first tutorial page starts active.
			Set(tutorial, "BG", new[] { Obj("TutoPage0", tuto), Obj("TutoPage1", tuto, active: false), Obj("TutoPage2", tuto, active: false) });
			Set(tutorial, "RightBtn", Button("TutoRight", tuto, () => tutorial.ArrowBtnPush("RightBtn")));
			Set(tutorial, "LeftBtn", Button("TutoLeft", tuto, () => tutorial.ArrowBtnPush("LeftBtn")));
			Button("TutoClose", tuto, tutorial.Close);

			var movie = Obj("MoviePopUp", null, 0, 0);
			// z -3 puts the movie popup in front of the item views at -2.
			movie.transform.localPosition = new Vector3(0, 0, -3);
			var popup = movie.AddComponent<MoviePopUp>();
			popup.MoviePopUpObj = movie;
			popup.MovieAllCollider = Obj("MovieAllCollider", movie);
			// The popup-wide collider and the card colliders start disabled. The picture colliders
			// start enabled.
			popup.MovieAllCollider.AddComponent<Collider>().enabled = false;
			popup.CardSprite = new tk2dSprite[3];
			popup.PictureObj = new GameObject[3];
			for (int i = 0; i < 3; i++)
			{
				// Cards sit at x -1, 0 and 1 on y 2, each showing movie_card_lock. Pictures sit at
				// x -1.5, 0 and 1.5 on y -1.
				popup.CardSprite[i] = Add<tk2dSprite>("card_" + (i + 1), movie, i - 1, 2);
				popup.CardSprite[i].SetSprite("movie_card_lock");
				popup.CardSprite[i].gameObject.AddComponent<Collider>().enabled = false;
				popup.PictureObj[i] = Obj("picture_" + (i + 1), movie, i * 1.5f - 1.5f, -1);
				popup.PictureObj[i].AddComponent<Collider>();
			}
			popup.PictureUpObj = Obj("PictureUp", movie, active: false);
			Button("PictureUpClose", popup.PictureUpObj, popup.PictureUpOff);
			popup.PicturePopUpObj = Obj("PicturePopUp", movie, active: false);
			Button("PicturePopUpClose", popup.PicturePopUpObj, popup.PicturePopUpOff);
			Button("PicturePopUpOpen", movie, popup.PicturePopUpOn, 0, 3);
			Button("MovieClose", movie, popup.MoviePopUpOff, 2, 3);
			Button("CardGet", movie, popup.CardGetAction, -2, 3);
			popup.PictureCamera = Add<Camera>("PictureCamera");
			popup.PictureCamera.transform.localPosition = new Vector3(0, 0, -10);
			popup.PicturePopUpCamera = Add<Camera>("PicturePopUpCamera");
			popup.MovieBtn = Add<tk2dSprite>("MovieBtn", ui);
			Button("MovieOpen", ui, popup.MoviePopUpOn, 0, 3);

			var rectangle = s.Rectangle;
			var stamp = Obj("ClearStamp", rectangle);
			// The stamp's half-second clip fires PlayCameraQuake. The frame's 0.3-second clip has
			// no events and waits to be played, and ClearStampAnime is handed that frame
			// animation.
			stamp.AddComponent<Animation>().clip = Clip(0.5f, "PlayCameraQuake");
			var frame = Obj("RectangleFrame", rectangle).AddComponent<Animation>();
			frame.clip = Clip(0.3f);
			frame.playAutomatically = false;
			Set(stamp.AddComponent<ClearStampAnime>(), "Rectangle", frame);
			var door = Obj("Door", rectangle);
			// A one-second door clip that ends in DoorAnimeEnd.
			door.AddComponent<Animation>().clip = Clip(1, "DoorAnimeEnd");
			door.AddComponent<DoorClear>();

			var change = Obj("BtnChange", null, -1.5f, -3);
			// The button starts on btn_up, the same sprite stored as its up state.
			change.AddComponent<SpriteRenderer>().sprite = Sprite("btn_up");
			change.AddComponent<Collider2D>();
			var changer = change.AddComponent<BtnChange>();
			Set(changer, "down", Sprite("btn_down"));
			Set(changer, "up", Sprite("btn_up"));
			var enable = Obj("BtnEnable", null, 1.5f, -3);
			enable.AddComponent<Collider2D>();
			var highlight = Add<SpriteRenderer>("BtnEnableLight", enable);
			// The highlight starts hidden.
			highlight.enabled = false;
			var enabler = enable.AddComponent<BtnEnable>();
			Set(enabler, "btn", highlight);
			Set(enabler, "num", Add<SpriteRenderer>("BtnEnableNum", enable));
			Set(Add<BtnPos>("BtnPos"), "Btn", change);
			Add<DestroyMyself>("DestroyMyself");
			var text = Add<NGUI_Text>("NGUI_Text", ui);
			Button("LineText", ui, () => Debug.Log(text.Line(0)));
			Add<TestSave>("TestSave");
			Button("TapEffect", ui, s.Input.TapEffect);
			UiLayerFor(ui);
		}
	}
}
