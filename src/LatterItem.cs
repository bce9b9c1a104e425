using UnityEngine;

/// <summary>
/// Serializable lets Unity show these references in the inspector and keep them with the scene data
/// that holds a LatterItem.
/// </summary>
[System.Serializable]
public class LatterItem
{
    [SerializeField] public SpriteRenderer ItemHiyoko0;
    [SerializeField] public SpriteRenderer ItemHiyoko1;
    /// <summary>
    /// itemHiyoko1 is a Sprite, and it differs from the SpriteRenderer ItemHiyoko1 only in case.
    /// The two are separate serialized fields.
    /// </summary>
    [SerializeField] public Sprite itemHiyoko1;
    [SerializeField] public SpriteRenderer ItemBattery;
    [SerializeField] public SpriteRenderer ItemDriver;
    [SerializeField] public SpriteRenderer ItemLens;
}
