/*
 * Groups scene references and puzzle values for the near views in a serializable class so Unity's
 * inspector can assign them on any component that holds a LatterNear. Besides renderers, colliders
 * and objects, it carries four code puzzles, each as an input array beside an answer array of the
 * same length. The field initializers are only defaults, and values saved in the scene replace
 * them.
 */
using UnityEngine;

/// <summary>
/// Without this attribute, Unity would neither show nor save the fields of this plain class when it
/// is a field of a component.
/// </summary>
[System.Serializable]
public class LatterNear
{
    // Object
    [SerializeField] public SpriteRenderer[] SofaUp;
    [SerializeField] public GameObject[] TvBoardUp;
    [SerializeField] public SpriteRenderer[] RimokonUp;
    [SerializeField] public GameObject LivingBoxUp0;
    [SerializeField] public GameObject LivingBoxUp1;
    [SerializeField] public SpriteRenderer BoxDriver;
    [SerializeField] public SpriteRenderer[] BoxDriverHole;
    [SerializeField] public Collider2D LivingBoxBlockUp;
    [SerializeField] public Collider2D LivingBoxDriverUp;
    [SerializeField] public GameObject[] TelescopeUp;
    [SerializeField] public SpriteRenderer Hiyoko_L;
    [SerializeField] public Sprite Hiyoko_L_Sprite;
    [SerializeField] public SpriteRenderer Hiyoko_R;
    [SerializeField] public Sprite Hiyoko_R_Sprite;
    [SerializeField] public SpriteRenderer Hiyoko_Battery;
    [SerializeField] public GameObject Hiyoko_Fin;
    [SerializeField] public SpriteRenderer KitcthenTopDoorLeft;
    [SerializeField] public SpriteRenderer KitcthenTopDoorRight;
    [SerializeField] public GameObject[] KitcthenBottomUp;
    [SerializeField] public GameObject[] BlindUp;
    [SerializeField] public GameObject[] KitcthenShinkUp;
    [SerializeField] public SpriteRenderer ReizoukoTop;
    [SerializeField] public SpriteRenderer ReizoukoBottom;
    [SerializeField] public GameObject[] EntranceShlefOpen;
    [SerializeField] public Collider2D[] EscapeTenkeyBtn;
    [SerializeField] public SpriteRenderer EscapeTenkeyNG;
    /// <summary>
    /// Eight slots, matching the eight-entry answer array below; values edited in the inspector
    /// override these initial empty strings.
    /// </summary>
    [SerializeField] public string[] EscapeTenkeyInput = {"", "", "", "", "", "", "", ""};
    [SerializeField] public string[] EscapeTenkeyAnswer = {"T", "W", "I", "L", "I", "G", "H", "T"};
    /// <summary>
    /// Starts at 0; being serialized, any value stored with the scene replaces that start.
    /// </summary>
    [SerializeField] public int EscapeTenkeyCnt = 0;
    [SerializeField] public SpriteRenderer EntranceDoor;
    [SerializeField] public SpriteRenderer EntranceDoor1;
    [SerializeField] public Sprite[] EntranceDoorSpritre;
    [SerializeField] public GameObject[] ToiletUp;
    [SerializeField] public GameObject[] UnderDeskUp;
    [SerializeField] public Collider2D UnderDeskTenkey;
    [SerializeField] public SpriteRenderer[] HightBarKey;
    /// <summary>
    /// Three entries, the same count as HightBarKeyInput and HightBarKeyAnswer, so the three arrays
    /// line up index by index.
    /// </summary>
    [SerializeField] public float[] HightBarKeyPos = {-0.5f, -0.4f, 0.25f};
    /// <summary>
    /// new int[3] fills the array with zeros, so each slot starts at 0 until it is set.
    /// </summary>
    [SerializeField] public int[] HightBarKeyInput = new int[3];
    [SerializeField] public int[] HightBarKeyAnswer = {1, 0, 2};
    [SerializeField] public GameObject[] PillowUp;
    [SerializeField] public GameObject Clock;
    [SerializeField] public SpriteRenderer[] ClockUp;
    [SerializeField] public GameObject ClosetTopUp;
    [SerializeField] public GameObject[] ClosetBottomUp;
    [SerializeField] public Collider2D ClosetBottomTenkey2;
    [SerializeField] public Collider2D[] ClosetBottom_L_Btn;
    [SerializeField] public SpriteRenderer[] ClosetBottom_L_Num;
    [SerializeField] public Sprite[] ClosetBottom_L_TenkeySprite;
    /// <summary>
    /// Four zeroed slots, the same length as ClosetBottom_L_Answer.
    /// </summary>
    [SerializeField] public int[] ClosetBottom_L_Input = new int[4];
    [SerializeField] public int[] ClosetBottom_L_Answer = {5, 4, 5, 1};
    [SerializeField] public Collider2D ClosetTopTenkey;
    [SerializeField] public Collider2D[] ClosetTopBtn;
    [SerializeField] public SpriteRenderer[] ClosetTopNum;
    [SerializeField] public Sprite[] ClosetTopTenkeySprite;
    /// <summary>
    /// Four zeroed slots, the same length as ClosetTopAnswer.
    /// </summary>
    [SerializeField] public int[] ClosetTopInput = new int[4];
    [SerializeField] public int[] ClosetTopAnswer = {1, 0, 0, 1};
}
