/*
 * Handles the tap responses of the first-floor kitchen, bath switch and entrance puzzles as part
 * of the partial GM_First class. Each handler toggles sprite renderers, colliders and GameObjects
 * held in the shared farobj, nearobj and itemobj holders, plays a sound, and records progress in
 * string flags such as tounderground, reizoukoTenkey or blindDirt. Several puzzles read flags set
 * by other handlers, so order matters: the fridge keypad only opens once BlindDirtVanish has set
 * spray_use to "ok", and the right top cupboard only gets its collider after the grey key unlock.
 * Longer results run as coroutines that lock the item box and toolbar colliders, step through
 * timed waits, then restore input at the end.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

// 1Fファイル
public partial class GM_First : GM_Base {

#region ギミック関連
    // カーペット
    void CarpetTap() {
        // First step of the underground route: hides the Carpet renderer, shows the UnderDoor
        // renderer and switches the room background to BG3BGSprite[0].
        tounderground = "phase2";

        farobj.Carpet.enabled    = false;
        farobj.UnderDoor.enabled = true;
        farobj.BG3BG.sprite      = farobj.BG3BGSprite[0];
    }
    // カーペットの下の扉
    void UnderDoorTap() {
        // Second step after CarpetTap: moves tounderground from "phase2" to "phase3", consumes
        // Kitchen_item_Photo_01 from the item box, hides UnderDoor, switches the background to
        // BG3BGSprite[1] and enables GoBtn6.
        tounderground = "phase3";

        AudioController.Play("扉開閉");

       Singleton<NGUIManager>.Instance.ItemDelete("Kitchen_item_Photo_01");

        farobj.UnderDoor.enabled = false;
        farobj.BG3BG.sprite      = farobj.BG3BGSprite[1];
        farobj.GoBtn6.enabled    = true;
    }

    // キッチントップの左扉開閉
    void KitcthenTopLeftTap() {
        // Before toggling the left door, the right door is shut and the spoon behind it is hidden
        // with its collider off, so at most one top cupboard is open at a time.
        nearobj.KitcthenTopDoorRight.enabled = false;
        itemobj.ItemSpoon.enabled = false;
        itemobj.ItemSpoon.GetComponent<Collider2D>().enabled = false;

        AudioController.Play("扉開閉");
        // The left door renderer doubles as its open state: if shown, the door closes and the
        // spray is hidden and untappable; otherwise the door opens and the spray becomes visible
        // and tappable.
        if( nearobj.KitcthenTopDoorLeft.enabled ) {
            nearobj.KitcthenTopDoorLeft.enabled = false;
            itemobj.ItemSpray.enabled = false;
            itemobj.ItemSpray.GetComponent<Collider2D>().enabled = false;
        }else{
            nearobj.KitcthenTopDoorLeft.enabled = true;
            itemobj.ItemSpray.enabled = true;
            itemobj.ItemSpray.GetComponent<Collider2D>().enabled = true;
        }
    }
    // キッチントップの右扉開閉
    void KitcthenTopRightTap() {
        // Mirror of KitcthenTopLeftTap: the left door and spray are shut first, then the right
        // door and the spoon are toggled on the right door renderer's current state.
        nearobj.KitcthenTopDoorLeft.enabled = false;
        itemobj.ItemSpray.enabled = false;
        itemobj.ItemSpray.GetComponent<Collider2D>().enabled = false;

        AudioController.Play("扉開閉");
        if( nearobj.KitcthenTopDoorRight.enabled ) {
            nearobj.KitcthenTopDoorRight.enabled = false;
            itemobj.ItemSpoon.enabled = false;
            itemobj.ItemSpoon.GetComponent<Collider2D>().enabled = false;
        }else{
            nearobj.KitcthenTopDoorRight.enabled = true;
            itemobj.ItemSpoon.enabled = true;
            itemobj.ItemSpoon.GetComponent<Collider2D>().enabled = true;
        }
    }

    // キッチントップの右扉の鍵解除
    void KitcthenTopRightLockTap() {
        // item becomes true if any item box slot is both selected (ItemPushFlg) and holds the
        // LivingRoom_item_GrayKey_01 sprite; ItemPushFlg and SpriteName are indexed up to
        // ItemBox.Length, so both must be at least that long.
        bool item = false;
        for (int i = 0; i < setting.toolT.ItemBox.Length; i++) {
            if (setting.toolT.ItemPushFlg[i] && setting.toolT.SpriteName[i] == "LivingRoom_item_GrayKey_01")
            {
                item = true;
            }
        }

        // Without the key selected nothing happens and no sound plays. With it, the lock sprite is
        // hidden, the right door's collider is enabled so KitcthenTopRightTap can respond, and the
        // key is removed from the item box.
        if( item ) {
            kitcthenTopLock = "clear";
            AudioController.Play("鍵");
            
            nearobj.KitcthenTopDoorLock.enabled = false;
            nearobj.KitcthenTopDoorRight.GetComponent<Collider2D>().enabled = true;
            
            Singleton<NGUIManager>.Instance.ItemDelete("LivingRoom_item_GrayKey_01");
        }
    }
    
    // 冷蔵庫テンキータップ
    void ReizoukoTenkeyTap0() {
        // Parameterless wrappers let each fridge dial button call a single method; the argument
        // picks the dial's slot in ReizoukoInput.
        ReizoukoTenkeyTap(0);
    }
    void ReizoukoTenkeyTap1() {
        ReizoukoTenkeyTap(1);
    }
    void ReizoukoTenkeyTap2() {
        ReizoukoTenkeyTap(2);
    }
    void ReizoukoTenkeyTap3() {
        ReizoukoTenkeyTap(3);
    }
    /// <summary>
    /// Each tap steps one dial to its next digit sprite, wrapping around: with ten sprites in
    /// ReizoukoTenkeySprite, a dial at index 9 goes to 10, is reset to 0 and shows sprite 0.
    /// </summary>
    void ReizoukoTenkeyTap( int No ) {
        AudioController.Play("テンキー回転");
        nearobj.ReizoukoInput[No]++;
        if( nearobj.ReizoukoInput[No] == nearobj.ReizoukoTenkeySprite.Length ) {
           nearobj.ReizoukoInput[No] = 0;
        }
        nearobj.ReizoukoTenkeyNum[No].sprite = nearobj.ReizoukoTenkeySprite[nearobj.ReizoukoInput[No]];

        // Counts dials whose index equals ReizoukoAnswer at the same position. The puzzle solves
        // only when every dial matches and spray_use is "ok", which BlindDirtVanish sets; a wrong
        // combination gives no feedback, so the player just keeps turning.
        int cnt = 0;
        for (int i = 0; i < nearobj.ReizoukoInput.Length; i++) {
            if (nearobj.ReizoukoInput[i] == nearobj.ReizoukoAnswer[i]) {
                cnt++;
            }
        }

        if( cnt == nearobj.ReizoukoAnswer.Length  && spray_use == "ok" ) {
            // Keypad buttons are disabled before the clear coroutine starts, so further taps
            // cannot change the solved input while it runs.
            for (int i = 0; i < nearobj.ReizoukoTenkeyBtn.Length; i++) {
                nearobj.ReizoukoTenkeyBtn[i].enabled = false;
            }
            AudioController.Play("テンキー正解");
            StartCoroutine(ReizoukoTenkeyClear());
            return;
        }
    }
    /// <summary>
    /// Clear sequence of about 1.5 s: the item box and up-close button are locked, the keypad and
    /// lock visuals are removed, the last lock sprite is swapped and the fridge door colliders are
    /// enabled, and input is restored only at the end.
    /// </summary>
    IEnumerator ReizoukoTenkeyClear() {
        reizoukoTenkey = "clear";
        ItemBoxColliderFlase();
        setting.toolB.UpCloseBtn.GetComponent<Collider2D>().enabled = false;

        yield return new WaitForSeconds(0.5f);

        Singleton<NGUIManager>.Instance.GimmicUnDisp();
        farobj.ReizoukoLock.enabled = false;
        nearobj.ReizoukoTenkeyObj.enabled = false;
        nearobj.ReizoukoLock[0].enabled = false;
        nearobj.ReizoukoLock[1].gameObject.SetActive(false);

        yield return new WaitForSeconds(0.5f);

        AudioController.Play("ボタン");

        nearobj.ReizoukoLock[2].sprite  = nearobj.ReizoukoLockSprite;
        // The fridge top and bottom door colliders are turned on here, once the lock is gone.
        nearobj.ReizoukoTop.GetComponent<Collider2D>().enabled = true;
        nearobj.ReizoukoBottom.GetComponent<Collider2D>().enabled = true;

        yield return new WaitForSeconds(0.5f);

        Singleton<NGUIManager>.Instance.GimmicUnDisp();
        setting.toolB.UpCloseBtn.GetComponent<Collider2D>().enabled = true;
        ItemBoxColliderTrue();
    }

    // 冷蔵庫扉開閉

    // 冷蔵庫トップ扉
    void ReizoukoTopTap() {
        // Same exclusive pattern as the kitchen top doors: the bottom door and ice cream are
        // closed and hidden first, then the top door and the bottle behind it are toggled on the
        // top renderer's current state.
        nearobj.ReizoukoBottom.enabled = false;
        itemobj.ItemIcecream.enabled = false;
        itemobj.ItemIcecream.GetComponent<Collider2D>().enabled = false;

        AudioController.Play("扉開閉");
        if( nearobj.ReizoukoTop.enabled ) {
            nearobj.ReizoukoTop.enabled = false;
            itemobj.ItemKichenBottle.enabled = false;
            itemobj.ItemKichenBottle.GetComponent<Collider2D>().enabled = false;
        }else{
            nearobj.ReizoukoTop.enabled = true;
            itemobj.ItemKichenBottle.enabled = true;
            itemobj.ItemKichenBottle.GetComponent<Collider2D>().enabled = true;
        }
    }
    
    // 冷蔵庫下扉
    void ReizoukoBottomTap() {
        // Mirror of ReizoukoTopTap with the top door and bottle closed first.
        nearobj.ReizoukoTop.enabled = false;
        itemobj.ItemKichenBottle.enabled = false;
        itemobj.ItemKichenBottle.GetComponent<Collider2D>().enabled = false;

        AudioController.Play("扉開閉");
        if( nearobj.ReizoukoBottom.enabled ) {
            nearobj.ReizoukoBottom.enabled = false;
            itemobj.ItemIcecream.enabled = false;
            itemobj.ItemIcecream.GetComponent<Collider2D>().enabled = false;
        }else{
            nearobj.ReizoukoBottom.enabled = true;
            itemobj.ItemIcecream.enabled = true;
            itemobj.ItemIcecream.GetComponent<Collider2D>().enabled = true;
        }
    }

    // キッチンボトム引き出し開閉
    void KitcthenBottomTap( int No ) {
        // Indexes 0 and 1 play the drawer sound and 2 and 3 the door sound; beyond that No is not
        // used, and every KitcthenBottomUp object is deactivated whichever one was tapped.
        if (No <= 1)
        {
            AudioController.Play("引き出し");
        }else{
            AudioController.Play("扉開閉");
        }
        for (int i = 0; i < nearobj.KitcthenBottomUp.Length; i++) {
    	    nearobj.KitcthenBottomUp[i].SetActive(false);
        }
    }
    /// <summary>
    /// Deactivates all KitcthenBottomUp objects, then activates only the one at No, so exactly one
    /// stays active; No must be a valid index into KitcthenBottomUp.
    /// </summary>
    void KitcthenBottomCloseTap( int No ) {
        if (No <= 1) {
            AudioController.Play("引き出し");
        } else {
            AudioController.Play("扉開閉");
        }
        for (int i = 0; i < nearobj.KitcthenBottomUp.Length; i++) {
            nearobj.KitcthenBottomUp[i].SetActive(false);
        }
        nearobj.KitcthenBottomUp[No].SetActive(true);
    }
    void KitcthenBottomTap0() {
        KitcthenBottomTap(0);
    }
    void KitcthenBottomTap1() {
        KitcthenBottomTap(1);
    }
    void KitcthenBottomTap2() {
        KitcthenBottomTap(2);
    }
    void KitcthenBottomTap3() {
        KitcthenBottomTap(3);
    }
    void KitcthenBottomCloseTap0() {
        KitcthenBottomCloseTap(0);
    }
    void KitcthenBottomCloseTap1() {
        KitcthenBottomCloseTap(1);
    }
    void KitcthenBottomCloseTap2() {
        KitcthenBottomCloseTap(2);
    }
    void KitcthenBottomCloseTap3() {
        KitcthenBottomCloseTap(3);
    }

    // キッチンボトムダイアルテンキー
    void K_DialTenkeyTap( int No ) {
        // All dial colliders are switched off while this tap is processed and turned back on at
        // the end unless the combination is solved, in which case they stay off.
        AudioController.Play("テンキー回転");

        for (int i = 0; i < nearobj.K_DialTenkey.Length; i++) {
            nearobj.K_DialTenkey[i].GetComponent<Collider2D>().enabled = false;
        }

        // The dial index wraps like the fridge keypad, and the new index selects the Z rotation
        // from K_BottomTenkeyRote: if that array held 0, 90, 180 and 270, index 3 would wrap to 0
        // and the dial would return to 0 degrees.
        nearobj.K_BottomTenkeyInput[No]++;
        if( nearobj.K_BottomTenkeyInput[No] == nearobj.K_BottomTenkeyRote.Length ) {
            nearobj.K_BottomTenkeyInput[No] = 0;
        }
        
        nearobj.K_DialTenkey[No].transform.localRotation = Quaternion.Euler(0,0,nearobj.K_BottomTenkeyRote[nearobj.K_BottomTenkeyInput[No]]);

        // Solved only when each dial index matches K_BottomTenkeyAnswer and bathmirror is "clear";
        // bathmirror is not set in this file.
        int cnt = 0;
        for (int i = 0; i < nearobj.K_BottomTenkeyInput.Length; i++) {
            if (nearobj.K_BottomTenkeyInput[i] == nearobj.K_BottomTenkeyAnswer[i]) {
                cnt++;
            }
        }

        if( cnt == nearobj.K_BottomTenkeyAnswer.Length && bathmirror == "clear" ) {
            AudioController.Play("テンキー正解");
            StartCoroutine(K_DialClear());
            return;
        }

        for (int i = 0; i < nearobj.K_DialTenkey.Length; i++) {
            nearobj.K_DialTenkey[i].GetComponent<Collider2D>().enabled = true;
        }
    }
    /// <summary>
    /// Unlock sequence: hides the dial keypad, locks the item box, up-close button and
    /// K_BottomClose renderers over two half-second pauses, then calls KitcthenBottomCloseTap1 to
    /// play the drawer sound and activate only KitcthenBottomUp[1] before restoring input.
    /// </summary>
    IEnumerator K_DialClear() {
        kitcthenDialTenkey = "clear";
        nearobj.K_BottomTenkey.enabled = false;
        ItemBoxColliderFlase();
        setting.toolB.UpCloseBtn.GetComponent<Collider2D>().enabled = false;
        for (int i = 0; i < nearobj.K_BottomClose.Length; i++) {
	        nearobj.K_BottomClose[i].enabled = false;
        }

        yield return new WaitForSeconds(0.5f);

        Singleton<NGUIManager>.Instance.GimmicUnDisp();

        yield return new WaitForSeconds(0.5f);

        for (int i = 0; i < nearobj.K_BottomClose.Length; i++) {
            nearobj.K_BottomClose[i].enabled = true;
        }
        KitcthenBottomCloseTap1();
        setting.toolB.UpCloseBtn.GetComponent<Collider2D>().enabled = true;
        ItemBoxColliderTrue();
    }
    // キッチンボトムダイアルテンキー番号タップ
    void K_DialTenkeyTap0() {
        K_DialTenkeyTap(0);
    }
    void K_DialTenkeyTap1() {
        K_DialTenkeyTap(1);
    }
    void K_DialTenkeyTap2() {
        K_DialTenkeyTap(2);
    }

    // キッチンブラインド開閉
    void BlindTap0() {
        // The two BlindUp objects are swapped so one is active at a time; BlindTap1 reverses
        // BlindTap0.
        AudioController.Play("ブラインド開閉");
        nearobj.BlindUp[0].SetActive(false);
        nearobj.BlindUp[1].SetActive(true);
    }
    void BlindTap1() {
        AudioController.Play("ブラインド開閉");
        nearobj.BlindUp[0].SetActive(true);
        nearobj.BlindUp[1].SetActive(false);
    }

    // ブラインドの汚れ
    void BlindDirtTap() {
        // Same selected-item check as the key unlock, here for Kitchen_item_Spray_02; without it
        // selected the tap is ignored.
        bool item = false;
        for (int i = 0; i < setting.toolT.ItemBox.Length; i++) {
            if (setting.toolT.ItemPushFlg[i] && setting.toolT.SpriteName[i] == "Kitchen_item_Spray_02")
            {
                item = true;
            }
        }

        if( item ) {
            AudioController.Play("霧吹き");
            StartCoroutine(BlindDirtVanish());
        }
    }
    /// <summary>
    /// Marks the blind dirt cleared and sets spray_use to "ok", the second condition the fridge
    /// keypad checks, then consumes the spray and fades the dirt out.
    /// </summary>
    IEnumerator BlindDirtVanish() {
        blindDirt = "clear";

        spray_use = "ok"; // スプレー使用可能に

        Singleton<NGUIManager>.Instance.ItemDelete("Kitchen_item_Spray_02");

        // The dirt collider is switched off before the fade so it cannot be sprayed twice, and
        // BlindUp[1] and the up-close button stay locked until the fade ends.
        nearobj.BlindDirt.GetComponent<Collider2D>().enabled = false;

        ItemBoxColliderFlase();

        nearobj.BlindUp[1].GetComponent<Collider2D>().enabled = false;
        setting.toolB.UpCloseBtn.GetComponent<Collider2D>().enabled = false;
        // Fades alpha from 1 to 0 over one second measured with Time.timeSinceLevelLoad: at diff
        // 0.25 alpha is 0.75. The loop runs one more frame after diff passes 1, and Mathf.Lerp
        // clamps t to 1, so the last frame writes alpha 0.
        float starttime = Time.timeSinceLevelLoad;
        float diff = Time.timeSinceLevelLoad - starttime;
        float interval = 1f;

        while ( diff <= interval ) {
            diff = Time.timeSinceLevelLoad - starttime;
            float alpha = Mathf.Lerp( 1f, 0f, diff / interval );
            nearobj.BlindDirt.color = new UnityEngine.Color(1f,1f,1f,alpha);
            yield return null;
        }
        setting.toolB.UpCloseBtn.GetComponent<Collider2D>().enabled = true;
        nearobj.BlindUp[1].GetComponent<Collider2D>().enabled = true;

        ItemBoxColliderTrue();
    }

    // スイッチ箱の鍵
    void BathSwichtKeyTap() {
        // Selected-item check for BathRoom_item_RedKey; on success the key object is replaced by
        // the switch button and the key is consumed.
        bool item = false;
        for (int i = 0; i < setting.toolT.ItemBox.Length; i++) {
            if (setting.toolT.ItemPushFlg[i] && setting.toolT.SpriteName[i] == "BathRoom_item_RedKey")
            {
                item = true;
            }
        }

        if( item ) {
            bathSwichtKey = "clear";
            AudioController.Play("鍵");
            
            nearobj.BathSwichtKey.SetActive(false);
            nearobj.BathSwichtBtn.SetActive(true);
            
            Singleton<NGUIManager>.Instance.ItemDelete("BathRoom_item_RedKey");
        }
    }
    // スイッチ箱スイッチ
    void BathSwichtBtnTap() {
        // bathSwichtBtn is set here and again at the start of BathTameruAnime.
        bathSwichtBtn = "clear";
        AudioController.Play("ボタン");
        StartCoroutine(BathTameruAnime());
    }
    /// <summary>
    /// Bath filling sequence lasting about 9.2 s of waits and fade: ActionCollider is active and
    /// the bottom, up-close and item box inputs are locked for the whole run, and they are restored
    /// only in the last lines, so input returns only if the coroutine runs to its end.
    /// </summary>
    IEnumerator BathTameruAnime() {
        bathSwichtBtn = "clear";
        ItemBoxColliderFlase();

        // The switch collider goes off first so the button cannot be pressed again;
        // BathSwichtBtnPush is shown for 0.25 s.
        nearobj.BathSwichtBtn.GetComponent<Collider2D>().enabled = false;
        nearobj.BathSwichtBtnPush.enabled = true;

        setting.toolB.BottomBtn.GetComponent<Collider2D>().enabled = false;
        setting.toolB.UpCloseBtn.GetComponent<Collider2D>().enabled = false;
        setting.ActionCollider.SetActive(true);

        yield return new WaitForSeconds(0.25f);

        nearobj.BathSwichtBtnPush.enabled = false;

        yield return new WaitForSeconds(0.25f);

        // GoBtn5Tap and later GoBtn3Tap are each followed by a 1.1 s wait before the next visible
        // change.
        GoBtn5Tap();

        yield return new WaitForSeconds(1.1f);

        // SendMessage invokes a method named ButtonDown on the scripts of both objects; with the
        // default option Unity reports an error if no receiver has it.
        farobj.Bath.SendMessage("ButtonDown");
        nearobj.BathFaucet.SendMessage("ButtonDown");

        yield return new WaitForSeconds(1f);

        // The faucet sprite switches to index 1 here and is set back to index 0 only in the final
        // step.
        AudioController.Play("お湯");
        nearobj.BathFaucetUp.sprite = nearobj.BathFaucetSprite[1];

        yield return new WaitForSeconds(1f);

        Singleton<NGUIManager>.Instance.GimmicUnDisp();
        // Fades BathAdditive in from alpha 0 to 1 over 2.5 s: at diff 1 s alpha is 0.4, and the
        // clamped Lerp leaves it at 1 after the loop.
        float starttime = Time.timeSinceLevelLoad;
        float diff = Time.timeSinceLevelLoad - starttime;
        float interval = 2.5f;

        while ( diff <= interval ) {
            diff = Time.timeSinceLevelLoad - starttime;
            float alpha = Mathf.Lerp( 0f, 1f, diff / interval );
            nearobj.BathAdditive.color = new UnityEngine.Color(1f,1f,1f,alpha);
            yield return null;
        }

        yield return new WaitForSeconds(1f);

        // BathCollider and SteamObj are enabled only after the fade and a further second.
        nearobj.BathCollider.enabled = true;
        Singleton<NGUIManager>.Instance.GimmicUnDisp();
        farobj.SteamObj.SetActive(true);

        yield return new WaitForSeconds(1f);

        GoBtn3Tap();

        yield return new WaitForSeconds(1.1f);

        // BG5bg is shown just before input returns; the faucet sprite is reset and the item box
        // re-enabled last.
        farobj.BG5bg.enabled = true;

        setting.toolB.BottomBtn.GetComponent<Collider2D>().enabled = true;
        setting.toolB.UpCloseBtn.GetComponent<Collider2D>().enabled = true;
        setting.ActionCollider.SetActive(false);
        nearobj.BathFaucetUp.sprite = nearobj.BathFaucetSprite[0];
        ItemBoxColliderTrue();
    }

    // キッチンシンク開閉
    void KitcthenShinkTap( int No ) {
        // Only index 0 plays the drawer sound; 1 and 2 play the door sound. As in
        // KitcthenBottomTap, No does not choose which object changes: all KitcthenShinkUp objects
        // are deactivated.
        if (No == 0) {
            AudioController.Play("引き出し");
        }else{
            AudioController.Play("扉開閉");
        }

        for (int i = 0; i < nearobj.KitcthenShinkUp.Length; i++) {
            nearobj.KitcthenShinkUp[i].SetActive(false);
        }
    }
    void KitcthenShinkTap0() {
        KitcthenShinkTap(0);
    }
    void KitcthenShinkTap1() {
        KitcthenShinkTap(1);
    }
    void KitcthenShinkTap2() {
        KitcthenShinkTap(2);
    }
    /// <summary>
    /// Activates only KitcthenShinkUp[No] after deactivating the rest; the clear coroutines call it
    /// with 0 and 1.
    /// </summary>
    void KitcthenShinkCloseTap( int No ) {
        if (No == 0)
        {
            AudioController.Play("引き出し");
        }
        else
        {
            AudioController.Play("扉開閉");
        }
        for (int i = 0; i < nearobj.KitcthenShinkUp.Length; i++) {
            nearobj.KitcthenShinkUp[i].SetActive(false);
        }
        nearobj.KitcthenShinkUp[No].SetActive(true);
    }
    void KitcthenShinkCloseTap0() {
        KitcthenShinkCloseTap(0);
    }
    void KitcthenShinkCloseTap1() {
        KitcthenShinkCloseTap(1);
    }
    void KitcthenShinkCloseTap2() {
        KitcthenShinkCloseTap(2);
    }
    // キチ上シンクテンキー
    void TopShinkTenkeyTap0() {
        TopShinkTenkeyTap("0");
    }
    void TopShinkTenkeyTap1() {
        TopShinkTenkeyTap("1");
    }
    void TopShinkTenkeyTap2() {
        TopShinkTenkeyTap("2");
    }
    void TopShinkTenkeyTap3() {
        TopShinkTenkeyTap("3");
    }

    /// <summary>
    /// Digit strings are written into TopSinkTenkeyInput at TopSinkTenkeyCnt, one slot per tap;
    /// with a four-slot input the fourth tap fills index 3, raises the count to 4 and triggers the
    /// check.
    /// </summary>
    void TopShinkTenkeyTap(string No) {
        AudioController.Play("テンキー");
        nearobj.TopSinkTenkeyInput[nearobj.TopSinkTenkeyCnt] = No;
        nearobj.TopSinkTenkeyCnt++;

        // Buttons are disabled whichever way the check goes. Success needs every slot equal to
        // TopSinkTenkeyAnswer and itemNoteWriting "clear"; otherwise the input is emptied, the
        // count reset to 0 and TopShinkTenkeyNotClear re-enables the buttons.
        if( nearobj.TopSinkTenkeyCnt == nearobj.TopSinkTenkeyInput.Length ) {
            // 回答集計
            int cnt = 0;
            for (int i = 0; i < nearobj.TopSinkTenkeyInput.Length; i++) {
                if (nearobj.TopSinkTenkeyInput[i] == nearobj.TopSinkTenkeyAnswer[i]) {
                    cnt++;
                }
            }
            for (int i = 0; i < nearobj.TopSinkTenkeyBtn.Length; i++) {
                nearobj.TopSinkTenkeyBtn[i].enabled = false;
            }
            if (cnt == nearobj.TopSinkTenkeyAnswer.Length && itemNoteWriting == "clear"){
                AudioController.Play("テンキー正解");
                StartCoroutine(TopShinkTenkeyClear());
            }else{
                for (int i = 0; i < nearobj.TopSinkTenkeyInput.Length; i++) {
    	            nearobj.TopSinkTenkeyInput[i] = string.Empty;
                }
                nearobj.TopSinkTenkeyCnt = 0;
                AudioController.Play("テンキー不正解");
                StartCoroutine(TopShinkTenkeyNotClear());
            }
        }
    }

    // キチ上正解
    IEnumerator TopShinkTenkeyClear() {
        // Success consumes the pencil and the note, disables SinkTenkey0 and locks the item box,
        // up-close, left and right buttons behind FeadCollider for about 1 s, then calls
        // KitcthenShinkCloseTap0 to activate KitcthenShinkUp[0] and releases the locks; the keypad
        // buttons stay disabled.
        topShinkTenkey = "clear";
        Singleton<NGUIManager>.Instance.ItemDelete("UnderRoom_item_Pencil_01");
        Singleton<NGUIManager>.Instance.ItemDelete("Kitchen_item_Note_01");

        ItemBoxColliderFlase();
        setting.FeadCollider.SetActive(true);
        setting.toolB.UpCloseBtn.GetComponent<Collider2D>().enabled = false;
        setting.toolB.LeftBtn.GetComponent<Collider2D>().enabled    = false;
        setting.toolB.RightBtn.GetComponent<Collider2D>().enabled   = false;
        nearobj.SinkTenkey0.enabled = false;
        yield return new WaitForSeconds(0.5f);

        Singleton<NGUIManager>.Instance.GimmicUnDisp();

        yield return new WaitForSeconds(0.5f);
        KitcthenShinkCloseTap0();
        setting.toolB.UpCloseBtn.GetComponent<Collider2D>().enabled = true;
        setting.toolB.LeftBtn.GetComponent<Collider2D>().enabled    = true;
        setting.toolB.RightBtn.GetComponent<Collider2D>().enabled   = true;
        setting.FeadCollider.SetActive(false);
        ItemBoxColliderTrue();
    }

    // キチ上不正解
    IEnumerator TopShinkTenkeyNotClear() {
        // Shows TopSinkTenkeyNG for 0.5 s with the item box locked, then re-enables the keypad;
        // the caller has already cleared the input.
        ItemBoxColliderFlase();
        nearobj.TopSinkTenkeyNG.enabled = true;

        yield return new WaitForSeconds(0.5f);
        nearobj.TopSinkTenkeyNG.enabled = false;

        for (int i = 0; i < nearobj.TopSinkTenkeyBtn.Length; i++) {
            nearobj.TopSinkTenkeyBtn[i].enabled = true;
        }
        ItemBoxColliderTrue();
    }

    // キチ下テンキー
    void BottomShinkTenkeyTap0() {
        BottomShinkTenkeyTap("0");
    }
    void BottomShinkTenkeyTap1() {
        BottomShinkTenkeyTap("1");
    }
    void BottomShinkTenkeyTap2() {
        BottomShinkTenkeyTap("2");
    }
    void BottomShinkTenkeyTap3() {
        BottomShinkTenkeyTap("3");
    }
    /// <summary>
    /// Same sequential entry as the upper sink keypad, but success requires billiardsUp to be "ok".
    /// </summary>
    void BottomShinkTenkeyTap( string No ) {
        AudioController.Play("テンキー");
        nearobj.BottomSinkTenkeyInput[nearobj.BottomSinkTenkeyCnt] = No;
        nearobj.BottomSinkTenkeyCnt++;

        if( nearobj.BottomSinkTenkeyCnt == nearobj.BottomSinkTenkeyInput.Length ) {
            // 回答集計
            int cnt = 0;
            for (int i = 0; i < nearobj.BottomSinkTenkeyInput.Length; i++) {
                if (nearobj.BottomSinkTenkeyInput[i] == nearobj.BottomSinkTenkeyAnswer[i]) {
                    cnt++;
                }
            }
            for (int i = 0; i < nearobj.BottomSinkTenkeyBtn.Length; i++) {
                nearobj.BottomSinkTenkeyBtn[i].enabled = false;
            }
            if ( cnt == nearobj.BottomSinkTenkeyAnswer.Length && billiardsUp == "ok" ){
                AudioController.Play("テンキー正解");
                StartCoroutine(BottomShinkTenkeyClear());
            }else{
                for (int i = 0; i < nearobj.BottomSinkTenkeyInput.Length; i++) {
    	            nearobj.BottomSinkTenkeyInput[i] = string.Empty;
                }
                nearobj.BottomSinkTenkeyCnt = 0;
                AudioController.Play("テンキー不正解");
                StartCoroutine(BottomShinkTenkeyNotClear());
            }
        }
    }

    // ボトム正解
    IEnumerator BottomShinkTenkeyClear() {
        // Unlike the upper sink clear, this one also locks UpBtn, and it ends by activating
        // KitcthenShinkUp[1].
        bottomShinkTenkey = "clear";
        
        ItemBoxColliderFlase();
        setting.FeadCollider.SetActive(true);
        setting.toolB.UpCloseBtn.GetComponent<Collider2D>().enabled = false;
        setting.toolB.LeftBtn.GetComponent<Collider2D>().enabled    = false;
        setting.toolB.RightBtn.GetComponent<Collider2D>().enabled   = false;
        setting.toolB.UpBtn.GetComponent<Collider2D>().enabled      = false;
        nearobj.SinkTenkey1.enabled = false;
        yield return new WaitForSeconds(0.5f);

        Singleton<NGUIManager>.Instance.GimmicUnDisp();

        yield return new WaitForSeconds(0.5f);
        KitcthenShinkCloseTap1();
        setting.toolB.UpCloseBtn.GetComponent<Collider2D>().enabled = true;
        setting.toolB.LeftBtn.GetComponent<Collider2D>().enabled    = true;
        setting.toolB.RightBtn.GetComponent<Collider2D>().enabled   = true;
        setting.toolB.UpBtn.GetComponent<Collider2D>().enabled      = true;
        setting.FeadCollider.SetActive(false);
        ItemBoxColliderTrue();
    }

    // ボトム不正解
    IEnumerator BottomShinkTenkeyNotClear() {
        // Wrong-code feedback for the lower keypad, with the same 0.5 s pattern as
        // TopShinkTenkeyNotClear.
        ItemBoxColliderFlase();
        nearobj.BottomSinkTenkeyNG.enabled = true;

        yield return new WaitForSeconds(0.5f);
        nearobj.BottomSinkTenkeyNG.enabled = false;

        for (int i = 0; i < nearobj.BottomSinkTenkeyBtn.Length; i++) {
            nearobj.BottomSinkTenkeyBtn[i].enabled = true;
        }
        ItemBoxColliderTrue();
    }
    void EntranceShlefTap(int No)
    {
        // No is not used: both EntranceShlefOpen objects are deactivated whichever shelf was
        // tapped.
        AudioController.Play("引き出し");
        nearobj.EntranceShlefOpen[0].SetActive(false);
        nearobj.EntranceShlefOpen[1].SetActive(false);
    }
    void EntranceShlefTap0() {
        EntranceShlefTap(0);
    }
    void EntranceShlefTap1()
    {
        EntranceShlefTap(1);
    }
    void EntranceShlefCloseTap(int No)
    {
        // Deactivates both EntranceShlefOpen objects, then activates the one at No; only 0 and 1
        // are valid indexes.
        AudioController.Play("引き出し");
        nearobj.EntranceShlefOpen[0].SetActive(false);
        nearobj.EntranceShlefOpen[1].SetActive(false);

        nearobj.EntranceShlefOpen[No].SetActive(true);
    }
    void EntranceShlefCloseTap0()
    {
        EntranceShlefCloseTap(0);
    }
    void EntranceShlefCloseTap1()
    {
        EntranceShlefCloseTap(1);
    }
    /// <summary>
    /// Each of these wrappers passes one letter to EscapeTenkeyTap, so every letter button can be
    /// bound to a parameterless method.
    /// </summary>
    void EscapeTenkeyTapG() {
        EscapeTenkeyTap("G");
    }
    void EscapeTenkeyTapO()
    {
        EscapeTenkeyTap("O");
    }
    void EscapeTenkeyTapL()
    {
        EscapeTenkeyTap("L");
    }
    void EscapeTenkeyTapW()
    {
        EscapeTenkeyTap("W");
    }
    void EscapeTenkeyTapK()
    {
        EscapeTenkeyTap("K");
    }
    void EscapeTenkeyTapD()
    {
        EscapeTenkeyTap("D");
    }
    void EscapeTenkeyTapB()
    {
        EscapeTenkeyTap("B");
    }
    void EscapeTenkeyTapJ()
    {
        EscapeTenkeyTap("J");
    }
    void EscapeTenkeyTapR()
    {
        EscapeTenkeyTap("R");
    }
    void EscapeTenkeyTapH()
    {
        EscapeTenkeyTap("H");
    }
    void EscapeTenkeyTapT()
    {
        EscapeTenkeyTap("T");
    }
    void EscapeTenkeyTapI()
    {
        EscapeTenkeyTap("I");
    }
#endregion
}
