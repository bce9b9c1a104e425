/*
 * Plays a short press pulse on a button by scaling it from its resting scale up to the pressed
 * scale and back. Init records the resting scale once, from Awake or from the first StarUp,
 * whichever runs first. tweenstart makes StarUp ignore calls while a pulse is still running.
 */
using UnityEngine;
using System.Collections;

public class ButtonTweenScale : BaseObject {
    private Vector2 initscale;
    [SerializeField]
    private Vector2 pressed = Vector2.one * 1.03f;
    [SerializeField]
    private float interval = 0.1f;

    private bool isinit = false;

    private bool tweenstart = false;

    protected override void Awake()
    {
        Init();
    }

    void Init()
    {
        if (isinit)
        {
            return;
        }
        base.Awake();
        initscale = LocalScale;
        isinit = true;
    }

    public void StarUp()
    {
        if(tweenstart)
        {
            return;
        }
        Init();
        tweenstart = true;
        StartCoroutine(ITween());
    }

    IEnumerator ITween()
    {
        float starttime = Time.timeSinceLevelLoad;
        float diff = Time.timeSinceLevelLoad - starttime;
        float half = interval / 2;
        // Each half takes interval / 2, which is 0.05 s by default. diff / half can pass 1 on the
        // last frame, and Vector2.Lerp clamps it, so each half ends exactly on its target scale.
        while (diff <= half)
        {
            diff = Time.timeSinceLevelLoad - starttime;
            var scale = Vector2.Lerp(initscale, pressed, diff / half);
            LocalScale = scale;
            yield return null;
        }

        starttime = Time.timeSinceLevelLoad;
        diff = Time.timeSinceLevelLoad - starttime;
        while (diff <= half)
        {
            diff = Time.timeSinceLevelLoad - starttime;
            var scale = Vector2.Lerp(pressed, initscale, diff / half);
            LocalScale = scale;
            yield return null;
        }

        tweenstart = false;
    }
}
