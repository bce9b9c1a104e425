/*
 * Tap handlers for several room puzzles in this escape stage: keypads, dials, a clock, drawers and
 * item-use spots. Keypad handlers write into arrays on nearobj and compare them with an answer
 * array, either once the buffer is full or on every tap, then start a coroutine that shows success
 * or an error flash. Item-use handlers scan setting.toolT for a slot whose ItemPushFlg is set and
 * whose sprite name matches, consume it through NGUIManager.Instance.ItemDelete, and set a string
 * flag to "clear" or "ok". Some checks here read such flags (sumahocharge, calendarSheet,
 * displayshow), so those puzzles only open after another one has been solved. While an animation
 * runs, the coroutines turn off the item box, toolbar colliders or buttons and show
 * setting.FeadCollider, then turn them back on in matching order, so these pairs must stay
 * balanced.
 */
using UnityEngine;
using System.Collections;

public partial class GM_First : GM_Base {

	//脱出ゲーム----------------------------------------------------------------------------------
	//------------------------------------------以下ギミック-----------------------------------------
	//エスケイププレハブ
	//********テンキー********
	private void EscapeTenkeyTap(string No){
		// Stores the pressed key at index EscapeTenkeyCnt; the reset below keeps that index under
		// EscapeTenkeyInput.Length.
		AudioController.Play ("テンキー");
		nearobj.EscapeTenkeyInput [nearobj.EscapeTenkeyCnt] = No;
		nearobj.EscapeTenkeyCnt++;
		// No answer is compared here. When every slot is filled (the fourth tap, for a four-slot
		// buffer), the keys lock, the buffer and counter reset, and the wrong-answer sound and
		// error flash always follow.
		if (nearobj.EscapeTenkeyCnt == nearobj.EscapeTenkeyInput.Length) {
			for (int i = 0; i < nearobj.EscapeTenkeyBtn.Length; i++) {
				nearobj.EscapeTenkeyBtn [i].enabled = false;
			}
			for (int i = 0; i < nearobj.EscapeTenkeyInput.Length; i++) {
				nearobj.EscapeTenkeyInput [i] = "";
			}
			nearobj.EscapeTenkeyCnt = 0;
			AudioController.Play ("テンキー不正解");
			StartCoroutine (EscapeTenkeyNotClear());
		}
	}

	/// <summary>
	/// Shows EscapeTenkeyNG for half a second with the item box colliders off, then turns back on
	/// the keys that EscapeTenkeyTap disabled.
	/// </summary>
	IEnumerator EscapeTenkeyNotClear(){
		ItemBoxColliderFlase ();
		nearobj.EscapeTenkeyNG.enabled = true;
		yield return new WaitForSeconds (0.5f);
		nearobj.EscapeTenkeyNG.enabled = false;
		for (int i = 0; i < nearobj.EscapeTenkeyBtn.Length; i++) {
			nearobj.EscapeTenkeyBtn [i].enabled = true;
		}
		ItemBoxColliderTrue ();
	}

	//********テンキー********
	//********ポスター&鏡********
	private void BG4DoorTenkeyTapL(){
		// Argument-free wrappers, one per tap target, each feeding "L", "C" or "R" into the shared
		// sequence.
		BG4DoorTenkeyTap ("L");
	}
	private void BG4DoorTenkeyTapC(){
		BG4DoorTenkeyTap ("C");
	}
	private void BG4DoorTenkeyTapR(){
		BG4DoorTenkeyTap ("R");
	}

	private void BG4DoorTenkeyTap(string Place){
		AudioController.Play ("テンキー");
		// Records the tapped position; the sequence is judged only once BG4DoorTenkeyCnt reaches
		// the buffer length.
		nearobj.BG4DoorInput [nearobj.BG4DoorTenkeyCnt] = Place;
		nearobj.BG4DoorTenkeyCnt++;
		if (nearobj.BG4DoorTenkeyCnt == nearobj.BG4DoorInput.Length) {
			// Compares position by position with BG4DoordAnswer, so the answer array must be at
			// least as long as the input buffer.
			int count = 0;
			for (int i = 0; i < nearobj.BG4DoorInput.Length; i++) {
				if (nearobj.BG4DoorInput [i] == nearobj.BG4DoordAnswer [i]) {
					count++;
				}
			}
			for (int i = 0; i < nearobj.BG4DoorTenkeyBtn.Length; i++) {
				nearobj.BG4DoorTenkeyBtn [i].enabled = false;
			}
			// Success needs every position to match and sumahocharge to be "ok"; a correct
			// sequence without that flag takes the wrong-answer path and clears the buffer.
			if (count == nearobj.BG4DoordAnswer.Length && sumahocharge == "ok") {
				AudioController.Play ("テンキー正解");
				StartCoroutine (BG4DoorTenkeyClear());
			} else {
				for (int i = 0; i < nearobj.BG4DoorInput.Length; i++) {
					nearobj.BG4DoorInput [i] = "";
				}
				nearobj.BG4DoorTenkeyCnt = 0;
				AudioController.Play ("テンキー不正解");
				StartCoroutine (BG4DoorTenkeyNotClear());
			}
		}
	}

