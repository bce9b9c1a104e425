/*
 * Saves and restores the puzzle progress of the living-room stage, and handles the taps on that
 * stage's buttons and drawers. Save gathers the stage state, the six inventory slot names, the
 * selected slot and many progress fields into a SaveData object, then writes it as XML to
 * serializeDataPath. Load reads that file back, moves to the saved stage, refills the inventory,
 * and then reapplies each saved value to the scene objects held by nearobj, farobj and itemobj.
 * Most branches also copy the value back into the matching field, so the next Save writes it
 * again. Progress is kept as plain strings compared against literals such as "get", "clear" and
 * "phase1". The tap handlers play a sound and then move the stage through
 * setting.toolB.StageArrow, toggle close-up sprites, or check the selected inventory item and use
 * it up.
 */
using UnityEngine;
using System.Xml.Serialization;

public partial class GM_First : GM_Base {

    //-----------------------------------セーブロード-----------------------------------//

    //セーブ
    public void Save() {
        //データを代入
            saveData = new SaveData() {
                StageState = setting.toolB.StageState ,

                ItemName = new string[]{ setting.toolT.SpriteName[0] , setting.toolT.SpriteName[1] , setting.toolT.SpriteName[2] , setting.toolT.SpriteName[3] , setting.toolT.SpriteName[4] , setting.toolT.SpriteName[5] } ,
                ItemPushNo = setting.itemPushNo ,

                _ItemBlock = new string[]{ itemBlockGet[0] , itemBlockGet[1] , itemBlockGet[2] } ,
                _ItemSmapho = itemSmaphoGet ,
                _ItemSmaphoCase = itemSumahoCaseGet ,
                _ItemPencilSIN = itemPencilSINGet ,
                _ItemBattery0 = itemBattery0 ,
                _ItemBattery1 = itemBattery1 ,
                _ItemSpray = itemSpray ,
                _ItemScop = itemScop ,
                _ItemWashBottole = itemWashBottole ,
                _ItemKichenBottle = itemKichenBottle ,
                _ItemIcecream = itemIcecream ,
                _ItemIcecream2 = itemIcecream2 ,
                _ItemGraykey = itemGraykey ,
                _ItemSpoon = itemSpoon ,
                _ItemCharger = itemCharger ,
                _ItemGlass = itemGlass ,
                _ItemBathBom = itemBathBom ,
                _ItemRedKey = itemRedKey ,
                _ItemRroller = itemRroller ,
                _ItemBlueKey = itemBlueKey ,
                _ItemShark = itemShark ,
                _ItemIronBall = itemIronBall ,
                _ItemSlingshot = itemSlingshot ,
                _ItemGomRoller = itemGomRoller ,
                _ItemGom = itemGom ,
                _ItemShelfPen = itemShelfPen ,
                _ItemPenDocking = itemPenDocking ,
                _ItemNote = itemNote ,
                _ItemNoteWriting = itemNoteWriting ,
                _ItemYellowKey = itemYellowKey ,
                _ItemUSB = itemUSB ,
                _ItemSheet = itemSheet ,

                _LivingBoxUpName = livingBoxUpName ,
                _RimokonUpState = rimokonUpState ,
                _TvBoardBluekey = tvBoardBluekey ,
                _TvBoardTenkey1 = tvBoardTenkey1 ,
                _TvBoardTenkey3 = tvBoardTenkey3 ,
                _BlindDirt = blindDirt ,
                _ReizoukoTenkey = reizoukoTenkey ,
                _FlowerPot = flowerPot ,
                _KitcthenTopLock = kitcthenTopLock ,
                _ConsentPlug = consentPlug ,
                _HiyokoBattery = hiyokoBattery ,
                _Bathmirror = bathmirror ,
                _KitcthenDialTenkey = kitcthenDialTenkey ,
                _BathSwichtKey = bathSwichtKey ,
                _BathSwichtBtn = bathSwichtBtn ,
                _BathbomAnime = bathbomAnime ,
                _ShelfPenAnime = shelfPenAnime ,
                _TopShinkTenkey = topShinkTenkey ,
                _BottomShinkTenkey = bottomShinkTenkey ,
                _ClosetBottomYellowkey = closetBottomYellowkey ,
                _Displayshow = displayshow ,
                _ClosetBottom_R_Tenkey = closetBottom_R_Tenkey ,
                _CalendarSheet = calendarSheet ,
                _ClockUpState = clockUpState ,

                _BG1DoorTenkey = bG1DoorTenkey ,
                _BG2DoorTenkey = bG2DoorTenkey ,
                _BG4DoorTenkey = bG4DoorTenkey ,
                _Tounderground = tounderground ,

                _SumahoDock = sumahoDock ,
                _Rimokon_battery = rimokon_battery ,
                _Spray_use = spray_use ,
                _Iceeat = iceeat ,
                _Sumahocharge = sumahocharge ,

                _BilliardsUp = billiardsUp ,

                _FirstGame = firstGame ,
            };
            //指定したパスにシリアライズを保存
            XmlUtil.Seialize<SaveData>(serializeDataPath , saveData);
        
    }

