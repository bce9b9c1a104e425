/*
 * Runs the taps on the living and dining close-ups: when a tap needs an item, the code finds it by
 * sprite name among the selected slots of setting.toolT. It then removes or grants items through
 * NGUIManager or FirstItemGet and changes sprites, colliders and string progress fields. Those
 * fields are shared state, and some puzzles read another's field before accepting a solution: the
 * third TV board panel needs bathSwichtBtn, the second door panel needs rimokon_battery (set by
 * TVShow), the first door panel needs iceeat, and the remote's last phase needs bG2DoorTenkey.
 * Solved panels and the living box finish in coroutines that block item and navigation colliders,
 * wait in short steps, change the scene and then re-enable input.
 */
using UnityEngine;
using System.Collections;


public partial class GM_First : GM_Base {

	//--------------------------------------テレビ台テンキー１--------------------------------------

	IEnumerator TvBoardTenkey1Clear() {
		// The flag is written before the first wait, so it already reads "clear" during the
		// one-second sequence.
		tvBoardTenkey1 = "clear";
		// Item box colliders, FeadCollider and the close button stay blocked until
		// TvBoardCloseTap1 has run, so no tap can land while the panel is being swapped.
		ItemBoxColliderFlase();
		setting.FeadCollider.SetActive(true);
		setting.toolB.UpCloseBtn.GetComponent<Collider2D>().enabled = false;
		yield return new WaitForSeconds(0.5f);
		NGUIManager.Instance.GimmicUnDisp();
		yield return new WaitForSeconds(0.5f);
		// The panel renderer is switched off and the closed-board renderer on before
		// TvBoardCloseTap1 is called.
		nearobj.TvBoardTenkey1.enabled = false;
		nearobj.TvBoardClose1.enabled = true;
		TvBoardCloseTap1();
		setting.toolB.UpCloseBtn.GetComponent<Collider2D>().enabled = true;
		setting.FeadCollider.SetActive(false);
		ItemBoxColliderTrue();
	}

	//--------------------------------------テレビ台テンキー３--------------------------------------

	void TvBoardTenkey3Tap0(){
		// These wrappers give each wheel a parameterless handler that passes its own index to
		// TvBoardTenkey3Tap.
		TvBoardTenkey3Tap(0);
	}

	void TvBoardTenkey3Tap1(){
		TvBoardTenkey3Tap(1);
	}

	void TvBoardTenkey3Tap2(){
		TvBoardTenkey3Tap(2);
	}

	void TvBoardTenkey3Tap3(){
		TvBoardTenkey3Tap(3);
	}

	/// <summary>
	/// Advances one wheel by a step, shows its new digit sprite, and then checks all wheels against
	/// the answer.
	/// </summary>
	void TvBoardTenkey3Tap(int No){
		AudioController.Play("テンキー");
		// The value cycles through indexes of TvBoardTenkey3Sprite: with 4 sprites, taps go
		// 0,1,2,3,0.
		nearobj.TvBoard3Input[No] += 1;
		if(nearobj.TvBoard3Input[No]==nearobj.TvBoardTenkey3Sprite.Length){
			nearobj.TvBoard3Input[No] = 0;
		}
        nearobj.TvBoardTenkey3Num[No].sprite = nearobj.TvBoardTenkey3Sprite[nearobj.TvBoard3Input[No]];
		// Counts the positions where the input equals the answer. TvBoard3Answer needs at least as
		// many entries as TvBoard3Input, and every position must match.
		int temp = 0;
		for(int i=0; i<nearobj.TvBoard3Input.Length; i++){
			if(nearobj.TvBoard3Input[i]==nearobj.TvBoard3Answer[i]){
				temp += 1;
			}
		}
		// A correct code is ignored until bathSwichtBtn is "clear", so the wheels keep turning
		// until that puzzle is done.
		if(temp==nearobj.TvBoard3Answer.Length && bathSwichtBtn=="clear"){
			// Button colliders are turned off before the coroutine starts, so further taps cannot
			// change the wheels during the clear sequence.
			for(int i=0; i<nearobj.TvBoardTenkey3Btn.Length; i++){
				nearobj.TvBoardTenkey3Btn[i].enabled = false;
			}
			AudioController.Play("テンキー正解");
			StartCoroutine(TvBoardTenkey3Clear());
		}
	}