	/// <summary>
	/// Records bG4DoorTenkey as "clear" before any wait. It then enables farobj.GoBtn5, disables
	/// the far keypad and blocks the four toolbar colliders and the item box across two half-second
	/// waits before GoBtn5Tap runs.
	/// </summary>
	IEnumerator BG4DoorTenkeyClear(){
		bG4DoorTenkey = "clear";
		ItemBoxColliderFlase ();
		setting.FeadCollider.SetActive(true);
		setting.toolB.UpCloseBtn.GetComponent<Collider2D> ().enabled = false;
		setting.toolB.LeftBtn.GetComponent<Collider2D>().enabled = false;
		setting.toolB.RightBtn.GetComponent<Collider2D>().enabled = false;
		setting.toolB.UpBtn.GetComponent<Collider2D>().enabled = false;
		farobj.GoBtn5.enabled = true;
		farobj.BG4DoorTenkey.enabled = false;
		yield return new WaitForSeconds (0.5f);
		NGUIManager.Instance.GimmicUnDisp ();
		yield return new WaitForSeconds (0.5f);
		GoBtn5Tap ();
		// Turns back on the same four toolbar colliders that were disabled above, then the fade
		// collider and the item box.
		setting.toolB.UpCloseBtn.GetComponent<Collider2D> ().enabled = true;
		setting.toolB.LeftBtn.GetComponent<Collider2D>().enabled = true;
		setting.toolB.RightBtn.GetComponent<Collider2D>().enabled = true;
		setting.toolB.UpBtn.GetComponent<Collider2D>().enabled = true;
		setting.FeadCollider.SetActive(false);
		ItemBoxColliderTrue ();

	}

	/// <summary>
	/// Unlike the success path, only UpCloseBtn is locked, so left, right and up stay usable during
	/// the half-second error flash.
	/// </summary>
	IEnumerator BG4DoorTenkeyNotClear(){
		ItemBoxColliderFlase ();
		setting.toolB.UpCloseBtn.GetComponent<Collider2D> ().enabled = false;
		nearobj.BG4DoorNG.enabled = true;
		yield return new WaitForSeconds (0.5f);
		nearobj.BG4DoorNG.enabled = false;
		for (int i = 0; i < nearobj.BG4DoorTenkeyBtn.Length; i++) {
			nearobj.BG4DoorTenkeyBtn [i].enabled = true;
		}
		setting.toolB.UpCloseBtn.GetComponent<Collider2D> ().enabled = true;
		ItemBoxColliderTrue ();
	}
//洗面所
	private void WashMirrorUpTap(){
		//所持品の中に鏡のガラスがあるかどうか
		//あった場合
		bool itemget = false;
		// A slot counts only if ItemPushFlg is true for it and its sprite is the glass; holding
		// the glass in an unflagged slot does nothing.
		for (int i = 0; i < setting.toolT.ItemBox.Length; i++) {
			if (setting.toolT.ItemPushFlg[i] && setting.toolT.SpriteName[i] == "Entrance_item_Glass_01") {
				itemget = true;
			}
		}
		if (itemget) {
			// Marks the mirror solved, consumes the glass, stops taps on the WashMirror[1]
			// collider, shows WashMirror[0] and swaps in WashMirrorSprite.
			bathmirror = "clear";
			AudioController.Play ("鏡");
			NGUIManager.Instance.ItemDelete ("Entrance_item_Glass_01");
			nearobj.WashMirror [1].GetComponent<Collider2D> ().enabled = false;
			nearobj.WashMirror [0].enabled = true;
			nearobj.WashMirror [1].sprite = nearobj.WashMirrorSprite;
		}
	}
//トイレ
	private void ToiletUpTap0(){
		AudioController.Play ("鍵");
		// ToiletUpTap0 shows ToiletUp[1] and ToiletUpTap1 hides it, each with the same sound.
		nearobj.ToiletUp [1].SetActive (true);
	}
	private void ToiletUpTap1(){
		AudioController.Play ("鍵");
		nearobj.ToiletUp [1].SetActive (false);
	}

//お風呂
	private void BathColliderTap(){
		// Same flagged-slot check as the mirror; without the bath bomb the tap has no effect.
		bool itemget = false;
		for (int i = 0; i < setting.toolT.ItemBox.Length; i++) {
			if (setting.toolT.ItemPushFlg[i] && setting.toolT.SpriteName[i] == "Kitchen_item_BathBom_01") {
				itemget = true;
			}
		}
		if (itemget) {
			StartCoroutine (BathTabAnime ());
		}
	}

