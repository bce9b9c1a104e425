/*
 * Manages the direct children of this object as views that are switched on and off by name. Start
 * fills GimmicObj with every child and hides them. Awake separately gathers ObjGroup components
 * from children and grandchildren for GetGimmicEvent lookups. RedisplayCheck maps the currently
 * shown child's name to the name of the view it belongs under. Redisplay then shows that view and
 * records its name in GM_Base's setting.
 */
using UnityEngine;
using System.Linq;
using System.Collections.Generic;
using System;

public class GimmicGroup : MonoBehaviour
{
    string StageName = string.Empty;

    public GameObject[] GimmicObj;
    public string GimmicUpName = string.Empty;

    List<ObjGroup> obj_group = new List<ObjGroup>();

    /// <summary>
    /// If several children are active, the last one in child order wins. If none is active,
    /// GimmicUpName keeps its previous value and that old name is mapped instead. For example, an
    /// active TvBoardTenkey1Up becomes TvBoardUp and the method returns true. A name with no entry
    /// returns false and is left unchanged.
    /// </summary>
    public bool RedisplayCheck(){
        for (int i = 0; i < GimmicObj.Length; i++)
        {
            if (GimmicObj[i].activeSelf)
                GimmicUpName = GimmicObj[i].name;
        }
        
        // TV 카테고리
        if (GimmicUpName == "TvBoardTenkey1Up" || GimmicUpName == "TvBoardTenkey3Up"){
            GimmicUpName = "TvBoardUp";
            return true;
        }
        // 居間 카테고리
        if (GimmicUpName == "LivingBoxBlockUp" || GimmicUpName == "LivingBoxDriverUp"){
            GimmicUpName = "LivingBoxUp";
            return true;
        }
        // BG3Right
        if(GimmicUpName == "ReizoukoUp" || GimmicUpName == "KitichenTopUp" || GimmicUpName == "KitichenBottomUp"){
            GimmicUpName = "BG3RightUp";
            return true;
        }
        // Each call returns at the first match, so it moves up only one level. For example,
        // ReizoukoTenkeyUp becomes ReizoukolockUp, and only a second call would turn that into
        // ReizoukoUp.
        if(GimmicUpName == "K_BottomTenkeyUp"){
            GimmicUpName = "KitichenBottomUp";
            return true;
        }
        if(GimmicUpName == "ReizoukolockUp"){
            GimmicUpName = "ReizoukoUp";
            return true;
        }
        if(GimmicUpName == "ReizoukoTenkeyUp"){
            GimmicUpName = "ReizoukolockUp";
            return true;
        }
        // 電話
        if(GimmicUpName == "ConsentHintUp" || GimmicUpName == "ConsentSumahoUp"){
            GimmicUpName = "ConsentUp";
            return true;
        }
        // Bath
        if(GimmicUpName == "BathFaucetUp"){
            GimmicUpName = "BathUp";
            return true;
        }
        // wash
        if(GimmicUpName == "WashMirrorUp"){
            GimmicUpName = "WashUp";
            return true;
        }
        // Bed
        if(GimmicUpName == "ClockUp"){
            GimmicUpName = "BedUp";
            return true;
        }
        // Under 아래 카테고리
        if(GimmicUpName == "UnderPictureUp" || GimmicUpName == "UnderPCUp"){
            GimmicUpName = "UnderDeskUp";
            return true;
        }
        // shelf
        if(GimmicUpName == "BG9ShelfBookUp"){
            GimmicUpName = "BG9ShelfUp";
            return true;
        }
        // BG3Sink
        if(GimmicUpName == "BG3SinkTenkeyUp0" || GimmicUpName == "BG3SinkTenkeyUp1"){
            GimmicUpName = "BG3SinkUp";
            return true;
        }
        //중간유품
        if(GimmicUpName == "BG9ClosetTopUp" || GimmicUpName == "BG9ClosetBottomUp"){
            GimmicUpName = "BG9ClosetUp";
            return true;
        }
        if(GimmicUpName == "BG9ClosetBottomTenkeyUp2" || GimmicUpName == "BG9ClosetBottomTenkeyUp3"){
            GimmicUpName = "BG9ClosetBottomUp";
            return true;
        }
        if(GimmicUpName == "UnderDeskTenkeyUp"){
            GimmicUpName = "UnderDeskDrawerUp";
            return true;
        }
        if(GimmicUpName == "UnderKeyBoardUp"){
            GimmicUpName = "UnderPCUp";
            return true;
        }
        if(GimmicUpName == "BG9ClosetTopUpTenkeyUp"){
            GimmicUpName = "BG9ClosetTopUp";
            return true;
        }
        if(GimmicUpName == "TelescopeViewUp"){
            GimmicUpName = "TelescopeUp";
            return true;
        }

        return false;
    }