    //ロード
    public void Load() {
        // Load runs in a fixed order: stage first, then inventory and the selected slot, then item
        // pickups, then gimmick states. Later steps rely on earlier ones. For example, the
        // living-box step reads _ItemPencilSIN, and the bath-bomb step turns off a collider that
        // the bath-switch step has just enabled.
        saveData = XmlUtil.Deserialize<SaveData>(serializeDataPath);
            //ステージ状態
            setting.toolB.ForcingStageMove( saveData.StageState );

            //アイテムロード
            for ( int i = 0; i < setting.toolT.UseItemBox.Length ; i ++ ) {

                // Slots whose saved name is empty are passed over. Each other name goes to
                // FirstItemGet in slot order. For example, names {"A","","B",…} give
                // FirstItemGet("A") and then FirstItemGet("B"). The loop is bounded by
                // UseItemBox.Length, while Save writes exactly six names, so the slot count must
                // not exceed six.
                if ( saveData.ItemName[i] != string.Empty ) {
                    setting.toolT.FirstItemGet( saveData.ItemName[i] );
                }

            }

            // ItemPushNo is the selected slot index stored as text. int.Parse throws if it holds
            // anything but an integer. The slots come back without their gaps, so the selected
            // item is found again by its name.
            if ( saveData.ItemPushNo != string.Empty ) {
                //クリック状態にする
                int no = System.Array.IndexOf( setting.toolT.SpriteName , saveData.ItemName[int.Parse( saveData.ItemPushNo )] );
                // Worked example: saved names {"A","","B"} with ItemPushNo "2" pick name "B".
                // After the reload "B" sits in slot 1, so IndexOf gives no = 1, and that slot is
                // the one flagged.
                setting.toolT.ItemPushFlg[no] = true;
                // Marks the selected slot with opaque yellow (RGBA 1,1,0,1).
                setting.toolT.UseItemBox[no].color = new Color(1f, 1f, 0f, 1.0f);

                // Copied back so the next Save writes the same selection again, and another slot
                // clears it.
                setting.itemPushNo = no.ToString();
                // OldUseItemNo is given the same new index string, e.g. "1", not the saved "2", so
                // both copies agree with the reloaded slot layout.
                setting.toolT.OldUseItemNo = setting.itemPushNo;
            }

            //ギミック設定
            for ( int i = 0 ; i < itemBlockGet.Length ; i ++ ) {
                // Each of the three block pickups is restored on its own. Only "get" counts: the
                // field is set and the scene object is deactivated, so it cannot be picked up a
                // second time. Any other value leaves the block as the scene starts it.
                if ( saveData._ItemBlock[i] == "get" ) {
                    itemBlockGet[i] = "get";
                    itemobj.ItemBlock[i].gameObject.SetActive( false );
                }
            }
            // Once block 1 has been taken, the flower pot's collider is enabled so the pot can be
            // tapped. The check reads saveData again rather than the field set in the loop.
            if ( saveData._ItemBlock[1] == "get" ) {
                nearobj.FlowerPot.GetComponent<Collider2D>().enabled = true;
            }

            // Every single-item pickup below follows the same rule. "get" in the file sets the
            // field back to "get" and hides the pickup object.
            if ( saveData._ItemSmapho == "get" ) {
                itemSmaphoGet = "get";
                itemobj.ItemSmapho.gameObject.SetActive( false );
            }
            if ( saveData._ItemSmaphoCase == "get" ) {
                itemSumahoCaseGet = "get";
                itemobj.ItemSumahoCase.gameObject.SetActive( false );
            }
            if ( saveData._ItemPencilSIN == "get" ) {
                itemPencilSINGet = "get";
                itemobj.ItemPencilSIN.gameObject.SetActive( false );
            }
            if ( saveData._ItemBattery0 == "get" ) {
                itemBattery0 = "get";
                itemobj.ItemBattery0.gameObject.SetActive( false );
            }
            if ( saveData._ItemBattery1 == "get" ) {
                itemBattery1 = "get";
                itemobj.ItemBattery1.gameObject.SetActive( false );
            }
            if ( saveData._ItemSpray == "get" ) {
                itemSpray = "get";
                itemobj.ItemSpray.gameObject.SetActive( false );
            }
            if ( saveData._ItemScop == "get" ) {
                itemScop = "get";
                itemobj.ItemScop.gameObject.SetActive( false );
            }
            if ( saveData._ItemWashBottole == "get" ) {
                itemWashBottole = "get";
                itemobj.ItemWashBottole.gameObject.SetActive( false );
            }
            if ( saveData._ItemKichenBottle == "get" ) {
                itemKichenBottle = "get";
                itemobj.ItemKichenBottle.gameObject.SetActive( false );
            }
            if ( saveData._ItemIcecream == "get" ) {
                itemIcecream = "get";
                itemobj.ItemIcecream.gameObject.SetActive( false );
            }
            // The second ice cream is not deactivated. Its contents sprite is made fully
            // transparent (alpha 0) and its collider is turned off, so it stays in the scene but
            // can be neither seen nor tapped.
            if ( saveData._ItemIcecream2 == "get" ) {
                itemIcecream2 = "get";
                itemobj.IcecreamContents.GetComponent<Collider2D>().enabled = false;
                itemobj.IcecreamContents.color = new Color( 1f , 1f , 1f , 0f );
            }
            if ( saveData._ItemGraykey == "get" ) {
                itemGraykey = "get";
                itemobj.ItemGraykey.gameObject.SetActive( false );
                // The gray key's Animation is also stopped, on top of deactivating its GameObject.
                itemobj.ItemGraykey.GetComponent<Animation>().Stop();
            }
            if ( saveData._ItemSpoon == "get" ) {
                itemSpoon = "get";
                itemobj.ItemSpoon.gameObject.SetActive( false );
            }
            if ( saveData._ItemCharger == "get" ) {
                itemCharger = "get";
                itemobj.ItemCharger.gameObject.SetActive( false );
            }
            if ( saveData._ItemGlass == "get" ) {
                itemGlass = "get";
                itemobj.ItemGlass.gameObject.SetActive( false );
            }
            if ( saveData._ItemBathBom == "get" ) {
                itemBathBom = "get";
                itemobj.ItemBathBom.gameObject.SetActive( false );
            }
            if ( saveData._ItemRedKey == "get" ) {
                itemRedKey = "get";
                itemobj.ItemRedKey.gameObject.SetActive( false );
            }
            if ( saveData._ItemRroller == "get" ) {
                itemRroller = "get";
                itemobj.ItemRroller.gameObject.SetActive( false );
            }
            if ( saveData._ItemBlueKey == "get" ) {
                itemBlueKey = "get";
                // Taking the blue key also hides the BathAdditive object.
                nearobj.BathAdditive.gameObject.SetActive( false );
                itemobj.ItemBlueKey.gameObject.SetActive( false );
            }
            if ( saveData._ItemShark == "get" ) {
                itemShark = "get";
                itemobj.ItemShark.gameObject.SetActive( false );
            }
            if ( saveData._ItemIronBall == "get" ) {
                itemIronBall = "get";
                itemobj.ItemIronBall.gameObject.SetActive( false );
            }
            if ( saveData._ItemSlingshot == "get" ) {
                itemSlingshot = "get";
                itemobj.ItemSlingshot.gameObject.SetActive( false );
            }
            if ( saveData._ItemGomRoller == "get" ) {
                itemGomRoller = "get";
                itemobj.ItemGomRoller.gameObject.SetActive( false );

                // With the roller taken, the gom item is shown and made tappable. This runs before
                // the _ItemGom check, so when gom is also "get", the next block hides it again.
                itemobj.ItemGom.GetComponent<Renderer>().enabled = true;
                itemobj.ItemGom.GetComponent <Collider2D>().enabled = true;
            }
            if ( saveData._ItemGom == "get" ) {
                itemGom = "get";
                MyExtention.SetActive( itemobj.ItemGom , false );
            }
            if ( saveData._ItemShelfPen == "get" ) {
                itemShelfPen = "get";
                MyExtention.SetActive( itemobj.ItemShelfPen , false );
            }
            if ( saveData._ItemPenDocking == "get" ) {
                itemPenDocking = "get";
                // Pen docking restores only a flag, itemPenDockFlg, and hides no object.
                itemPenDockFlg = true;
            }
            if ( saveData._ItemNote == "get" ) {
                itemNote = "get";
                MyExtention.SetActive( itemobj.ItemNote , false );
            }
            // Note writing uses "clear" rather than "get". It swaps note object 0 out for note
            // object 1.
            if ( saveData._ItemNoteWriting == "clear" ) {
                itemNoteWriting = "clear";
                itemobj.itemNoteObj[0].SetActive( false );
                itemobj.itemNoteObj[1].SetActive( true );
            }
            if ( saveData._ItemYellowKey == "get" ) {
                itemYellowKey = "get";
                MyExtention.SetActive( itemobj.ItemYellowKey , false );
            }
            if ( saveData._ItemUSB == "get" ) {
                itemUSB = "get";
                MyExtention.SetActive( itemobj.ItemUSB , false );
            }
            if ( saveData._ItemSheet == "get" ) {
                itemSheet = "get";
                MyExtention.SetActive( itemobj.ItemSheet , false );
            }

            //リモコンアップ状態
            for ( int i = 0 ; i < nearobj.LivingBoxSprite.Length ; i++ ) {
                // Looks for the LivingBoxSprite whose name equals the saved name. On a match, that
                // sprite is shown in LivingBoxUpRenderer and the name is copied back. Without a
                // match, livingBoxUpName keeps its current value.
                if ( saveData._LivingBoxUpName == nearobj.LivingBoxSprite[i].name ) {
                    nearobj.LivingBoxUpRenderer.sprite = nearobj.LivingBoxSprite[i];
                    livingBoxUpName = saveData._LivingBoxUpName;

                    nearobj.LivingBoxUpRenderer.enabled = true;
                }
            }
            // Reads the field just restored above. In the "LivingRoom_UP_BOX_03" state,
            // LivingBoxUp shows LivingBoxSprite[7], the overlay renderer enabled a moment ago is
            // hidden again, and the block and driver close-up sprites are shown. The array
            // therefore needs at least eight entries.
            if ( livingBoxUpName == "LivingRoom_UP_BOX_03" ) {//livingBoxの持ち上げ状態をチェック、"LivingRoom_UP_BOX_03"なら
                nearobj.LivingBoxUp.sprite = nearobj.LivingBoxSprite[7];
                nearobj.LivingBoxUpRenderer.enabled = false;
                farobj.livingBox.enabled = true;
                nearobj.LivingBoxUp.GetComponent<Collider2D>().enabled = false;
                nearobj.LivingBoxBlockUp.enabled = true;
                nearobj.LivingBoxDriverUp.enabled = true;

                // The pencil is made visible and tappable only if it has not yet been picked up.
                // It is moved to local y 0.1, keeping its x and z.
                if ( saveData._ItemPencilSIN == string.Empty ) {
                    itemobj.ItemPencilSIN.enabled = true;
                    itemobj.ItemPencilSIN.GetComponent<Collider2D>().enabled = true;
                    Vector3 tmpPos = itemobj.ItemPencilSIN.transform.localPosition;
                    itemobj.ItemPencilSIN.transform.localPosition = new Vector3( tmpPos.x , 0.1f , tmpPos.z );
                }
            }
            // Any non-empty remote state swaps RimokonUp[0] for RimokonUp[1] and shows
            // RimokonUp[2]. phase2 to phase4 pick battery sprites 0 to 2. phase3 and phase4 also
            // enable TvRimokon and scale TvUp[1] to 0.9. phase4 turns off the remote's collider.
            if ( saveData._RimokonUpState != string.Empty ) {
                nearobj.RimokonUp[0].gameObject.SetActive( false );
                nearobj.RimokonUp[1].gameObject.SetActive( true );
                nearobj.RimokonUp[2].enabled = true;

                if ( saveData._RimokonUpState == "phase1" ) {
                    rimokonUpState = saveData._RimokonUpState;
                } else if ( saveData._RimokonUpState == "phase2" ) {
                    nearobj.RimokonUp[2].sprite = nearobj.RimokonBattery[0];
                } else if ( saveData._RimokonUpState == "phase3" ) {
                    nearobj.TvRimokon.enabled = true;
                    nearobj.TvUp[1].transform.localScale = new Vector3( 0.9f , 0.9f , 1.0f );
                    nearobj.RimokonUp[2].sprite = nearobj.RimokonBattery[1];
                } else if ( saveData._RimokonUpState == "phase4" ) {
                    nearobj.TvRimokon.enabled = true;
                    nearobj.TvUp[1].transform.localScale = new Vector3( 0.9f , 0.9f , 1.0f );
                    nearobj.RimokonUp[2].GetComponent<Collider2D>().enabled = false;
                    nearobj.RimokonUp[2].sprite = nearobj.RimokonBattery[2];
                }
                // The saved value is stored for any non-empty string, including ones that matched
                // no phase above.
                rimokonUpState = saveData._RimokonUpState;
            } //リモコンロードここまで

            //テレビボード状態設定
            if ( saveData._TvBoardBluekey == "clear" ) {
                // For each TV board lock, "clear" hides the lock sprite and shows the closed
                // drawer sprite. TvBoardBluekeyTap makes the same change when the key is used.
                nearobj.TvBoardBluekey.enabled = false;
                nearobj.TvBoardClose0.enabled = true;
                tvBoardBluekey = saveData._TvBoardBluekey;
            }
            if ( saveData._TvBoardTenkey1 == "clear" ) {
                nearobj.TvBoardTenkey1.enabled = false;
                nearobj.TvBoardClose1.enabled = true;
                tvBoardTenkey1 = saveData._TvBoardTenkey1;
            }
            if ( saveData._TvBoardTenkey3 == "clear" ) {
                nearobj.TvBoardTenkey3.enabled = false;
                nearobj.TvBoardClose3.enabled = true;
                tvBoardTenkey3 = saveData._TvBoardTenkey3;
            }

            // The cleaned blind dirt is made transparent (alpha 0) and untappable, rather than
            // deactivated.
            if ( saveData._BlindDirt == "clear" ) {
                nearobj.BlindDirt.GetComponent<Collider2D>().enabled = false;
                nearobj.BlindDirt.color = new Color( 1f , 1f , 1f , 0f );
                blindDirt = saveData._BlindDirt;
            }

            // The unlocked fridge hides the far and near lock sprites, hides ReizoukoLock[1],
            // swaps the sprite on ReizoukoLock[2], and enables the top and bottom door colliders.
            if ( saveData._ReizoukoTenkey == "clear" ) {
                farobj.ReizoukoLock.enabled = false;
                nearobj.ReizoukoTenkeyObj.enabled = false;
                nearobj.ReizoukoLock[0].enabled = false;
                nearobj.ReizoukoLock[1].gameObject.SetActive( false );
                nearobj.ReizoukoLock[2].sprite = nearobj.ReizoukoLockSprite;
                nearobj.ReizoukoTop.GetComponent<Collider2D>().enabled = true;
                nearobj.ReizoukoBottom.GetComponent<Collider2D>().enabled = true;
                reizoukoTenkey = saveData._ReizoukoTenkey;
            }

            // The solved pot reveals its hole and makes the gray key visible and tappable. If the
            // gray key was already taken, its GameObject is inactive, and enabling the renderer
            // and collider here does not show it.
            if ( saveData._FlowerPot == "clear" ) {
                nearobj.FlowerPotHole.enabled = true;
                nearobj.FlowerPot.GetComponent<Collider2D>().enabled = false;
                itemobj.ItemGraykey.enabled = true;
                itemobj.ItemGraykey.GetComponent<Collider2D>().enabled = true;
                flowerPot = saveData._FlowerPot;
            }

            if ( saveData._KitcthenTopLock == "clear" ) {
                nearobj.KitcthenTopDoorLock.enabled = false;
                nearobj.KitcthenTopDoorRight.GetComponent<Collider2D>().enabled = true;
                kitcthenTopLock = saveData._KitcthenTopLock;
            }

            // Any non-empty plug state disables the plug's collider and shows the hint. phase1
            // makes the phone tappable, and phase2 shows the phone and its close-up sprite.
            if ( saveData._ConsentPlug != string.Empty ) {
                nearobj.ConsentPlug.GetComponent<Collider2D>().enabled = false;
                nearobj.ConsentHint.enabled = true;

                if ( saveData._ConsentPlug == "phase1" ) {
                    nearobj.ConsentPlug.enabled = true;
                    nearobj.ConsentSumaho.GetComponent<Collider2D>().enabled = true;
                } 
                if ( saveData._ConsentPlug == "phase2" ) {
                    nearobj.ConsentPlug.enabled = true;
                    nearobj.ConsentSumaho.enabled = true;
                    nearobj.ConsentSumahoUp.enabled = true;
                }
                consentPlug = saveData._ConsentPlug;
            }

            // The solved mirror turns off WashMirror[1]'s collider, swaps its sprite to
            // WashMirrorSprite, and shows WashMirror[0].
            if ( saveData._Bathmirror == "clear" ) {
                nearobj.WashMirror[1].GetComponent<Collider2D>().enabled = false;
                nearobj.WashMirror[0].enabled = true;
                nearobj.WashMirror[1].sprite = nearobj.WashMirrorSprite;
                bathmirror = saveData._Bathmirror;
            }

            if ( saveData._KitcthenDialTenkey == "clear" ) {
                nearobj.K_BottomTenkey.enabled = false;
                kitcthenDialTenkey = saveData._KitcthenDialTenkey;
            }

            // Using the switch key replaces the key object with the button object.
            if ( saveData._BathSwichtKey == "clear" ) {
                nearobj.BathSwichtKey.SetActive( false );
                nearobj.BathSwichtBtn.SetActive( true );
                bathSwichtKey = saveData._BathSwichtKey;
            }

            // The pressed bath button makes BathAdditive fully opaque, enables the bath collider
            // and the BG5 background, and turns on the steam object.
            if ( saveData._BathSwichtBtn == "clear" ) {
                nearobj.BathSwichtBtn.GetComponent<Collider2D>().enabled = false;
                nearobj.BathAdditive.color = new Color( 1f , 1f , 1f , 1f );
                nearobj.BathCollider.enabled = true;
                farobj.BG5bg.enabled = true;
                farobj.SteamObj.SetActive( true );
                bathSwichtBtn = saveData._BathSwichtBtn;
            }

            // Runs after the bath-button step, so a saved bath bomb turns BathCollider off again.
            // It reveals the blue key by making it opaque and tappable. If the key was already
            // taken, its GameObject stays inactive.
            if ( saveData._BathbomAnime == "clear" ) {
                nearobj.BathCollider.enabled = false;
                nearobj.BathAdditive2.color = new Color( 1f , 1f , 1f , 1f );
                itemobj.ItemBlueKey.color = new Color( 1f , 1f , 1f , 1f );
                itemobj.ItemBlueKey.GetComponent<Collider2D>().enabled = true;
                bathbomAnime = saveData._BathbomAnime;
            }

            // The fallen shelf pen is placed at the fixed local position (-2.3, -3.28, -0.11) with
            // a -11 degree z rotation, and the shelf close-up version is hidden.
            if ( saveData._ShelfPenAnime == "clear" ) {
                nearobj.BG9ShelfPen.gameObject.SetActive( false );
                itemobj.ItemShelfPen.GetComponent<Renderer>().enabled = true;
                itemobj.ItemShelfPen.GetComponent<Collider2D>().enabled = true;
                itemobj.ItemShelfPen.transform.localPosition = new Vector3( -2.3f , -3.28f , -0.11f );
                itemobj.ItemShelfPen.transform.localRotation = Quaternion.Euler( 0 , 0 , -11 );
                shelfPenAnime = saveData._ShelfPenAnime;
            }

            // Each solved sink or closet keypad only has its sprite hidden, and its field is
            // restored.
            if ( saveData._TopShinkTenkey == "clear" ) {
                nearobj.SinkTenkey0.enabled = false;
                topShinkTenkey = saveData._TopShinkTenkey;
            }

            if ( saveData._BottomShinkTenkey == "clear" ) {
                nearobj.SinkTenkey1.enabled = false;
                bottomShinkTenkey = saveData._BottomShinkTenkey;
            }

            if ( saveData._ClosetBottomYellowkey == "clear" ) {
                nearobj.ClosetBottomYellowKey.enabled = false;
                closetBottomYellowkey = saveData._ClosetBottomYellowkey;
            }

            // The shown display turns off the PC's collider and sets the display to scale 1.
            if ( saveData._Displayshow == "clear" ) {
                nearobj.PC.GetComponent<Collider2D>().enabled = false;
                nearobj.PCDisplay.transform.localScale = Vector3.one;
                displayshow = saveData._Displayshow;
            }

            if ( saveData._ClosetBottom_R_Tenkey == "clear" ) {
                nearobj.ClosetBottomTenkey3.enabled = false;
                closetBottom_R_Tenkey = saveData._ClosetBottom_R_Tenkey;
            }

            if ( saveData._CalendarSheet == "clear" ) {
                nearobj.CalendarUpObj[0].SetActive( false );
                nearobj.CalendarUpObj[1].SetActive( true );
                calendarSheet = saveData._CalendarSheet;
            }

            // Clock phase1 shows ClockBattery[0] in ClockUp[2]. phase2 shows ClockBattery[1] and
            // swaps ClockUp[0] for ClockUp[3]. Any non-empty value is stored.
            if ( saveData._ClockUpState != string.Empty ) {

                if ( saveData._ClockUpState == "phase1" ) {
                    nearobj.ClockUp[2].enabled = true;
                    nearobj.ClockUp[2].sprite = nearobj.ClockBattery[0];
                }
                if ( saveData._ClockUpState == "phase2" ) {
                    nearobj.ClockUp[2].enabled = true;
                    nearobj.ClockUp[2].sprite = nearobj.ClockBattery[1];
                    nearobj.ClockUp[0].gameObject.SetActive( false );
                    nearobj.ClockUp[3].gameObject.SetActive( true );
                }
                clockUpState = saveData._ClockUpState;
            }

            // Only "in" shows the battery sprite. Any other non-empty value is still stored.
            if ( saveData._HiyokoBattery != string.Empty ) {

                if ( saveData._HiyokoBattery == "in" ) {
                    nearobj.Hiyoko_Battery.enabled = true;
                }

                hiyokoBattery = saveData._HiyokoBattery;
            }

            // Each solved door keypad enables the arrow button that leads onward and hides the
            // keypad. GoBtn4, GoBtn3 and GoBtn5 are handled by the tap methods below.
            if ( saveData._BG1DoorTenkey == "clear" ) {
                farobj.GoBtn4.enabled = true;
                farobj.BG1DoorTenkey.enabled = false;
                bG1DoorTenkey = saveData._BG1DoorTenkey;
            }

            if ( saveData._BG2DoorTenkey == "clear" ) {
                farobj.GoBtn3.enabled = true;
                farobj.BG2DoorTenkey.enabled = false;
                bG2DoorTenkey = saveData._BG2DoorTenkey;
            }

            if ( saveData._BG4DoorTenkey == "clear" ) {
                farobj.GoBtn5.enabled = true;
                farobj.BG4DoorTenkey.enabled = false;
                bG4DoorTenkey = saveData._BG4DoorTenkey;
            }

            // Underground phase1 shows the carpet and swaps photo object 0 for object 1. phase2
            // swaps the carpet for the under-door and sets BG3 sprite 0. phase3 hides the door,
            // sets BG3 sprite 1 and enables GoBtn6.
            if ( saveData._Tounderground != string.Empty ) {

                if ( saveData._Tounderground == "phase1" ) {
                    farobj.Carpet.enabled = true;
                    itemobj.itemPhoto[0].SetActive( false );
                    itemobj.itemPhoto[1].SetActive( true );
                }

                if ( saveData._Tounderground == "phase2" ) {
                    farobj.Carpet.enabled = false;
                    farobj.UnderDoor.enabled = true;
                    farobj.BG3BG.sprite = farobj.BG3BGSprite[0];
                }

                if ( saveData._Tounderground == "phase3" ) {
                    farobj.UnderDoor.enabled = false;
                    farobj.BG3BG.sprite = farobj.BG3BGSprite[1];
                    farobj.GoBtn6.enabled = true;
                }
                tounderground = saveData._Tounderground;
            }

            //顔認証
            sumahoDock = saveData._SumahoDock;
            // These values are copied without any check. sumahoDock must be "ok" before the TV
            // board keypad below can be solved.
            rimokon_battery = saveData._Rimokon_battery;
            spray_use = saveData._Spray_use;
            iceeat = saveData._Iceeat;
            sumahocharge = saveData._Sumahocharge;

            //類似
            billiardsUp = saveData._BilliardsUp;

            //ゲーム
            if ( saveData._FirstGame == "clear" ) {
                // firstGame is restored only when the file holds "clear". Otherwise it keeps its
                // current value.
                firstGame = saveData._FirstGame;
            }
    }

