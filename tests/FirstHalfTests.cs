/*
 * Plays the first half of the game through a Session: Do runs script commands such as tap, click,
 * wait, pause and resume and returns their text (sound, post, ad, scene and error lines), while
 * Get and Obj read object state. Most tests start with First and then Restart with name and value
 * pairs to begin in a given room or puzzle state. Each session lives in a using block.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class FirstHalfTests
	{
		/// <summary>
		/// Checked with Exists, changed with Edit, and read under s.Dir by the save test.
		/// </summary>
		const string SaveFile = "SerializeData_First.xml";

		static Session First(params string[] prefs)
		{
			return Session.Start("GameFirst", prefs);
		}

		static void Restart(Session s, params string[] elements)
		{
			// No items are passed, and elements come in pairs, so "StageState", "8" starts the
			// player in room 8.
			s.Restart("GameFirst", new string[0], elements);
		}

		static NGUI_Toolbar_B ToolB(Session s) { return s.Get<NGUI_Toolbar_B>("Toolbar_B"); }
		static NGUI_Toolbar_T ToolT(Session s) { return s.Get<NGUI_Toolbar_T>("Toolbar_T"); }
		/// <summary>
		/// Uses activeInHierarchy, so a child of a hidden parent counts as hidden; activeSelf is
		/// used where only the object itself matters.
		/// </summary>
		static bool Active(Session s, string name) { return s.Obj(name).activeInHierarchy; }

		[Fact]
		public void FirstPlayWritesTheSaveFadesAndOpensInputAndALaterPlayRestoresIt()
		{
			using (var s = new Session())
			{
				// The Tv tap lands under the opening fade's collider, so no close-up opens; about
				// 2.5 seconds in, the fade is gone.
				s.Boot("GameFirst").Do("wait 0.2", "tap Tv");
				Assert.True(s.Exists(SaveFile));
				Assert.False(Active(s, "TvUp"));
				Assert.True(Active(s, "FeadCollider"));
				s.Do("wait 2.3");
				Assert.False(Active(s, "FeadCollider") || Active(s, "FeadBG"));

				s.Do("tap TvBoard", "tap TvBoardClose2", "tap ItemSumahoCase", "click UpItemCloseBtn", "click UpCloseBtn", "click LeftBtn", "wait 0.1", "tap DiningTable", "tap ItemSmapho", "click UpItemCloseBtn", "tap ItemBattery1", "click UpItemCloseBtn", "click UpCloseBtn");
				// Combines case and phone, then pause writes the save. The restore must give the
				// case set, then the battery, with slot 1 selected and tinted blue 0 until slot 0
				// takes the selection.
				s.Do("click ItemBox1", "click ItemBox1", "click ItemBox0", "tap Smapho0", "click UpItemCloseBtn", "click ItemBox2", "pause");
				// These edits mark two puzzles done, so the restart must disable the blue key and
				// enable TvBoardClose0 and GoBtn3.
				s.Edit(SaveFile, "_TvBoardBluekey", "clear");
				s.Edit(SaveFile, "_BG2DoorTenkey", "clear");
				Restart(s);
				Assert.Equal(2, ToolB(s).StageState);
				Assert.Equal(0, s.Obj("BG2").transform.position.x);
				Assert.Equal(new[] { "item_CaseSet", "item_Battery_01" }, ToolT(s).ItemBox.Take(2).Select(b => b.spriteName));
				Assert.Equal("1", s.Get<GM_First>("GameManager").setting.itemPushNo);
				Assert.Equal(0f, ToolT(s).UseItemBox[1].color.b);
				s.Do("click ItemBox0");
				Assert.Equal(1f, ToolT(s).UseItemBox[1].color.b);
				Assert.False(s.Obj("ItemSmapho").activeSelf);
				Assert.False(s.Get<Collider2D>("TvBoardBluekey").enabled);
				Assert.True(s.Get<Collider2D>("TvBoardClose0").enabled && s.Get<Collider2D>("GoBtn3").enabled);
			}
		}

		[Fact]
		public void ATapReachesItsHandlerAndAnObjectWithACloseUpOpensIt()
		{
			using (var s = First())
			{
				// A tap plays a sound, opens the close-up with its close button and blocking
				// collider, hides the arrows and records the view in GimmicName.
				var output = s.Do("tap Tv");
				Assert.Contains("sound: アップ", output);
				Assert.True(Active(s, "TvUp") && Active(s, "UpCloseBtn") && Active(s, "GimmicUpCollider"));
				Assert.False(Active(s, "LeftBtn"));
				Assert.Equal("TvUp", s.Get<GM_First>("GameManager").setting.GimmicName);
				// While a close-up is open, room taps give no output; an off-screen target gives
				// the error line.
				Assert.Empty(s.Do("tap Sofa0"));
				Assert.Equal("error: DiningTable is off the screen", s.Do("tap DiningTable").Trim());

				// One tap on button 0 shows digit 1 and swells the button past scale 1.005; 0.2
				// seconds later its scale is 1 again.
				s.Do("click UpCloseBtn", "tap TvBoard", "tap TvBoardTenkey1", "tap TvBoardTenkey1Btn0");
				Assert.Equal("TvBoardTenkey1Sprite_1", s.Get<SpriteRenderer>("TvBoardTenkey1Num0").sprite.name);
				Assert.True(s.Obj("TvBoardTenkey1Btn0").transform.localScale.x > 1.005f);
				s.Do("wait 0.2");
				Assert.Equal(1f, s.Obj("TvBoardTenkey1Btn0").transform.localScale.x, 3);
			}
		}

		[Fact]
		public void ArrowsMoveAroundTheRingsAndShowThePlaceName()
		{
			using (var s = First())
			{
				// Rooms 0, 1 and 2 form a ring: Right goes from 0 to 1, three Rights return to 0,
				// and Left goes from 0 to 2. Only the current background sits at x 0.
				s.Do("click RightBtn");
				Assert.Equal(1, ToolB(s).StageState);
				Assert.Equal("place_1", s.Get<UI2DSprite>("PlaceName").sprite2D.name);
				s.Do("click RightBtn", "click RightBtn");
				Assert.Equal(0, ToolB(s).StageState);
				Assert.Equal(0, s.Obj("BG0").transform.position.x);
				Assert.NotEqual(0, s.Obj("BG1").transform.position.x);
				s.Do("click LeftBtn");
				Assert.Equal(2, ToolB(s).StageState);

				// In the 7, 8, 9 ring Right steps down: 8 goes to 7, then Left twice gives 8 and
				// 9. Bottom from 7 leads to 6, which offers only Up.
				Restart(s, "StageState", "8");
				s.Do("click RightBtn");
				Assert.Equal(7, ToolB(s).StageState);
				Assert.True(Active(s, "LeftBtn") && Active(s, "RightBtn") && Active(s, "BottomBtn"));
				s.Do("click LeftBtn", "click LeftBtn");
				Assert.Equal(9, ToolB(s).StageState);
				s.Do("click BottomBtn");
				Assert.Equal(6, ToolB(s).StageState);
				Assert.True(Active(s, "UpBtn"));
				Assert.False(Active(s, "BottomBtn") || Active(s, "LeftBtn"));
				s.Do("click UpBtn");
				Assert.Equal(7, ToolB(s).StageState);
			}
		}

		[Fact]
		public void DownAndDoorsMoveBehindAFadeThatClosesOpenViews()
		{
			using (var s = First())
			{
				Restart(s, "StageState", "5", "_BG4DoorTenkey", "clear");
				Assert.True(Active(s, "BottomBtn"));
				Assert.False(Active(s, "LeftBtn"));
				// StageState turns 4 at once, but BG5 stays and Bottom is disabled under the fade;
				// a second later BG4 shows and input returns.
				s.Do("tap Bath", "click UpCloseBtn", "click BottomBtn", "wait 0.2");
				Assert.Equal(4, ToolB(s).StageState);
				Assert.Equal(0, s.Obj("BG5").transform.position.x);
				Assert.False(s.Get<Collider2D>("BottomBtn").enabled);
				Assert.True(Active(s, "FeadBG"));
				s.Do("wait 1");
				Assert.Equal(0, s.Obj("BG4").transform.position.x);
				Assert.True(s.Get<Collider2D>("BottomBtn").enabled);
				Assert.False(Active(s, "FeadBG") || Active(s, "FeadCollider"));

				s.Do("tap EntranceShelf", "tap GoBtn5");
				Assert.True(Active(s, "EntranceShelfUp"));
				// GoBtn5 is ignored while a close-up is open. Tapping EntranceShelf during the
				// move's fade must leave no close-up open afterwards and GimmicName empty.
				s.Do("click UpCloseBtn", "tap GoBtn5", "wait 0.1", "tap EntranceShelf", "wait 1.2");
				Assert.Equal(5, ToolB(s).StageState);
				Assert.False(Active(s, "EntranceShelfUp") || Active(s, "UpCloseBtn"));
				Assert.Equal(string.Empty, s.Get<GM_First>("GameManager").setting.GimmicName);
			}
		}

		[Fact]
		public void ClosingASubViewReturnsToItsParentThenToTheRoom()
		{
			using (var s = First())
			{
				Restart(s, "StageState", "3");
				// The lock view sits in the fridge view inside BG3RightUp; each close goes up one
				// level, and the last one restores Bottom.
				s.Do("tap BG3Right", "tap Reizouko", "tap Reizoukolock");
				Assert.True(Active(s, "ReizoukolockUp"));
				s.Do("click UpCloseBtn");
				Assert.True(Active(s, "ReizoukoUp"));
				Assert.False(Active(s, "ReizoukolockUp"));
				s.Do("click UpCloseBtn");
				Assert.True(Active(s, "BG3RightUp") && Active(s, "UpCloseBtn"));
				s.Do("click UpCloseBtn");
				Assert.False(Active(s, "BG3RightUp") || Active(s, "UpCloseBtn") || Active(s, "GimmicUpCollider"));
				Assert.True(Active(s, "BottomBtn"));
			}
		}

		[Fact]
		public void PickUpSelectZoomDeselectAndUse()
		{
			using (var s = First())
			{
				// A pickup fills the next slot and opens its zoom; UpItemCloseBtn returns to the
				// close-up, and clicking an empty slot gives no output.
				s.Do("click LeftBtn", "tap DiningTable", "tap ItemSmapho");
				Assert.Equal("item_SmartPhone", ToolT(s).ItemBox[0].spriteName);
				Assert.True(Active(s, "item_SmartPhone") && Active(s, "UpItemCloseBtn"));
				s.Do("click UpItemCloseBtn");
				Assert.True(Active(s, "DiningTableUp"));
				s.Do("tap ItemBattery1", "click UpItemCloseBtn", "click UpCloseBtn");
				Assert.Equal("item_Battery_01", ToolT(s).ItemBox[1].spriteName);
				Assert.Empty(s.Do("click ItemBox2"));

				var gm = s.Get<GM_First>("GameManager");
				// Clicks on one slot cycle through select (itemPushNo "0", tint 1, 1, 0, 1), zoom,
				// then deselect (an empty string). Clicking another slot moves the selection there
				// and resets the old slot.
				s.Do("click ItemBox0");
				Assert.Equal("0", gm.setting.itemPushNo);
				Assert.Equal(new Color(1, 1, 0, 1), ToolT(s).UseItemBox[0].color);
				Assert.False(Active(s, "item_SmartPhone"));
				s.Do("click ItemBox0");
				Assert.True(Active(s, "item_SmartPhone"));
				s.Do("click ItemBox1");
				Assert.Equal("1", gm.setting.itemPushNo);
				Assert.Equal(new Color(1, 1, 1, 1), ToolT(s).UseItemBox[0].color);
				Assert.False(ToolT(s).ItemPushFlg[0] || ToolT(s).ItemUpFlg[0]);
				s.Do("click ItemBox1", "click ItemBox1");
				Assert.Equal(string.Empty, gm.setting.itemPushNo);
				Assert.Equal(new Color(1, 1, 1, 1), ToolT(s).UseItemBox[1].color);

				// With the phone zoomed and the case in slot 2 selected, tapping the phone leaves
				// the case set in slot 0, slot 2 disabled and four of the six names empty.
				s.Do("click UpItemCloseBtn", "click RightBtn", "tap TvBoard", "tap TvBoardClose2", "tap ItemSumahoCase", "click UpItemCloseBtn", "click ItemBox0", "click ItemBox0", "click ItemBox2", "tap Smapho0");
				Assert.Equal("item_CaseSet", ToolT(s).ItemBox[0].spriteName);
				Assert.False(ToolT(s).ItemBox[2].enabled);
				Assert.Equal(new[] { "item_CaseSet", "item_Battery_01", "", "", "", "" }, ToolT(s).SpriteName);
			}
		}

		static void Tap(Session s, string button, int times)
		{
			s.Do(Enumerable.Repeat("tap " + button, times).ToArray());
		}

		[Fact]
		public void KeypadDigitsWrapAndALockWaitsForItsPrerequisite()
		{
			using (var s = First())
			{
				s.Do("tap TvBoard", "tap TvBoardTenkey1");
				// Digits wrap after 9, so 11 taps give 1. The code 1, 4, 7, 2 is ignored until
				// "_SumahoDock" is ok.
				Tap(s, "TvBoardTenkey1Btn0", 11);
				Assert.Equal("TvBoardTenkey1Sprite_1", s.Get<SpriteRenderer>("TvBoardTenkey1Num0").sprite.name);
				Tap(s, "TvBoardTenkey1Btn1", 4);
				Tap(s, "TvBoardTenkey1Btn2", 7);
				Tap(s, "TvBoardTenkey1Btn3", 2);
				Assert.DoesNotContain("テンキー正解", s.Do("wait 1.2"));
				Assert.True(s.Get<Collider2D>("TvBoardTenkey1").enabled);

				Restart(s, "_SumahoDock", "ok");
				s.Do("tap TvBoard", "tap TvBoardTenkey1");
				Tap(s, "TvBoardTenkey1Btn0", 1);
				Tap(s, "TvBoardTenkey1Btn1", 4);
				Tap(s, "TvBoardTenkey1Btn2", 7);
				// The code is accepted on the second tap of button 3: the buttons lock at once,
				// and 1.1 seconds later the keypad is gone and TvBoardUp1, the close button and
				// the slots are back.
				Assert.Contains("テンキー正解", s.Do("tap TvBoardTenkey1Btn3", "tap TvBoardTenkey1Btn3"));
				Assert.False(s.Get<Collider2D>("TvBoardTenkey1Btn0").enabled);
				s.Do("wait 1.1");
				Assert.False(s.Get<Collider2D>("TvBoardTenkey1").enabled);
				Assert.True(Active(s, "TvBoardUp1") && Active(s, "TvBoardUp"));
				Assert.True(s.Get<Collider2D>("UpCloseBtn").enabled && s.Get<Collider2D>("ItemBox0").enabled);
			}
		}

		[Fact]
		public void AWrongCodeShowsNGAndTheRightOneOpensTheDoor()
		{
			using (var s = First())
			{
				Restart(s, "StageState", "1");
				s.Do("tap BG1DoorTenkey", "tap BG1DoorTenkeyBtnT", "tap BG1DoorTenkeyBtnB", "tap BG1DoorTenkeyBtnT", "tap BG1DoorTenkeyBtnL");
				// A wrong entry shows the NG sprite and locks the buttons for under 0.6 seconds;
				// with "_Iceeat" ok, the eight presses and E open the door to room 4.
				Assert.Contains("テンキー不正解", s.Do("tap BG1DoorTenkeyBtnE"));
				Assert.True(s.Get<SpriteRenderer>("BG1DoorEnterSprite0").enabled);
				Assert.False(s.Get<Collider2D>("BG1DoorTenkeyBtnT").enabled);
				s.Do("wait 0.6");
				Assert.False(s.Get<SpriteRenderer>("BG1DoorEnterSprite0").enabled);
				Assert.True(s.Get<Collider2D>("BG1DoorTenkeyBtnT").enabled);

				Restart(s, "StageState", "1", "_Iceeat", "ok");
				s.Do("tap BG1DoorTenkey", "tap BG1DoorTenkeyBtnR", "tap BG1DoorTenkeyBtnT", "tap BG1DoorTenkeyBtnB", "tap BG1DoorTenkeyBtnT");
				s.Do("tap BG1DoorTenkeyBtnT", "tap BG1DoorTenkeyBtnB", "tap BG1DoorTenkeyBtnT", "tap BG1DoorTenkeyBtnL");
				Assert.Contains("テンキー正解", s.Do("tap BG1DoorTenkeyBtnE"));
				s.Do("wait 2.2");
				Assert.True(s.Get<Collider2D>("GoBtn4").enabled);
				Assert.Equal(4, ToolB(s).StageState);
				Assert.Equal(0, s.Obj("BG4").transform.position.x);
				Assert.True(s.Get<Collider2D>("LeftBtn").enabled);
			}
		}

		[Fact]
		public void TheSlingshotAndPenAnimationsEndAndGiveInputBack()
		{
			using (var s = First())
			{
				// ItemPushNo 0 restores the slingshot already selected. The pen tap uses it up and
				// runs in one-second steps: the slingshot under the fade collider, then the pen
				// swapped for ItemShelfPen, then the drop sound and input back.
				s.Restart("GameFirst", new[] { "UnderRoom_item_Slingshot_04" }, "StageState", "9", "ItemPushNo", "0");
				s.Do("tap BG9Shelf", "tap BG9ShelfPen", "wait 1");
				Assert.True(Active(s, "BG9Slingshot0") && Active(s, "FeadCollider"));
				Assert.False(ToolT(s).ItemBox[0].enabled);
				s.Do("wait 1");
				Assert.False(Active(s, "BG9ShelfPen"));
				Assert.True(s.Get<SpriteRenderer>("ItemShelfPen").enabled);
				var output = s.Do("wait 1");
				Assert.Contains("sound: ペン落下音", output);
				Assert.True(s.Get<Collider2D>("ItemShelfPen").enabled);
				Assert.False(Active(s, "FeadCollider") || Active(s, "BG9Slingshot1"));
				Assert.Contains("UnderRoom_item_Pencil_01", s.Do("tap ItemShelfPen", "show Item0"));
			}
		}

		[Fact]
		public void TheBathSwitchShowsTheFaucetFillsTheBathAndReturnsToTheKitchen()
		{
			using (var s = First())
			{
				Restart(s, "StageState", "3", "_BathSwichtKey", "clear");
				// The faucet close-up shows its second sprite within 3 seconds; 8 seconds later
				// the sequence has ended without an exception line, still in room 3 with steam
				// shown and the bath collider on.
				var output = s.Do("tap BG3BathSwitch", "tap BathSwichtBtn", "wait 3");
				Assert.True(Active(s, "BathFaucetUp"));
				Assert.Equal("BathRoom_UP_Faucet_02", s.Get<SpriteRenderer>("BathFaucetUp").sprite.name);
				output += s.Do("wait 8");
				Assert.DoesNotContain("exception", output);
				Assert.Equal(3, ToolB(s).StageState);
				Assert.True(Active(s, "SteamObj") && s.Get<Collider2D>("BathCollider").enabled);
			}
		}

		[Fact]
		public void SettingTheClockAfterTheCalendarClearsTheFirstHalf()
		{
			using (var s = First())
			{
				Restart(s, "StageState", "7", "_CalendarSheet", "clear", "_ClockUpState", "phase2");
				// 18 hour taps and 26 minute taps set 18:26. With the calendar done, OK sounds the
				// alarm, posts the First clear log and hides the toolbar; the rectangle ad follows
				// within 2.5 seconds and GameLatter within 5 more.
				s.Do("tap Bed", "tap Clock");
				Tap(s, "HourBtn", 18);
				Tap(s, "MinuteBtn", 26);
				var output = s.Do("tap ClockOkBtn", "wait 1.5");
				Assert.Contains("sound: アラーム音", output);
				Assert.Contains("post: http://localhost:8080/log.php clearstage=First", output);
				Assert.True(Active(s, "ClockOk"));
				Assert.False(Active(s, "Toolbar_T"));
				output = s.Do("wait 2.5");
				Assert.Contains("ad: RectangleShow レクタングル", output);
				Assert.True(s.Get<UI2DSprite>("RectangleFrame").enabled);
				Assert.Equal(1, s.Get<UILabel>("Loading").color.a);
				Assert.Contains("GameLatter", s.Do("wait 5"));
			}
		}

		[Fact]
		public void AWrongTimeOrNoCalendarShowsTheError()
		{
			using (var s = First())
			{
				s.Restart("GameFirst", new[] { "item_Battery_02" }, "StageState", "7");
				// The clock's buttons appear only after the selected battery goes in. Without the
				// calendar, 18:26 shows the error for under 0.9 seconds, ClockInput keeps 1, 8, 2,
				// 6, and 6 more hour taps wrap 24 to 00.
				s.Do("tap Bed", "tap Clock", "tap ClockUp0");
				Assert.False(Active(s, "HourBtn"));
				s.Do("click ItemBox0", "tap ClockUp2", "wait 0.6");
				Tap(s, "HourBtn", 18);
				Tap(s, "MinuteBtn", 26);
				Assert.Contains("テンキー不正解", s.Do("tap ClockOkBtn", "wait 0.3"));
				Assert.True(Active(s, "ClockError"));
				s.Do("wait 0.6");
				Assert.False(Active(s, "ClockError"));
				Assert.True(s.Get<Collider2D>("HourBtn").enabled);
				Assert.Equal(new[] { 1, 8, 2, 6 }, s.Get<GM_First>("GameManager").nearobj.ClockInput);
				Tap(s, "HourBtn", 6);
				Assert.Equal(new[] { 0, 0 }, s.Get<GM_First>("GameManager").nearobj.ClockInput.Take(2));
			}
		}

		[Fact]
		public void TheMenuAndGoingToTheBackgroundWriteTheSave()
		{
			using (var s = First())
			{
				s.Do("click RightBtn");
				// Deleting the save shows that the menu alone rewrites it with room 1; pause saves
				// room 2, but resume after moving to room 0 writes nothing.
				File.Delete(Path.Combine(s.Dir, SaveFile));
				s.Do("click MenuBtn");
				Assert.Contains("<StageState>1</StageState>", File.ReadAllText(Path.Combine(s.Dir, SaveFile)));
				s.Do("click MenuCloseBtn", "click RightBtn", "pause");
				Assert.Contains("<StageState>2</StageState>", File.ReadAllText(Path.Combine(s.Dir, SaveFile)));
				s.Do("click RightBtn", "resume");
				Assert.Contains("<StageState>2</StageState>", File.ReadAllText(Path.Combine(s.Dir, SaveFile)));
			}
		}

		[Fact]
		public void TheMenuLocksTheSlotsAndShowsTheRectangleOnlyWithAds()
		{
			using (var s = First())
			{
				// With ads on, the menu shows the rectangle, swallows room taps and disables the
				// slot colliders; closing it reverses all of this.
				var output = s.Do("click MenuBtn");
				Assert.Contains("ad: RectangleShow レクタングル", output);
				Assert.True(Active(s, "Menu") && Active(s, "MenuCollider"));
				Assert.True(ToolT(s).UseItemBox.All(b => !b.GetComponent<Collider2D>().enabled));
				Assert.Empty(s.Do("tap Tv"));
				Assert.Contains("ad: RectangleHide レクタングル", s.Do("click MenuCloseBtn"));
				Assert.False(Active(s, "Menu") || Active(s, "MenuCollider"));
				Assert.True(ToolT(s).UseItemBox.All(b => b.GetComponent<Collider2D>().enabled));
			}
			using (var s = First("adenable=adoff"))
			{
				// With ads off no rectangle lines appear, and Home fades out, alpha between 0.3
				// and 0.7 at 0.2 seconds, before Title loads.
				Assert.DoesNotContain("Rectangle", s.Do("click MenuBtn", "click MenuCloseBtn"));
				s.Do("click MenuBtn", "click BtnHome", "wait 0.2");
				Assert.True(Active(s, "FeadBG"));
				Assert.InRange(s.Get<UISprite>("FeadBG").color.a, 0.3f, 0.7f);
				Assert.Contains("scene: Title", s.Do("wait 0.3"));
			}
		}
	}
}