	/// <summary>
	/// Runs three 1.5 s fades, with 1 s pauses before the first and the third, about 6.5 s in all.
	/// The faucet, bath collider, item box and up/close collider stay off for the whole sequence.
	/// </summary>
	IEnumerator BathTabAnime(){
		bathbomAnime = "clear";
		AudioController.Play ("バスボム");
		NGUIManager.Instance.ItemDelete ("Kitchen_item_BathBom_01");
		nearobj.BathFaucet.GetComponent<Collider2D> ().enabled = false;
		nearobj.BathCollider.enabled = false;
		ItemBoxColliderFlase ();
		setting.FeadCollider.SetActive (true);
		setting.toolB.UpCloseBtn.GetComponent<Collider2D>().enabled = false;
		nearobj.RedBom.enabled = true;
		yield return new WaitForSeconds (1f);
		// Alpha is the elapsed share of interval, so 0.75 s in gives 0.5. Mathf.Lerp clamps its t,
		// so the last frame, where diff can pass 1.5, still yields exactly 1.
		float starttime = Time.timeSinceLevelLoad;
		float diff =  Time.timeSinceLevelLoad - starttime;
		float interval =1.5f;
		while ( diff <= interval) {
			diff =  Time.timeSinceLevelLoad - starttime;
			float alpha = Mathf.Lerp (0f, 1f, diff / interval);
			nearobj.BathAdditive1.color = new Color (1f, 1f, 1f, alpha);
			yield return null;
		}
		// The red bomb is hidden once the first overlay is fully opaque, and the first overlay
		// once the second is.
		nearobj.RedBom.enabled = false;
		starttime = Time.timeSinceLevelLoad;
		diff =  Time.timeSinceLevelLoad - starttime;
		while ( diff <= interval) {
			diff =  Time.timeSinceLevelLoad - starttime;
			float alpha = Mathf.Lerp (0f, 1f, diff / interval);
			nearobj.BathAdditive2.color = new Color (1f, 1f, 1f, alpha);
			yield return null;
		}
		nearobj.BathAdditive1.enabled = false;
		yield return new WaitForSeconds (1f);
		starttime = Time.timeSinceLevelLoad;
		diff =  Time.timeSinceLevelLoad - starttime;
		while ( diff <= interval) {
			diff =  Time.timeSinceLevelLoad - starttime;
			float alpha = Mathf.Lerp (0f, 1f, diff / interval);
			// The blue key fades in last; its collider and the controls are enabled only after
			// this loop ends.
			itemobj.ItemBlueKey.color = new Color (1f, 1f, 1f, alpha);
			yield return null;
		}
		nearobj.BathFaucet.GetComponent<Collider2D> ().enabled = true;
		itemobj.ItemBlueKey.GetComponent<Collider2D> ().enabled = true;
		setting.toolB.UpCloseBtn.GetComponent<Collider2D>().enabled = true;
		setting.FeadCollider.SetActive (false);
		ItemBoxColliderTrue ();
	}
//キッチン
	//枕をめくるとアイテム
	private void PillowTap0(){
		// Toggles between the two pillow states: Tap0 shows PillowUp[1], Tap1 shows PillowUp[0].
		nearobj.PillowUp [0].SetActive (false);
		nearobj.PillowUp [1].SetActive (true);
	}
	private void PillowTap1(){
		nearobj.PillowUp [0].SetActive (true);
		nearobj.PillowUp [1].SetActive (false);
	}