	/// <summary>
	/// Same sequence as the first panel, but it sets tvBoardTenkey3 and closes the third board.
	/// </summary>
	IEnumerator TvBoardTenkey3Clear() {
		tvBoardTenkey3 = "clear";
		ItemBoxColliderFlase();
		setting.FeadCollider.SetActive(true);
		setting.toolB.UpCloseBtn.GetComponent<Collider2D>().enabled = false;
		yield return new WaitForSeconds(0.5f);
		NGUIManager.Instance.GimmicUnDisp();
		yield return new WaitForSeconds(0.5f);
		nearobj.TvBoardTenkey3.enabled = false;
		nearobj.TvBoardClose3.enabled = true;
		TvBoardCloseTap3();
		setting.toolB.UpCloseBtn.GetComponent<Collider2D>().enabled = true;
		setting.FeadCollider.SetActive(false);
		ItemBoxColliderTrue();
	}

	//--------------------------------------リビングボックス--------------------------------------

	void LivingBoxUpTap(){
		//リビングボックス
		bool RedFlg = false;
		// Each flag records whether a selected slot holds one of the seven block items; several
		// can be set in one tap, and their blocks run in the order below.
		bool BlueFlg = false;
		bool YellowFlg = false;
		bool Red_BlueFlg = false;
		bool Red_YellowFlg = false;
		bool Blue_YellowFlg = false;
		bool FinBlockFlg = false;
		string Red = "item_3block_Red";
		string Blue = "item_3block_Blue";
		string Yellow = "item_3block_Yellow";
		string Red_Blue = "item_3block_Red_Blue";
		string Red_Yellow = "item_3block_Red_Yellow";
		string Blue_Yellow = "item_3block_Blue_Yellow";
		string FinBlock = "item_3block_Fin";
		//アイテムボックスをここですべて調べ、条件に合うか引っ掛かるかチェックします。
		for(int i=0; i<setting.toolT.ItemBox.Length; i++){
			if(setting.toolT.ItemPushFlg[i]){
				if(setting.toolT.SpriteName[i]==Red){
					RedFlg = true;
				}
				if(setting.toolT.SpriteName[i]==Blue){
					BlueFlg = true;
				}
				if(setting.toolT.SpriteName[i]==Yellow){
					YellowFlg = true;
				}
				if(setting.toolT.SpriteName[i]==Red_Blue){
					Red_BlueFlg = true;
				}
				if(setting.toolT.SpriteName[i]==Red_Yellow){
					Red_YellowFlg = true;
				}
				if(setting.toolT.SpriteName[i]==Blue_Yellow){
					Blue_YellowFlg = true;
				}
				if(setting.toolT.SpriteName[i]==FinBlock){
					FinBlockFlg = true;
				}
			}
		}
		// The sound and the item deletion happen before the sprite checks, whether or not a branch
		// matches. The checks are separate ifs, so a later test sees any sprite that an earlier
		// one just assigned.
		if(RedFlg){
			if(!nearobj.LivingBoxUpRenderer.enabled){
				nearobj.LivingBoxUpRenderer.enabled = true;
			}
			AudioController.Play("合体");
			NGUIManager.Instance.ItemDelete(Red);
			// Example: an empty box named "LivingRoom_UP_BOX_01" with red selected becomes
			// LivingBoxSprite[0].
			if(nearobj.LivingBoxUpRenderer.sprite.name=="LivingRoom_UP_BOX_01"){
				nearobj.LivingBoxUpRenderer.sprite = nearobj.LivingBoxSprite[0];
			}
			if(nearobj.LivingBoxUpRenderer.sprite.name=="LivingRoom_UP_BOX_01_Blue"){
				nearobj.LivingBoxUpRenderer.sprite = nearobj.LivingBoxSprite[1];
			}
			if(nearobj.LivingBoxUpRenderer.sprite.name=="LivingRoom_UP_BOX_01_Yellow"){
				nearobj.LivingBoxUpRenderer.sprite = nearobj.LivingBoxSprite[5];
			}
			if(nearobj.LivingBoxUpRenderer.sprite.name=="LivingRoom_UP_BOX_01_BlueYellow"){
				nearobj.LivingBoxUpRenderer.sprite = nearobj.LivingBoxSprite[6];
			}
		}
		// Blue maps onto the empty, red, yellow and red-yellow boxes in the same way as red.
		if(BlueFlg){
			if(!nearobj.LivingBoxUpRenderer.enabled){
				nearobj.LivingBoxUpRenderer.enabled = true;
			}
			AudioController.Play("合体");
			NGUIManager.Instance.ItemDelete(Blue);
			if(nearobj.LivingBoxUpRenderer.sprite.name=="LivingRoom_UP_BOX_01"){
				nearobj.LivingBoxUpRenderer.sprite = nearobj.LivingBoxSprite[2];
			}
			if(nearobj.LivingBoxUpRenderer.sprite.name=="LivingRoom_UP_BOX_01_Red"){
				nearobj.LivingBoxUpRenderer.sprite = nearobj.LivingBoxSprite[1];
			}
			if(nearobj.LivingBoxUpRenderer.sprite.name=="LivingRoom_UP_BOX_01_Yellow"){
				nearobj.LivingBoxUpRenderer.sprite = nearobj.LivingBoxSprite[3];
			}
			if(nearobj.LivingBoxUpRenderer.sprite.name=="LivingRoom_UP_BOX_01_RedYellow"){
				nearobj.LivingBoxUpRenderer.sprite = nearobj.LivingBoxSprite[6];
			}
		}
		if(YellowFlg){
			if(!nearobj.LivingBoxUpRenderer.enabled){
				nearobj.LivingBoxUpRenderer.enabled = true;
			}
			AudioController.Play("合体");
			NGUIManager.Instance.ItemDelete(Yellow);
			if(nearobj.LivingBoxUpRenderer.sprite.name=="LivingRoom_UP_BOX_01"){
				nearobj.LivingBoxUpRenderer.sprite = nearobj.LivingBoxSprite[4];
			}
			if(nearobj.LivingBoxUpRenderer.sprite.name=="LivingRoom_UP_BOX_01_Red"){
				nearobj.LivingBoxUpRenderer.sprite = nearobj.LivingBoxSprite[5];
			}
			if(nearobj.LivingBoxUpRenderer.sprite.name=="LivingRoom_UP_BOX_01_Blue"){
				nearobj.LivingBoxUpRenderer.sprite = nearobj.LivingBoxSprite[3];
			}
			if(nearobj.LivingBoxUpRenderer.sprite.name=="LivingRoom_UP_BOX_01_RedBlue"){
				nearobj.LivingBoxUpRenderer.sprite = nearobj.LivingBoxSprite[6];
			}
		}
		// The two-colour blocks handle only the empty box and the box holding the one missing
		// colour.
		if(Red_BlueFlg){
			if(!nearobj.LivingBoxUpRenderer.enabled){
				nearobj.LivingBoxUpRenderer.enabled = true;
			}
			AudioController.Play("合体");
			NGUIManager.Instance.ItemDelete(Red_Blue);
			if(nearobj.LivingBoxUpRenderer.sprite.name=="LivingRoom_UP_BOX_01"){
				nearobj.LivingBoxUpRenderer.sprite = nearobj.LivingBoxSprite[1];
			}
			if(nearobj.LivingBoxUpRenderer.sprite.name=="LivingRoom_UP_BOX_01_Yellow"){
				nearobj.LivingBoxUpRenderer.sprite = nearobj.LivingBoxSprite[6];
			}
		}
		if(Red_YellowFlg){
			if(!nearobj.LivingBoxUpRenderer.enabled){
				nearobj.LivingBoxUpRenderer.enabled = true;
			}
			AudioController.Play("合体");
			NGUIManager.Instance.ItemDelete(Red_Yellow);
			if(nearobj.LivingBoxUpRenderer.sprite.name=="LivingRoom_UP_BOX_01"){
				nearobj.LivingBoxUpRenderer.sprite = nearobj.LivingBoxSprite[5];
			}
			if(nearobj.LivingBoxUpRenderer.sprite.name=="LivingRoom_UP_BOX_01_Blue"){
				nearobj.LivingBoxUpRenderer.sprite = nearobj.LivingBoxSprite[6];
			}
		}
		if(Blue_YellowFlg){
			if(!nearobj.LivingBoxUpRenderer.enabled){
				nearobj.LivingBoxUpRenderer.enabled = true;
			}
			AudioController.Play("合体");
			NGUIManager.Instance.ItemDelete(Blue_Yellow);
			if(nearobj.LivingBoxUpRenderer.sprite.name=="LivingRoom_UP_BOX_01"){
				nearobj.LivingBoxUpRenderer.sprite = nearobj.LivingBoxSprite[3];
			}
			if(nearobj.LivingBoxUpRenderer.sprite.name=="LivingRoom_UP_BOX_01_Red"){
				nearobj.LivingBoxUpRenderer.sprite = nearobj.LivingBoxSprite[6];
			}
		}
		// The finished block applies only to the empty box and jumps straight to
		// LivingBoxSprite[6].
		if(FinBlockFlg){
			if(!nearobj.LivingBoxUpRenderer.enabled){
				nearobj.LivingBoxUpRenderer.enabled = true;
			}
			AudioController.Play("合体");
			NGUIManager.Instance.ItemDelete(FinBlock);
			if(nearobj.LivingBoxUpRenderer.sprite.name=="LivingRoom_UP_BOX_01"){
				nearobj.LivingBoxUpRenderer.sprite = nearobj.LivingBoxSprite[6];
			}
		}
		// Stores the resulting sprite name in livingBoxUpName so the box's state can be read
		// outside this method.
		livingBoxUpName = nearobj.LivingBoxUpRenderer.sprite.name;
		// Opening is triggered only when the sprite name reaches "LivingRoom_UP_BOX_02". The
		// collider is turned off first so the box cannot be tapped again while it opens.
		if(nearobj.LivingBoxUpRenderer.sprite.name=="LivingRoom_UP_BOX_02"){
			nearobj.LivingBoxUp.GetComponent<Collider2D>().enabled = false;
			StartCoroutine(LivingBoxOpen());
		}
	}

