/*
 * Drives stage scenes through a scripted Session and checks what they show, log, play and save.
 * Each test boots a scene, advances time or clicks objects with Do, then inspects objects with Obj
 * and Get and the text that Do returns, which collects lines such as "ad:", "post:", "sound:",
 * "scene:" and "open:". Key=value strings given to the Session constructor set the configuration
 * each case starts from. Each using block gives a case its own Session, so state from one case is
 * not carried into the next.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class TemplateTests
	{
		/// <summary>
		/// Escapes the part so characters such as a dot are matched literally, then counts the
		/// non-overlapping matches.
		/// </summary>
		static int Count(string text, string part)
		{
			return Regex.Matches(text, Regex.Escape(part)).Count;
		}

		[Fact]
		public void StageClearDarkensLogsShowsTheAdAndPanelAndAllClearReachesResult()
		{
			using (var s = new Session())
			{
				s.Boot("st3").Do("wait 3");
				var output = s.Do("click StairsBtn", "wait 0.75");
				// At 0.75 s after the click the darkening fade is still partway, so alpha must lie
				// between 0.3 and 0.4 and not at either end.
				Assert.InRange(s.Get<UISprite>("FeadBG").color.a, 0.3f, 0.4f);
				// The clear log is not sent until the fade has finished.
				Assert.DoesNotContain("post:", output);
				output = s.Do("wait 1.5");
				output += s.Do("wait 1");
				// Carriage returns are removed so the expected "\n" ending matches on either
				// line-ending style.
				Assert.Contains("post: http://localhost:8080/log.php clearstage=3\n", output.Replace("\r", ""));
				Assert.Contains("ad: RectangleShow クリア", output);
				Assert.True(s.Obj("Rectangle").activeSelf);
				Assert.False(s.Obj("FeadBG").activeSelf);
				Assert.Contains("sound: レクタングル判子", output);
				Assert.Contains("scene: Result", s.Do("click AllClearBtn", "wait 0.6"));
			}
			// With ads switched off, clearing the stage hides the lower banner and never shows the
			// rectangle ad.
			using (var s = new Session("adenable=adoff"))
			{
				var output = s.Boot("st3").Do("wait 3", "click StairsBtn", "wait 2");
				Assert.Contains("ad: BannerHide 下段バナー", output);
				Assert.DoesNotContain("RectangleShow", output);
			}
		}

		[Fact]
		public void CutinShowsTheChapterFadesOpensInputAndRemovesItself()
		{
			using (var s = new Session())
			{
				s.Boot("st3").Do("wait 1");
				Assert.Equal("第三章", s.Get<UILabel>("CutinLabel").text);
				Assert.Equal("3", s.Get<UILabel>("StageNoLabel").text);
				// The private "init" flag is read through Session.Field, because input stays
				// closed while the chapter cut-in is playing.
				Assert.False((bool)Session.Field(s.Get<InputEventTrigger>("Input"), "init"));
				// By 2.2 s in total the cut-in has finished, input is open, and both cut-in
				// objects have destroyed themselves.
				var output = s.Do("wait 1.2");
				Assert.True((bool)Session.Field(s.Get<InputEventTrigger>("Input"), "init"));
				Assert.Null(s.Obj("Cutin"));
				Assert.Null(s.Obj("CutinCollider"));
				Assert.DoesNotContain("no receiver", output);
			}
			using (var s = new Session())
			{
				// Repeats the check at a two-digit stage number so the label shows "12" and no
				// exception is logged.
				var output = s.Boot("st12").Do("wait 2.5");
				Assert.DoesNotContain("exception", output);
				Assert.Null(s.Obj("Cutin"));
				Assert.Equal("12", s.Get<UILabel>("StageNoLabel").text);
			}
		}

		[Fact]
		public void TutorialPagesWrapBothWaysAndCloses()
		{
			using (var s = new Session())
			{
				// Page 0 is shown first, so one step left wraps to the last page: 0 → 2.
				s.Boot("st1").Do("wait 0.1", "click TutoLeft");
				Assert.Equal(new[] { false, false, true }, new[] { 0, 1, 2 }.Select(i => s.Obj("TutoPage" + i).activeSelf));
				// Two steps right go 2 → 0 → 1, so wrapping works in this direction too.
				s.Do("click TutoRight", "click TutoRight");
				Assert.Equal(new[] { false, true, false }, new[] { 0, 1, 2 }.Select(i => s.Obj("TutoPage" + i).activeSelf));
				s.Do("click TutoClose");
				Assert.False(s.Obj("Tutorial").activeSelf);
			}
		}

		[Fact]
		public void EarnedCardsUnlockAndCardGetShowsTheNewest()
		{
			// Starts with card 1 already earned and a get count of 1, so only card 1 is unlocked.
			using (var s = new Session("Card1=1", "CardGetCnt=1"))
			{
				s.Boot("st1").Do("wait 0.1");
				Assert.False(s.Obj("MoviePopUp").activeSelf);
				Assert.Equal("movie_card_1", s.Get<tk2dSprite>("card_1").spriteName);
				Assert.True(s.Get<Collider>("card_1").enabled);
				Assert.False(s.Get<Collider>("card_2").enabled);

				// Touching a picture opens both enlargement views and turns off that picture's
				// collider so it can't be touched again.
				s.Do("click MovieOpen", "touch picture_3", "wait 0.1");
				Assert.True(s.Obj("PictureUp").activeSelf && s.Obj("PicturePopUp").activeSelf);
				Assert.False(s.Get<Collider>("picture_3").enabled);
				s.Do("click PictureUpClose", "click PicturePopUpClose");
				// Closing both views hides the touched picture as well.
				Assert.False(s.Obj("PictureUp").activeSelf || s.Obj("PicturePopUp").activeSelf || s.Obj("picture_3").activeSelf);

				// CardGet unlocks the next card, 2, shows only its picture, and saves Card2 as 2;
				// a second press moves on to card 3.
				s.Do("click CardGet");
				Assert.Equal("movie_card_2", s.Get<tk2dSprite>("card_2").spriteName);
				Assert.True(s.Obj("picture_2").activeSelf && s.Obj("PictureUp").activeSelf);
				Assert.False(s.Obj("picture_1").activeSelf);
				Assert.Equal(2, PlayerPrefs.GetInt("Card2"));
				s.Do("click CardGet");
				Assert.Equal("movie_card_3", s.Get<tk2dSprite>("card_3").spriteName);
			}
		}

		[Fact]
		public void SmallComponentsSwapHighlightSnapRemoveAndTap()
		{
			using (var s = new Session())
			{
				// Startup logs the save-file path, places BtnChange at BtnPos's x, and removes
				// DestroyMyself, all within 0.3 s.
				Assert.Contains("log: " + Application.dataPath + "/SerializeData.xml", s.Boot("st1").Do("wait 0.3"));
				Assert.Equal(s.Obj("BtnChange").transform.position.x, s.Obj("BtnPos").transform.position.x);
				Assert.Null(s.Obj("DestroyMyself"));

				// Presses the mouse at the button's screen position and runs one frame, so the
				// swapped sprite is checked in the frame after the press.
				Input.SetMouse(Camera.main.WorldToScreenPoint(s.Obj("BtnChange").transform.position), true);
				Engine.Step();
				Assert.Equal("btn_down", s.Get<SpriteRenderer>("BtnChange").sprite.name);
				Input.SetMouse(Input.mousePosition, false);
				Engine.Step();
				Assert.Equal("btn_up", s.Get<SpriteRenderer>("BtnChange").sprite.name);

				Input.SetMouse(Camera.main.WorldToScreenPoint(s.Obj("BtnEnable").transform.position), true);
				Engine.Step();
				Assert.True(s.Get<SpriteRenderer>("BtnEnableLight").enabled);
				// While pressed, the number shrinks to 0.85 scale and the light shows; releasing
				// restores scale 1 and hides the light.
				Assert.Equal(0.85f, s.Obj("BtnEnableNum").transform.localScale.x);
				Input.SetMouse(Input.mousePosition, false);
				Engine.Step();
				Assert.False(s.Get<SpriteRenderer>("BtnEnableLight").enabled);
				Assert.Equal(1f, s.Obj("BtnEnableNum").transform.localScale.x);

				s.Do("click TapEffect");
				var effect = s.Obj("TouchBase(Clone)");
				// The spawned tap effect is compared to 1.5 at three decimal places, since float
				// positions are not exact.
				Assert.Equal(1.5f, effect.transform.position.x, 3);
				Assert.Equal("log:", s.Do("click LineText").Trim());
			}
		}

		[Fact]
		public void MenuLinksRetryAndNextInATemplateStage()
		{
			// Supplies the share and review links that the menu buttons open.
			using (var s = new Session("lineurl=http://x.example/app", "reviewurl=market://app"))
			{
				s.Boot("st3").Do("wait 3");
				var output = s.Do("click MenuBtn");
				Assert.Contains("ad: RectangleShow レクタングル", output);
				Assert.True(s.Obj("Menu").activeSelf);
				// While the menu is open, the item box's collider is off so taps do not reach it.
				Assert.False(s.Get<Collider2D>("ItemBox0").enabled);
				Assert.Contains("open: mailto:support@escape-game.example?subject=LakeSide%ef%bc%9a%e4%b8%8d%e5%85%b7%e5%90%88%e5%a0%b1%e5%91%8aver101", s.Do("click BtnReport"));
				Assert.Contains("open: http://apps.example/more", s.Do("click BtnAsobi"));
				Assert.Contains("open: http://line.me/R/msg/text/?" + WWW.EscapeURL("脱出ゲーム『LakeSide』→http://x.example/app"), s.Do("click BtnLine"));
				Assert.Contains("open: market://app", s.Do("click BtnReview"));
				// Opening the review link also saves "Fin" under ReviewFin.
				Assert.Equal("Fin", PlayerPrefs.GetString("ReviewFin"));
				// The chain closes the menu and the hint, reloads the stage, clears it, and checks
				// that the clear panel's MoreApp button shows the more-apps ad.
				Assert.Contains("ad: MoreAppShow", s.Do("click MenuCloseBtn", "click BtnHint", "click BtnHintClose", "load st3", "wait 3", "click StairsBtn", "wait 2.5", "click MoreApp"));
				Assert.True(s.Get<Collider2D>("ItemBox0").enabled);
				Assert.Contains("scene: st4", s.Do("click MenuBtn", "click BtnNext", "wait 0.5"));
				// Next has already moved play to st4, so Retry from there reloads st4.
				Assert.Contains("scene: st4", s.Do("click MenuBtn", "click BtnRetry", "wait 0.5"));
				Assert.Contains("scene: StageSelect", s.Do("click MenuBtn", "click BtnSelect", "wait 0.5"));
			}
			using (var s = new Session())
			{
				Assert.Contains("scene: Title", s.Boot("st3").Do("wait 3", "click MenuBtn", "click BtnHome", "wait 0.5"));
			}
		}

		[Fact]
		public void ResumeShowsTheInterstitialThatInterstitialmodeNames()
		{
			using (var s = new Session("interstitialmode=nend,x"))
			{
				var output = s.Boot("st1").Do("wait 0.1", "pause", "resume");
				// A two-entry value shows the interstitial exactly once on pause and resume; a
				// one-entry value, or ads switched off, shows nothing.
				Assert.Equal(1, Count(output, "ad: NendInterstitialShow"));
			}
			using (var s = new Session("interstitialmode=goodad"))
			{
				Assert.DoesNotContain("GoodAdShow", s.Boot("st1").Do("wait 0.1", "resume"));
			}
			using (var s = new Session("interstitialmode=goodad,x", "adenable=adoff"))
			{
				Assert.DoesNotContain("GoodAdShow", s.Boot("st1").Do("wait 0.1", "resume"));
			}
		}
	}
}
