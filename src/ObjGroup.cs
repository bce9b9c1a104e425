/*
 * Collects GimmicEventBase components from direct children and grandchildren when the object wakes
 * and exposes them in a list that other code reads.
 */
using UnityEngine;
using System.Linq;
using System.Collections.Generic;

public class ObjGroup : MonoBehaviour
{
    private List<GimmicEventBase> gimmic_group = new List<GimmicEventBase>();
    public List<GimmicEventBase> eventlist
    {
        get { return gimmic_group; }
    }

    void Awake()
    {
        // Each child comes before its own children, and both levels are sorted by name. Children A
        // (with A1) and B give A, A1, B; Contains skips repeats.
        foreach (var p in transform.Cast<Transform>().OrderBy(t => t.name))
        {
            var c = p.GetComponent<GimmicEventBase>();
            if (c != null && !gimmic_group.Contains(c))
            {
                gimmic_group.Add(c);
            }

            foreach (var c2 in p.Cast<Transform>().OrderBy(t => t.name))
            {
                c = c2.GetComponent<GimmicEventBase>();
                if (c != null && !gimmic_group.Contains(c))
                {
                    gimmic_group.Add(c);
                }
            }
        }
    }
}