	IEnumerator LivingBoxOpen(){
		ItemBoxColliderFlase();
		setting.toolB.UpCloseBtn.GetComponent<Collider2D>().enabled = false;
		yield return new WaitForSeconds(0.5f);
		AudioController.Play("開く");
		// The overlay renderer is hidden and the base sprite becomes LivingBoxSprite[7];
		// livingBoxUpName is then updated from that base sprite.
		nearobj.LivingBoxUpRenderer.enabled = false;
		nearobj.LivingBoxUp.sprite = nearobj.LivingBoxSprite[7];
		farobj.livingBox.enabled = true;
		livingBoxUpName = nearobj.LivingBoxUp.sprite.name;
		yield return new WaitForSeconds(0.25f);
		nearobj.LivingBoxBlockUp.enabled = true;
		nearobj.LivingBoxDriverUp.enabled = true;
		// Slides the pencil up from y -0.3 to 0.1 over 0.2 s of level time. At diff 0.1 the value
		// is -0.3 + 0.4 × 0.5 = -0.1.
		float starttime = Time.timeSinceLevelLoad;
		float diff = Time.timeSinceLevelLoad - starttime;
		float interval = 0.2f;
		Vector3 pos = itemobj.ItemPencilSIN.transform.localPosition;
		itemobj.ItemPencilSIN.enabled = true;
		// The loop exits on the first frame past 0.2 s. Lerp clamps the fraction to 1, so the last
		// position written is exactly 0.1.
		while (diff <= interval)
		{
			diff = Time.timeSinceLevelLoad - starttime;
			float y = Mathf.Lerp(-0.3f, 0.1f, diff / interval);
			itemobj.ItemPencilSIN.transform.localPosition = new Vector3(pos.x, y, pos.z);
			yield return null;
		}
		// The pencil becomes pickable only after the slide, and input is restored after that.
		itemobj.ItemPencilSIN.GetComponent<Collider2D>().enabled = true;
		setting.toolB.UpCloseBtn.GetComponent<Collider2D>().enabled = true;
		ItemBoxColliderTrue();
	}

