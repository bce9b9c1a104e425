// The StageSelect and Result scenes.
using System.Linq;
using UnityEngine;
using static Host.Build;

namespace Host
{
	public static partial class Scenes
	{
		/// <summary>
		/// Builds the stage select screen. StageSelect's fields are set by name, then 25 stage
		/// buttons are laid out three by three in pages of nine.
		/// </summary>
		static void StageSelect()
		{
			Common();
			var root = Obj("StageSelect");
			var select = root.AddComponent<StageSelect>();
			var fead = Obj("Fead", root);
			Set(select, "Fead", fead);
			Set(select, "FeadOutBG", Sprite("FeadOutBG", fead));
			Set(select, "Toolbar_B", Add<UIAnchor>("Toolbar_B", root));
			Set(select, "StCollection", Enumerable.Range(0, 5).Select(i => Add<UI2DSprite>("Collection" + i, root)).ToArray());
			Set(select, "CollectionSprite", Sprite("collection_get"));
			var groups = Enumerable.Range(0, 3).Select(i => Obj("StageGroup" + i, root)).ToArray();
			Set(select, "StageGroup", groups);
			for (int i = 1; i <= 25; i++)
			{
				string name = "st" + i;
				// Stage i goes to page (i-1)/9, column (i-1)%3-1 and row 2-(i-1)%9/3. So st14
				// lands on page 1 at (0, 1), and page 2 holds only st19 to st25. name is declared
				// inside the loop, so each lambda selects its own stage.
				var stage = Button(name, groups[(i - 1) / 9], () => select.SelectSecene(name), (i - 1) % 3 - 1, 2 - (i - 1) % 9 / 3);
				// Every stage button starts unclickable and grey. Only st1 to st20 get
				// MyStageSelect.
				stage.GetComponent<Collider2D>().enabled = false;
				stage.AddComponent<UI2DSprite>().color = new Color(0.5f, 0.5f, 0.5f, 1);
				if (i <= 20) stage.AddComponent<MyStageSelect>();
				Add<UI2DSprite>("lock" + i, stage);
			}
			Set(select, "RightBtn", Button("RightBtn", root, () => select.ArrowBtnPush("RightBtn"), 2, -3));
			Set(select, "LeftBtn", Button("LeftBtn", root, () => select.ArrowBtnPush("LeftBtn"), -2, -3, false));
		}

		static void Result()
		{
			Common();
			var root = Obj("Result");
			var result = root.AddComponent<Result>();
			var fead = Obj("Fead", root);
			Set(result, "Fead", fead);
			Set(result, "FeadOutBG", Sprite("FeadOutBG", fead));
			var home = Button("HomeBtn", root, result.SceneChange, 0, -3);
			Set(result, "HomeBtn", home.AddComponent<UISprite>());
			Set(result, "ReviewObj", Button("Review", root, result.ReviewPush, -1, 0));
			Set(result, "NotReviewObj", Button("NotReview", root, result.NotReviewPush, 1, 0));
			// Report and Tweet call Result's methods directly and are kept in no field.
			Button("Report", root, result.ReportPush, -1, -2);
			Button("Tweet", root, result.BtnTweetPush, 1, -2);
		}
	}
}
