/*
 * Runs the top item bar. Slots are filled from the first empty one, and each tap on a slot steps
 * it through three states: pushed (yellow, used on gimmicks through GM_Base), raised (item view
 * shown), then released (white, flags cleared). Tapping a different slot first resets every slot.
 * On wake it also opens the hint view for the current stage, and HintDisp and HintUnDisp show or
 * hide it.
 */
using UnityEngine;

public class NGUI_Toolbar_T : MonoBehaviour {

	public UISprite[] UseItemBox;
	
	public UISprite[] ItemBox;
	
	public string[] SpriteName;
	
	/// <summary>
	/// Per-slot steps of the tap cycle, indexed like UseItemBox. Push comes first, then Up.
	/// </summary>
	public bool[] ItemPushFlg;
	public bool[] ItemUpFlg;
	
	/// <summary>
	/// Slot index of the last tapped slot as text; empty means no slot has been tapped yet.
	/// </summary>
	public string OldUseItemNo = string.Empty;

	Camera ui_camera;

	public GameObject MenuBtn;
	public GameObject BtnHint;
	
	[SerializeField]
	GameObject MenuCloseBtn;

	[SerializeField]
	GameObject BtnHintClose;

	[SerializeField]
	GameObject HintCollider;

	[SerializeField]
	AdWebViewHint hintview;

	void Awake()
	{
		ui_camera = GameObject.FindGameObjectWithTag("NGUICamera").GetComponent<Camera>();

		// The per-slot arrays are sized from UseItemBox, so ItemBox needs at least as many entries
		// for UseItem's indexes.
		SpriteName = new string[UseItemBox.Length];
		
		ItemPushFlg = new bool[UseItemBox.Length];
		ItemUpFlg = new bool[UseItemBox.Length];
		
		// For a scene named like "st5", hint 5 is shown. Any other scene shows hint 1. Scene names
		// need at least two characters.
		if(Application.loadedLevelName.Substring(0,2) == "st")
		{
			int StageNo = int.Parse(Application.loadedLevelName.Substring(2));
			hintview.HintShow(StageNo,hintview.transform,ui_camera);
		}
		else
		{
			hintview.HintShow(1,hintview.transform,ui_camera);
		}

		for(int i = 0; i < SpriteName.Length; i++)
		{
			SpriteName[i] = string.Empty;
		}

		// Screens 960 pixels tall or less drop the anchor's vertical offset to 0.
		if(Screen.height <= 960)
		{
			gameObject.GetComponent<UIAnchor>().pixelOffset.y = 0;
		}
	}

	/// <summary>
	/// Ignores empty slots. Three taps on slot 2 push it, then raise it, then release it.
	/// </summary>
	public void UseItem(int No)
	{	
		if(!ItemBox[No].enabled) return;
		
		if(OldUseItemNo == string.Empty){
			OldUseItemNo = No.ToString();
		}
		else if(OldUseItemNo != No.ToString()){
			for(int i = 0; i < UseItemBox.Length; i++)
			{
				UseItemBox[i].color = new Color(1.0f,1.0f,1.0f,1.0f);

				ItemPushFlg[i] = false;
				ItemUpFlg[i] = false;
				
				Singleton<GM_Base>.Instance.setting.itemPushNo = string.Empty;
			}
			OldUseItemNo = No.ToString();
		}

		SpriteName[No] = ItemBox[No].spriteName;

		if(!ItemPushFlg[No])
		{
			AudioController.Play("ボタン");
			
			UseItemBox[No].color = new Color(1.0f,1.0f,0.0f,1.0f);
			
			ItemPushFlg[No] = true;
			
			Singleton<GM_Base>.Instance.setting.itemPushNo = No.ToString();
			
			Singleton<GM_Base>.Instance.GimmicItemUse(ItemBox[No].spriteName);
			
		}
		else
		{
			AudioController.Play ("アイテムゲット");
			
			// The second tap plays a different clip and opens the item view. The third tap also
			// plays the button clip and fully releases the slot.
			if(!ItemUpFlg[No])
			{

				UseItemBox[No].color = new Color(1.0f,1.0f,0.0f,1.0f);
			
				ItemUpFlg[No] = true;
			
				Singleton<NGUIManager>.Instance.GimmicItemDisp(ItemBox[No].spriteName);
				
				Singleton<GM_Base>.Instance.GimmicItemDisp(ItemBox[No].spriteName);
			}
			else
			{
				AudioController.Play("ボタン");
				
				UseItemBox[No].color = new Color(1.0f,1.0f,1.0f,1.0f);
				
				ItemPushFlg[No] = false;

				Singleton<GM_Base>.Instance.setting.itemPushNo = string.Empty;

				ItemUpFlg[No] = false;
				
				Singleton<GM_Base>.Instance.GimmicItemUnUse(ItemBox[No].spriteName);
			}
		}
	}

