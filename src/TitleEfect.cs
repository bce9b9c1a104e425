/*
 * Scrolls three rows of film strips upward in an endless loop on the title screen. Start records
 * the positions of the two centre strips, and the two strips in every row reuse those x values.
 * Each Anime pass moves every row 320 units up over five seconds from the same start points, then
 * starts itself again, so the rows jump back at each new pass.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TitleEfect : MonoBehaviour {

    [SerializeField]
    GameObject[] FilmT;
    [SerializeField]
    GameObject[] FilmC;
    [SerializeField]
    GameObject[] FilmB;
    Vector3[] pos = new Vector3[2];

    int[] targetpos = new int[6] {-640, -320, 0, 320, 640, 960};
    int[] targetcnt = new int[6] { 3,4,1,2,5,0};
    // Use this for initialization
    public void Start()
    {
        pos[0] = FilmC[0].transform.localPosition;
        pos[1] = FilmC[1].transform.localPosition;

        StartCoroutine(Anime());
    }

    //5秒単位で渡す
    IEnumerator Anime()
    {
        // Each entry steps up by one and wraps from 6 to 0, so {3,4,1,2,5,0} becomes
        // {4,5,2,3,0,1}.
        for (int i = 0; i < targetcnt.Length; i++)
        {
            targetcnt[i]++;
            if( targetcnt[i] == targetcnt.Length)
            {
                targetcnt[i] = 0;
            }
        }

        float starttime = Time.timeSinceLevelLoad;
        float diff = Time.timeSinceLevelLoad - starttime;
        float interbal = 5;
        while (diff <= interbal)
        {
            diff = Time.timeSinceLevelLoad - starttime;
            // The top row goes from -640 to -320, the centre row from 0 to 320 and the bottom row
            // from 640 to 960. Lerp clamps the last frame's ratio to 1.
            float top = Mathf.Lerp(targetpos[0], targetpos[1], diff / interbal);
            float center = Mathf.Lerp(targetpos[2], targetpos[3], diff / interbal);
            float bottom = Mathf.Lerp(targetpos[4], targetpos[5], diff / interbal);

            FilmT[0].transform.localPosition = new Vector3(pos[0].x, top, 0);
            FilmT[1].transform.localPosition = new Vector3(pos[1].x, top, 0);
            FilmC[0].transform.localPosition = new Vector3(pos[0].x, center, 0);
            FilmC[1].transform.localPosition = new Vector3(pos[1].x, center, 0);
            FilmB[0].transform.localPosition = new Vector3(pos[0].x, bottom, 0);
            FilmB[1].transform.localPosition = new Vector3(pos[1].x, bottom, 0);
            yield return null;
        }
        StartCoroutine(Anime());
    }
}
