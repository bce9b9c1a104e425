/*
 * Checks the title scene: its fade-in, banner, and scrolling film strip, and how NewGame and
 * Continue act with and without save files. Session.Save writes a save file before Boot, and that
 * file decides whether Continue appears and which scene it loads.
 */
using Xunit;

namespace Tests
{
	public class TitleTests
	{
		[Fact]
		public void TitleFadesInWithMusicAndBannersAndHidesContinueWithoutASave()
		{
			using (var s = new Session())
			{
				s.Boot("Title");
				var output = s.Do("wait 1");
				Assert.Contains("ad: BannerShow 下段バナー", output);
				Assert.False(s.Obj("FeadOutBG").activeSelf);
				Assert.False(s.Obj("Continue").activeSelf);
				s.Do("wait 3.9");
				// At 4.9 s the strip is still above −340; 0.3 s later it has dropped more than 250
				// units, so it is scrolling.
				var film = s.Obj("FilmT0").transform.localPosition.y;
				Assert.True(film > -340);
				s.Do("wait 0.3");
				Assert.True(s.Obj("FilmT0").transform.localPosition.y < film - 250);
			}
			using (var s = new Session())
			{
				s.Save("SerializeData_First.xml");
				s.Boot("Title").Do("wait 1");
				Assert.True(s.Obj("Continue").activeSelf);
			}
		}

		[Fact]
		public void NewGameWithoutASaveShowsTheLoadingScreenThenGameFirst()
		{
			using (var s = new Session())
			{
				s.Boot("Title").Do("wait 1");
				// With no save, NewGame hides the banner, shows the rectangle ad, and fades the
				// background to full opacity.
				var output = s.Do("click NewGame", "wait 1.5");
				Assert.Contains("ad: Hide", output);
				Assert.Contains("ad: RectangleShow レクタングル", output);
				Assert.True(s.Get<UI2DSprite>("RectangleFrame").enabled);
				Assert.Equal(1, s.Get<UISprite>("FeadOutBG").color.a);
				// GameFirst has not loaded 6.1 s after the first click but has by 6.4 s; meanwhile
				// the loading text cycles one to four dots.
				Assert.DoesNotContain("GameFirst", s.Do("click NewGame", "wait 4.6"));
				Assert.Matches("^\\.{1,4}$", s.Get<UILabel>("LoadingText").text);
				Assert.Contains("GameFirst", s.Do("wait 0.3"));
			}
		}

		[Fact]
		public void NewGameOverASaveOpensTheResetConfirmation()
		{
			using (var s = new Session())
			{
				s.Save("SerializeData_First.xml");
				var output = s.Boot("Title").Do("wait 1", "click NewGame", "wait 6");
				Assert.True(s.Obj("Reset").activeSelf);
				Assert.DoesNotContain("GameFirst", output);
			}
		}

		[Fact]
		public void YesDeletesBothSavesAndNoKeepsThem()
		{
			using (var s = new Session())
			{
				s.Save("SerializeData_First.xml");
				s.Save("SerializeData_Latter.xml");
				s.Boot("Title").Do("wait 1", "click NewGame");
				// No plays the cancel sound, keeps both files, and puts the button back to its off
				// sprite with a red of 0.39.
				Assert.Contains("sound: キャンセル音", s.Do("click No"));
				Assert.False(s.Obj("Reset").activeSelf);
				Assert.True(s.Exists("SerializeData_First.xml") && s.Exists("SerializeData_Latter.xml"));
				Assert.Equal("btn_off", s.Get<UI2DSprite>("No").sprite2D.name);
				Assert.Equal(0.39f, s.Get<UILabel>("NoText1").color.r);

				s.Do("click NewGame", "click Yes");
				Assert.False(s.Exists("SerializeData_First.xml") || s.Exists("SerializeData_Latter.xml"));
				Assert.False(s.Obj("Reset").activeSelf);
				Assert.False(s.Obj("Continue").activeSelf);
			}
		}

		[Fact]
		public void ContinuePicksTheHalfBySecondHalfSave()
		{
			using (var s = new Session())
			{
				s.Save("SerializeData_First.xml");
				s.Boot("Title").Do("wait 1");
				// With only the first-half save, Continue loads GameFirst; with the second-half
				// save too, it loads GameLatter.
				Assert.Contains("scene: GameFirst", s.Do("click Continue", "wait 7"));
			}
			using (var s = new Session())
			{
				s.Save("SerializeData_First.xml");
				s.Save("SerializeData_Latter.xml");
				s.Boot("Title").Do("wait 1");
				Assert.Contains("GameLatter", s.Do("click Continue", "wait 7"));
			}
		}
	}
}
