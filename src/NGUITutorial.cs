/*
 * Pages through tutorial backgrounds. The arrow buttons step BGCnt with wraparound and show only
 * that page, and Close hides the tutorial root.
 */
using UnityEngine;

public class NGUITutorial : MonoBehaviour {

    [SerializeField]
    GameObject Tuto;

    [SerializeField]
    GameObject[] BG;

    int BGCnt = 0;

    [SerializeField]
    GameObject RightBtn;

    [SerializeField]
    GameObject LeftBtn;

    public void ArrowBtnPush(string name){
        AudioController.Play("ボタン");
        if(name == "RightBtn"){
            BGCnt++;
            // The index wraps at both ends. With 3 pages, Right from index 2 goes to 0, and Left
            // from 0 goes to 2.
            if (BGCnt == BG.Length)
            {
                BGCnt = 0;
            }
        }
        if (name == "LeftBtn")
        {
            BGCnt--;
            if (BGCnt == -1)
            {
                BGCnt = BG.Length - 1;
            }
        }

        for (int i = 0; i < BG.Length; i++)
        {
            BG[i].SetActive(false);
        }
        BG[BGCnt].SetActive(true);
    }

    public void Close(){
        AudioController.Play("ボタン");
        Tuto.SetActive(false);
    }
}
