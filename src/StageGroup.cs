/*
 * Gathers ObjGroup components from children and grandchildren in name order when the object wakes.
 * GetGimmicEvent then searches their event lists for a gimmick by object name.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class StageGroup : MonoBehaviour
{
    private List<ObjGroup> obj_group = new List<ObjGroup>();

    public List<ObjGroup> eventlist
    {
        get { return obj_group; }
    }

    private Dictionary<string, GimmicEventBase> _eventlist = new Dictionary<string, GimmicEventBase>();
    public Dictionary<string, GimmicEventBase> EventList
    {
        get { return _eventlist; }
    }

    void Awake()
    {
        // Each child is listed before its own children, and both levels are sorted by name;
        // Contains drops a component seen twice.
        foreach (var p in transform.Cast<Transform>().OrderBy(t => t.name))
        {
            var c = p.GetComponent<ObjGroup>();
            if (c != null && !obj_group.Contains(c))
            {
                obj_group.Add(c);
            }

            foreach (var c2 in p.Cast<Transform>().OrderBy(t => t.name))
            {
                c = c2.GetComponent<ObjGroup>();
                if (c != null && !obj_group.Contains(c))
                {
                    obj_group.Add(c);
                }
            }
        }
    }

    /// <summary>
    /// Searches groups in list order, then each group's events, and returns the first object-name
    /// match. A duplicate name in a later group is never returned, and null comes back when nothing
    /// matches. The lists are filled in Awake, so call this after wake.
    /// </summary>
    public GimmicEventBase GetGimmicEvent(string name)
    {
        for (int i = 0; i < obj_group.Count; ++i)
        {
            for (int j = 0; j < obj_group[i].eventlist.Count; j++)
            {
                if (obj_group[i].eventlist[j].name == name)
                {
                    return obj_group[i].eventlist[j];
                }
            }
        }
        return null;
    }

    /// <summary>
    /// The dictionary indexer throws KeyNotFoundException for a name that is not in EventList,
    /// unlike GetGimmicEvent, which returns null.
    /// </summary>
    public GimmicEventBase _GetGimmicEvent(string name)
    {
        return _eventlist[name];
    }
}