    /// <summary>
    /// Expects GimmicUpName to have been set by RedisplayCheck. Clearing it right after the match
    /// stops any later child with the same name from also being shown. If nothing matches, no child
    /// is shown, but NGUIManager.GimmicDisp still runs.
    /// </summary>
    public void Redisplay(){
        for (int i = 0; i < GimmicObj.Length; i++)
        {
            if (GimmicObj[i].name == GimmicUpName)
            {
                GimmicObj[i].SetActive(true);
                Singleton<GM_Base>.Instance.setting.GimmicName = GimmicUpName;
                GimmicUpName = string.Empty;
            }
        }
        Singleton<NGUIManager>.Instance.GimmicDisp();
    }

    /// <summary>
    /// Only the first child with the given name is activated, and other visible children stay on.
    /// GimmicEventBase hides them first through GimmicUnDisp.
    /// </summary>
    public void GimmicDisp(string Name){
        for (int i = 0; i < GimmicObj.Length; i++)
        {
            if (GimmicObj[i].name == Name)
            {
                GimmicObj[i].SetActive(true);
                break;
            }
        }
    }

    public void GimmicUnDisp(){
        for (int i = 0; i < GimmicObj.Length; i++)
        {
            if (GimmicObj[i].activeSelf)
                GimmicObj[i].SetActive(false);
        }
    }

    public List<ObjGroup> eventlist {
        get { return obj_group; }
    }

    void Awake()
    {
        // Sorting by name makes obj_group order, and so the first match in GetGimmicEvent,
        // independent of hierarchy order. Only two levels are scanned, and the Contains check
        // skips an ObjGroup that is seen twice.
        var transformsDFO = transform.Cast<Transform>().OrderBy(t => t.name);
        foreach (Transform child in transformsDFO)
        {
            ObjGroup temp = child.GetComponent<ObjGroup>();
            if (temp != null && !obj_group.Contains(temp))
                obj_group.Add(temp);

            IEnumerable<Transform> list = child.Cast<Transform>().OrderBy(t => t.name);
            foreach (Transform t in list)
            {
                temp = t.GetComponent<ObjGroup>();
                if (temp != null && !obj_group.Contains(temp))
                    obj_group.Add(temp);
            }
        }
    }

    void Start(){
        // Replaces any GimmicObj array assigned in the Inspector with the current children in
        // hierarchy order, all hidden.
        GimmicObj = new GameObject[this.transform.childCount];
        for (int i = 0; i < GimmicObj.Length; i++)
        {
            GimmicObj[i] = this.transform.GetChild(i).gameObject;
            GimmicObj[i].SetActive(false);
        }
        // Drops the first two characters of the scene name, so st3 gives 3. A name shorter than
        // two characters makes Substring throw.
        StageName = Application.loadedLevelName.Substring(2);
    }

    /// <summary>
    /// Walks each ObjGroup's eventlist in obj_group order and returns the first entry whose
    /// GameObject name matches, or null.
    /// </summary>
    public GimmicEventBase GetGimmicEvent(string name)
    {
        for (int i = 0; i < obj_group.Count; i++)
        {
            for (int k = 0; k < obj_group[i].eventlist.Count; k++)
            {
                if (obj_group[i].eventlist[k].name == name)
                    return obj_group[i].eventlist[k];
            }
        }
        return null;
    }
}
