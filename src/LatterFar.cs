using UnityEngine;

/// <summary>
/// LatterFar holds the room-view references. Unity fills them from the inspector through serialization.
/// </summary>
[System.Serializable]
public class LatterFar
{
    [SerializeField] public SpriteRenderer HiyokoObj;
    /// <summary>
    /// HiyokoObjSprite is an array of sprites for HiyokoObj, so any index used with it must stay
    /// below its length.
    /// </summary>
    [SerializeField] public Sprite[] HiyokoObjSprite;
    [SerializeField] public SpriteRenderer BG0bg;
    [SerializeField] public Sprite BG0bgSprite;
    [SerializeField] public GameObject BG8Bed;

}
