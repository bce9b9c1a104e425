/*
 * Serializable bag of scene references for collectible items, grouped by the puzzle each item
 * belongs to. It has no behaviour of its own, so every field must be assigned in the inspector of
 * the component that holds an Item.
 */
using UnityEngine;

    /// <summary>
    /// It is a plain serializable class rather than a component, so Unity shows these fields nested
    /// under the owning component's Item field.
    /// </summary>
    [System.Serializable]
    public class Item
    {

        // 赤レンガ
        public  SpriteRenderer[]	ItemBlock			;

        // スマホ
        public  SpriteRenderer  	ItemSmapho			;
        public	SpriteRenderer		ItemSumahoCase		;
        public  SpriteRenderer  	ItemPencilSIN		;
        public  SpriteRenderer  	ItemBattery0		; // 位置酷似
        public  SpriteRenderer  	ItemBattery1		; // 通常出現
        /// <summary>
        /// These arrays hold whole GameObjects rather than renderers, so their entries can be
        /// switched with SetActive.
        /// </summary>
        public	GameObject			    	   []item_Smapho			;
        public	GameObject			    	   []item_SmaphoCase		;
        public	GameObject			    	   []item_SmaphoSet		;

        // 殺虫剤
        public	SpriteRenderer		ItemSpray		;
        public	SpriteRenderer		itemSprayUp		;

        // 風呂用洗剤
        public	SpriteRenderer		ItemSpoon		;
        public	SpriteRenderer		ItemScop		;
        public	GameObject			     ItemBathBom		;
        public	GameObject			    	   []itemBathBom;

        //台所洗剤
        public	SpriteRenderer		ItemWashBottole ;

        //台所洗剤
        public	SpriteRenderer		ItemKichenBottle ;
        public	GameObject[]		    itemPictureBottle ;

        // アイス
        public	SpriteRenderer		ItemIcecream		;
        public	GameObject	[]		    	    item_Icecream 		;

        // アイス入りの冷凍庫
        public	SpriteRenderer		IcecreamContents	;

        // 灰鍵
        public	SpriteRenderer		ItemGraykey		;

        // 充電器
        public	SpriteRenderer		ItemCharger		;

        // 店内入口
        public	SpriteRenderer		ItemGlass		;
        public	SpriteRenderer		ItemRedKey		;
        public	SpriteRenderer		ItemRroller		;
        /// <summary>
        /// C# names are case-sensitive, so ItemRroller and itemRroller are separate fields, as are
        /// ItemShark and itemShark.
        /// </summary>
        public	SpriteRenderer		itemRroller		;
        /// <summary>
        /// This is a Sprite asset rather than a renderer, and can be assigned to a renderer's
        /// sprite property.
        /// </summary>
        public	Sprite				itemRrollerSprite		;
        public	SpriteRenderer		ItemBlueKey		;
        public	SpriteRenderer		ItemShark		;
        public	SpriteRenderer		itemShark		;
        public GameObject		[]	 itemPhoto		;

        // パチンコ
        public	SpriteRenderer		ItemIronBall			;
        public	SpriteRenderer		ItemSlingshot			;
        public	SpriteRenderer		ItemGomRoller			;
        public	SpriteRenderer		ItemGom					;

        // 棚下のペン
        public	SpriteRenderer		ItemShelfPen	;

        public	SpriteRenderer		itemPen			;
        public	SpriteRenderer		itemPenshin		;

        // 黄鍵と落書き付メモ帳
        public	SpriteRenderer		ItemNote		;


        public	GameObject			  []itemNoteObj		;
        public	SpriteRenderer		ItemYellowKey	;

        //祭り会場の呪い解除のUSB
        public	SpriteRenderer ItemUSB	;

        //穴の空いた案内プレート
        public	SpriteRenderer ItemSheet	;
    }