	//--------------------------------------リモコン（Up）--------------------------------------

	void RimokonUpTap0(){
		// Taps 0 and 1 swap which of the first two remote objects is active.
		nearobj.RimokonUp[0].gameObject.SetActive(false);
		nearobj.RimokonUp[1].gameObject.SetActive(true);
	}

	void RimokonUpTap1(){
		nearobj.RimokonUp[0].gameObject.SetActive(true);
		nearobj.RimokonUp[1].gameObject.SetActive(false);
	}

	/// <summary>
	/// The first tap only shows the battery-slot sprite (phase1). Later taps insert batteries from
	/// the selected slots.
	/// </summary>
	void RimokonUpTap2(){
		//リモコンの電池
		if(!nearobj.RimokonUp[2].enabled){
			nearobj.RimokonUp[2].enabled = true;
			rimokonUpState = "phase1";
		}
		else{
			// One loop records both battery kinds, so a tap with both selected runs both branches
			// below in order.
			bool isBatteryTate = false;
			bool isBattery2 = false;
			for(int i=0; i<setting.toolT.ItemBox.Length; i++){
				if(setting.toolT.ItemPushFlg[i]){
					if(setting.toolT.SpriteName[i] == "item_Battery_01"){
						isBatteryTate = true;
					}
					if(setting.toolT.SpriteName[i] == "item_Battery_02"){
						isBattery2 = true;
					}
				}
			}
			if(isBatteryTate){
				NGUIManager.Instance.ItemDelete("item_Battery_01");
				AudioController.Play("合体");
				// A single battery on the slot sprite "..._03" gives the half-filled sprite
				// (phase2). On any other sprite it gives the full sprite and starts TVShow
				// (phase3).
				if(nearobj.RimokonUp[2].sprite.name=="LivingRoom_UP_TVcontroler_03"){
					nearobj.RimokonUp[2].sprite = nearobj.RimokonBattery[0];
					rimokonUpState = "phase2";
				}
				else{
					nearobj.RimokonUp[2].sprite = nearobj.RimokonBattery[1];
					rimokonUpState = "phase3";
					//TVをつける
					StartCoroutine(TVShow());
				}
			}
			// The second battery item always gives the full sprite and starts TVShow.
			if(isBattery2){
				AudioController.Play("合体");
				NGUIManager.Instance.ItemDelete("item_Battery_02");
				nearobj.RimokonUp[2].sprite = nearobj.RimokonBattery[1];
				rimokonUpState = "phase3";
				//TVをつける
				StartCoroutine(TVShow());
			}
			// This runs after the insertions in the same tap, so it can see a sprite set just
			// above. Once the second door panel is cleared, it moves the remote to phase4,
			// disables its collider and returns item_Battery_02.
			if(nearobj.RimokonUp[2].sprite.name=="LivingRoom_UP_TVcontroler_05" && bG2DoorTenkey=="clear"){
				rimokonUpState = "phase4";
				nearobj.RimokonUp[2].sprite = nearobj.RimokonBattery[2];
				nearobj.RimokonUp[2].GetComponent<Collider2D>().enabled = false;
				NGUIManager.Instance.ItemGet("item_Battery_02");
			}
		}
	}

