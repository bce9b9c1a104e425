/*
 * Runs the stage-view toolbar. Ten tagged backgrounds swap places so the current stage's
 * background always sits at background 0's starting position, and arrow buttons are shown
 * according to StageState. StageArrow turns a button name into the next state: left and right
 * cycle within 0–2 and 7–9, up goes from 6 to 7, and bottom goes back from 3–5 or 7–9. Ring moves
 * and bottom from 7–9 go through StageMove at once. Bottom below 7 and GoBtn jumps set StageState
 * first, then fade to black, move, close open gimmick views, fade back and tell GM_Base.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class NGUI_Toolbar_B : MonoBehaviour {

	[SerializeField]
	NGUI_Info info;

	/// <summary>
	/// Wraps one background object and its cached transform so positions can be read and swapped
	/// cheaply.
	/// </summary>
	public class StageBg
	{
		public GameObject obj;
		Transform cachetransform;

		public StageBg(GameObject _obj)
		{
			obj = _obj;
			cachetransform = obj.transform;
		}

		public Vector3 Position
		{
			get{return cachetransform.position;}
			set{cachetransform.position = value;}
		}
	}

	GameObject[] StageBG;

	List<StageBg> stagebg_list = new List<StageBg>();

	/// <summary>
	/// The display spot: every stage move puts the new current background here.
	/// </summary>
	Vector3 TempCenterPos;

	UISprite FeadBG;
	GameObject FeadCollider;
	public GameObject LeftBtn;
	public GameObject RightBtn;
	public GameObject UpBtn;
	public GameObject BottomBtn;
	public GameObject UpCloseBtn;
	public GameObject UpItemCloseBtn;
	public UI2DSprite PlaceName;
	public Sprite[] PlaceNameSprite;

	int StageNum;
	/// <summary>
	/// Index into stagebg_list and PlaceNameSprite, so it must stay below both lengths.
	/// </summary>
	public int StageState;

	void Awake()
	{
		GameObject Stage = GameObject.FindGameObjectWithTag("StageGroup");

		// Tags "BG0" to "BG9" must each find an active object, or the StageBg constructor fails on
		// its transform.
		StageNum = 10;

		StageBG = new GameObject[StageNum];

		for(int i = 0; i < StageNum; i++){
			GameObject ttag = GameObject.FindGameObjectWithTag("BG"+i);
			stagebg_list.Add(new StageBg(ttag));
		}

		// Background 0 is taken as the one on display at start, which matches a StageState of 0.
		TempCenterPos = stagebg_list[0].Position;
		
		FeadCollider = GameObject.FindGameObjectWithTag("FeadCollider");
		FeadBG = GameObject.FindGameObjectWithTag("FeadBG").GetComponent<UISprite>();

		// With no saved "toolpos" the offset is 100.
		gameObject.GetComponent<UIAnchor>().pixelOffset.y = 100 + PlayerPrefs.GetInt("toolpos",0);
	}


	/// <summary>
	/// Each known button name changes StageState before StageMove or FeadIn runs, because both read
	/// StageState as the destination.
	/// </summary>
	public void StageArrow(string vectol)
	{

		int PrevStageState = StageState;
		int NowStageState = 0;

		if(vectol == "RightBtn")
		{
			// Right cycles 0→1→2→0 and 7→9→8→7. Any other state maps to 0.
			if(PrevStageState == 0) NowStageState = 1;
			if(PrevStageState == 1) NowStageState = 2;
			if(PrevStageState == 2) NowStageState = 0;
			if(PrevStageState == 7) NowStageState = 9;
			if(PrevStageState == 8) NowStageState = 7;
			if(PrevStageState == 9) NowStageState = 8;

			StageState = NowStageState;
			StageMove(PrevStageState);
		}

		if(vectol == "LeftBtn"){
			// Left runs the same rings in reverse: 0→2→1→0 and 7→8→9→7.
			if(PrevStageState == 0) NowStageState = 2;
			if(PrevStageState == 1) NowStageState = 0;
			if(PrevStageState == 2) NowStageState = 1;
			if(PrevStageState == 7) NowStageState = 8;
			if(PrevStageState == 8) NowStageState = 9;
			if(PrevStageState == 9) NowStageState = 7;
			
			StageState = NowStageState;
			StageMove(PrevStageState);
		}
		
		if(vectol == "UpBtn"){
			// Only state 6 leads up (to 7). Any other state falls to 0.
			if(PrevStageState == 6) NowStageState = 7;
			
			StageState = NowStageState;
			StageMove(PrevStageState);
		}

		if(vectol == "BottomBtn"){
			if(PrevStageState == 3) NowStageState = 2;
			if(PrevStageState == 4) NowStageState = 1;
			if(PrevStageState == 5) NowStageState = 4;
			// From 7–9 bottom returns to 6 at once. From 3 it goes to 2, from 4 to 1 and from 5 to
			// 4, and each of these fades.
			if(PrevStageState >= 7) NowStageState = 6;
			
			if(PrevStageState < 7)
			{
				// The collider stays off until FeadOut ends, so repeated presses cannot start
				// overlapping fades.
				BottomBtn.GetComponent<Collider2D>().enabled = false;
				StageState = NowStageState;
				StartCoroutine(FeadIn(PrevStageState));
			}
			else
			{
				StageState = NowStageState;
				StageMove(PrevStageState);
			}
		}

		if(vectol.Length >= 4)
		{
			// The other button names also pass the length check, but their first five characters
			// never equal "GoBtn". A name like "GoBtn12" jumps to state 12 with a fade.
			if(vectol.Substring(0,5) == "GoBtn")
			{
				int len = vectol.Length;
				string keishiki = vectol.Substring(5,len-5);
				NowStageState = int.Parse(keishiki);
				StageState = NowStageState;
				
				StartCoroutine(FeadIn(PrevStageState));
				
			}
			
		}

	}

	/// <summary>
	/// The argument becomes the new StageState and the current state is the one moved out. From
	/// state 4, ForcingStageMove(1) moves background 1 to the center and background 4 to where 1
	/// was.
	/// </summary>
	public void ForcingStageMove(int prevstage)
	{
		int NowStageState = StageState;

		StageState = prevstage;

		StageMove(NowStageState);
	}

	/// <summary>
	/// Swaps the previous background into the slot the new one held, then centers the new one. From
	/// 0 to 1, background 0 takes background 1's old position and background 1 takes TempCenterPos.
	/// </summary>
	public void StageMove(int prevstage)
	{
		stagebg_list[prevstage].Position = stagebg_list[StageState].Position;
		stagebg_list[StageState].Position = TempCenterPos;
		
		PlaceName.sprite2D = PlaceNameSprite[StageState];

		// All arrows are hidden first because StageArrowChange mostly only switches buttons on.
		LeftBtn.SetActive(false);
		RightBtn.SetActive(false);
		UpBtn.SetActive(false);
		BottomBtn.SetActive(false);

		StageArrowChange();
	}
	
	/// <summary>
	/// States 0–2 show left and right; 3–5 show bottom; 6 shows only up; 7 and above show left,
	/// right and bottom.
	/// </summary>
	public void StageArrowChange()
	{
		if(StageState <= 2)
		{
			LeftBtn.SetActive(true);
			RightBtn.SetActive(true);
		}

		if(2 < StageState && StageState <= 5) BottomBtn.SetActive(true);

		if(StageState == 6)
		{
			BottomBtn.SetActive(false);
			UpBtn.SetActive(true);
		}

		if (StageState >= 7)
		{
			LeftBtn.SetActive(true);
			RightBtn.SetActive(true);
			BottomBtn.SetActive(true);
		}
	}
	
	/// <summary>
	/// Coroutine started from StageArrow after StageState already holds the destination. It fades
	/// the cover in, moves the stage while the screen is black, then starts FeadOut.
	/// </summary>
	public IEnumerator FeadIn( int PrevStageState)
	{
		FeadCollider.SetActive(true);
		FeadBG.SetActive(true);
		
		float starttime = Time.timeSinceLevelLoad;
		
		float diff = Time.timeSinceLevelLoad - starttime;
		
		float interval = 0.35f;
		
		// Alpha goes from 0 to 1 over 0.35 s of level time. Lerp clamps it, so the last frame past
		// the interval draws 1.
		while(diff <= interval)
		{
			diff = Time.timeSinceLevelLoad - starttime;
			
			float alpha = Mathf.Lerp(0.0f,1.0f,diff/interval);

			FeadBG.SetColor(alpha);

			yield return null;
		}
		
		StageMove(PrevStageState);

		// Any gimmick or gimmick-item view still named in the settings is cleared and
		// force-closed, so it does not remain open over the new stage.
		if(Singleton<GM_Base>.Instance.setting.GimmicName != string.Empty){
			Singleton<GM_Base>.Instance.setting.GimmicName = string.Empty;
			Singleton<NGUIManager>.Instance.GimmicForcingUnDisp();
		}

		if(Singleton<GM_Base>.Instance.setting.GimmicItemName != string.Empty){
			Singleton<GM_Base>.Instance.setting.GimmicItemName = string.Empty;
			Singleton<NGUIManager>.Instance.GimmicItemForcingUnDisp();
		}
		
		StartCoroutine(FeadOut());
	}

	public IEnumerator FeadOut()
	{
		// Waits one frame before timing, so the moved stage is in place before the cover starts to
		// clear.
		yield return null;
		
		float starttime = Time.timeSinceLevelLoad;
		
		float diff = Time.timeSinceLevelLoad - starttime;
		
		// The fade back takes 0.65 s, almost twice as long as the 0.35 s fade in.
		float interval = 0.65f;
		
		while(diff <= interval)
		{
			diff = Time.timeSinceLevelLoad - starttime;
			
			float alpha = Mathf.Lerp(1.0f,0.0f,diff/interval);
			
			FeadBG.SetColor(alpha);
			
			yield return null;
		}
		
		FeadCollider.SetActive(false);
		FeadBG.SetActive(false);
		
		// Re-enables the bottom button that StageArrow disabled when this fade began.
		BottomBtn.GetComponent<Collider2D>().enabled = true;
		
		Singleton<GM_Base>.Instance.StageArrowEnd();
		
	}

	/// <summary>
	/// Hides every arrow and shows only the close button while a gimmick view is open.
	/// </summary>
	public void GimmicDisp()
	{
		LeftBtn.SetActive(false);
		RightBtn.SetActive(false);
		UpBtn.SetActive(false);
		BottomBtn.SetActive(false);

		UpCloseBtn.SetActive(true);
		
	}

	public void GimmicUnDisp()
	{
		// Restores the arrows for the current StageState and hides the close button again.
		StageArrowChange();

		UpCloseBtn.SetActive(false);

	}

	public void GimmicItemDisp()
	{

		LeftBtn.SetActive(false);
		RightBtn.SetActive(false);
		UpBtn.SetActive(false);
		BottomBtn.SetActive(false);
		
		UpItemCloseBtn.SetActive(true);

	}

	public void GimmicItemUnDisp()
	{
		StageArrowChange();
		
		UpItemCloseBtn.SetActive(false);

	}
}