    //ステージ表示終了時にコールされる
    public override void StartFeadEnd() {
    }

    //奥の棚の開く矢印
    private void GoBtn3Tap() {
        // GoBtn3Tap and _GoBtn3Tap both send "GoBtn3" to StageArrow and differ only in the sound
        // clip they play.
        AudioController.Play( "開く" );
        setting.toolB.StageArrow( "GoBtn3" );
    }
    private void _GoBtn3Tap() {
        AudioController.Play( "移動音" );
        setting.toolB.StageArrow( "GoBtn3" );
    }
    //ラテ屋のドア前電ボタン
    private void GoBtn4Tap() {
        // GoBtn4 becomes tappable once Load or play marks the BG1 door keypad as clear.
        AudioController.Play("開く");
        setting.toolB.StageArrow("GoBtn4");
    }
    //景色の部屋選択ボタン
    private void GoBtn5Tap() {
        // GoBtn5 is enabled by the BG4 door keypad state.
        AudioController.Play( "開く" );
        setting.toolB.StageArrow( "GoBtn5" );
    }
    //下水道降りる矢印
    private void GoBtn6Tap() {
        // GoBtn6 is enabled in the underground phase3 state.
        AudioController.Play( "移動音" );
        setting.toolB.StageArrow( "GoBtn6" );
    }

