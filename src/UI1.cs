using UnityEngine;

/// <summary>
/// UI1 holds the toolbar references. Unity serializes them so they can be assigned in the
/// inspector.
/// </summary>
[System.Serializable]
public class UI1
{
    /// <summary>
    /// Toolbar_T stays null until it is assigned in the inspector.
    /// </summary>
    [SerializeField] public GameObject Toolbar_T;
}