	IEnumerator TVShow () {
		// rimokon_battery is set first; BG2DoorTenkeyTap checks it before accepting a correct
		// code.
		rimokon_battery = "ok";
		ItemBoxColliderFlase();
		setting.toolB.UpCloseBtn.GetComponent<Collider2D>().enabled = false;
		yield return new WaitForSeconds(0.5f);
		NGUIManager.Instance.GimmicUnDisp();
		// Sends "ButtonDown" to the far TV object, waits, then shows the remote on the TV board.
		farobj.TV.SendMessage("ButtonDown");
		yield return new WaitForSeconds(0.5f);
		nearobj.TvRimokon.enabled = true;
		yield return new WaitForSeconds(0.5f);
		AudioController.Play("テレビ");
		float starttime = Time.timeSinceLevelLoad;
		float diff = Time.timeSinceLevelLoad - starttime;
		float interval = 0.25f;
		while (diff <= interval){
			diff = Time.timeSinceLevelLoad - starttime;
			// Opens the screen by scaling Y from 0 to 0.9 over 0.25 s. At 0.125 s the scale is
			// 0.45; the last frame clamps to 0.9.
			float scale = Mathf.Lerp(0f, 0.9f, diff / interval);
			nearobj.TvUp[1].transform.localScale = new Vector3(0.9f, scale, 1f);
			yield return null;
		}
		setting.toolB.UpCloseBtn.GetComponent<Collider2D>().enabled = true;
		ItemBoxColliderTrue();
	}

	//--------------------------------------植木鉢--------------------------------------

	void FlowerPotTap(){
		bool isShovel = false;
		for(int i=0; i<setting.toolT.ItemBox.Length; i++){
			if(setting.toolT.ItemPushFlg[i]){
				if(setting.toolT.SpriteName[i] == "Kitchen_item_Shovel_01"){
					isShovel = true;
				}
			}
		}
		// Digging with the selected shovel shows the hole, disables the pot, and enables the gray
		// key with its collider so it can be picked up. The shovel is then removed.
		if(isShovel){
			flowerPot = "clear";
			AudioController.Play("砂");
			nearobj.FlowerPotHole.enabled = true;
			nearobj.FlowerPot.GetComponent<Collider2D>().enabled = false;
			itemobj.ItemGraykey.enabled = true;
			itemobj.ItemGraykey.GetComponent<Collider2D>().enabled = true;
			//古い鍵を入手
			NGUIManager.Instance.ItemDelete("Kitchen_item_Shovel_01");
		}
	}

	//--------------------------------------コンセント--------------------------------------