    //リビング背景・ギミック
    private void GimmicUp() {
        //アップで開けるギミック
    }

    //ソファー
    private void SofaLTap() {
        // Toggles the left sofa close-up. Block 0's renderer and collider follow it, so the block
        // can be tapped only while the sofa is raised.
        if ( nearobj.SofaUp[0].enabled ) {
            nearobj.SofaUp[0].enabled = false;
            itemobj.ItemBlock[0].enabled = false;
            itemobj.ItemBlock[0].GetComponent<Collider2D>().enabled = false;
        } else {
            nearobj.SofaUp[0].enabled = true;
            itemobj.ItemBlock[0].enabled = true;
            itemobj.ItemBlock[0].GetComponent<Collider2D>().enabled = true;
        }
    }
    private void SofaRTap() {
        // The right sofa toggles only its sprite and reveals no item.
        if ( nearobj.SofaUp[1].enabled ) {
            nearobj.SofaUp[1].enabled = false;
        } else {
            nearobj.SofaUp[1].enabled = true;
        }
    }

    private void TvBoardTap( int No ) {
        AudioController.Play( "引き出し" );
        // Deactivates every TvBoardUp entry, whichever drawer number was passed.
        for ( int i = 0; i<nearobj.TvBoardUp.Length; i++ ) {
            nearobj.TvBoardUp[i].SetActive( false );
        }
    }
    /// <summary>
    /// Parameterless wrappers that fix the drawer index at 0 to 3.
    /// </summary>
    private void TvBoardTap0() { TvBoardTap( 0 ); }
    private void TvBoardTap1() { TvBoardTap( 1 ); }
    private void TvBoardTap2() { TvBoardTap( 2 ); }
    private void TvBoardTap3() { TvBoardTap( 3 ); }

