/*
 * Drives the in-game UI state for a stage: it opens and closes the gimmick and item close-up
 * views, the menu and the hint, and keeps the ad banners and rectangles in step with each view.
 * Awake looks up the scene objects by tag and reads ad settings from PlayerPrefs, so the tagged
 * objects must exist and be active when the scene loads. Close-up calls go through GimmicGroup,
 * GimmicItemGroup and the two toolbars, and share the GimmicName stored in GM_Base's settings to
 * reopen a gimmick after an item view closes. Scene changes all funnel into SceneChange, which
 * fades to black before loading.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;


/// <summary>
/// Item and hint calls go to toolT, while gimmick close-up and stage-arrow calls go to toolB.
/// </summary>
public class NGUIManager : Singleton<NGUIManager> {
	// ゲームマネージャー
	[SerializeField] GameObject 					GM;

	// ギミックグループ
	[SerializeField] GimmicGroup 					gimmic_group;

	// ギミックアイテムグループ
	[SerializeField] GimmicItemGroup 				gimmic_item_group;

	// ナビゲーションボタン
	[SerializeField] NGUI_Info 						info;
	[SerializeField] NGUI_Toolbar_T 				toolT;
	[SerializeField] NGUI_Toolbar_B 				toolB;

	// レクタングル
	[SerializeField] GameObject 					Rectangle;

	// フェード
	[SerializeField] GameObject						Fead;
	/// <summary>
	/// FeadInAnime drives this sprite's alpha from 0 to 1 through SetColor during the fade.
	/// </summary>
	[SerializeField] UISprite 						FeadBG;

	// ヒント
	[SerializeField] GameObject 					HintObj;

	// OBJ保持
	public GameObject								GimmicUpCollider;			// GimmicUpColliderの格納オブジェクト
	/// <summary>
	/// These three holders are switched off in Awake. Each is switched on only while its matching
	/// view is up.
	/// </summary>
	public GameObject								GimmicItemUpCollider;		// GimmicItemUpColliderの格納オブジェクト
	public GameObject								TextCollider; 				// TextColliderの格納オブジェクト

	
	// アップフラグ
	public bool 									gimmic_up_flg;				// ギミックアップフラグ
	/// <summary>
	/// Set true when the matching close-up opens and false when it closes, including forced closes.
	/// </summary>
	public bool 									gimmic_item_up_flg;			// アイテムギミックアップフラグ

	// 広告設定
	private string									adenable							= string.Empty;
	/// <summary>
	/// Holds the first comma-separated field of the "interstitialmode" pref. It stays empty when
	/// the pref has no comma.
	/// </summary>
	private string									interstitialmode_					= string.Empty;		// 全画面広告設定


	//==========================================================
	// 起動時の処理
	//==========================================================
	void Awake(){
		// オブジェクトの格納
		GM               	 = GameObject.FindGameObjectWithTag("GameManager");
		// The serialized references are overwritten here by tag lookup, so a missing tag throws at
		// startup.
		gimmic_group		 = GameObject.FindGameObjectWithTag("GimmicGroup").GetComponent<GimmicGroup>();
		gimmic_item_group	 = GameObject.FindGameObjectWithTag("GimmicItemGroup").GetComponent<GimmicItemGroup>();

		// 入れ物の格納
		GimmicUpCollider     = GameObject.FindGameObjectWithTag("GimmicUpCollider");
		// FindGameObjectWithTag only finds active objects, so these holders must start active in
		// the scene and are hidden right after being found.
		GimmicUpCollider.SetActive(false);
		GimmicItemUpCollider = GameObject.FindGameObjectWithTag("GimmicItemUpCollider");
		GimmicItemUpCollider.SetActive(false);
		TextCollider         = GameObject.FindGameObjectWithTag("TextCollider");
		TextCollider.SetActive(false);

		// 広告設定の格納
		adenable 					= PlayerPrefs.GetString ("adenable", "adon");
		string Str_interstitialmode = PlayerPrefs.GetString ("interstitialmode", string.Empty);

		// For "a,b" the mode becomes "a". A value without a comma, even a single name, leaves the
		// mode empty and no interstitial is shown on resume.
		if (Str_interstitialmode.IndexOf (",") >= 0) {
			string[] strAry_interstitialmode 	= Str_interstitialmode.Split (',');												// 全画面広告設定
			interstitialmode_ 					= strAry_interstitialmode[0];	
		}
	}

	void Start () {
	}


	//==========================================================
	// ギミックのアップダウン処理
	//==========================================================
	// ギミック表示時
	public void GimmicDisp(){
		AudioController.Play("アップ");
		gimmic_up_flg = true;

		// Swapping the bottom banner for the close-up banner is skipped when AdManager is absent,
		// but the view still opens.
		toolB.GimmicDisp();
		GimmicUpCollider.SetActive(true);

		if(null != Singleton<AdManager>.Instance){
			Singleton<AdManager>.Instance.BannerHide("下段バナー");
			Singleton<AdManager>.Instance.BannerShow("アップ画面バナー");
		}
	}

	// ギミック非表示時
	public void GimmicUnDisp(){
		gimmic_up_flg = false;
		GimmicUpCollider.SetActive(false);
		toolB.GimmicUnDisp();

		// Queried before the group is hidden. The result picks which branch runs at the end of
		// this method.
		bool redisplay = gimmic_group.RedisplayCheck();
		gimmic_group.GimmicUnDisp();

		if(null != Singleton<AdManager>.Instance){
			Singleton<AdManager>.Instance.BannerShow("下段バナー");
			Singleton<AdManager>.Instance.BannerHide("アップ画面バナー");
		}

		// On true, the gimmick is shown again with its collider holder re-enabled, so the close-up
		// stays open after the reset.
		if(false != redisplay){ // ON/OFF型ギミックの場合
			gimmic_group.Redisplay();
			GimmicUpCollider.SetActive(true);
		}
		else{                   // アイテムゲット時にアイテムを置くギミックの場合
            Singleton<GM_Base>.Instance.GimmicUnDisp(Singleton<GM_Base>.Instance.setting.GimmicName);
			// Clearing the name keeps GimmicItemUnDisp from reopening this gimmick later.
			Singleton<GM_Base>.Instance.setting.GimmicName = string.Empty;
		}
	}

	// ギミックを強制的表示非表示
	public void GimmicForcingUnDisp(){
		// Unlike GimmicUnDisp, this closes unconditionally and neither re-displays nor touches
		// GM_Base's GimmicName.
		gimmic_up_flg = false;
		GimmicUpCollider.SetActive(false);
		toolB.GimmicUnDisp();
		gimmic_group.GimmicUnDisp();

		if(null != Singleton<AdManager>.Instance){
			Singleton<AdManager>.Instance.BannerShow("下段バナー");
			Singleton<AdManager>.Instance.BannerHide("アップ画面バナー");
		}
	}

	// アイテム表示時
	public void GimmicItemDisp(string ItemBoxName){
		AudioController.Play("アップ");
		gimmic_item_up_flg = true;

		// Any open gimmick is hidden first. Its name stays in GM_Base's settings so
		// GimmicItemUnDisp can bring it back.
		gimmic_group.GimmicUnDisp();

		gimmic_item_group.GimmicItemDisp(ItemBoxName);
		toolB.GimmicUnDisp();
		toolB.GimmicItemDisp();
		GimmicItemUpCollider.SetActive(true);

		if(null != Singleton<AdManager>.Instance){
			Singleton<AdManager>.Instance.BannerHide("下段バナー");
			Singleton<AdManager>.Instance.BannerShow("アップ画面バナー");
		}
	}
	// アイテムギミック非表示時
	public void GimmicItemUnDisp(){
		gimmic_item_up_flg = false;
		gimmic_item_group.GimmicItemUnDisp();
		toolB.GimmicItemUnDisp();
		GimmicItemUpCollider.SetActive(false);

		if(null != Singleton<AdManager>.Instance){
			Singleton<AdManager>.Instance.BannerShow("下段バナー");
			Singleton<AdManager>.Instance.BannerHide("アップ画面バナー");
		}

		// When a gimmick was open before the item view, it is shown again and GimmicDisp re-runs
		// the sound, flag, toolbar and banner swap.
		if(Singleton<GM_Base>.Instance.setting.GimmicName != string.Empty){
			gimmic_group.GimmicDisp(Singleton<GM_Base>.Instance.setting.GimmicName);
			GimmicDisp();
		}
	}
	// アイテムギミックを強制的表示非表示
	public void GimmicItemForcingUnDisp(){
		// Same teardown as GimmicItemUnDisp without the check that would reopen a saved gimmick.
		gimmic_item_up_flg = false;
		gimmic_item_group.GimmicItemUnDisp();
		toolB.GimmicItemUnDisp();
		GimmicItemUpCollider.SetActive(false);

		if(null != Singleton<AdManager>.Instance){
			Singleton<AdManager>.Instance.BannerShow("下段バナー");
			Singleton<AdManager>.Instance.BannerHide("アップ画面バナー");
		}
	}

	// ギミック表示時のUI消去
	public void UnDisp(){
		AudioController.Play("ダウン");
	}


	//==========================================================
	// メニューの表示非表示処理
	//==========================================================
	// メニュー表示
	public void MenuDisp(){
		AudioController.Play("セレクト音");
		// SendMessage calls a "Save" method on any component of the GM object, and the game is
		// saved each time the menu opens.
		GM.SendMessage("Save");
        // Paired with ItemBoxColliderTrue in MenuUnDisp.
        Singleton<GM_Base>.Instance.ItemBoxColliderFlase();
		info.MenuDisp();

		// Rectangle ads depend on adenable, whereas banner swaps elsewhere only check that
		// AdManager exists.
		if(null != Singleton<AdManager>.Instance  && adenable == "adon"){
			Singleton<AdManager>.Instance.RectangleShow("レクタングル");
		}
	}
	// メニュー非表示
	public void MenuUnDisp(){
		AudioController.Play("キャンセル音");
        Singleton<GM_Base>.Instance.ItemBoxColliderTrue();

		if(null != Singleton<AdManager>.Instance  && adenable == "adon"){
			Singleton<AdManager>.Instance.RectangleHide("レクタングル");
		}

		info.MenuUnDisp();
	}


	//==========================================================
	// ステージを移動させる処理
	//==========================================================
	public void StageArrow(string vectol){
		AudioController.Play("移動音");
        // The direction string is passed unchanged to both GM_Base and the bottom toolbar.
        Singleton<GM_Base>.Instance.StageArrow(vectol);
		toolB.StageArrow(vectol);
	}


	//==========================================================
	// アイテム表示に関する処理
	//==========================================================
	// アイテムをゲットしたとき
	public void ItemGet(string GetItemName){
		AudioController.Play("アイテムゲット");
		toolT.ItemGet(GetItemName);
	}
	// アイテム使用
	public void ItemDelete(string UseItemName){
		toolT.ItemDelete(UseItemName);
	}

	// アップふき出し表示アイテム
	public void GimmicItemName(string ItemBoxName){
		toolT.GimmicItemUnDisp(ItemBoxName);
	}

	// アイテムを使ったとき
	public void UseItem(string ItemBoxName){
		// Only the last character is parsed, so "Box7" gives 7. A name ending in a non-digit
		// throws FormatException, and slots above 9 cannot be expressed.
		int ItemNum = int.Parse(ItemBoxName.Substring(ItemBoxName.Length - 1));
		toolT.UseItem(ItemNum);
	}


	//==========================================================
	// ヒント表示に関する処理
	//==========================================================
	// ヒント表示
	public void HintDisp(){
		AudioController.Play("ボタン");
		HintObj.SetActive(true);
		if(null != Singleton<AdManager>.Instance)
			Singleton<AdManager>.Instance.BannerHide("上段バナー");

		// The hint swaps out the "メニュー" rectangle and the top banner. HintUnDisp restores them in
		// the same way.
		if(null != Singleton<AdManager>.Instance && adenable == "adon"){
			Singleton<AdManager>.Instance.RectangleHide("メニュー");
		}
		toolT.HintDisp();
	}
	// ヒント非表示
	public void HintUnDisp(){
		AudioController.Play("ボタン");
		HintObj.SetActive(false);
		if(null != Singleton<AdManager>.Instance)
			Singleton<AdManager>.Instance.BannerShow("上段バナー");

		if(null != Singleton<AdManager>.Instance && adenable == "adon"){
			Singleton<AdManager>.Instance.RectangleShow("メニュー");
		}
		toolT.HintUnDisp();
	}


	//==========================================================
	// クリアした時の表示処理
	//==========================================================
	public void ClearBtnPush(){
	}
	// レクタングル表示
	public void RectangleDisp(){
		Rectangle.SetActive(true);
	}
	// レクタングル非表示
	public void RectangleUnDisp(){
		Rectangle.SetActive(false);
	}
	// レクタングルボタン 
	// もっと遊ぶ
	public void MoreAppBtnPush(){
		AudioController.Play("ボタン");

		if(null != Singleton<AdManager>.Instance ){
			Singleton<AdManager>.Instance.MoreAppShow ();
		}
	}


	//==========================================================
	// メニュー画面内のボタン処理
	//==========================================================
	// メニュー:お問い合わせ
	public void BtnReportPush(){
		AudioController.Play("ボタン");

		string Str_mailTo = "support@escape-game.example";
		string Str_subTitle = "LakeSide：不具合報告";
		// EscapeURL turns spaces into '+', which a mail client would show literally, so they
		// become %20. The suffix is appended after escaping.
		Str_subTitle = WWW.EscapeURL (Str_subTitle).Replace ("+", "%20");
		Str_subTitle = Str_subTitle + "ver101";
		Application.OpenURL ("mailto:" + Str_mailTo + "?subject=" + Str_subTitle);
	}

	// メニュー：talvivan
	public void BtnAsobiPush(){
		AudioController.Play("ボタン");

		string Str_link="http://apps.example/more";
		Application.OpenURL (Str_link);
	}

	// メニュー：LINEでこのアプリを紹介
	public void BtnLinePush(){
		AudioController.Play("ボタン");

		// An unset "lineurl" pref leaves only the fixed text before the arrow.
		string Str_sentLine = "脱出ゲーム『LakeSide』→" + PlayerPrefs.GetString("lineurl", string.Empty);
		string Url_line =  "http://line.me/R/msg/text/?" + WWW.EscapeURL(Str_sentLine);
		Application.OpenURL(Url_line);
	}

	// レビュー：レビュー
	public void ReviewPush(){
		AudioController.Play("ボタン");
		// The flag is stored before the browser opens, so it is set even if the user never leaves
		// a review. An unset "reviewurl" gives an empty URL.
		PlayerPrefs.SetString("ReviewFin","Fin");
		string Str_reviewurl =  PlayerPrefs.GetString("reviewurl");
		Application.OpenURL(Str_reviewurl);
	}

	//==========================================================
	// 画面遷移に関する処理
	//==========================================================
	// タイトルに戻る
	public void SceneHome(){
		AudioController.Play("セレクト音");
		string scene_name = "Title";
		SceneChange(scene_name);
	}

	// ステージセレクト画面に行く
	public void SceneSelect(){
		AudioController.Play("ボタン");
		string scene_name = "StageSelect";
		SceneChange (scene_name);
	}

	// リトライ
	public void SceneRetry(){
		AudioController.Play("ボタン");
		// Scene names are expected as two characters plus a number. "st12" parses to 12 and
		// reloads "st12", and leading zeros are dropped, so "st05" would load "st5".
		int Num = int.Parse(Application.loadedLevelName.Substring(2));
		string scene_name = "st" + Num.ToString ();
		SceneChange (scene_name);
	}

	// 次の問題に行く
	public void SceneNext(){
		AudioController.Play("ボタン");
		int Num = int.Parse(Application.loadedLevelName.Substring(2));
		// "st12" leads to "st13". No upper bound is checked, so the last stage tries to load a
		// scene one past it.
		Num    += 1;
		string  scene_name = "st" + Num.ToString ();
		SceneChange (scene_name);
	}

	// シーンチェンジコルーチンを開始
	public void SceneChange(string scene_name){
		// The fade object is activated before the coroutine starts so the sprite is visible from
		// the first frame.
		Fead.SetActive(true);
		StartCoroutine(FeadInAnime(scene_name));
	}

	// フェードイン演出
	IEnumerator FeadInAnime(string scene_name){
		float starttime = Time.timeSinceLevelLoad;
		float diff      = Time.timeSinceLevelLoad - starttime;
		float interval  = 0.4f;
		
		// Lerp clamps its factor to 0–1. With interval 0.4, a diff of 0.2 gives alpha 0.5, and the
		// first frame past 0.4 gives 1, which ends the loop.
		while(diff <= interval){
			diff     		= Time.timeSinceLevelLoad - starttime;
			float alpha  	= Mathf.Lerp(0f, 1f, diff / interval);

			FeadBG.SetColor(alpha);
			yield return null; 
		}
		// One more frame at full alpha is rendered before the load replaces the scene.
		yield return null; 

		SceneManager.LoadScene (scene_name);
	}


	//==========================================================
	// アプリ裏表示では全画面広告を変える
	//==========================================================
	void OnApplicationPause(bool Pause) {
		// Pause false means the app is resuming. At most one interstitial is shown, chosen by the
		// stored mode. Any other mode, including empty, shows nothing.
		if(false == Pause && null != Singleton<AdManager>.Instance && adenable == "adon"){
			if(interstitialmode_ == "nend"){
				Singleton<AdManager>.Instance.NendInterstitialShow();
			}
			if(interstitialmode_ == "goodad"){
				Singleton<AdManager>.Instance.GoodAdShow();
			}
		}
	}
}
