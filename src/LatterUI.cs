using UnityEngine;

/// <summary>
/// LatterUI holds the toolbar references. Unity serializes them so they can be assigned in the
/// inspector.
/// </summary>
[System.Serializable]
public class LatterUI
{
    /// <summary>
    /// Toolbar_T stays null until it is assigned in the inspector.
    /// </summary>
    [SerializeField] public GameObject Toolbar_T;
}
