/*
 * Awake fills Setting with scene objects found by tag, and the coroutines fade the FeadBG sprite
 * while FeadCollider is active. FeadOut ends by calling InputObj.InitEnd and then the StartFeadEnd
 * hook. StairsAnime chains into StageClear, and AllClearFead ends by loading the Result scene.
 * Most callbacks are empty virtual hooks; the gimmick ones only record a name in Setting.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// It is serializable so it shows in the inspector, but Awake overwrites every reference field in
/// it from tagged scene objects.
/// </summary>
[System.Serializable]
public class Setting
{
	public string	GimmicName	= string.Empty	;
	public string	GimmicItemName	= string.Empty	;

	public StageGroup  stage_group					;
	public GimmicGroup gimmic_group					;
	public GimmicItemGroup gimmic_item_group		;

	public NGUI_Toolbar_T toolT						;
	public NGUI_Toolbar_B toolB						;
	public NGUI_Info		info						;
	public GameObject	ActionCollider				;
	public GameObject	FeadCollider				;
	public UISprite		FeadBG						;
	public InputEventTrigger InputObj					;

	public string itemPushNo	= string.Empty	;
	public string StageName	= string.Empty	;
}

public class GM_Base : Singleton<GM_Base> {

	public		Setting 		setting;

	/// <summary>
	/// FindGameObjectWithTag returns null when no object has the tag, and the chained GetComponent
	/// call then throws, so each of these tags must exist in the scene.
	/// </summary>
	public virtual void Awake()
	{
		setting.stage_group	     = GameObject.FindGameObjectWithTag("StageGroup").GetComponent<StageGroup>() ;
		setting.gimmic_group     = GameObject.FindGameObjectWithTag("GimmicGroup").GetComponent<GimmicGroup>() ;
		setting.gimmic_item_group= GameObject.FindGameObjectWithTag("GimmicItemGroup").GetComponent<GimmicItemGroup>() ;
		setting.toolT			 = GameObject.FindGameObjectWithTag("Toolbar_T").GetComponent<NGUI_Toolbar_T>() ;
		setting.toolB		     = GameObject.FindGameObjectWithTag("Toolbar_B").GetComponent<NGUI_Toolbar_B>() ;
		setting.info	  		 = GameObject.FindGameObjectWithTag("Info").GetComponent<NGUI_Info>() ;

		setting.ActionCollider	 = GameObject.FindGameObjectWithTag("ActionCollider") ;
		setting.FeadCollider	 = GameObject.FindGameObjectWithTag("FeadCollider") ;
		setting.FeadBG			 = GameObject.FindGameObjectWithTag("FeadBG").GetComponent<UISprite>() ;
		setting.InputObj		 = GameObject.FindGameObjectWithTag("Input").GetComponent<InputEventTrigger>() ;
	
		setting.ActionCollider.SetActive(false) ;
	}

	public virtual void Start()
	{
		if(Singleton<AdManager>.Instance != null)
		{
			Singleton<AdManager>.Instance.BannerShow("下段バナー");
			Singleton<AdManager>.Instance.BannerShow("上段バナー");		
		}

		// Both banners are shown first, then the top one is hidden again on screens at most 960
		// pixels tall.
		if(Screen.height <= 960 && Singleton<AdManager>.Instance != null)
		{
			Singleton<AdManager>.Instance.BannerHide("上段バナー");
		}
	}

	/// <summary>
	/// Empty hook, run at the end of FeadOut after input is re-enabled.
	/// </summary>
	public virtual void StartFeadEnd()
	{

	}

	public virtual void DoorAnimeEnd()
	{
		
	}

	public virtual void CutinAnimeEnd()
	{

	}

	public virtual IEnumerator StairsAnime()
	{
		setting.FeadCollider.SetActive(true);

		setting.FeadBG.SetActive(true);

		float Starttime = Time.timeSinceLevelLoad;
		float diff = Time.timeSinceLevelLoad - Starttime;
		float interval = 1.5f;

		// diff starts at 0, so the loop runs at least once and exits on the first frame past
		// interval. The other fade loops here have the same shape.
		while(diff <= interval)
		{	
			diff = Time.timeSinceLevelLoad - Starttime;

			// Lerp clamps its t to the range 0..1. At diff 0.75, alpha is 0.35, and past 1.5 s it
			// stays at 0.7.
			float alpha0 = Mathf.Lerp(0.0f, 0.7f, diff / interval);

			setting.FeadBG.color = new Color(0,0,0,alpha0);

			yield return null;
		}

		StartCoroutine(StageClear()) ;

	}
	
	public virtual IEnumerator AllClearFead() {

		setting.FeadCollider.SetActive(true);

		// The colour is reset to transparent white so the fade starts from white rather than from
		// FeadBG's previous colour.
		setting.FeadBG.color = new Color(1,1,1,0);

		setting.FeadBG.SetActive(true);

		float Starttime = Time.timeSinceLevelLoad;
		float diff = Time.timeSinceLevelLoad - Starttime;
		float interval = 0.49f;

		while(diff <= interval)
		{
			
			diff = Time.timeSinceLevelLoad - Starttime;
			
			float alpha = Mathf.Lerp(0.0f, 1.0f, diff / interval);

			setting.FeadBG.SetColor(alpha);

			yield return null;
		}

	 	UnityEngine.SceneManagement.SceneManager.LoadScene("Result");


	}

	/// <summary>
	/// FeadCollider is left active here, while FeadBG is hidden once NGUIManager shows its
	/// rectangle.
	/// </summary>
	public virtual IEnumerator StageClear()
	{	
		setting.FeadCollider.SetActive(true);
		setting.FeadBG.SetActive(true);

		// GameObject.Find returns null when no object is named SavetoSaver, and this call would
		// then throw.
		GameObject.Find("SavetoSaver").SendMessage("StageSave");

		yield return new WaitForSeconds(0.2f);

		AudioController.Play("レクタングル") ;

		Singleton<AdManager>.Instance.BannerHide("上段バナー");
		Singleton<AdManager>.Instance.BannerHide("下段バナー");			

		// A missing adenable key counts as adon.
		if (PlayerPrefs.GetString("adenable", "adon") == "adon")
		{
			Singleton<AdManager>.Instance.RectangleShow("クリア");
		}
		
		Singleton<NGUIManager>.Instance.RectangleDisp();
		setting.FeadBG.SetActive(false);

	}

	public virtual void StageArrow(string vectol)
	{

	}

	public virtual void StageArrowEnd()
	{

	}

	public virtual void GimmicDisp(string Name)
	{

		setting.GimmicName = Name;
	}

	public virtual void GimmicUnDisp(string Name)
	{
	}

	public virtual void GimmicItemDisp(string Name)
	{
		setting.GimmicItemName = Name;
	}

	/// <summary>
	/// Clears the name whatever Name is passed.
	/// </summary>
	public virtual void GimmicItemUnDisp(string Name)
	{
		setting.GimmicItemName = string.Empty;
	}

	public virtual void GimmicItemUse(string ItemBoxName)
	{

	}

	public virtual void GimmicItemUnUse(string ItemBoxName)
	{

	}

	public virtual IEnumerator FeadIn()
	{
		setting.FeadCollider.SetActive(true);

		setting.FeadBG.SetActive(true);


		float Starttime = Time.timeSinceLevelLoad;
		float diff = Time.timeSinceLevelLoad - Starttime;
		float interval = 0.5f;

		while(diff <= interval)
		{
			diff = Time.timeSinceLevelLoad - Starttime;
			
			float alpha = Mathf.Lerp(0.0f, 1.0f, diff / interval);
			
			setting.FeadBG.SetColor(alpha);

			yield return null;
		}
	}

	/// <summary>
	/// Expects FeadBG and FeadCollider to be active already, as they are after FeadIn. It fades
	/// alpha from 1 to 0 over 2 s, then turns both off before input and the hook resume.
	/// </summary>
	public virtual IEnumerator FeadOut() {

		float Starttime = Time.timeSinceLevelLoad;
		float diff = Time.timeSinceLevelLoad - Starttime;
		float interval = 2.0f;

		while(diff <= interval)
		{
			
			diff = Time.timeSinceLevelLoad - Starttime;
			
			float alpha = Mathf.Lerp(1.0f, 0.0f, diff / interval);

			setting.FeadBG.SetColor(alpha);

			yield return null;
		}

		setting.FeadCollider.SetActive(false);

		setting.FeadBG.SetActive(false) ;

		setting.InputObj.InitEnd() ;

		StartFeadEnd() ;
	}

	/// <summary>
	/// Each UseItemBox entry needs a Collider2D for this to work. ItemBoxColliderTrue undoes this.
	/// </summary>
	public virtual void ItemBoxColliderFlase()
	{
		for(int i = 0; i < setting.toolT.UseItemBox.Length; i++)
		{
			setting.toolT.UseItemBox[i].GetComponent<Collider2D>().enabled = false ;
		}
	}

	public virtual void ItemBoxColliderTrue()
	{
		for(int i = 0; i < setting.toolT.UseItemBox.Length; i++)
		{
			setting.toolT.UseItemBox[i].GetComponent<Collider2D>().enabled = true ;
		}
	}
}