	/// <summary>
	/// Releases only the first enabled slot whose sprite matches and tells GM_Base the view closed.
	/// </summary>
	public void GimmicItemUnDisp(string ItemBoxName)
	{
		for(int i = 0; i < ItemBox.Length; i++)
		{
			if(ItemBox[i].enabled && ItemBox[i].spriteName == ItemBoxName)
			{
				UseItemBox[i].color = new Color(1.0f,1.0f,1.0f,1.0f);
				
				ItemPushFlg[i] = false;
				
				Singleton<GM_Base>.Instance.setting.itemPushNo = string.Empty;
				
				ItemUpFlg[i] = false;

				Singleton<GM_Base>.Instance.GimmicItemUnDisp(ItemBoxName);

				break;
			}
		}
	}
	
	/// <summary>
	/// Fills the first empty slot without opening any view. When no slot is empty nothing happens.
	/// </summary>
	public void FirstItemGet(string GetItemName)
	{
		for(int i = 0; i < ItemBox.Length; i++){
			if(!ItemBox[i].enabled){
				ItemBox[i].spriteName = GetItemName;
				
				SpriteName[i] = GetItemName;

				ItemBox[i].enabled = true;
				
				ItemBox[i].MakePixelPerfect();

				break;
			}
		}

	}

	/// <summary>
	/// Like FirstItemGet, but it also records the item in the settings and opens its view through
	/// NGUIManager.
	/// </summary>
	public void ItemGet(string GetItemName)
	{
		int ItemNo = 0;
		for(int i = 0; i < ItemBox.Length; i++){
			if(!ItemBox[i].enabled){
				ItemBox[i].spriteName = GetItemName;

				SpriteName[i] = GetItemName;

				ItemBox[i].enabled = true;
				
				ItemBox[i].MakePixelPerfect();
				
				Singleton<GM_Base>.Instance.setting.GimmicItemName = GetItemName;
				
				Singleton<NGUIManager>.Instance.GimmicItemDisp(GetItemName);
				
				break;
			}
		}

	}

	/// <summary>
	/// Clears every slot whose sprite name matches, disabled ones included, because the loop does
	/// not stop at the first.
	/// </summary>
	public void ItemDelete(string UseItemName)
	{
		for(int i = 0; i < ItemBox.Length; i++){
			if(ItemBox[i].spriteName == UseItemName){
				
				SpriteName[i] = string.Empty;
				
				ItemBox[i].enabled = false;
				
				ItemPushFlg[i] = false;
				Singleton<GM_Base>.Instance.setting.itemPushNo = string.Empty;
				ItemUpFlg[i] = false;
				
				UseItemBox[i].color = new Color(1.0f,1.0f,1.0f,1.0f);
			}
		}

	}

	public void HintDisp()
	{
		hintview.SetVisibilityOn();
	}

	public void HintUnDisp()
	{
		hintview.SetVisibilityOff();
	}

}