    private void TvBoardCloseTap(int No) {
        AudioController.Play( "引き出し" );

        // Hides every drawer view and then shows drawer No, so exactly one stays active. No must
        // be a valid index into TvBoardUp.
        for ( int i = 0 ; i < nearobj.TvBoardUp.Length ; i++ ) {
            nearobj.TvBoardUp[i].SetActive( false );
        }

        nearobj.TvBoardUp[No].SetActive( true );
    }
    private void TvBoardCloseTap0() { TvBoardCloseTap( 0 ); }
    private void TvBoardCloseTap1() { TvBoardCloseTap( 1 ); }
    private void TvBoardCloseTap2() { TvBoardCloseTap( 2 ); }
    private void TvBoardCloseTap3() { TvBoardCloseTap( 3 ); }

    private void TvBoardBluekeyTap() { 
        bool itemFlg = false;

        // Loops over ItemBox.Length but indexes ItemPushFlg and SpriteName, so both arrays need at
        // least that many entries. itemFlg becomes true if any selected slot holds the blue key.
        for ( int i=0; i<setting.toolT.ItemBox.Length; i++ ) {
            if ( setting.toolT.ItemPushFlg[i] && setting.toolT.SpriteName[i] == "BathRoom_item_BlueKey_01") {
                itemFlg = true;
            }
        }

        if ( itemFlg ) {
            tvBoardBluekey = "clear";
            nearobj.TvBoardBluekey.enabled = false;
            nearobj.TvBoardClose0.enabled = true;
            AudioController.Play( "鍵" );
            // The key is removed from the inventory by name after use. tvBoardBluekey is "clear"
            // at this point, which Load replays through the same sprite changes.
            Singleton<NGUIManager>.Instance.ItemDelete( "BathRoom_item_BlueKey_01" );
        }
    }