	void ConsentPlugTap(){
		// The two sprite names are looked up among the selected slots. Both items can be applied
		// in one tap, charger first.
		string charger = "Eentrance_item_Charger_01";
		string sumaho = "item_SmarttPhone-Charger";
		bool isCharger = false;
		bool isSumaho = false;
		for(int i=0; i<setting.toolT.ItemBox.Length; i++){
			if(setting.toolT.ItemPushFlg[i]){
				if(setting.toolT.SpriteName[i] == charger){
					isCharger = true;
				}
				if(setting.toolT.SpriteName[i] == sumaho){
					isSumaho= true;
				}
			}
		}
		// The charger plugs in, the plug stops taking taps, and the phone spot becomes tappable,
		// leading on to ConsentSumahoTap.
		if(isCharger){
			consentPlug = "phase1";
			AudioController.Play("合体");
			NGUIManager.Instance.ItemDelete(charger);
			nearobj.ConsentPlug.enabled = true;
			nearobj.ConsentPlug.GetComponent<Collider2D>().enabled = false;
			nearobj.ConsentSumaho.GetComponent<Collider2D>().enabled = true;
			nearobj.ConsentHint.enabled = true;
			//充電器を接続
			//スマホを接続できる
		}
		// The phone-charger item skips straight to phase2 and shows the connected phone.
		if(isSumaho){
			sumahocharge = "ok";
			consentPlug = "phase2";
			AudioController.Play("合体");
			NGUIManager.Instance.ItemDelete(sumaho);
			nearobj.ConsentPlug.GetComponent<Collider2D>().enabled = false;
			nearobj.ConsentSumaho.enabled = true;
			nearobj.ConsentSumahoUp.enabled = true;
			nearobj.ConsentHint.enabled = true;
			//スマホ充電器を接続
		}
	}

	void ConsentSumahoTap(){
		bool isCaseSet = false;
		for(int i=0; i<setting.toolT.ItemBox.Length; i++){
			if(setting.toolT.ItemPushFlg[i]){
				if(setting.toolT.SpriteName[i] == "item_CaseSet"){
					isCaseSet = true;
				}
			}
		}
		// The case-set item gives the same phase2 result as the phone-charger path in
		// ConsentPlugTap.
		if(isCaseSet){
			sumahocharge = "ok";
			consentPlug = "phase2";
			AudioController.Play("合体");
			NGUIManager.Instance.ItemDelete("item_CaseSet");
			nearobj.ConsentSumaho.enabled = true;
			nearobj.ConsentSumahoUp.enabled = true;
			//スマホを接続
		}
	}

	//--------------------------------------ひよこのおもちゃ--------------------------------------

	void Hiyoko_BatteryTap(){
		// When the toy's battery renderer is off, the tap inserts a selected battery; otherwise it
		// removes the battery.
		if(!nearobj.Hiyoko_Battery.enabled){
			bool isBattery = false;
			string battery = string.Empty;
			// If both battery items are selected, the slot scanned last decides which one is
			// inserted.
			for(int i=0; i<setting.toolT.ItemBox.Length; i++){
				if(setting.toolT.ItemPushFlg[i]){
					if(setting.toolT.SpriteName[i] == "item_Battery_01"){
						isBattery = true;
						battery = "item_Battery_01";
					}
					if(setting.toolT.SpriteName[i] == "item_Battery_02"){
						isBattery = true;
						battery = "item_Battery_02";
					}
				}
			}
			if(isBattery){
				hiyokoBattery = "in";
				AudioController.Play("合体");
				NGUIManager.Instance.ItemDelete(battery);
                // item_Battery_02 is removed whole and item_Battery_01 is handed back through
                // FirstItemGet.
                if(battery=="item_Battery_02"){
                    setting.toolT.FirstItemGet("item_Battery_01");
                }
				nearobj.Hiyoko_Battery.enabled = true;
				//ひよこのおもちゃに単三電池を入れる
			}
		}
		else{
			hiyokoBattery = "out";
			bool isBattery = false;
			// Unlike the other scans, this one ignores ItemPushFlg and looks at every slot.
			for(int i=0; i<setting.toolT.ItemBox.Length; i++){
				if(setting.toolT.SpriteName[i] == "item_Battery_01"){
					isBattery = true;
				}
			}
			// If item_Battery_01 is already held, it is swapped for item_Battery_02. Otherwise
			// item_Battery_01 is granted.
			if(isBattery){
				AudioController.Play("アイテムゲット");
				NGUIManager.Instance.ItemDelete("item_Battery_01");
				setting.toolT.FirstItemGet("item_Battery_02");
				//単三電池２つ入手
			}
			else{
				AudioController.Play("アイテムゲット");
				setting.toolT.FirstItemGet("item_Battery_01");
				//単三電池１つ入手
			}
			// Turning the renderer off makes the next tap take the insert path again.
			nearobj.Hiyoko_Battery.enabled = false;
		}
	}

