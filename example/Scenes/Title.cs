// The Title scene: the title script's film strips, buttons, reset confirmation and loading screen.
using UnityEngine;
using static Host.Build;

namespace Host
{
	public static partial class Scenes
	{
		static void Title()
		{
			Common();
			var root = Obj("Title");
			var title = root.AddComponent<Title>();
			var efect = root.AddComponent<TitleEfect>();
			// Each film row name gets a pair of objects, suffixed 0 and 1, one given -160 and the
			// other 160, handed to TitleEfect under that row name.
			foreach (var row in new[] { "FilmT", "FilmC", "FilmB" })
			{
				Set(efect, row, new[] { Obj(row + "0", root, -160), Obj(row + "1", root, 160) });
			}
			// The reset confirmation panel starts inactive and holds the Yes and No buttons made
			// next.
			var reset = Obj("Reset", root, active: false);
			// Each action calls the push handler and then the release handler, so one activation
			// runs both steps.
			var yes = Button("Yes", reset, () => { title.YesPush(); title.YesRelese(); }, -1, -1).AddComponent<UI2DSprite>();
			var no = Button("No", reset, () => { title.NoPush(); title.NoRelese(); }, 1, -1).AddComponent<UI2DSprite>();
			// Only the Continue button is kept on Title; the NewGame button is not stored.
			title.Continue = Button("Continue", root, title.GoStageSelect, 0, -2);
			Button("NewGame", root, title.GoStage, 0, -3);
			title.Reset = reset;
			title.YesBtn = yes;
			title.NoBtn = no;
			// btn_on sits at index 0 and btn_off at index 1.
			title.BtnSprite = new[] { Sprite("btn_on"), Sprite("btn_off") };
			title.YesText = new[] { Label("YesText0", yes.gameObject), Label("YesText1", yes.gameObject) };
			title.NoText = new[] { Label("NoText0", no.gameObject), Label("NoText1", no.gameObject) };
			title.Loading = Label("Loading", root);
			title.LoadingText = Label("LoadingText", root);
			title.RectangleFrame = Add<UI2DSprite>("RectangleFrame", root);
			title.RectangleFrame.enabled = false;
			Set(title, "FeadOutBG", Sprite("FeadOutBG", root));
			Set(title, "actpackage", Add<ActPackage>("ActPackage"));
			Set(title, "adescapebaner", Add<AdEscapeBaner>("AdEscapeBaner"));
		}
	}
}
