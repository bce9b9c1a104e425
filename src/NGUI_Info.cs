/*
 * Shows or hides a menu together with a tagged blocking object, and on wake reads ad settings from
 * PlayerPrefs.
 */
using UnityEngine;

public class NGUI_Info : MonoBehaviour
{
	[SerializeField]
	GameObject Menu;

	GameObject MenuCollider;

	#region AndroidAd

	int interstitialmenurate;
	string interstitialmode_ = string.Empty;
	string adenable = string.Empty;
	#endregion

	void Awake()
	{		
		// FindGameObjectWithTag only finds active objects, so the blocker must start active in the
		// scene; it is hidden right after.
		MenuCollider = GameObject.FindGameObjectWithTag("MenuCollider");
		MenuCollider.SetActive(false);


		#region AndroidAd
		adenable = PlayerPrefs.GetString("adenable", "adon");
		// The saved values are used as they are, with defaults "adon" and 15 when unset.
		interstitialmenurate = PlayerPrefs.GetInt("interstitialmenurate", 15);

		string interstitialmode = PlayerPrefs.GetString("interstitialmode",string.Empty);
		// Only the second comma-separated field is kept, e.g. "a,b,c" gives "b"; without a comma
		// it stays empty.
		if(interstitialmode.IndexOf(",") >= 0){
			string[] interstitialmode_split = interstitialmode.Split(new char[]{','});
			interstitialmode_ = interstitialmode_split[1];
		}
		#endregion
	}
	
	public void MenuDisp()
	{
		Menu.SetActive(true);
		MenuCollider.SetActive(true);
	}

	public void MenuUnDisp()
	{
		Menu.SetActive(false);
		MenuCollider.SetActive(false);
	}
}
