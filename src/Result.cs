/*
 * Runs the result scene. On start it clears an opaque overlay over 2 s. Its button handlers play a
 * sound and then fade out to Title, open a review page, hide the review prompt, or open a
 * bug-report mail.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class Result : MonoBehaviour
{
	private bool ScreenFlg;

	[SerializeField]
	private  GameObject	Fead;
	[SerializeField]
	private  UISprite	FeadOutBG;
	[SerializeField]
	private	 UISprite		HomeBtn;
	[SerializeField]
	private  GameObject	ReviewObj;
	[SerializeField]
	private  GameObject	NotReviewObj;
	private string adenable = string.Empty;
	private string interstitialmode_ = string.Empty;

	void Awake()
	{
		adenable = PlayerPrefs.GetString("adenable", "adon");

		var interstitialmode = PlayerPrefs.GetString("interstitialmode", string.Empty);
		// Only a comma-separated value is used, and only its first item is kept: a,b gives a.
		// Otherwise interstitialmode_ stays empty.
		if (interstitialmode.IndexOf(",") >= 0) {
			var ModeItems = interstitialmode.Split(',');
			interstitialmode_ = ModeItems[0];
		}
	}

	// Use this for initialization
	void Start ()
	{
		if(Singleton<AdManager>.Instance != null)
		{
			// Both banners are shown only when an AdManager instance exists.
			Singleton<AdManager>.Instance.BannerShow("上段バナー");
			Singleton<AdManager>.Instance.BannerShow("下段バナー");		
		}

		StartCoroutine(FeadOut()) ;
	}

	IEnumerator FeadIn()
	{
		// Disabling the home button's collider stops a second press from starting another fade.
		HomeBtn.GetComponent<Collider2D>().enabled = false ;

		FeadOutBG.color = new Color(1.0f,1.0f,1.0f,0.0f);

		FeadOutBG.SetActive(true) ;

		float Starttime = Time.timeSinceLevelLoad;
		float diff = Time.timeSinceLevelLoad - Starttime;
		float interval = 0.5f;

		while(diff <= interval)
		{
			diff = Time.timeSinceLevelLoad - Starttime;

			float alpha = Mathf.Lerp(0.0f, 1.0f, diff / interval);

			FeadOutBG.SetColor(alpha);

			yield return null;
		}

		SceneManager.LoadScene("Title") ;
	}
	
	IEnumerator FeadOut() {

		// Waits one frame first, so the 2-second timing starts on the second frame.
		yield return null ;

		float Starttime = Time.timeSinceLevelLoad;
		float diff = Time.timeSinceLevelLoad - Starttime;
		float interval = 2.0f;

		while(diff <= interval)
		{
			
			diff = Time.timeSinceLevelLoad - Starttime;
			
			float alpha = Mathf.Lerp(1.0f, 0.0f, diff / interval);

			FeadOutBG.SetColor(alpha);

			yield return null;
		}

		FeadOutBG.SetActive(false) ;
	}

	public void SceneChange()
	{
		AudioController.Play("セレクト音") ;

		StartCoroutine(FeadIn());
	}

	public void ReviewPush()
	{
		AudioController.Play("セレクト音") ;

		// The flag is stored before the URL opens; reviewurl reads as an empty string when the key
		// is missing.
		PlayerPrefs.SetString("ReviewFin","Fin");


		string url = PlayerPrefs.GetString("reviewurl") ;
		Application.OpenURL(url) ;
	}

	public void NotReviewPush()
	{
		AudioController.Play("キャンセル音") ;

		ReviewObj.SetActive(false);
		NotReviewObj.SetActive(false);
	}

	public void ReportPush()
	{
		AudioController.Play("ボタン") ;

		string mail = "support@studio.example";
        string subject = "LakeSide：不具合報告";

        // 件名をURLエンコードし、スペースを%20に変換
        subject = WWW.EscapeURL(subject).Replace("+", "%20");
        // The suffix is appended after escaping, so it is not encoded.
        subject = subject + "ver101";

        // メールの起動
        Application.OpenURL(string.Format("mailto:{0}?subject={1}", mail, subject));
	}

	public void BtnTweetPush()
	{
		// Only plays a sound here.
		AudioController.Play("ボタン") ;
	}
}
