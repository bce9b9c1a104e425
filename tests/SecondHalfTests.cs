/*
 * Plays the second half through a Session as the first-half tests do, against its own save, with
 * Restart taking a starting item list plus name and value pairs. Enter types a word on the escape
 * keypad, one letter per tap.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class SecondHalfTests
	{
		const string SaveFile = "SerializeData_Latter.xml";

		static Session Latter(params string[] prefs)
		{
			return Session.Start("GameLatter", prefs);
		}

		/// <summary>
		/// items fill the slots in order, so item_Battery_01 given first lands in slot 0.
		/// </summary>
		static void Restart(Session s, string[] items, params string[] elements)
		{
			s.Restart("GameLatter", items, elements);
		}

		static GM_Latter Gm(Session s) { return s.Get<GM_Latter>("GameManager"); }
		static bool Active(Session s, string name) { return s.Obj(name).activeInHierarchy; }

		/// <summary>
		/// "TWILIGHT" becomes taps on EscapeTenkeyT, EscapeTenkeyW, EscapeTenkeyI and so on.
		/// </summary>
		static string Enter(Session s, string code)
		{
			return s.Do(code.Select(c => "tap EscapeTenkey" + c).ToArray());
		}

		[Fact]
		public void FirstPlayStartsInRoom8AndWritesTheSaveALaterPlayRestoresIt()
		{
			using (var s = new Session())
			{
				// A first play opens in room 8 behind the fade and has written the save within 0.1
				// seconds.
				s.Boot("GameLatter").Do("wait 0.1");
				Assert.True(s.Exists(SaveFile));
				Assert.Equal(8, s.Get<NGUI_Toolbar_B>("Toolbar_B").StageState);
				Assert.Equal(0, s.Obj("BG8").transform.position.x);
				Assert.True(Active(s, "FeadCollider"));
				s.Do("wait 2.4", "tap Bed", "tap Clock", "tap ItemBattery", "click UpItemCloseBtn", "pause");
				Assert.False(s.Obj("FeadBG").activeSelf);
				// Places one Hiyoko part and pauses to save. The last restart passes no items, so
				// the expected slots (the battery, then the second Hiyoko part, with slot 1
				// selected) must come from that save. Its cleared flags must hide the clock
				// battery, lock three keypads, and show the finished telescope, Hiyoko and driver
				// box states.
				Restart(s, new[] { "LivingRoom_item_Hiyoko_01", "LivingRoom_item_Hiyoko_02" }, "StageState", "1");
				s.Do("tap HiyokoObj", "click ItemBox1", "tap Hiyoko_L", "click ItemBox2", "pause");

				Restart(s, new string[0], "_HightBarKey", "clear", "_ClosetBottomTenkey2", "clear", "_ClosetTopTenkey", "clear", "_Telescope", "clear", "_HiyokoL", "clear", "_HiyokoR", "clear", "_HiyokoAll", "clear", "_BoxDriver", "phase2");
				var gm = Gm(s);
				var toolT = s.Get<NGUI_Toolbar_T>("Toolbar_T");
				Assert.Equal(new[] { "item_Battery_02", "LivingRoom_item_Hiyoko_02" }, toolT.ItemBox.Take(2).Select(b => b.spriteName));
				Assert.Equal("1", gm.setting.itemPushNo);
				Assert.Equal(0f, toolT.UseItemBox[1].color.b);
				s.Do("click ItemBox0");
				Assert.Equal(1f, toolT.UseItemBox[1].color.b);
				Assert.False(gm.itemobj.ItemBattery.gameObject.activeSelf || gm.nearobj.ClockUp[2].gameObject.activeSelf);
				Assert.True(gm.nearobj.ClockUp[0].gameObject.activeSelf && gm.nearobj.ClockUp[1].GetComponent<Collider2D>().enabled);
				Assert.False(gm.nearobj.UnderDeskTenkey.enabled || gm.nearobj.ClosetBottomTenkey2.enabled || gm.nearobj.ClosetTopTenkey.enabled);
				Assert.True(gm.nearobj.TelescopeUp[1].activeSelf);
				Assert.Equal("BG0bgSprite", gm.farobj.BG0bg.sprite.name);
				Assert.Equal("Hiyoko_R_Sprite", gm.nearobj.Hiyoko_R.sprite.name);
				Assert.Equal("LivingRoom_Hiyoko_Fin", gm.farobj.HiyokoObj.sprite.name);
				Assert.True(gm.nearobj.Hiyoko_Fin.activeSelf && gm.nearobj.BoxDriverHole[1].enabled);
				Assert.True(gm.itemobj.ItemHiyoko1.GetComponent<Collider2D>().enabled);
				Assert.Equal("itemHiyoko1", gm.itemobj.ItemHiyoko1.sprite.name);
			}
		}

		[Fact]
		public void TheHiyokoIsCompleteOnlyWithBothPartsAndTheBattery()
		{
			using (var s = Latter())
			{
				Restart(s, new[] { "LivingRoom_item_Hiyoko_01", "LivingRoom_item_Hiyoko_02", "item_Battery_01" }, "StageState", "1");
				// With both parts placed, the Hiyoko shows its R sprite but is finished only when
				// the battery goes in, after which the battery socket is disabled. The second
				// session tries the battery first: two taps on the socket leave it hidden and the
				// battery still in slot 0, and the parts can still complete the Hiyoko afterwards.
				s.Do("tap HiyokoObj", "click ItemBox0", "tap Hiyoko_L", "click ItemBox1", "tap Hiyoko_R", "wait 1");
				Assert.Equal("LivingRoom_Hiyoko_R", Gm(s).farobj.HiyokoObj.sprite.name);
				Assert.False(Active(s, "Hiyoko_Fin"));
				s.Do("click ItemBox2", "tap Hiyoko_Battery", "wait 0.6");
				Assert.True(Active(s, "Hiyoko_Fin"));
				Assert.Equal("LivingRoom_Hiyoko_Fin", Gm(s).farobj.HiyokoObj.sprite.name);
				Assert.False(s.Get<Collider2D>("Hiyoko_Battery").enabled);
			}
			using (var s = Latter())
			{
				Restart(s, new[] { "item_Battery_01", "LivingRoom_item_Hiyoko_02", "LivingRoom_item_Hiyoko_01" }, "StageState", "1");
				s.Do("tap HiyokoObj", "click ItemBox0", "tap Hiyoko_Battery", "tap Hiyoko_Battery");
				Assert.False(s.Get<SpriteRenderer>("Hiyoko_Battery").enabled);
				Assert.Equal("item_Battery_01", s.Get<NGUI_Toolbar_T>("Toolbar_T").ItemBox[0].spriteName);
				s.Do("click ItemBox0", "tap Hiyoko_Battery", "click ItemBox1", "tap Hiyoko_R", "wait 1");
				Assert.False(Active(s, "Hiyoko_Fin"));
				s.Do("click ItemBox2", "tap Hiyoko_L", "wait 0.6");
				Assert.True(Active(s, "Hiyoko_Fin"));
			}
		}

		[Fact]
		public void TheDriverBoxOpensInTwoPhasesAndGivesTheSecondHiyoko()
		{
			using (var s = Latter())
			{
				Restart(s, new[] { "UnderRoom_item_Driver_01" }, "StageState", "0");
				// Tapping the screw without the driver selected does nothing; with it selected,
				// both holes show and the driver leaves slot 0. A further tap opens the box, whose
				// Hiyoko part can be taken only after 1.1 seconds; the open box stays shown with
				// its collider off.
				s.Do("tap LivingBox", "tap LivingBoxDriverUp", "tap BoxDriver");
				Assert.False(s.Get<SpriteRenderer>("BoxDriverHole0").enabled);
				s.Do("click ItemBox0", "tap BoxDriver");
				Assert.True(s.Get<SpriteRenderer>("BoxDriverHole0").enabled && s.Get<SpriteRenderer>("BoxDriverHole1").enabled);
				Assert.False(s.Get<NGUI_Toolbar_T>("Toolbar_T").ItemBox[0].enabled);
				s.Do("tap BoxDriver");
				Assert.True(Active(s, "LivingBoxUp") && Active(s, "LivingBoxUp1"));
				Assert.False(s.Get<Collider2D>("ItemHiyoko1").enabled);
				s.Do("wait 1.1");
				Assert.True(s.Get<Collider2D>("ItemHiyoko1").enabled && s.Get<Collider2D>("LivingBoxDriverUp").enabled == false);
				s.Do("tap ItemHiyoko1");
				Assert.Equal("LivingRoom_item_Hiyoko_02", s.Get<NGUI_Toolbar_T>("Toolbar_T").ItemBox[0].spriteName);
				Assert.True(s.Obj("LivingBoxUp0").activeSelf);
				Assert.False(s.Get<Collider2D>("LivingBoxUp0").enabled);
			}
		}

		[Fact]
		public void TheEscapeCodeOpensTheDoorOnlyAfterTheHiyoko()
		{
			using (var s = Latter())
			{
				Restart(s, new string[0], "StageState", "4");
				// Before the Hiyoko is finished even TWILIGHT is refused: the NG sprite shows and
				// the buttons lock for under 0.6 seconds. With "_HiyokoAll" clear, a wrong last
				// letter is still refused, while TWILIGHT posts the Latter clear log, hides the
				// toolbar and close button, and steps the door sprite from 02 to 03 before the
				// Result scene.
				s.Do("tap EscapeTenkey");
				Assert.Contains("テンキー不正解", Enter(s, "TWILIGHT"));
				Assert.True(s.Get<SpriteRenderer>("EscapeTenkeyNG").enabled);
				Assert.False(s.Get<Collider2D>("EscapeTenkeyT").enabled);
				s.Do("wait 0.6");
				Assert.True(s.Get<Collider2D>("EscapeTenkeyT").enabled);

				Restart(s, new string[0], "_HiyokoAll", "clear");
				s.Do("tap EscapeTenkey");
				Assert.Contains("テンキー不正解", Enter(s, "TWILIGHD"));
				s.Do("wait 0.6");
				var output = Enter(s, "TWILIGHT") + s.Do("wait 2");
				Assert.Contains("post: http://localhost:8080/log.php clearstage=Latter", output);
				Assert.False(Active(s, "Toolbar_T") || Active(s, "UpCloseBtn"));
				Assert.Equal("Entrance_UP_Door_02", s.Get<SpriteRenderer>("EntranceDoor").sprite.name);
				output = s.Do("wait 3");
				Assert.Equal("Entrance_UP_Door_03", s.Get<SpriteRenderer>("EntranceDoor").sprite.name);
				Assert.Contains("scene: Result", output + s.Do("wait 2"));
			}
		}

		[Fact]
		public void KeypadsOpenTheirDrawersAndTheClosetTopWaitsForTheHiyoko()
		{
			using (var s = Latter())
			{
				// After 0, 2, 1 no correct sound plays; three more taps of 1, 1, 2 bring it, and
				// 1.1 seconds later the drawer shows ItemHiyoko0 and the keypad is disabled.
				s.Do("click BottomBtn", "tap UnderDeskDrawer", "tap UnderDeskTenkey", "tap HightBarKey0", "tap HightBarKey2");
				Assert.DoesNotContain("テンキー正解", s.Do("tap HightBarKey1"));
				Assert.Contains("テンキー正解", s.Do("tap HightBarKey1", "tap HightBarKey1", "tap HightBarKey2"));
				s.Do("wait 1.1");
				Assert.True(Active(s, "UnderDeskUp1") && Active(s, "ItemHiyoko0"));
				Assert.False(s.Get<Collider2D>("UnderDeskTenkey").enabled);

				// The closet top accepts 0 then 3 only once "_HiyokoAll" is clear; before that its
				// buttons just stay enabled.
				s.Do("click UpCloseBtn", "click UpBtn", "click RightBtn", "tap BG9Closet", "tap BG9ClosetTop", "tap ClosetTopTenkey", "tap ClosetTopBtn0", "tap ClosetTopBtn3");
				Assert.True(s.Get<Collider2D>("ClosetTopBtn0").enabled);
				Restart(s, new string[0], "StageState", "9", "_HiyokoAll", "clear");
				s.Do("tap BG9Closet", "tap BG9ClosetTop", "tap ClosetTopTenkey", "tap ClosetTopBtn0");
				Assert.Contains("テンキー正解", s.Do("tap ClosetTopBtn3", "wait 1.1"));
				Assert.True(Active(s, "ClosetTopUp") && Active(s, "ItemLens"));
			}
		}

		[Fact]
		public void TheDragControlsStayInTheirBoundsAndTheSliderLocksAtItsEnd()
		{
			using (var s = Latter())
			{
				Restart(s, new string[0], "StageState", "2", "_Telescope", "clear");
				// The slider moves only along x, between 0 and 2.65, at y -3: a drag of -1, 0.5
				// leaves it at (0, -3). Moving it to 1.325, half its travel, gives the text alpha
				// 0.5, and the end gives 1. At 2.65 its collider turns off, so later drags do
				// nothing.
				s.Do("tap Consent", "tap ConsentSumahoUp", "drag SumahoSlider -1 0.5");
				var slider = s.Obj("SumahoSlider").transform;
				Assert.Equal(0, slider.localPosition.x);
				Assert.Equal(-3, slider.localPosition.y);
				s.Do("drag SumahoSlider 1.325 0");
				Assert.Equal(0.5f, s.Get<SpriteRenderer>("SumahoText").color.a, 2);
				Assert.True(s.Get<Collider2D>("SumahoSlider").enabled);
				s.Do("drag SumahoSlider 5 0");
				Assert.Equal(2.65f, slider.localPosition.x);
				Assert.Equal(1, s.Get<SpriteRenderer>("SumahoText").color.a);
				Assert.False(s.Get<Collider2D>("SumahoSlider").enabled);
				s.Do("drag SumahoSlider -2 0");
				Assert.Equal(2.65f, slider.localPosition.x);

				// The telescope view moves only along x and stops at -2.8: a -6 drag lands there,
				// and a 1.5 drag then gives -1.3.
				s.Do("click UpCloseBtn", "click UpCloseBtn", "click RightBtn", "tap Telescope", "tap Telescope1", "drag TelescopeView -6 2");
				var view = s.Obj("TelescopeView").transform;
				Assert.Equal(-2.8f, view.localPosition.x);
				Assert.Equal(0, view.localPosition.y);
				s.Do("drag TelescopeView 1.5 0");
				Assert.Equal(-1.3f, view.localPosition.x, 3);
			}
		}

		[Fact]
		public void GoingToTheBackgroundWritesTheSecondHalfSave()
		{
			using (var s = Latter())
			{
				// Left from 8 gives 9 and pause saves it; Left from 9 wraps to 7, and opening the
				// menu saves that.
				s.Do("click LeftBtn", "pause");
				Assert.Contains("<StageState>9</StageState>", File.ReadAllText(Path.Combine(s.Dir, SaveFile)));
				s.Do("click LeftBtn", "click MenuBtn");
				Assert.Contains("<StageState>7</StageState>", File.ReadAllText(Path.Combine(s.Dir, SaveFile)));
			}
		}
	}
}