	private void ClockUpTap0(){
		// ClockUpTap0 and ClockUpTap1 swap which of ClockUp[0] and ClockUp[1] is active.
		nearobj.ClockUp [0].gameObject.SetActive (false);
		nearobj.ClockUp [1].gameObject.SetActive (true);
	}
	private void ClockUpTap1(){
		nearobj.ClockUp [0].gameObject.SetActive (true);
		nearobj.ClockUp [1].gameObject.SetActive (false);
	}
	private void ClockUpTap2(){
		// Both batteries are checked in the same pass, so one tap can consume both.
		bool item1 = false;
		bool item2 = false;
		for (int i = 0; i < setting.toolT.ItemBox.Length; i++) {
			if (setting.toolT.ItemPushFlg[i] && setting.toolT.SpriteName[i] == "item_Battery_01") {
				item1 = true;
			}
			if (setting.toolT.ItemPushFlg[i] && setting.toolT.SpriteName[i] == "item_Battery_02") {
				item2 = true;
			}
		}

		if (item1) {
			NGUIManager.Instance.ItemDelete ("item_Battery_01");
			// The current sprite name picks the stage. If it still shows
			// UnderRoom_UP_ClockBattery_01, the first battery sets ClockBattery[0] and phase1;
			// otherwise it sets ClockBattery[1], phase2 and the reveal animation.
			if (nearobj.ClockUp[2].sprite.name == "UnderRoom_UP_ClockBattery_01") {
				AudioController.Play ("合体");
				nearobj.ClockUp [2].enabled = true;
				nearobj.ClockUp [2].sprite = nearobj.ClockBattery [0];
				clockUpState = "phase1";
			} else {
				AudioController.Play ("合体");
				nearobj.ClockUp [2].sprite = nearobj.ClockBattery [1];
				clockUpState = "phase2";
				StartCoroutine (ClockTapOkAnime ());
			}
		}
		// Battery_02 sets ClockBattery[1] and phase2 whatever was inserted before.
		if (item2) {
			AudioController.Play ("合体");
			nearobj.ClockUp [2].enabled = true;
			NGUIManager.Instance.ItemDelete ("item_Battery_02");
			nearobj.ClockUp [2].sprite = nearobj.ClockBattery [1];
			clockUpState = "phase2";
			StartCoroutine (ClockTapOkAnime ());
		}
	}

	/// <summary>
	/// After half a second, ClockUp[1] is replaced by ClockUp[3]; here UpCloseBtn is hidden with
	/// SetActive rather than having only its collider turned off.
	/// </summary>
	IEnumerator ClockTapOkAnime(){
		ItemBoxColliderFlase ();
		setting.toolB.UpCloseBtn.SetActive (false);
		setting.FeadCollider.SetActive (true);
		yield return new WaitForSeconds (0.5f);
		nearobj.ClockUp [1].gameObject.SetActive (false);
		nearobj.ClockUp [3].gameObject.SetActive (true);
		setting.FeadCollider.SetActive (false);
		setting.toolB.UpCloseBtn.SetActive (true);
		ItemBoxColliderTrue ();
	}

	/// <summary>
	/// Hours run 0 to 23, so a tap at 23 wraps to 0. The value splits into tens and units (17 gives
	/// 1 and 7), each used as an index into ClockBlueSprite, which therefore needs entries 0
	/// through 9.
	/// </summary>
	private void ClockHourBtnTap(){
		AudioController.Play ("ボタン");
		nearobj.Clock_H_Input++;
		if (nearobj.Clock_H_Input == 24) {
			nearobj.Clock_H_Input = 0;
		}
		nearobj.ClockInput [0] = nearobj.Clock_H_Input / 10 % 10;
		nearobj.ClockInput [1] = nearobj.Clock_H_Input / 1 % 10;
		nearobj.ClockNum [0].sprite = nearobj.ClockBlueSprite [nearobj.ClockInput [0]];
		nearobj.ClockNum [1].sprite = nearobj.ClockBlueSprite [nearobj.ClockInput [1]];
	}

	/// <summary>
	/// Minutes run 0 to 59 and wrap. A value of 45 stores 4 and 5 in ClockInput[2] and [3] and
	/// shows them with red sprites.
	/// </summary>
	private void ClockMinuteBtnTap(){
		AudioController.Play ("ボタン");
		nearobj.Clock_M_Input++;
		if (nearobj.Clock_M_Input == 60) {
			nearobj.Clock_M_Input = 0;
		}
		nearobj.ClockInput [2] = nearobj.Clock_M_Input / 10 % 10;
		nearobj.ClockInput [3] = nearobj.Clock_M_Input / 1 % 10;
		nearobj.ClockNum [2].sprite = nearobj.ClockRedSprite [nearobj.ClockInput [2]];
		nearobj.ClockNum [3].sprite = nearobj.ClockRedSprite [nearobj.ClockInput [3]];
	}

	/// <summary>
	/// Locks the buttons first; only the failure path unlocks them. All ClockInput digits must
	/// equal ClockAnswer, and calendarSheet must also be "clear".
	/// </summary>
	private void ClockOkBtnTap(){
		for (int i = 0; i < nearobj.ClockBtn.Length; i++) {
			nearobj.ClockBtn [i].enabled = false;
		}
		int count = 0;
		for (int i = 0; i < nearobj.ClockInput.Length; i++) {
			if (nearobj.ClockInput [i] == nearobj.ClockAnswer [i]) {
				count++;
			}
		}
		if (count == nearobj.ClockAnswer.Length && calendarSheet == "clear") {
			AudioController.Play ("アラーム音");
			StartCoroutine (ClockClear ());
		} else {
			AudioController.Play ("テンキー不正解");
			StartCoroutine (ClockNotClear ());
		}

	}

