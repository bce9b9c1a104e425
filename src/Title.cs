/*
 * Runs the title screen: it fades in from black, shows ads, and lets the player start new,
 * continue, or clear saved progress. Saved progress is two XML files in persistentDataPath. The
 * first file decides whether Continue is offered and whether starting asks to reset, and the
 * second decides which scene Continue loads. The Yes and No buttons swap sprites and label colors
 * on press and release, and releasing Yes deletes both files. FeadIn fades to black, shows ads for
 * about five seconds with an animated dot label, then loads the scene.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Title : MonoBehaviour {
    private bool ScreenFlg;
    [SerializeField]
    UISprite FeadOutBG;
    [SerializeField]
    ActPackage actpackage;
    InstallCheckPlugin ic;
    string url;
    [SerializeField]
    AdEscapeBaner adescapebaner;
    //シリアライズデータのファイルパス
    string serializeDataPath_first;
    string serializeDataPath_latter;
    public GameObject Continue;
    public GameObject Reset;
    public UI2DSprite YesBtn;
    public UI2DSprite NoBtn;
    public Sprite[] BtnSprite;
    public UILabel[] YesText;
    public UILabel[] NoText;
    Color White = new Color(1,1,1,1);
    Color Gray = new Color(0.39f, 0.39f, 0.39f, 1);

    public UILabel Loading;
    public UILabel LoadingText;
    public UI2DSprite RectangleFrame;
	IEnumerator Start () {
        //シリアライズファイルのPath指定
        serializeDataPath_first =
            Application.persistentDataPath + "/SerializeData_First.xml";
        serializeDataPath_latter =
            Application.persistentDataPath + "/SerializeData_Latter.xml";
        if (!File.Exists(serializeDataPath_first))
        {
            Continue.SetActive(false);
        }
        AudioController.Play("タイトル");
        yield return StartCoroutine(FeadOut());
        adescapebaner.AdEscapeBanerCreate();
		if(Singleton<AdManager>.Instance != null)
		{
            Singleton<AdManager>.Instance.BannerShow("下段バナー");
        }
        if (actpackage.EnableDisplay())
        {
            actpackage.Display();
        }

	}

    public void AnswerCheck()
    {
    }


    public void GoStage()
    {
        AudioController.Play("セレクト音");
        // With no first save a new game starts at once; otherwise the reset prompt opens instead.
        if (!File.Exists(serializeDataPath_first))
        {
            StartCoroutine(FeadIn("GameFirst"));
        }
        else
        {
            Reset.SetActive(true);
        }
    }

    public void YesPush()
    {
        AudioController.Play("セレクト音");
        YesBtn.sprite2D = BtnSprite[0];
        YesText[0].color = White;
        YesText[1].color = White;
    }
    public void YesRelese()
    {
        YesBtn.sprite2D = BtnSprite[1];
        YesText[0].color = Gray;
        YesText[1].color = Gray;
        // Each file is checked on its own, so a missing second file does not stop the first from
        // being deleted.
        if (File.Exists(serializeDataPath_first))
        {
            File.Delete(serializeDataPath_first);
        }
        if(File.Exists(serializeDataPath_latter))
        {
            File.Delete(serializeDataPath_latter);
        }
        Continue.SetActive(false);
        Reset.SetActive(false);
    }
    public void NoPush()
    {
        AudioController.Play("キャンセル音");
        NoBtn.sprite2D = BtnSprite[0];
        NoText[0].color = White;
        NoText[1].color = White;
    }
    public void NoRelese()
    {
        NoBtn.sprite2D = BtnSprite[1];
        NoText[0].color = Gray;
        NoText[1].color = Gray;
        Reset.SetActive(false);
    }


    public void GoStageSelect()
    {
        AudioController.Play("セレクト音");
        // Continue goes to GameLatter only when the second save exists, and to GameFirst
        // otherwise.
        if (File.Exists(serializeDataPath_latter))
        {
            StartCoroutine(FeadIn("GameLatter"));
        }
        else
        {
            StartCoroutine(FeadIn("GameFirst"));
        }
    }


    IEnumerator FeadIn(string SeceneName)
    {
        // ScreenFlg makes later taps during the fade and wait return at once, so only one scene
        // load is started.
        if(ScreenFlg)
        {
            yield break;
        }
        adescapebaner.Hide();
        Singleton<AdManager>.Instance.BannerHide("下段バナー");
        ScreenFlg = true;

        FeadOutBG.SetActive(true);
        float starttime = Time.timeSinceLevelLoad;
        float dif = Time.timeSinceLevelLoad - starttime;
        float interbal = 1.0f;
        while (dif <= interbal)
        {
            dif = Time.timeSinceLevelLoad - starttime;
            float alpha = Mathf.Lerp(0, 1, dif / interbal);
            FeadOutBG.SetColor(alpha);
            Loading.SetColor(alpha);
            LoadingText.SetColor(alpha);
            yield return null;
        }

        // Once the screen is black, the banners and rectangle ad stay up for 0.25 s plus 5 s
        // before the load.
        yield return new WaitForSeconds(0.25f);
        Singleton<AdManager>.Instance.BannerShow("上段バナー");
        Singleton<AdManager>.Instance.BannerShow("下段バナー");
        RectangleFrame.enabled = true;
        Singleton<AdManager>.Instance.RectangleShow("レクタングル");
        StartCoroutine(LoadingTextAnime());
        yield return new WaitForSeconds (5.0f);
        SceneManager.LoadScene(SeceneName);
    }

    IEnumerator LoadingTextAnime()
    {
        yield return new WaitForSeconds(0.5f);
        // Random.Range with ints excludes the max, so the label shows one to four dots. The
        // coroutine starts itself again, so the dots are redrawn every 0.5 s until the scene
        // changes.
        int num = Random.Range(1, 5);
        string disptext = string.Empty;
        for (int i = 0; i < num; i++)
        {
            disptext += ".";
        }
        LoadingText.text = disptext;
        StartCoroutine(LoadingTextAnime());
    }

    IEnumerator FeadOut()
    {
        float starttime = Time.timeSinceLevelLoad;
        float dif = Time.timeSinceLevelLoad - starttime;
        float interbal = 0.25f;
        while (dif <= interbal)
        {
            dif = Time.timeSinceLevelLoad - starttime;
            float alpha = Mathf.Lerp(1, 0, dif / interbal);
            FeadOutBG.SetColor(alpha);
            yield return null;
        }
        // The overlay is turned off once fully clear; FeadIn turns it back on.
        FeadOutBG.SetActive(false);
        yield return null;
    }
}
