/*
 * Turns left-mouse input into presses on scene objects. Once InitEnd has run, each frame maps the
 * pointer into world space with the View Camera. If a 2D collider is under it, a downward ray on
 * taplayers picks the target, whose GimmicEventBase receives ButtonDown.
 */
using UnityEngine;

/// <summary>
/// タッチの入力制御クラス
/// </summary>
public class InputEventTrigger : MonoBehaviour
{
    //どこのタップが反応するかの制御用
	public LayerMask taplayers;

    //カメラを持ってくるため
	Camera viewcamera;

    /// <summary>
    /// Stays false until NGUI_Cutin calls InitEnd at the end of its cut-in, so taps are ignored
    /// while it plays.
    /// </summary>
    bool init;

    [SerializeField]
	GameObject tapprefab;

	void Awake ()
	{
        viewcamera = GameObject.Find("View Camera").GetComponent<Camera>();
	}

    public void InitEnd()
    {
        init = true;
    }

	// Update is called once per frame
	void Update ()
	{
        if(init){
            UpdateButton();
        }
	}

    //特殊エフェクト追加
    public void TapEffect()
    {
        // Loads the TouchBase prefab from Resources on each call and places the instance at the
        // pointer's world position.
        Vector3 pos = viewcamera.ScreenToWorldPoint(Input.mousePosition);

        GameObject effect = (GameObject)Instantiate(Resources.Load("TouchBase"), Vector3.zero, Quaternion.identity);
        effect.transform.position = pos;
    }

    void UpdateButton(){
	MouseTap ();
    }

    void MouseTap()
    {
        Vector3 touch = viewcamera.ScreenToWorldPoint(Input.mousePosition);
        // OverlapPoint tests every layer, so here it only gates the raycast. The object acted on
        // is the first taplayers collider the ray finds below the point, which may not be the
        // overlapped one.
        Collider2D hit = Physics2D.OverlapPoint(touch);


        if(hit != null) {
        RaycastHit2D raycasthit = Physics2D.Raycast(touch, -Vector2.up, Mathf.Infinity, taplayers);

        if(raycasthit)
        {
                // GetMouseButton is also true on the press frame, so the down check must come
                // first.
                if(Input.GetMouseButtonDown(0))
                {
                    ButtonDown(raycasthit.transform);
                }
                else if(Input.GetMouseButton(0))
                {
                    ButtonMove(raycasthit.transform);
                }
                else if(Input.GetMouseButtonUp(0))
                {
                    ButtonUp(raycasthit.transform);
                }

            }
        }
    }

    void DeviceTap(){
        // Runs the same test as MouseTap for each touch, using touch phases; Stationary and
        // Canceled touches reach no handler.
        int tap_cnt = Input.touches.Length;
        if (Input.touches.Length == 0)
        {
        }
        else
        {
            for (int i = 0; i < tap_cnt; i++)
            {
                Touch touch = Input.GetTouch(i);
                Vector3 touchposition = viewcamera.ScreenToWorldPoint(touch.position);

                Collider2D hit = Physics2D.OverlapPoint(touchposition);

                if (hit != null)
                {
                    RaycastHit2D raycasthit = Physics2D.Raycast(touchposition, -Vector2.up, Mathf.Infinity, taplayers);

                    if (raycasthit)
                    {
                        if (touch.phase == TouchPhase.Began)
                        {
                            ButtonDown(raycasthit.transform);
                        }
                        else if (touch.phase == TouchPhase.Moved)
                        {
                            ButtonMove(raycasthit.transform);
                        }
                        else if (touch.phase == TouchPhase.Ended)
                        {
                            ButtonUp(raycasthit.transform);
                        }

                    }
                }
            }
        }
    }

	void ButtonDown(Transform other){
		// Objects without a GimmicEventBase are ignored.
		if(other.gameObject.GetComponent<GimmicEventBase>()){
			GimmicEventBase eventobj = other.gameObject.GetComponent<GimmicEventBase>();
			eventobj.ButtonDown();
		}

	}
	void ButtonUp(Transform other){

	}
	void ButtonMove(Transform other){

	}
}
