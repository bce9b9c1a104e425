/*
 * Plays a chapter title cut-in at scene start. The label fades in over half a second, holds for a
 * second, then fades out together with the collider sprite. Afterwards input is enabled,
 * GameManager receives CutinAnimeEnd, and the cut-in and tagged collider objects are destroyed.
 */
using UnityEngine;
using System.Collections;

public class NGUI_Cutin : MonoBehaviour
{
    int NowStage = 0;
    [SerializeField]
    GameObject Cutin;
    [SerializeField]
    UILabel Label;
    [SerializeField]
    UISprite Collider;
    GameObject CutinCollider;
    InputEventTrigger InputObj;
    string[] StageName = { "第一章", "第二章", "第三章", "第四章", "第五章", "第六章", "第七章", "第八章", "第九章", "第十章", "最終章"};

    void Awake(){
        InputObj = GameObject.FindGameObjectWithTag("Input").GetComponent<InputEventTrigger>();
        CutinCollider = GameObject.FindGameObjectWithTag("CutinCollider");
    }

	void Start ()
    {
        AudioController.Play("章のはじまり");
        if (Application.loadedLevelName.Substring(0, 2) == "st")
        {
            NowStage = int.Parse(Application.loadedLevelName.Substring(2));
            // Stage numbers start at 1, so st1 picks index 0. A number outside 1 to 11 throws
            // before StartCoroutine is reached, so the cut-in never plays.
            Label.text = StageName[NowStage - 1];
        }
        StartCoroutine(CutinAnimeStart());
    }

    IEnumerator CutinAnimeStart()
    {
        NGUIExtention.SetColor(Collider, 1);
        yield return null;
        var starttime = Time.timeSinceLevelLoad;
        var diff = Time.timeSinceLevelLoad - starttime;
        var interval = .5f;
        while(diff <= interval)
        {
            diff = Time.timeSinceLevelLoad - starttime;
            // Mathf.Lerp clamps t, so the final pass past the interval gives exactly full alpha.
            var alpha = Mathf.Lerp(0, 1, diff / interval);
            Label.color = new Color(1, 1, 1, alpha);
            yield return null;
        }

        yield return new WaitForSeconds(interval * 2);

        starttime = Time.timeSinceLevelLoad;
        diff = Time.timeSinceLevelLoad - starttime;
        while(diff <= interval)
        {
            diff = Time.timeSinceLevelLoad - starttime;
            var alpha = Mathf.Lerp(1, 0, diff / interval);
            Label.color = new Color(1, 1, 1, alpha);
            NGUIExtention.SetColor(Collider, alpha);
            yield return null;
        }
        InputObj.InitEnd();
        GameObject.FindGameObjectWithTag("GameManager").SendMessage("CutinAnimeEnd");
        Destroy(Cutin.gameObject);
        Destroy(CutinCollider.gameObject);
    }
}