	//--------------------------------------カレンダーの紙--------------------------------------

	void CalendarUpTap(){
		bool isPaper = false;
		for(int i=0; i<setting.toolT.ItemBox.Length; i++){
			if(setting.toolT.ItemPushFlg[i]){
				if(setting.toolT.SpriteName[i] == "UnderRoom_item_Sheet_01"){
					isPaper = true;
				}
			}
		}
		// Applying the sheet swaps the first calendar object for the second and removes the sheet
		// item.
		if(isPaper){
			calendarSheet = "clear";
			AudioController.Play("合体");
			nearobj.CalendarUpObj[0].SetActive(false);
			nearobj.CalendarUpObj[1].SetActive(true);
			NGUIManager.Instance.ItemDelete("UnderRoom_item_Sheet_01");
		}
	}

	//--------------------------------------BGドアテンキー２--------------------------------------

	void BG2DoorTenkeyTap0(){
		BG2DoorTenkeyTap(0);
	}

	void BG2DoorTenkeyTap1(){
		BG2DoorTenkeyTap(1);
	}

	void BG2DoorTenkeyTap2(){
		BG2DoorTenkeyTap(2);
	}

	/// <summary>
	/// Works like TvBoardTenkey3Tap, with wheels that wrap at the BG2DoorTenkeySprite count.
	/// </summary>
	void BG2DoorTenkeyTap(int No){
		AudioController.Play("テンキー");
		nearobj.BG2DoorInput[No] += 1;
		if(nearobj.BG2DoorInput[No]==nearobj.BG2DoorTenkeySprite.Length){
			nearobj.BG2DoorInput[No] = 0;
		}
		nearobj.BG2DoorTenkeyNum[No].sprite = nearobj.BG2DoorTenkeySprite[nearobj.BG2DoorInput[No]];
		int temp = 0;
		for(int i=0; i<nearobj.BG2DoorInput.Length; i++){
			// BG2DoordAnswer must be at least as long as BG2DoorInput for this comparison.
			if(nearobj.BG2DoorInput[i]==nearobj.BG2DoordAnswer[i]){
				temp += 1;
			}
		}
		// A correct code is held back until TVShow has set rimokon_battery to "ok".
		if(temp==nearobj.BG2DoordAnswer.Length && rimokon_battery=="ok"){
			for(int i=0; i<nearobj.BG2DoorTenkeyBtn.Length; i++){
				nearobj.BG2DoorTenkeyBtn[i].enabled = false;
			}
			AudioController.Play("テンキー正解");
			StartCoroutine(BG2DoorTenkeyClear());
		}
	}

	/// <summary>
	/// Besides the item box and close button, the left, right and up navigation colliders are
	/// blocked until GoBtn3Tap has run.
	/// </summary>
	IEnumerator BG2DoorTenkeyClear() {
		bG2DoorTenkey = "clear";
		ItemBoxColliderFlase();
		setting.FeadCollider.SetActive(true);
		setting.toolB.UpCloseBtn.GetComponent<Collider2D>().enabled = false;
		setting.toolB.LeftBtn.GetComponent<Collider2D>().enabled = false;
		setting.toolB.RightBtn.GetComponent<Collider2D>().enabled = false;
		setting.toolB.UpBtn.GetComponent<Collider2D>().enabled = false;
		// GoBtn3 is enabled and the panel hidden before the waits, so GoBtn3Tap runs on the
		// open-door state.
		farobj.GoBtn3.enabled = true;
		farobj.BG2DoorTenkey.enabled = false;
		yield return new WaitForSeconds(0.5f);
		NGUIManager.Instance.GimmicUnDisp();
		yield return new WaitForSeconds(0.5f);
		GoBtn3Tap();
		setting.toolB.UpCloseBtn.GetComponent<Collider2D>().enabled = true;
		setting.toolB.LeftBtn.GetComponent<Collider2D>().enabled = true;
		setting.toolB.RightBtn.GetComponent<Collider2D>().enabled = true;
		setting.toolB.UpBtn.GetComponent<Collider2D>().enabled = true;
		setting.FeadCollider.SetActive(false);
		ItemBoxColliderTrue();
	}

	//--------------------------------------BGドアテンキー１--------------------------------------

	void BG1DoorTenkeyTapT(){
		// Each direction wrapper passes its letter; "E" submits the entered sequence.
		BG1DoorTenkeyTap("T");
	}

	void BG1DoorTenkeyTapR(){
		BG1DoorTenkeyTap("R");
	}

	void BG1DoorTenkeyTapB(){
		BG1DoorTenkeyTap("B");
	}