	/// <summary>
	/// Sets firstGame and freezes navigation and input. ClockOk appears after 0.25 s, and after a
	/// further 1 s control passes to FirstGameClear; nothing here turns the controls back on.
	/// </summary>
	IEnumerator ClockClear(){
		firstGame = "clear";
		ItemBoxColliderFlase ();
		setting.FeadCollider.SetActive (true);
		setting.toolB.UpCloseBtn.GetComponent<Collider2D> ().enabled = false;
		setting.toolB.LeftBtn.GetComponent<Collider2D>().enabled = false;
		setting.toolB.RightBtn.GetComponent<Collider2D>().enabled = false;
		setting.toolB.UpBtn.GetComponent<Collider2D>().enabled = false;
		yield return new WaitForSeconds (0.25f);
		nearobj.ClockOk.SetActive (true);
		yield return new WaitForSeconds (1f);
		StartCoroutine (FirstGameClear ());
	}

	/// <summary>
	/// The error shows after 0.25 s and stays for 0.5 s, then the clock buttons, UpCloseBtn
	/// collider and item box come back.
	/// </summary>
	IEnumerator ClockNotClear(){
		ItemBoxColliderFlase ();
		setting.toolB.UpCloseBtn.GetComponent<Collider2D> ().enabled = false;
		yield return new WaitForSeconds (0.25f);
		nearobj.ClockError.SetActive (true);
		yield return new WaitForSeconds (0.5f);
		nearobj.ClockError.SetActive (false);
		for (int i = 0; i < nearobj.ClockBtn.Length; i++) {
			nearobj.ClockBtn [i].enabled = true;
		}
		setting.toolB.UpCloseBtn.GetComponent<Collider2D> ().enabled = true;
		ItemBoxColliderTrue ();
	}
//BG9
	private void UnderPictureUp(){
		billiardsUp = "ok";
	}
	private void PCTap(){
		// The USB must be in a flagged slot, or the tap has no effect.
		bool itemget = false;
		for (int i = 0; i < setting.toolT.ItemBox.Length; i++) {
			if (setting.toolT.ItemPushFlg[i] && setting.toolT.SpriteName[i] == "UnderRoom_item_USB_01") {
				itemget = true;
			}
		}

		if (itemget) {
			AudioController.Play ("PC");
			StartCoroutine (PCDisplayAnime ());
		}
	}
	/// <summary>
	/// Sets displayshow, which ClosetBottom_R_Tap requires. PCDisplay then grows from scale 0 to 1
	/// over 0.1 s, with X and Y growing together and Z fixed at 1.
	/// </summary>
	IEnumerator PCDisplayAnime(){
		displayshow = "clear";
		nearobj.PC.enabled = false;
		NGUIManager.Instance.ItemDelete ("UnderRoom_item_USB_01");
		ItemBoxColliderFlase ();
		setting.toolB.UpCloseBtn.SetActive (false);
		float starttime = Time.timeSinceLevelLoad;
		float diff =  Time.timeSinceLevelLoad - starttime;
		float interval = 0.1f;
		while (diff <= interval) {
			diff = Time.timeSinceLevelLoad - starttime;
			float scale = Mathf.Lerp (0f, 1f, diff / interval);
			nearobj.PCDisplay.transform.localScale = new Vector3(scale,scale,1f);
			yield return null;
		}
		setting.toolB.UpCloseBtn.SetActive (true);
		ItemBoxColliderTrue ();

	}

	private void UnderDeskTap(int No){
		AudioController.Play ("引き出し");
		// Hides all UnderDeskUp views; UnderDeskCloseTap is the handler that shows one again.
		for (int i = 0; i < nearobj.UnderDeskUp.Length; i++) {
			nearobj.UnderDeskUp [i].SetActive (false);
		}
	}

	private void UnderDeskTap0(){
		UnderDeskTap (0);
	}

	private void UnderDeskTap1(){
		UnderDeskTap (1);
	}


	private void UnderDeskCloseTap(int No){
		AudioController.Play ("引き出し");
		// Hides every view, then shows only index No, so exactly one stays active; No must be a
		// valid index.
		for (int i = 0; i < nearobj.UnderDeskUp.Length; i++) {
			nearobj.UnderDeskUp [i].SetActive (false);
		}
		nearobj.UnderDeskUp [No].SetActive (true);
	}

