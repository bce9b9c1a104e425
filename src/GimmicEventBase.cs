/*
 * Responds to a press on this object. ButtonDown plays an optional ButtonTweenScale and runs
 * DownEvent. When UpObj is set, it then hides every child tracked by the tagged GimmicGroup, shows
 * UpObj, and passes UpObj's name to GM_Base. ButtonUp only runs UpEvent.
 */
using UnityEngine;
using System;

public class GimmicEventBase : MonoBehaviour
{
    [SerializeField]
    GameObject UpObj;
    public Action DownEvent { get; set; }
    public Action UpEvent { get; set; }
    GimmicGroup gimmic;

    protected virtual void Awake(){
        gimmic = GameObject.FindGameObjectWithTag("GimmicGroup").GetComponent<GimmicGroup>();
    }

    protected virtual void Start ()
    {
    }

	public virtual void ButtonDown(){
        ButtonTweenScale tween_scale = this.gameObject.GetComponent<ButtonTweenScale>();
        if (tween_scale != null)
            tween_scale.StarUp();

        if (DownEvent != null)
        {
            DownEvent();
            // UpObj opens only when a DownEvent handler is assigned. Without a handler, a press
            // does nothing beyond the tween.
            if (UpObj != null)
            {
                gimmic.GimmicUnDisp();
                UpObj.SetActive(true);
                Singleton<NGUIManager>.Instance.GimmicDisp();
                Singleton<GM_Base>.Instance.GimmicDisp(UpObj.name);
            }
        }
    }
    public virtual void ButtonUp(){
        if (UpEvent != null)
        {
            UpEvent();
        }
    }
}
