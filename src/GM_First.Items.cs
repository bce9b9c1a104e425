/*
 * Handles picking up scene items and combining inventory items in the first stage, then the
 * hand-off to the next scene. Pickup methods set a string flag to "get", hide the scene object and
 * add a sprite name to the inventory through NGUIManager. Tap methods scan setting.toolT for a
 * sprite name whose ItemPushFlg entry is true; on a match they delete the inputs and add the
 * combined item. The fade coroutines drive a sprite alpha from Time.timeSinceLevelLoad and block
 * inventory colliders until they finish. FirstGameClear saves, fades to black, shows ads, cycles
 * loading dots and loads "GameLatter".
 */
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public partial class GM_First : GM_Base
{
	/// <summary>
	/// Picks up block 1 and merges it with any partial three-block item already held, so pickup
	/// order does not matter across ItemBlockGet1 and ItemBlockGet2.
	/// </summary>
	void ItemBlockGet1()
	{
			itemBlockGet[1] = "get";
			itemobj.ItemBlock[1].gameObject.SetActive(false);
			// Makes the flower pot tappable only once block 1 has been taken.
			nearobj.FlowerPot.GetComponent<Collider2D>().enabled = true;
			
			//3まい判定用変数
			bool item3Red = false;
			bool item3Yellow = false;
			bool item3RedYellow = false;
			string spriteName_Red = "item_3block_Red";
			string spriteName_Yellow = "item_3block_Yellow";
			string spriteName_RedYellow = "item_3block_Red_Yellow";
		
			//Flagをtrueに変更	
			for (int i = 0; i < setting.toolT.ItemBox.Length; i++)
			{
					// Scans every slot whether or not its ItemPushFlg is set, so holding the piece
					// is enough. The loop is bounded by ItemBox.Length but indexes SpriteName, so
					// SpriteName must be at least that long.
					if (setting.toolT.SpriteName[i] == spriteName_Red) 
					{
							item3Red = true;
					}
					if (setting.toolT.SpriteName[i] == spriteName_Yellow)
					{
							item3Yellow = true;
					}
					if (setting.toolT.SpriteName[i] == spriteName_RedYellow)
					{
							item3RedYellow = true;
					}
			}
				
			//判定
			if (!item3Red && !item3Yellow && !item3RedYellow)
			{
					// None of the three matching pieces is held, so this block starts the set on
					// its own as the blue piece.
					Singleton<NGUIManager>.Instance.ItemGet("item_3block_Blue");
			}
		
			// The four conditions exclude each other, so at most one branch runs. Example: holding
			// only "item_3block_Red" deletes it and adds "item_3block_Red_Blue". If two of the
			// flags are true, no branch runs and nothing is added.
			if (item3Red && !item3Yellow && !item3RedYellow)
		 	{
				 	Singleton<NGUIManager>.Instance.ItemDelete(spriteName_Red);
				 	Singleton<NGUIManager>.Instance.ItemGet("item_3block_Red_Blue");
		 	}

			if (!item3Red && item3Yellow && !item3RedYellow)
			{
				 	Singleton<NGUIManager>.Instance.ItemDelete(spriteName_Yellow);
				 	Singleton<NGUIManager>.Instance.ItemGet("item_3block_Blue_Yellow");
			}

		 	// A held red-yellow piece plus this blue block completes the set and becomes
		 	// "item_3block_Fin".
		 	if (!item3Red && !item3Yellow && item3RedYellow)
		 	{
				 	Singleton<NGUIManager>.Instance.ItemDelete(spriteName_RedYellow);
				 	Singleton<NGUIManager>.Instance.ItemGet("item_3block_Fin");
		 	}
	}
	
	/// <summary>
	/// Mirror of ItemBlockGet1 for the yellow block. It does not touch the flower pot collider.
	/// </summary>
	void ItemBlockGet2()
	{
			itemBlockGet[2] = "get";
			itemobj.ItemBlock[2].gameObject.SetActive(false);

			//3まい判定用変数
			bool item3Red = false;
			bool item3Blue = false;
			bool item3RedBlue = false;
			string spriteName_Red = "item_3block_Red";
			string spriteName_Blue = "item_3block_Blue";
			string spriteName_RedBlue = "item_3block_Red_Blue";
		
			//Flagをtrueに変更	
			for (int i = 0; i < setting.toolT.ItemBox.Length; i++)
			{
					if (setting.toolT.SpriteName[i] == spriteName_Red) 
					{
							item3Red = true;
					}
					if (setting.toolT.SpriteName[i] == spriteName_Blue)
					{
							item3Blue = true;
					}
					if (setting.toolT.SpriteName[i] == spriteName_RedBlue)
					{
							item3RedBlue = true;
					}
			}
				
			//判定
			if (!item3Red && !item3Blue && !item3RedBlue)
			{
					Singleton<NGUIManager>.Instance.ItemGet("item_3block_Yellow");
			}
		
			// Example: red alone becomes "item_3block_Red_Yellow". That is the name ItemBlockGet1
			// checks for before producing "item_3block_Fin".
			if (item3Red && !item3Blue && !item3RedBlue)
		 	{
				 	Singleton<NGUIManager>.Instance.ItemDelete(spriteName_Red);
				 	Singleton<NGUIManager>.Instance.ItemGet("item_3block_Red_Yellow");
		 	}

			if (!item3Red && item3Blue && !item3RedBlue)
			{
				 	Singleton<NGUIManager>.Instance.ItemDelete(spriteName_Blue);
				 	Singleton<NGUIManager>.Instance.ItemGet("item_3block_Blue_Yellow");
			}

		 	if (!item3Red && !item3Blue && item3RedBlue)
		 	{
				 	Singleton<NGUIManager>.Instance.ItemDelete(spriteName_RedBlue);
				 	Singleton<NGUIManager>.Instance.ItemGet("item_3block_Fin");
		 	}
	}

	void ItemSmaphoGet()
	{
			itemSmaphoGet = "get";
			itemobj.ItemSmapho.gameObject.SetActive(false);
			Singleton<NGUIManager>.Instance.ItemGet("item_SmartPhone");
	}

	void ItemSumahoCaseGet()
	{
			itemSumahoCaseGet = "get";
			itemobj.ItemSumahoCase.gameObject.SetActive(false);
			Singleton<NGUIManager>.Instance.ItemGet("item_PhoneCase");

	}

	void ItemPencilSinGet()
	{
			itemPencilSINGet = "get";
			itemobj.ItemPencilSIN.gameObject.SetActive(false);
			Singleton<NGUIManager>.Instance.ItemGet("item_Pencil_SIN");

	}

	/// <summary>
	/// Either battery pickup adds "item_Battery_01" the first time. If that sprite is already held,
	/// it is replaced by "item_Battery_02", so collecting both batteries in any order ends with the
	/// _02 item. ItemBatteryGet1 repeats this logic with its own flag and object.
	/// </summary>
	void ItemBatteryGet0()
	{
			itemBattery0 = "get";
			itemobj.ItemBattery0.gameObject.SetActive(false);
			
			//判定用変数
			bool flg = false;
			string spriteName = "item_Battery_01";
		
			for (int i = 0; i < setting.toolT.ItemBox.Length; i++)
			{
					// Matching any slot is enough. The push flag is not checked, unlike the tap
					// methods below.
					if (setting.toolT.SpriteName[i] == spriteName) 
					{
							flg = true;						
					}
			}

			if (!flg)
			{
					Singleton<NGUIManager>.Instance.ItemGet("item_Battery_01");
			}
			else
			{
					Singleton<NGUIManager>.Instance.ItemDelete("item_Battery_01");
					Singleton<NGUIManager>.Instance.ItemGet("item_Battery_02");
			}

	}

	void ItemBatteryGet1()
	{
			itemBattery1 = "get";
			itemobj.ItemBattery1.gameObject.SetActive(false);

			//判定用変数
			bool flg = false;
			string spriteName = "item_Battery_01";
		
			for (int i = 0; i < setting.toolT.ItemBox.Length; i++)
			{
					if (setting.toolT.SpriteName[i] == spriteName) 
					{
							flg = true;						
					}
			}

			if (!flg)
			{
					Singleton<NGUIManager>.Instance.ItemGet("item_Battery_01");
			}
			else
			{
					Singleton<NGUIManager>.Instance.ItemDelete("item_Battery_01");
					Singleton<NGUIManager>.Instance.ItemGet("item_Battery_02");
			}

	}

	void ItemSprayGet()
	{
			itemSpray = "get";
			itemobj.ItemSpray.gameObject.SetActive(false);
			Singleton<NGUIManager>.Instance.ItemGet("Kitchen_item_Spray_01");
	}

	void ItemScopGet()
	{
			itemScop = "get";
			itemobj.ItemScop.gameObject.SetActive(false);
			Singleton<NGUIManager>.Instance.ItemGet("Kitchen_item_Shovel_01");
	}

	void ItemWashBottoleGet()
	{
			itemWashBottole = "get";
			itemobj.ItemWashBottole.gameObject.SetActive(false);
			Singleton<NGUIManager>.Instance.ItemGet("Kitchen_item_WashBottle_01");
	}
	
	void ItemKichenBottleGet()
	{
			itemKichenBottle = "get";
			itemobj.ItemKichenBottle.gameObject.SetActive(false);
			Singleton<NGUIManager>.Instance.ItemGet("Kitchen_item_Bottle_01");
	}
	
	void ItemIcecreamGet()
	{
			itemIcecream = "get";
			itemobj.ItemIcecream.gameObject.SetActive(false);
			Singleton<NGUIManager>.Instance.ItemGet("Kitchen_item_Icecream_01");
	}

	void ItemGraykeyGet()
	{
			itemGraykey = "get";
			// Stops the key's Animation before the object is deactivated.
			itemobj.ItemGraykey.GetComponent<Animation>().Stop();
			itemobj.ItemGraykey.gameObject.SetActive(false);
			Singleton<NGUIManager>.Instance.ItemGet("LivingRoom_item_GrayKey_01");
	}

	void ItemSpoonGet()
	{
			itemSpoon = "get";
			itemobj.ItemSpoon.gameObject.SetActive(false);
			Singleton<NGUIManager>.Instance.ItemGet("Kitchen_item_Spoon_01");
	}

	void ItemChargerGet()
	{
			itemCharger = "get";
			itemobj.ItemCharger.gameObject.SetActive(false);
			Singleton<NGUIManager>.Instance.ItemGet("Eentrance_item_Charger_01");
	}

	void ItemGlassGet()
	{
			itemGlass = "get";
			itemobj.ItemGlass.gameObject.SetActive(false);
			Singleton<NGUIManager>.Instance.ItemGet("Entrance_item_Glass_01");
	}

	void ItemBathBomGet()
	{
			itemBathBom = "get";
			itemobj.ItemBathBom.gameObject.SetActive(false);
			Singleton<NGUIManager>.Instance.ItemGet("Kitchen_item_BathBom_01");
	}

	void ItemRedKeyGet()
	{
			itemRedKey = "get";
			itemobj.ItemRedKey.gameObject.SetActive(false);
			Singleton<NGUIManager>.Instance.ItemGet("BathRoom_item_RedKey");
	}

	void ItemRrollerGet()
	{
			itemRroller = "get";
			itemobj.ItemRroller.gameObject.SetActive(false);
			Singleton<NGUIManager>.Instance.ItemGet("LivingRoom_item_Rroller_01");
	}

	void ItemBlueKeyGet()
	{
			itemBlueKey = "get";
			// Taking the blue key also hides the bath additive object.
			nearobj.BathAdditive.gameObject.SetActive(false);
			itemobj.ItemBlueKey.gameObject.SetActive(false);
			Singleton<NGUIManager>.Instance.ItemGet("BathRoom_item_BlueKey_01");
	}

	void ItemSharkGet()
	{
			itemShark = "get";
			itemobj.ItemShark.gameObject.SetActive(false);
			Singleton<NGUIManager>.Instance.ItemGet("LivingRoom_item_SharkObje_01");
	}

	void ItemIronBallGet()
	{
			itemIronBall = "get";
			itemobj.ItemIronBall.gameObject.SetActive(false);
			Singleton<NGUIManager>.Instance.ItemGet("UnderRoom_item_IronBall_01");
	}

	void ItemSlingshotGet()
	{
			itemSlingshot = "get";
			itemobj.ItemSlingshot.gameObject.SetActive(false);
			Singleton<NGUIManager>.Instance.ItemGet("UnderRoom_item_Slingshot_01");
	}

	/// <summary>
	/// Starts the roller animation only when "LivingRoom_item_Rroller_01" is in a slot whose
	/// ItemPushFlg is true. Otherwise the tap does nothing.
	/// </summary>
	void ItemGomRollerGet()
	{
			bool flg = false;
			
			for (int i = 0; i < setting.toolT.ItemBox.Length; i++)
			{
				if (setting.toolT.ItemPushFlg[i] == true)
				{
					if (setting.toolT.SpriteName[i] == "LivingRoom_item_Rroller_01")
					{
						flg = true;						
					}
				}	
			}

			if (flg == true)
			{
				StartCoroutine(ItemGomRollerGetAnime());
			}
	}
	
	/// <summary>
	/// Consumes the roller, fades ItemGomRoller out over one second, then reveals ItemGom and
	/// returns the roller to the inventory. ItemGomGet later removes it again in exchange for
	/// "UnderRoom_item_Gom_01".
	/// </summary>
	IEnumerator ItemGomRollerGetAnime()
	{
			itemGomRoller = "get";
			Singleton<NGUIManager>.Instance.ItemDelete("LivingRoom_item_Rroller_01");
			// Inventory colliders are turned off and ActionCollider is activated for the length of
			// the fade. Both are reverted after the loop.
			ItemBoxColliderFlase();
			setting.ActionCollider.SetActive(true);
			// Disables the roller's own collider so it cannot be tapped again and start a second
			// coroutine.
			itemobj.ItemGomRoller.GetComponent<Collider2D>().enabled = false;

			//フェードアウトタイマー
			float starttime = Time.timeSinceLevelLoad;
			// diff starts at 0, so the loop body always runs at least once.
			float diff = Time.timeSinceLevelLoad - starttime;
			float interval = 1;
		
			//1秒間フェード
			while(diff <= interval)
			{
					// diff is refreshed before the alpha is computed. The frame on which diff
					// passes 1 still runs and sets alpha to 0, because Mathf.Lerp clamps t to
					// 0..1. Example: diff 0.25 gives alpha 0.75.
					diff = Time.timeSinceLevelLoad - starttime;
					float alpha = Mathf.Lerp(1f, 0f, diff / interval);
					itemobj.ItemGomRoller.color = new Color(1, 1, 1, alpha);
					yield return null;
			}

			ItemBoxColliderTrue();
			itemobj.ItemGomRoller.gameObject.SetActive(false);
			setting.ActionCollider.SetActive(false);
			itemobj.ItemGom.enabled = true;
			itemobj.ItemGom.GetComponent<Collider2D>().enabled = true;
			// Re-adds the roller removed at the start of the coroutine.
			Singleton<NGUIManager>.Instance.ItemGet("LivingRoom_item_Rroller_01");
	}

	void ItemGomGet()
	{
			itemGom = "get";
			itemobj.ItemGom.SetActive(false);
			// Removes the roller that ItemGomRollerGetAnime re-added, in exchange for the Gom
			// item.
			Singleton<NGUIManager>.Instance.ItemDelete("LivingRoom_item_Rroller_01");
			Singleton<NGUIManager>.Instance.ItemGet("UnderRoom_item_Gom_01");
	}
	
	void ItemShelfPenGet()
	{
			itemShelfPen = "get";
			itemobj.ItemShelfPen.SetActive(false);
			Singleton<NGUIManager>.Instance.ItemGet("UnderRoom_item_Pencil_01");
	}

	void ItemNoteGet()
	{
			itemNote = "get";
			itemobj.ItemNote.SetActive(false);
			Singleton<NGUIManager>.Instance.ItemGet("Kitchen_item_Note_01");
	}

	void ItemYellowKeyGet()
	{
			itemYellowKey = "get";
			itemobj.ItemYellowKey.SetActive(false);
			Singleton<NGUIManager>.Instance.ItemGet("Kitchen_item_YellowKey_01");
	}

	void ItemUSBGet()
	{
			itemUSB = "get";
			itemobj.ItemUSB.SetActive(false);
			Singleton<NGUIManager>.Instance.ItemGet("UnderRoom_item_USB_01");
	}
	
	void ItemSheetGet()
	{
			itemSheet = "get";
			itemobj.ItemSheet.SetActive(false);
			Singleton<NGUIManager>.Instance.ItemGet("UnderRoom_item_Sheet_01");
	}

	/// <summary>
	/// Tapping the case view. If the phone case is the pushed item, phone and case merge into
	/// "item_CaseSet" and sumahoDock becomes "ok". Otherwise it toggles between the two item_Smapho
	/// views.
	/// </summary>
	void SmaphoTap() //ケースをさわる
	{		
			//ケースを持っていないとき
			bool flg = false;
			//ケース取得しているかチェック
			for (int i = 0; i < setting.toolT.ItemBox.Length; i++)
			{
					if (setting.toolT.ItemPushFlg[i] == true)
					{
				 			if (setting.toolT.SpriteName[i] == "item_PhoneCase")
				 			{
				 				flg = true;
				 			}
					}
			}

			if (flg == true)
			{
				// When the alternate view is showing, swaps item_SmaphoSet from index 0 to index
				// 1. The inventory merge below happens either way.
				if (itemobj.item_Smapho[0].activeSelf == false)
				{
						itemobj.item_SmaphoSet[0].SetActive(false);
						itemobj.item_SmaphoSet[1].SetActive(true);
				}
				
				sumahoDock = "ok";
				AudioController.Play("合体");
				Singleton<NGUIManager>.Instance.ItemDelete("item_SmartPhone");
				Singleton<NGUIManager>.Instance.ItemDelete("item_PhoneCase");
				Singleton<NGUIManager>.Instance.ItemGet("item_CaseSet");
			}
			else
			{
				// Without a match the tap just flips which of item_Smapho[0] and [1] is active.
				if (itemobj.item_Smapho[0].activeSelf)
				{
					itemobj.item_Smapho[0].SetActive(false);
					itemobj.item_Smapho[1].SetActive(true);
				}
				else
				{
					itemobj.item_Smapho[0].SetActive(true);
					itemobj.item_Smapho[1].SetActive(false);
				}
			}	
	}

	/// <summary>
	/// Mirror of SmaphoTap, entered from the other item. It checks for the pushed smartphone and
	/// toggles the item_SmaphoCase views instead.
	/// </summary>
	void SmaphoCaseTap() //スマホをさわる
	{
			//スマホを持っていないとき
			bool flg = false;
			//スマホ取得しているかチェック
			for (int i = 0; i < setting.toolT.ItemBox.Length; i++)
			{
					if (setting.toolT.ItemPushFlg[i] == true)
					{
				 			if (setting.toolT.SpriteName[i] == "item_SmartPhone")
				 			{
				 				flg = true;
				 			}
					}
			}

			if (flg == true)
			{
				if (itemobj.item_SmaphoCase[0].activeSelf == false)
				{
						itemobj.item_SmaphoSet[0].SetActive(false);
						itemobj.item_SmaphoSet[1].SetActive(true);
				}
				
				sumahoDock = "ok";
				AudioController.Play("合体");
				Singleton<NGUIManager>.Instance.ItemDelete("item_SmartPhone");
				Singleton<NGUIManager>.Instance.ItemDelete("item_PhoneCase");
				Singleton<NGUIManager>.Instance.ItemGet("item_CaseSet");
			}
			else
			{
				if (itemobj.item_SmaphoCase[0].activeSelf)
				{
					itemobj.item_SmaphoCase[0].SetActive(false);
					itemobj.item_SmaphoCase[1].SetActive(true);
				}
				else
				{
					itemobj.item_SmaphoCase[0].SetActive(true);
					itemobj.item_SmaphoCase[1].SetActive(false);
				}
			}	

			
	}

	
	/// <summary>
	/// Tapping the assembled phone-and-case. With the charger pushed, the charger and
	/// "item_CaseSet" become "item_SmarttPhone-Charger". Otherwise it toggles the item_SmaphoSet
	/// views. ChargerTap performs the same merge from the charger's side.
	/// </summary>
	void SmaphoSetTap() //ケースをさわる（充電中）
	{
			
			//充電器を持っていないとき
			bool flg = false;
			//充電器取得しているかチェック
			for (int i = 0; i < setting.toolT.ItemBox.Length; i++)
			{
					if (setting.toolT.ItemPushFlg[i] == true)
					{
				 			if (setting.toolT.SpriteName[i] == "Eentrance_item_Charger_01")
				 			{
				 				flg = true;
				 			}
					}
			}

			if (flg == true)
			{
				Singleton<NGUIManager>.Instance.ItemDelete("Eentrance_item_Charger_01");
				Singleton<NGUIManager>.Instance.ItemDelete("item_CaseSet");
				Singleton<NGUIManager>.Instance.ItemGet("item_SmarttPhone-Charger");
			}
			else
			{
				if (itemobj.item_SmaphoSet[0].activeSelf)
				{
					itemobj.item_SmaphoSet[0].SetActive(false);
					itemobj.item_SmaphoSet[1].SetActive(true);
				}
				else
				{
					itemobj.item_SmaphoSet[0].SetActive(true);
					itemobj.item_SmaphoSet[1].SetActive(false);
				}
			}		
	}
	
	/// <summary>
	/// Spray plus wash bottle gives "Kitchen_item_Spray_02". WathBottleTap is the same merge
	/// started from the bottle, so either selection order works.
	/// </summary>
	void SprayTap() //スプレー缶をタップ
	{
			
			//水を持っていないとき
			bool flg = false;
			//水を取得しているかチェック
			for (int i = 0; i < setting.toolT.ItemBox.Length; i++)
			{
					if (setting.toolT.ItemPushFlg[i] == true)
					{
				 			if (setting.toolT.SpriteName[i] == "Kitchen_item_WashBottle_01")
				 			{
				 				flg = true;
				 			}
					}
			}

			// Nothing happens when the wash bottle is not pushed. This method has no view toggle.
			if (flg == true)
			{
				Singleton<NGUIManager>.Instance.ItemDelete("Kitchen_item_WashBottle_01");
				Singleton<NGUIManager>.Instance.ItemDelete("Kitchen_item_Spray_01");
				Singleton<NGUIManager>.Instance.ItemGet("Kitchen_item_Spray_02");
			}
			
	}

	void WathBottleTap() //水をタップ
	{
			
			//スプレー缶を持っていないとき
			bool flg = false;
			//スプレー缶を取得しているかチェック
			for (int i = 0; i < setting.toolT.ItemBox.Length; i++)
			{
					if (setting.toolT.ItemPushFlg[i] == true)
					{
				 			if (setting.toolT.SpriteName[i] == "Kitchen_item_Spray_01")
				 			{
				 				flg = true;
				 			}
					}
			}

			if (flg == true)
			{
				Singleton<NGUIManager>.Instance.ItemDelete("Kitchen_item_WashBottle_01");
				Singleton<NGUIManager>.Instance.ItemDelete("Kitchen_item_Spray_01");
				Singleton<NGUIManager>.Instance.ItemGet("Kitchen_item_Spray_02");
			}
			
	}

	/// <summary>
	/// Advances the ice cream display from stage 0 to 1. IcecreamTap1 moves from 1 to 2, and each
	/// only deactivates its own stage.
	/// </summary>
	void IcecreamTap0()
	{
			itemobj.item_Icecream[0].SetActive(false);
			itemobj.item_Icecream[1].SetActive(true);
	}
	void IcecreamTap1()
	{
			itemobj.item_Icecream[1].SetActive(false);
			itemobj.item_Icecream[2].SetActive(true);
	}
	/// <summary>
	/// Eating needs the spoon as the pushed item. It plays the sound and hands off to
	/// IcecreamVanish.
	/// </summary>
	void IceContentsTap()
	{
			//スプーンを持っていないとき
			bool flg = false;
			//スプーン取得しているかチェック
			for (int i = 0; i < setting.toolT.ItemBox.Length; i++)
			{
					if (setting.toolT.ItemPushFlg[i] == true)
					{
				 			if (setting.toolT.SpriteName[i] == "Kitchen_item_Spoon_01")
				 			{
				 				flg = true;
				 			}
					}
			}

			if (flg)
			{
				AudioController.Play("アイス");
				StartCoroutine(IcecreamVanish());
			}
	}
	
	/// <summary>
	/// Consumes the spoon and fades the ice cream contents out over one second. The close buttons
	/// and inventory colliders are disabled meanwhile, so the view cannot be closed mid-fade.
	/// Afterwards "Kitchen_item_Icecream_01" is swapped for "_02".
	/// </summary>
	IEnumerator IcecreamVanish()
	{
			itemIcecream2 = "get";
			iceeat = "ok";
			Singleton<NGUIManager>.Instance.ItemDelete("Kitchen_item_Spoon_01");
			// Disables the contents collider first so a second tap cannot start another coroutine.
			itemobj.IcecreamContents.GetComponent<Collider2D>().enabled = false;
			ItemBoxColliderFlase();
			setting.toolB.UpCloseBtn.GetComponent<Collider2D>().enabled = false;
			setting.toolB.UpItemCloseBtn.GetComponent<Collider2D>().enabled = false;
	
			//フェードアウトタイマー
			float starttime = Time.timeSinceLevelLoad;
			float diff = Time.timeSinceLevelLoad - starttime;
			float interval = 1;
		
			//1秒間フェード
			while(diff <= interval)
			{
					diff = Time.timeSinceLevelLoad - starttime;
					float alpha = Mathf.Lerp(1f, 0f, diff / interval);
					itemobj.IcecreamContents.color = new Color(1, 1, 1, alpha);
					yield return null;
			}

			// Restores the close buttons disabled before the fade. Both must be re-enabled or the
			// up view cannot be closed.
			setting.toolB.UpCloseBtn.GetComponent<Collider2D>().enabled = true;
			setting.toolB.UpItemCloseBtn.GetComponent<Collider2D>().enabled = true;
			Singleton<NGUIManager>.Instance.ItemDelete("Kitchen_item_Icecream_01");
			Singleton<NGUIManager>.Instance.ItemGet("Kitchen_item_Icecream_02");
			ItemBoxColliderTrue();
	}

	void ChargerTap()
	{
			//ケースセットを持っていないとき
			bool flg = false;
			//ケースセット取得しているかチェック
			for(int i = 0; i < setting.toolT.ItemBox.Length; i++)
			{
					if (setting.toolT.ItemPushFlg[i] == true)
					{
							if (setting.toolT.SpriteName[i] == "item_CaseSet")
							{
									flg = true;
							}
					}
			}

			if (flg)
			{
				AudioController.Play("合体");
				Singleton<NGUIManager>.Instance.ItemDelete("Eentrance_item_Charger_01");
				Singleton<NGUIManager>.Instance.ItemDelete("item_CaseSet");
				Singleton<NGUIManager>.Instance.ItemGet("item_SmarttPhone-Charger");
			}
	}

	void BathBomTap0()
	{
			itemobj.itemBathBom[0].SetActive(false);
			itemobj.itemBathBom[1].SetActive(true);
	}
	void BathBomTap1()
	{
			itemobj.itemBathBom[0].SetActive(true);
			itemobj.itemBathBom[1].SetActive(false);
	}
	/// <summary>
	/// Turns the shark object into the opener unconditionally, with no pushed-item check.
	/// </summary>
	void SharkTap()
	{
			Singleton<NGUIManager>.Instance.ItemDelete("LivingRoom_item_SharkObje_01");
			Singleton<NGUIManager>.Instance.ItemGet("LivingRoom_item_SharkOpener_01");

	}
	/// <summary>
	/// Opener plus pushed bottle consumes the opener and switches the picture bottle view to index
	/// 1. The bottle is deleted and re-added under the same sprite name.
	/// </summary>
	void SharkOpenerTap()
	{


			//ビンを持っていないとき
			bool flg = false;
			//ビン取得しているかチェック
			for (int i = 0; i < setting.toolT.ItemBox.Length; i++)
			{
					if (setting.toolT.ItemPushFlg[i] == true)
					{
				 			if (setting.toolT.SpriteName[i] == "Kitchen_item_Bottle_01")
				 			{
				 				flg = true;
				 			}
					}
			}

			if (flg )
			{
				AudioController.Play("栓抜き");
				Singleton<NGUIManager>.Instance.ItemDelete("Kitchen_item_Bottle_01");
				Singleton<NGUIManager>.Instance.ItemDelete("LivingRoom_item_SharkOpener_01");
				itemobj.itemPictureBottle[0].SetActive(false);
				itemobj.itemPictureBottle[1].SetActive(true);
				Singleton<NGUIManager>.Instance.ItemGet("Kitchen_item_Bottle_01");
			}
	}
	
	/// <summary>
	/// Reverse-order version of SharkOpenerTap, entered from the bottle. It consumes the pushed
	/// opener and switches the view, but leaves the bottle entry untouched.
	/// </summary>
	void PictureBottleTap0()
	{


			//栓抜きを持っていないとき
			bool flg = false;
			//栓抜き取得しているかチェック
			for (int i = 0; i < setting.toolT.ItemBox.Length; i++)
			{
					if (setting.toolT.ItemPushFlg[i])
				 	{
				 			if (setting.toolT.SpriteName[i] == "LivingRoom_item_SharkOpener_01")
				 			{
				 				flg = true;
				 			}
					}
			}

			if (flg )
			{
				AudioController.Play("栓抜き");
				Singleton<NGUIManager>.Instance.ItemDelete("LivingRoom_item_SharkOpener_01");
				itemobj.itemPictureBottle[0].SetActive(false);
				itemobj.itemPictureBottle[1].SetActive(true);
			}
	}
	
	/// <summary>
	/// Converts the bottle into "Kitchen_item_Photo_01" with no check.
	/// </summary>
	void PictureBottleTap1()
	{
		Singleton<NGUIManager>.Instance.ItemDelete("Kitchen_item_Bottle_01");
		Singleton<NGUIManager>.Instance.ItemGet("Kitchen_item_Photo_01");
	}

	void PhotoTap0()
	{
			// Sets tounderground to "phase1" and enables the carpet so the next step toward the
			// underground can be tapped.
			tounderground = "phase1";
			farobj.Carpet.enabled = true;
			itemobj.itemPhoto[0].SetActive(false);
			itemobj.itemPhoto[1].SetActive(true);
	}

	/// <summary>
	/// Loads the plain slingshot. "_02" holds the rubber, "_03" holds the iron ball and "_04" holds
	/// both. The two checks are independent of each other.
	/// </summary>
	void SlingshotTap()
	{
			bool flg1 = false;
			bool flg2 = false;
			for (int i = 0; i < setting.toolT.ItemBox.Length; i++)
			{
					if (setting.toolT.ItemPushFlg[i] == true)
					{
					 		if (setting.toolT.SpriteName[i] == "UnderRoom_item_Gom_01")
					 		{
					 				flg1 = true;
					 		}

							if (setting.toolT.SpriteName[i] == "UnderRoom_item_IronBall_01")
							{
									flg2 = true;
							}
					}
			}

			// Example: rubber pushed means Slingshot_01 and Gom become Slingshot_02.
			if (flg1 == true)
			{
				Singleton<NGUIManager>.Instance.ItemDelete("UnderRoom_item_Gom_01");
				Singleton<NGUIManager>.Instance.ItemDelete("UnderRoom_item_Slingshot_01");
				Singleton<NGUIManager>.Instance.ItemGet("UnderRoom_item_Slingshot_02");
			}

			if (flg2 == true)
			{
				Singleton<NGUIManager>.Instance.ItemDelete("UnderRoom_item_IronBall_01");
				Singleton<NGUIManager>.Instance.ItemDelete("UnderRoom_item_Slingshot_01");
				Singleton<NGUIManager>.Instance.ItemGet("UnderRoom_item_Slingshot_03");
			}
	}
	
	/// <summary>
	/// Same merge as the first branch of SlingshotTap, started from the rubber with the plain
	/// slingshot pushed.
	/// </summary>
	void GomTap()
	{
			bool flg = false;

			for (int i = 0; i < setting.toolT.ItemBox.Length; i++)
			{
					if (setting.toolT.ItemPushFlg[i] == true)
					{
				 			if (setting.toolT.SpriteName[i] == "UnderRoom_item_Slingshot_01")
				 			{
				 				flg = true;
				 			}
					}
			}

			if (flg == true)
			{
				Singleton<NGUIManager>.Instance.ItemDelete("UnderRoom_item_Gom_01");
				Singleton<NGUIManager>.Instance.ItemDelete("UnderRoom_item_Slingshot_01");
				Singleton<NGUIManager>.Instance.ItemGet("UnderRoom_item_Slingshot_02");
			}
	}

	/// <summary>
	/// A rubber-loaded slingshot (_02) plus a pushed iron ball becomes the fully loaded _04.
	/// </summary>
	void Slingshot_GomTap()
	{

			bool flg = false;
			for (int i = 0; i < setting.toolT.ItemBox.Length; i++)
			{
					if (setting.toolT.ItemPushFlg[i] == true)
					{
				 		if (setting.toolT.SpriteName[i] == "UnderRoom_item_IronBall_01")
				 		{
				 				flg = true;
				 		}
					}
			}

			if (flg == true)
			{
				Singleton<NGUIManager>.Instance.ItemDelete("UnderRoom_item_IronBall_01");
				Singleton<NGUIManager>.Instance.ItemDelete("UnderRoom_item_Slingshot_02");
				Singleton<NGUIManager>.Instance.ItemGet("UnderRoom_item_Slingshot_04");
			}
	}
	/// <summary>
	/// A ball-loaded slingshot (_03) plus pushed rubber also ends at _04. Either loading order
	/// reaches the same item.
	/// </summary>
	void Slingshot_BallTap()
	{
			bool flg = false;
			for (int i = 0; i < setting.toolT.ItemBox.Length; i++)
			{
					if (setting.toolT.ItemPushFlg[i] == true)
					{
				 			if (setting.toolT.SpriteName[i] == "UnderRoom_item_Gom_01")
				 			{
				 				flg = true;
				 			}
					}
			}

			if (flg == true)
			{
				Singleton<NGUIManager>.Instance.ItemDelete("UnderRoom_item_Gom_01");
				Singleton<NGUIManager>.Instance.ItemDelete("UnderRoom_item_Slingshot_03");
				Singleton<NGUIManager>.Instance.ItemGet("UnderRoom_item_Slingshot_04");
			}
	}

	/// <summary>
	/// Docks the pen core into the pencil. Both items are removed and the pencil is re-added under
	/// the same name. itemPenDockFlg records the change, since the sprite name alone cannot show
	/// it.
	/// </summary>
	void ItemPenSinTap()
	{
			bool flg = false;
			for (int i = 0; i < setting.toolT.ItemBox.Length; i++)
			{
				if (setting.toolT.ItemPushFlg[i] == true)
				{
				 		if (setting.toolT.SpriteName[i] == "UnderRoom_item_Pencil_01")
				 		{
				 				flg = true;
				 		}
				}
			}

			if (flg == true)
			{
				itemPenDocking = "get";
				itemPenDockFlg = true;
				AudioController.Play("合体");
				Singleton<NGUIManager>.Instance.ItemDelete("item_Pencil_SIN");
				Singleton<NGUIManager>.Instance.ItemDelete("UnderRoom_item_Pencil_01");
				Singleton<NGUIManager>.Instance.ItemGet("UnderRoom_item_Pencil_01");
			}

	}

	/// <summary>
	/// Mirror of ItemPenSinTap, started from the pencil with the pen core pushed.
	/// </summary>
	void ItemPenTap()
	{
			bool flg = false;
			for (int i = 0; i < setting.toolT.ItemBox.Length; i++)
			{
					if (setting.toolT.ItemPushFlg[i] == true)
					{
				 			if (setting.toolT.SpriteName[i] == "item_Pencil_SIN")
				 			{
				 					flg = true;
				 			}
					}
			}

			if (flg == true)
			{
				itemPenDocking = "get";
				itemPenDockFlg = true;
				AudioController.Play("合体");
				Singleton<NGUIManager>.Instance.ItemDelete("item_Pencil_SIN");
				Singleton<NGUIManager>.Instance.ItemDelete("UnderRoom_item_Pencil_01");
				Singleton<NGUIManager>.Instance.ItemGet("UnderRoom_item_Pencil_01");
			}
	}
	
	void NoteWriting()
	{
			bool flg = false;
			for (int i = 0; i < setting.toolT.ItemBox.Length; i++)
			{
					if (setting.toolT.ItemPushFlg[i] == true)
					{
				 			if (setting.toolT.SpriteName[i] == "UnderRoom_item_Pencil_01")
				 			{
				 				flg = true;
				 			}
					}
			}

		// Requires both the pushed pencil and itemPenDockFlg. Holding the pencil before docking
		// does not write the note.
		if(flg == true && itemPenDockFlg == true)
		{
			itemNoteWriting = "clear";
			//ノート書くSE
			AudioController.Play("ノート書く");
			Singleton<NGUIManager>.Instance.ItemDelete("UnderRoom_item_Pencil_01");
			Singleton<NGUIManager>.Instance.ItemDelete("Kitchen_item_Note_01");
			// The note keeps its sprite name. Its written state is shown by switching itemNoteObj
			// from index 0 to index 1 and by itemNoteWriting being "clear".
			Singleton<NGUIManager>.Instance.ItemGet("Kitchen_item_Note_01");
			itemobj.itemNoteObj[0].SetActive(false);
			itemobj.itemNoteObj[1].SetActive(true);
		}
	}

	/// <summary>
	/// Stage-clear sequence. It saves through the "SavetoSaver" object, hides the banners and fades
	/// FeadBG and the loading visuals from transparent to opaque over two seconds. After 0.25
	/// seconds it shows the ads and starts the dots loop, then loads "GameLatter" five seconds
	/// later.
	/// </summary>
	IEnumerator FirstGameClear()
	{
		GameObject.Find("SavetoSaver").SendMessage("StageSave");
		Singleton<AdManager>.Instance.BannerHide("アップ画面バナー");
		Singleton<AdManager>.Instance.BannerHide("上段バナー");
		setting.FeadBG.SetActive(true);
		// Starts fully transparent so the fade below ramps from 0 to 1. Example: at diff 1 of 2
		// seconds the alpha is 0.5.
		setting.FeadBG.color = new Color (0, 0, 0, 0);		
		setting.toolB.UpCloseBtn.SetActive(false);
		ui.Toolbar_T.SetActive(false);
		//フェードアウトタイマー
		float starttime = Time.timeSinceLevelLoad;
		float diff = Time.timeSinceLevelLoad - starttime;
		float interval = 2;

		//2秒間フェード
		while(diff <= interval)
		{
			diff = Time.timeSinceLevelLoad - starttime;
			float alpha = Mathf.Lerp(0f, 1f, diff / interval);
			setting.FeadBG.SetColor(alpha);//不透明にしていく
			ui.Loading.SetColor(alpha);
			ui.LoadingText.SetColor(alpha);
			yield return null;
		}
			
		yield return new WaitForSeconds (0.25f);//読み込めるようになるまで待つ時間
		Singleton<AdManager>.Instance.BannerShow("アップ画面バナー");
		Singleton<AdManager>.Instance.BannerShow("上段バナー");
		ui.RectangleFrame.enabled = true;
		Singleton<AdManager>.Instance.RectangleShow("レクタングル");
		StartCoroutine(LoadingTextAnime());
		yield return new WaitForSeconds (5);
		// Loads the next scene non-additively.
		SceneManager.LoadScene ("GameLatter");
	}

	/// <summary>
	/// Every 0.5 seconds writes 1 to 4 dots; the integer overload of Random.Range excludes its
	/// upper bound of 5. It then starts a fresh copy of itself, so it has no exit condition of its
	/// own and keeps running as long as this component does.
	/// </summary>
	IEnumerator LoadingTextAnime()
	{
      yield return new WaitForSeconds(0.5f);
      int i;
      int num = UnityEngine.Random.Range(1, 5);
      string disptext = string.Empty;
      for (i = 0; i < num; ++i)
      {
          disptext += ".";
      }

      ui.LoadingText.text = disptext;
      StartCoroutine(LoadingTextAnime());
	}

  /// <summary>
  /// Unity calls this with true when the application is paused or sent to the background, and saves
  /// at that point. Nothing is done on resume.
  /// </summary>
  void OnApplicationPause(bool Pause)
  {
		if (Pause == true) {
			Save ();
		}
  }
}