	private void UnderDeskCloseTap0(){
		UnderDeskCloseTap (0);
	}

	private void UnderDeskCloseTap1(){
		UnderDeskCloseTap (1);
	}

	private void HightBarKeyTap(int No){
		AudioController.Play ("テンキーバー");
		// Each bar steps to the next entry of HightBarKeyPos and wraps after the last; with three
		// heights, taps give indices 1, 2, 0.
		nearobj.HightBarKeyInput [No]++;
		if (nearobj.HightBarKeyInput [No] == nearobj.HightBarKeyPos.Length) {
			nearobj.HightBarKeyInput [No] = 0;
		}
		Vector3 pos = nearobj.HightBarKey [No].transform.localPosition;
		// Only the Y of localPosition changes; X and Z are kept.
		nearobj.HightBarKey[No].transform.localPosition = new Vector3 (pos.x, nearobj.HightBarKeyPos [nearobj.HightBarKeyInput [No]], pos.z);
	}

	private void HightBarKeyTap0(){
		HightBarKeyTap (0);
	}

	private void HightBarKeyTap1(){
		HightBarKeyTap (1);
	}

	private void HightBarKeyTap2(){
		HightBarKeyTap (2);
	}

	private void BG9ShelfPenTap(){
		// Same flagged-slot check, for the slingshot.
		bool itemget = false;
		for (int i = 0; i < setting.toolT.ItemBox.Length; i++) {
			if (setting.toolT.ItemPushFlg[i] && setting.toolT.SpriteName[i] == "UnderRoom_item_Slingshot_04") {
				itemget = true;
			}
		}
		if (itemget) {
			StartCoroutine (SlingshotAnime ());
		}
	}

	/// <summary>
	/// Sets shelfPenAnime, hides UpCloseBtn and shows the fade collider. These are not restored
	/// here but at the end of PenRote.
	/// </summary>
	IEnumerator SlingshotAnime(){
		shelfPenAnime = "clear";
		AudioController.Play ("ゴム鉄砲引っ張る");
		ItemBoxColliderFlase ();
		setting.FeadCollider.SetActive (true);
		setting.toolB.UpCloseBtn.SetActive (false);
		NGUIManager.Instance.ItemDelete ("UnderRoom_item_Slingshot_04");
		nearobj.BG9ShelfPen.GetComponent<Collider2D> ().enabled = false;
		nearobj.BG9Slingshot [0].SetActive (true);
		// The pull pose holds for 1.4 s before the release sound and the ball animation.
		yield return new WaitForSeconds (1.4f);
		AudioController.Play ("ゴム鉄砲パチン");
		nearobj.BG9Slingshot [0].SetActive (false);
		nearobj.BG9Slingshot [1].SetActive (true);
		nearobj.BG9SlingshotBall.GetComponent<Animation> ().Play ();

	}

	/// <summary>
	/// Stops the ball animation and hides the ball and the shelf pen, then enables the pen item and
	/// starts its own animation.
	/// </summary>
	public void SlingshotBallAnimeEnd(){
		nearobj.BG9SlingshotBall.GetComponent<Animation> ().Stop ();
		nearobj.BG9SlingshotBall.enabled = false;
		nearobj.BG9ShelfPen.enabled = false;
		nearobj.BG9ShelfPen.gameObject.SetActive (false);
		itemobj.ItemShelfPen.enabled = true;
		itemobj.ItemShelfPen.GetComponent<Animation> ().Play ();
	}

	/// <summary>
	/// Stops the pen item's animation and starts PenRote.
	/// </summary>
	public void PenFallAnimeEnd(){
		AudioController.Play ("ペン落下音");
		itemobj.ItemShelfPen.GetComponent<Animation> ().Stop ();
		StartCoroutine (PenRote());
	}

	/// <summary>
	/// Tilts the pen from 0 to -11 degrees about Z over 0.15 s (halfway gives -5.5). It then makes
	/// the pen tappable, hides BG9Slingshot[1] and undoes the locks set by SlingshotAnime.
	/// </summary>
	IEnumerator PenRote(){
		float starttime = Time.timeSinceLevelLoad;
		float diff =  Time.timeSinceLevelLoad - starttime;
		float interval = 0.15f;
		while (diff <= interval) {
			diff = Time.timeSinceLevelLoad - starttime;
			float rote = Mathf.Lerp (0f, -11f, diff / interval);
			itemobj.ItemShelfPen.transform.localRotation = Quaternion.Euler(0,0,rote);
			yield return null;
		}
		itemobj.ItemShelfPen.GetComponent<Collider2D> ().enabled = true;
		nearobj.BG9Slingshot [1].SetActive (false);
		setting.toolB.UpCloseBtn.SetActive (true);
		setting.FeadCollider.SetActive (false);
		ItemBoxColliderTrue ();
	}

//BG4
	private void ClosetTopBtnTap0(){
		ClosetTopBtnTap (0);
	}

