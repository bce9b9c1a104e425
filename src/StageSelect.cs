/*
 * Runs the stage select screen: it shows banners, unlocks stages from saved progress, fades in,
 * then handles paging between stage groups and the fade out to a chosen scene. Start fills St and
 * StLock by looking up objects named st1 to st25 and lock1 to lock25, so the scene needs all of
 * them. Paging and scene changes each drive the shared Fead overlay and FeadOutBG sprite.
 * ScreenFlg lets only the first scene choice through, and ScrollCnt holds the index of the visible
 * group.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class StageSelect : MonoBehaviour
{
    private bool ScreenFlg;
    [SerializeField]
    GameObject Fead;

    [SerializeField]
    UISprite FeadOutBG;
    [SerializeField]
    UIAnchor Toolbar_B;
    [SerializeField]
    Collider2D[] St;
    [SerializeField]
    UI2DSprite[] StLock;
    [SerializeField]
    UI2DSprite[] StCollection;
    [SerializeField]
    Sprite CollectionSprite;

    int ScrollCnt;
    int collectioncnt;
    [SerializeField]
    GameObject[] StageGroup;
    [SerializeField]
    GameObject RightBtn;
    [SerializeField]
    GameObject LeftBtn;
    // Use this for initialization

    void Awake()
    {
        // The bottom toolbar sits 100 pixels up plus a saved toolpos offset, which is 0 when none
        // is stored.
        Toolbar_B.pixelOffset.y = 100 + PlayerPrefs.GetInt("toolpos", 0);
    }
	IEnumerator Start () {
		if(Singleton<AdManager>.Instance != null )
		{
            Singleton<AdManager>.Instance.BannerShow("下段バナー");
            Singleton<AdManager>.Instance.BannerShow("上段バナー");
        }
        // The arrays are rebuilt at a fixed size of 25, replacing whatever the Inspector held.
        St = new Collider2D[25];
        StLock = new UI2DSprite[25];
        int ClearStageNo = PlayerPrefs.GetInt("ClearStageNo",0);
        for (int i = 0;i< StCollection.Length;i++)
        {
            // A collection item counts as obtained only when its saved value is exactly the string
            // get.
            if(PlayerPrefs.GetString("Collection" + i, string.Empty) == "get")
            {
                StCollection[i].sprite2D = CollectionSprite;
                collectioncnt++;
            }
        }
        for (int i = 0; i < St.Length; i++)
        {
            St[i] = GameObject.Find("st" + (i + 1)).GetComponent<Collider2D>();
            StLock[i] = GameObject.Find("lock" + (i + 1)).GetComponent<UI2DSprite>();
            // The first 20 stages open when ClearStageNo is at least their index, so ClearStageNo
            // 3 opens indexes 0 to 3 (st1 to st4). The last five also need all five collection
            // items. Stages that match neither rule keep their scene state.
            if(i < 20)
            {
                if (ClearStageNo >= i)
                {
                    St[i].enabled = true;
                    StLock[i].enabled = false;
                }
            }
            else if(collectioncnt == 5)
            {
                if(i >= 20)
                {
                    if (ClearStageNo >= i)
                    {
                        St[i].GetComponent<Collider2D>().enabled = true;
                        StLock[i].enabled = false;

                    }
                }
            }
        }

        // Only the first group stays visible at start, which matches ScrollCnt 0.
        StageGroup[1].SetActive(false);
        StageGroup[2].SetActive(false);
        // The ad call waits until the fade from black has finished.
        yield return StartCoroutine(FeadOut());        
		if(Singleton<AdManager>.Instance != null)
		{
            Singleton<AdManager>.Instance.GoodAdShow();
        }

    }

    public void ArrowBtnPush(string name)
    {
        AudioController.Play("ボタン");
        StartCoroutine(FeadStageChange(name));
        
    }

    public void SelectSecene(string SeceneName)
    {
        if (!ScreenFlg)
        {
            AudioController.Play("決定");
            ScreenFlg = true;
            StartCoroutine(FeadIn(SeceneName));
        }
    }

    IEnumerator FeadIn(string SeceneName)
    {
        Fead.SetActive(true);
        float starttime = Time.timeSinceLevelLoad;
        float dif = Time.timeSinceLevelLoad - starttime;
        float interbal = 1.0f;
        while (dif <= interbal)
        {
            dif = Time.timeSinceLevelLoad - starttime;
            float alpha = Mathf.Lerp(0, 1, dif / interbal);
            FeadOutBG.SetColor(alpha);
            yield return null;
        }
        Application.LoadLevel(SeceneName);
    }

    IEnumerator FeadOut()
    {
        Fead.SetActive(true);
        float starttime = Time.timeSinceLevelLoad;
        float dif = Time.timeSinceLevelLoad - starttime;
        float interbal = 0.35f;
        while (dif <= interbal)
        {
            dif = Time.timeSinceLevelLoad - starttime;
            float alpha = Mathf.Lerp(1,0,dif / interbal);
            FeadOutBG.SetColor(alpha);
            yield return null;
        }
        Fead.SetActive(false);
    }


    IEnumerator FeadStageChange(string name)
    {
        Fead.SetActive(true);
        float starttime = Time.timeSinceLevelLoad;
        float dif = Time.timeSinceLevelLoad - starttime;
        float interbal = 0.2f;
        while (dif <= interbal)
        {
            dif = Time.timeSinceLevelLoad - starttime;
            float alpha = Mathf.Lerp(0, 1, dif / interbal);
            FeadOutBG.SetColor(alpha);
            yield return null;
        }

        
        // The group switch happens behind the fully opaque overlay, between a 0.2 s fade up and a
        // 0.2 s fade down.
        for (int i = 0; i < StageGroup.Length; i++)
        {
            StageGroup[i].SetActive(false);
        }
        // The arrow buttons hide at the ends of the range. With three groups, Right from 1 to 2
        // hides RightBtn, and Left back to 0 hides LeftBtn. The opposite button shows again as
        // soon as the count moves off its end.
        if (name == "RightBtn")
        {
            ScrollCnt++;
            if(ScrollCnt == StageGroup.Length - 1)
            {
                RightBtn.SetActive(false);
            }
            if(LeftBtn.activeSelf == false)
            {
                LeftBtn.SetActive(true);
            }
        }
        if(name == "LeftBtn")
        {
            ScrollCnt--;
            if(ScrollCnt == 0)
            {
                LeftBtn.SetActive(false);
            }

            if(RightBtn.activeSelf == false)
            {
                RightBtn.SetActive(true);
            }
        }

        StageGroup[ScrollCnt].SetActive(true);
        starttime = Time.timeSinceLevelLoad;
        dif = Time.timeSinceLevelLoad - starttime;
        interbal = 0.2f;
        while (dif <= interbal)
        {
            dif = Time.timeSinceLevelLoad - starttime;
            float alpha = Mathf.Lerp(1, 0, dif / interbal);
            FeadOutBG.SetColor(alpha);
            yield return null;
        }
        Fead.SetActive(false);
    }
	
}
