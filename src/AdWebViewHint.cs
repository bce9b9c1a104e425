/*
 * Shows a stage hint page in a native web view that sits below a given UI element. HintShow turns
 * a world position into a top margin measured from the top of the screen. HintView then builds the
 * hint URL from the server base, the stage number and the stored ad setting, and loads it. The
 * isinit flag stops any later load. SetVisibilityOn does nothing until that first load has run;
 * after it, it posts a log form to the server and shows the hint collider and the web view, and
 * SetVisibilityOff hides both.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

[RequireComponent(typeof(WebViewObject))]
public class AdWebViewHint : MonoBehaviour {
    string UrlMenu;
    WebViewObject webViewObjectHint;
    int height;
    NGUIManager UI;
    [SerializeField]
    GameObject HintCollider;

    [SerializeField]
    GameObject Info;
    void Start()
    {
        UI = GameObject.Find("UI Root").GetComponent<NGUIManager>();
        HintCollider = GameObject.FindGameObjectWithTag("HintCollider");
        // The collider starts hidden and is only switched on by SetVisibilityOn.
        HintCollider.SetActive(false);
    }

    public void HintShow(int StNo,Transform pos = null, Camera uicame = null)
    { 
        // WorldToScreenPoint counts y up from the bottom, so subtracting it from Screen.height
        // gives the distance from the top: on a 1280-high screen a point at y 900 gives a top
        // margin of 380.
        if (pos != null && uicame != null)
            height = Screen.height - (int)uicame.WorldToScreenPoint(pos.position).y;
        else
            height = 0;
        HintView(StNo);
    }


    bool isinit;
	/*
     * <summary>
     * ヒント画面を開く
     * </summary>
     */
    public void HintView(int StageNo)
    {
         // The web view is created on the first call only, and kept for later calls.
         if (webViewObjectHint == null)
             webViewObjectHint = new GameObject("webViewObjectHint").AddComponent<WebViewObject>();
        if (webViewObjectHint != null&&!isinit)
        {
           
            try
            {
               string URL =ServerExamination.BaseURL + "/hint.php" +
                    "?os=" + "android" +
                    "&stage=" + StageNo+
                    "&adenable=" + PlayerPrefs.GetString("adenable", "adon");
                webViewObjectHint.Init((msg) =>
                {
                    Debug.Log(string.Format("CallFromJS[{0}]", msg));
                });
                webViewObjectHint.LoadURLWithData(URL);

                try
                {
                    // isinit is set before SetMargins, so even if SetMargins throws, later calls
                    // will not load the page a second time.
                    isinit = true;
                    webViewObjectHint.SetMargins(left: 0, top: height, right: 0, bottom: 0);
                }
                catch (System.Exception) 
                {
                    //webViewが開かれてる
                }
            }
            catch (System.Exception)
            {
                //webViewが開かれてる
            }
        }
    }

    public void SetVisibilityOn()
    {
        if(!isinit)
        {
            return;
        }
        StartCoroutine(logToServer());
        HintCollider.SetActive(true);
        webViewObjectHint.SetVisibility(true);
    }

    public void SetVisibilityOff()
    {
        HintCollider.SetActive(false);
        webViewObjectHint.SetVisibility(false);
    }

    IEnumerator logToServer()
    {
        WWWForm form = new WWWForm();
        form.AddField("hash", PlayerPrefs.GetString("hash"), Encoding.UTF8);
        form.AddField("os", 1);

        string url = ServerExamination.BaseURL + "hint_update.php";
        using (WWW www = new WWW(url, form))
        {
            yield return www;
            try
            {

            }
            catch (System.Exception e)
            {
                Debug.LogWarning("エラー : " + e.Message);
            }
        }
    }
}