	private void ClosetTopBtnTap1(){
		ClosetTopBtnTap (1);
	}
	private void ClosetTopBtnTap2(){
		ClosetTopBtnTap (2);
	}
	private void ClosetTopBtnTap3(){
		ClosetTopBtnTap (3);
	}

	private void ClosetTopBtnTap(int No){
		AudioController.Play ("テンキー");
		// Each of the four digits steps through ClosetTopTenkeySprite and wraps to 0 after the
		// last sprite; no answer is checked here.
		nearobj.ClosetTopInput [No]++;
		if (nearobj.ClosetTopInput [No] == nearobj.ClosetTopTenkeySprite.Length) {
			nearobj.ClosetTopInput [No] = 0;
		}
		nearobj.ClosetTopNum [No].sprite = nearobj.ClosetTopTenkeySprite [nearobj.ClosetTopInput [No]];
	}

	private void ClosetBottomTap(int No){
		AudioController.Play ("引き出し");
		// Hides all ClosetBottomUp views; ClosetBottomCloseTap shows one again.
		for (int i = 0; i < nearobj.ClosetBottomUp.Length; i++) {
			nearobj.ClosetBottomUp [i].SetActive (false);
		}
	}

	private void ClosetBottomTap0(){
		ClosetBottomTap (0);
	}

	private void ClosetBottomTap1(){
		ClosetBottomTap (1);
	}

	private void ClosetBottomTap2(){
		ClosetBottomTap (2);
	}

	private void ClosetBottomTap3(){
		ClosetBottomTap (3);
	}

	private void ClosetBottomCloseTap(int No){
		AudioController.Play ("引き出し");
		// Hides every view, then shows only index No.
		for (int i = 0; i < nearobj.ClosetBottomUp.Length; i++) {
			nearobj.ClosetBottomUp [i].SetActive (false);
		}
		nearobj.ClosetBottomUp [No].SetActive (true);
	}

	private void ClosetBottomCloseTap0(){
		ClosetBottomCloseTap (0);
	}

	private void ClosetBottomCloseTap1(){
		ClosetBottomCloseTap (1);
	}

	private void ClosetBottomCloseTap2(){
		ClosetBottomCloseTap (2);
	}

	private void ClosetBottomCloseTap3(){
		ClosetBottomCloseTap (3);
	}

	private void ClosetBottomYellowKeyTap(){
		bool itemget = false;
		// Same flagged-slot check, for the yellow key.
		for (int i = 0; i < setting.toolT.ItemBox.Length; i++) {
			if (setting.toolT.ItemPushFlg[i] && setting.toolT.SpriteName[i] == "Kitchen_item_YellowKey_01") {
				itemget = true;
			}
		}
		if (itemget) {
			// Marks the lock solved, consumes the key and disables ClosetBottomYellowKey.
			closetBottomYellowkey = "clear";
			AudioController.Play ("鍵");
			NGUIManager.Instance.ItemDelete ("Kitchen_item_YellowKey_01");
			nearobj.ClosetBottomYellowKey.enabled = false;
		}
	}

	private void ClosetBottom_R_Tap0(){
		ClosetBottom_R_Tap (0);
	}

	private void ClosetBottom_R_Tap1(){
		ClosetBottom_R_Tap (1);
	}

	private void ClosetBottom_R_Tap2(){
		ClosetBottom_R_Tap (2);
	}

	private void ClosetBottom_R_Tap3(){
		ClosetBottom_R_Tap (3);
	}

	private void ClosetBottom_R_Tap(int No){
		AudioController.Play ("テンキー");
		// Unlike the door pad, this dial is judged on every tap: after digit No steps and wraps,
		// all current digits are compared with ClosetBottom_R_Answer.
		nearobj.ClosetBottom_R_Input [No]++;
		if (nearobj.ClosetBottom_R_Input [No] == nearobj.ClosetBottom_R_TenkeySprite.Length) {
			nearobj.ClosetBottom_R_Input [No] = 0;
		}
		nearobj.ClosetBottom_R_Num [No].sprite = nearobj.ClosetBottom_R_TenkeySprite [nearobj.ClosetBottom_R_Input [No]];
		int count = 0;
		for (int i = 0; i < nearobj.ClosetBottom_R_Input.Length; i++) {
			if (nearobj.ClosetBottom_R_Input [i] == nearobj.ClosetBottom_R_Answer [i]) {
				count++;
			}
		}
		// A matching combination opens only if displayshow is already "clear" at the moment of the
		// tap; otherwise nothing happens and the dials stay as set.
		if (count == nearobj.ClosetBottom_R_Answer.Length&&displayshow == "clear") {
			for (int i = 0; i < nearobj.ClosetBottom_R_Btn.Length; i++) {
				nearobj.ClosetBottom_R_Btn [i].enabled = false;
			}
			AudioController.Play ("テンキー正解");
			StartCoroutine (ClosetBottom_R_Clear ());
		}
	}