    private void TvBoardTenkey1Tap0() { TvBoardTenkey1Tap( 0 ); }
    private void TvBoardTenkey1Tap1() { TvBoardTenkey1Tap( 1 ); }
    private void TvBoardTenkey1Tap2() { TvBoardTenkey1Tap( 2 ); }
    private void TvBoardTenkey1Tap3() { TvBoardTenkey1Tap( 3 ); }

    private void TvBoardTenkey1Tap( int No ) {
        AudioController.Play( "テンキー" );
        // Each tap advances digit No by one and wraps it to 0 at the sprite count. With ten
        // sprites, 9 becomes 10 and then 0, and that value picks the digit sprite.
        nearobj.TvBoard1Input[No]++;
        if ( nearobj.TvBoard1Input[No] == nearobj.TvBoardTenkey1Sprite.Length ) {
            nearobj.TvBoard1Input[No] = 0;
        }
        nearobj.TvBoardTenkey1Num[No].sprite = nearobj.TvBoardTenkey1Sprite[ nearobj.TvBoard1Input[No]];

        // Counts the positions where input equals the answer. For answer {1,2,3,4} and input
        // {1,2,0,4}, n is 3 and the code is not solved.
        int n = 0;
        for ( int i = 0 ; i < nearobj.TvBoard1Input.Length; i++ ) {
            if ( nearobj.TvBoard1Input[i] == nearobj.TvBoard1Answer[i] ) {
                n++;
            }
        }

        // The code counts as solved only when every digit matches and sumahoDock is "ok". A
        // correct code entered earlier does nothing, and the digits keep cycling.
        if ( n == nearobj.TvBoard1Answer.Length && sumahoDock == "ok" ) {
            // Disables every keypad button so later taps cannot change the input while
            // TvBoardTenkey1Clear runs.
            for ( int i = 0 ; i < nearobj.TvBoardTenkey1Btn.Length ; i++ ) {
                nearobj.TvBoardTenkey1Btn[i].enabled = false;
            }
            AudioController.Play( "テンキー正解" );
            StartCoroutine( TvBoardTenkey1Clear() );
        }
    }
}