	void BG1DoorTenkeyTapL(){
		BG1DoorTenkeyTap("L");
	}

	void BG1DoorTenkeyTapE(){
		BG1DoorTenkeyTap("E");
	}

	void BG1DoorTenkeyTap(string Place){
		AudioController.Play("テンキー");
		if(Place!="E"){
			// When the buffer is full, the next letter clears it and starts over. With 4 slots,
			// T,R,B,L then T leaves only T at slot 0.
			if(nearobj.BG1DoorTenkeyCnt==nearobj.BG1DoorInput.Length){
				for(int i=0; i<nearobj.BG1DoorInput.Length; i++){
					nearobj.BG1DoorInput[i] = string.Empty;
				}
				nearobj.BG1DoorTenkeyCnt = 0;
			}
			nearobj.BG1DoorInput[nearobj.BG1DoorTenkeyCnt] = Place;
			nearobj.BG1DoorTenkeyCnt += 1;
		}
		else{
			// Submitting compares every slot, including empty ones, against BG1DoordAnswer, so a
			// short entry fails.
			int temp = 0;
			for(int i=0; i<nearobj.BG1DoorInput.Length; i++){
				if(nearobj.BG1DoorInput[i]==nearobj.BG1DoordAnswer[i]){
					temp += 1;
				}
			}
			// The buttons are disabled in both outcomes. Only the wrong-answer coroutine
			// re-enables them.
			for(int i=0; i<nearobj.BG1DoorTenkeyBtn.Length; i++){
				nearobj.BG1DoorTenkeyBtn[i].enabled = false;
			}
			// A matching sequence is still rejected until iceeat is "ok".
			if(temp==nearobj.BG1DoordAnswer.Length && iceeat=="ok"){
				AudioController.Play("テンキー正解");
				StartCoroutine(BG1DoorTenkeyClear());
			}
			else{
				// A wrong entry clears the buffer at once, so the next attempt starts at slot 0.
				for(int i=0; i<nearobj.BG1DoorInput.Length; i++){
					nearobj.BG1DoorInput[i] = string.Empty;
				}
				nearobj.BG1DoorTenkeyCnt = 0;
				AudioController.Play("テンキー不正解");
				StartCoroutine(BG1DoorTenkeyNotClear());
			}
		}
	}

	IEnumerator BG1DoorTenkeyClear() {
		bG1DoorTenkey = "clear";
		// Clearing consumes Kitchen_item_Icecream_02 and shows the success sprite, then follows
		// the same input lock and GoBtn4Tap order as BG2DoorTenkeyClear.
		NGUIManager.Instance.ItemDelete("Kitchen_item_Icecream_02");
		nearobj.BG1DoorEnterSprite[1].enabled = true;
		ItemBoxColliderFlase();
		setting.FeadCollider.SetActive(true);
		setting.toolB.UpCloseBtn.GetComponent<Collider2D>().enabled = false;
		setting.toolB.LeftBtn.GetComponent<Collider2D>().enabled = false;
		setting.toolB.RightBtn.GetComponent<Collider2D>().enabled = false;
		setting.toolB.UpBtn.GetComponent<Collider2D>().enabled = false;
		farobj.GoBtn4.enabled = true;
		farobj.BG1DoorTenkey.enabled = false;
		yield return new WaitForSeconds(0.5f);
		NGUIManager.Instance.GimmicUnDisp();
		yield return new WaitForSeconds(0.5f);
		GoBtn4Tap();
		setting.toolB.UpCloseBtn.GetComponent<Collider2D>().enabled = true;
		setting.toolB.LeftBtn.GetComponent<Collider2D>().enabled = true;
		setting.toolB.RightBtn.GetComponent<Collider2D>().enabled = true;
		setting.toolB.UpBtn.GetComponent<Collider2D>().enabled = true;
		setting.FeadCollider.SetActive(false);
		ItemBoxColliderTrue();
	}

	/// <summary>
	/// Shows the failure sprite for 0.5 s, then re-enables every panel button and the item box.
	/// </summary>
	IEnumerator BG1DoorTenkeyNotClear() {
		ItemBoxColliderFlase();
		nearobj.BG1DoorEnterSprite[0].enabled = true;
		yield return new WaitForSeconds(0.5f);
		nearobj.BG1DoorEnterSprite[0].enabled = false;
		for(int i=0; i<nearobj.BG1DoorTenkeyBtn.Length; i++){
			nearobj.BG1DoorTenkeyBtn[i].enabled = true;
		}
		ItemBoxColliderTrue();
	}
}