	/// <summary>
	/// Sets closetBottom_R_Tenkey, waits half a second, calls GimmicUnDisp and waits again. It then
	/// disables ClosetBottomTenkey3 and calls ClosetBottomCloseTap3, so only view 3 stays active.
	/// </summary>
	IEnumerator ClosetBottom_R_Clear(){
		closetBottom_R_Tenkey = "clear";
		ItemBoxColliderFlase ();
		setting.FeadCollider.SetActive(true);
		setting.toolB.UpCloseBtn.GetComponent<Collider2D> ().enabled = false;
		yield return new WaitForSeconds (0.5f);
		NGUIManager.Instance.GimmicUnDisp ();
		yield return new WaitForSeconds (0.5f);
		nearobj.ClosetBottomTenkey3.enabled = false;
		ClosetBottomCloseTap3 ();
		setting.toolB.UpCloseBtn.GetComponent<Collider2D> ().enabled = true;
		setting.FeadCollider.SetActive(false);
		ItemBoxColliderTrue ();
	}

	private void ClosetBottom_L_Tap0(){
		ClosetBottom_L_Tap (0);
	}

	private void ClosetBottom_L_Tap1(){
		ClosetBottom_L_Tap (1);
	}

	private void ClosetBottom_L_Tap2(){
		ClosetBottom_L_Tap (2);
	}

	private void ClosetBottom_L_Tap3(){
		ClosetBottom_L_Tap (3);
	}

	private void ClosetBottom_L_Tap(int No){
		AudioController.Play ("テンキー");
		// Steps and wraps like the other dials; nothing here compares the left dial with an
		// answer.
		nearobj.ClosetBottom_L_Input [No]++;
		if (nearobj.ClosetBottom_L_Input [No] == nearobj.ClosetBottom_L_TenkeySprite.Length) {
			nearobj.ClosetBottom_L_Input [No] = 0;
		}
		nearobj.ClosetBottom_L_Num [No].sprite = nearobj.ClosetBottom_L_TenkeySprite [nearobj.ClosetBottom_L_Input [No]];

	}

	private void ItemBlockGet0(){

		// The flag is set and the pickup hidden before the inventory check, whatever the branches
		// below do.
		itemBlockGet [0] = "get";
		itemobj.ItemBlock [0].gameObject.SetActive (false);
		bool item1 = false;
		bool item2 = false;
		bool item3 = false;
		string item_1 = "item_3block_Blue";
		string item_2 = "item_3block_Yellow";
		string item_3 = "item_3block_Blue_Yellow";
		// This scan ignores ItemPushFlg, so a held block counts even if its slot is not flagged.
		for (int i = 0; i < setting.toolT.ItemBox.Length; i++) {
			if (setting.toolT.SpriteName [i] == item_1) {
				item1 = true;
			}
			if (setting.toolT.SpriteName [i] == item_2) {
				item2 = true;
			}
			if (setting.toolT.SpriteName [i] == item_3) {
				item3 = true;
			}
		}
		// Blue alone gives Red_Blue, yellow alone Red_Yellow, Blue_Yellow gives Fin, and none
		// gives Red. If two or more of the three are held, no branch matches and no block is
		// added.
		if (!item1 && !item2 && !item3) {
			NGUIManager.Instance.ItemGet ("item_3block_Red");
		}
		if ( item1 && !item2 && !item3) {
			NGUIManager.Instance.ItemDelete (item_1);
			NGUIManager.Instance.ItemGet ("item_3block_Red_Blue");
		}
		if (!item1 && item2 && !item3) {
			NGUIManager.Instance.ItemDelete (item_2);
			NGUIManager.Instance.ItemGet ("item_3block_Red_Yellow");
		}
		if (!item1 && !item2 && item3) {
			NGUIManager.Instance.ItemDelete (item_3);
			NGUIManager.Instance.ItemGet ("item_3block_Fin");
		}
	}
}
