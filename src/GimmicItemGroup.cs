/*
 * Uses the same child scheme as GimmicGroup, but for item boxes. Start hides every child.
 * GimmicItemDisp shows the first child with the given name. GimmicItemUnDisp hides whatever is
 * visible and reports each hidden name to NGUIManager. Awake and GetGimmicEvent collect and search
 * ObjGroup components exactly as GimmicGroup does.
 */
using UnityEngine;
using System.Linq;
using System.Collections.Generic;

public class GimmicItemGroup : MonoBehaviour
{
    
    GameObject GameManager;

    string GimmicUpName = string.Empty;
    string StageName = string.Empty;

    public GameObject[] GimmicObj;

    List<ObjGroup> obj_group = new List<ObjGroup>();

    public void GimmicItemDisp(string ItemBoxName)
    {
        // Hiding first keeps at most one box visible. Each hidden box is reported before the new
        // one is shown.
        GimmicItemUnDisp();
        for (int i = 0; i < GimmicObj.Length; i++)
        {
            if (!GimmicObj[i].activeSelf && ItemBoxName == GimmicObj[i].name)
            {
                GimmicObj[i].SetActive(true);
                break;
            }
        }
    }

    public void GimmicItemUnDisp()
    {
        for (int i = 0; i < GimmicObj.Length; i++)
        {
            if (GimmicObj[i].activeSelf)
            {
                GimmicObj[i].SetActive(false);
                Singleton<NGUIManager>.Instance.GimmicItemName(GimmicObj[i].name);
            }
        }
    }

    public List<ObjGroup> eventlist
    {
        get { return obj_group; }
    }

    void Awake()
    {
        var transformsDFO = transform.Cast<Transform>().OrderBy(t => t.name);
        foreach (Transform child in transformsDFO)
        {
            ObjGroup temp = child.GetComponent<ObjGroup>();
            if (temp != null && !obj_group.Contains(temp))
                obj_group.Add(temp);

            var list = child.Cast<Transform>().OrderBy(t => t.name);
            foreach (Transform t in list)
            {
                temp = t.GetComponent<ObjGroup>();
                if (temp != null && !obj_group.Contains(temp))
                    obj_group.Add(temp);
            }
        }
    }

    void Start()
    {
        // Overwrites any Inspector-assigned GimmicObj with the current children and hides them
        // all.
        GimmicObj = new GameObject[this.transform.childCount];
        for (int i = 0; i < GimmicObj.Length; i++)
        {
            GimmicObj[i] = this.transform.GetChild(i).gameObject;
            GimmicObj[i].SetActive(false);
        }
    }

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
