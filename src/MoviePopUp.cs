/*
 * Runs a card-and-picture gallery popup whose unlock state is kept in PlayerPrefs. Start restores
 * the unlocked cards, where key CardN holds N once that card is unlocked, and then hides its own
 * object. While the object is active, Update raycasts touches through PictureCamera and opens
 * pictures by object name. CardGetAction unlocks the next card and opens the highest unlocked
 * picture. The PictureUp and PopUp methods show and hide the overlays and toggle colliders.
 */
using UnityEngine;

public class MoviePopUp : MonoBehaviour
{

	public	GameObject		MoviePopUpObj ;
	public	GameObject		MovieAllCollider ;
	public	tk2dSprite[]	CardSprite	;
	/// <summary>
	/// Cached from PlayerPrefs in Start; CardGetAction checks this cached value before it reloads
	/// it.
	/// </summary>
	int CardGetCnt ;
	public	GameObject		PictureUpObj	;
	public	GameObject[]	PictureObj		;
	public	GameObject		PicturePopUpObj ;
	public	tk2dSprite		MovieBtn		;
	public Camera PictureCamera ;
	public Camera PicturePopUpCamera ;


	void Start () {
		CardGetCnt = PlayerPrefs.GetInt("CardGetCnt") ;

		// Missing keys read as 0, so a card stays locked, with its collider left as it was, until
		// its key equals its own number.
		if (PlayerPrefs.GetInt("Card1") == 1)
		{
			CardSprite[0].GetComponent<Collider>().enabled = true ;
			CardSprite[0].SetSprite("movie_card_1") ;
		}

		if (PlayerPrefs.GetInt("Card2") == 2)
		{
			CardSprite[1].GetComponent<Collider>().enabled = true ;
			CardSprite[1].SetSprite("movie_card_2") ;
		}

		if (PlayerPrefs.GetInt("Card3") == 3)
		{
			CardSprite[2].GetComponent<Collider>().enabled = true ;
			CardSprite[2].SetSprite("movie_card_3") ;
		}


		// Runs after the setup above; Update does not run while the object is inactive.
		this.gameObject.SetActive(false) ;
	}

	void Update () {
		if (Input.touchCount > 0) {

			if(Input.GetTouch(0).phase == TouchPhase.Ended) {

				Ray ray = PictureCamera.ScreenPointToRay(Input.GetTouch(0).position) ;
				RaycastHit hit;
				
				// This is the 3D Physics.Raycast, so the pictures need 3D Collider components, not
				// 2D ones.
				if (Physics.Raycast(ray, out hit))
				{
					if (hit.transform.name == "picture_1")
					{
						PictureUp1On() ;
					}

					if (hit.transform.name == "picture_2")
					{
						PictureUp2On() ;
					}

					if (hit.transform.name == "picture_3")
					{
						PictureUp3On() ;
					}

				}
			}
		}

	}

	public void MoviePopUpOn ()
	{
		MoviePopUpObj.SetActive(true) ;
	}

	public void MoviePopUpOff ()
	{
		MoviePopUpObj.SetActive(false) ;
	}
					
	public void PicturePopUpOn ()
	{
		PicturePopUpObj.SetActive(true) ;
		// MovieAllCollider stays enabled until PictureUpOff runs.
		MovieAllCollider.GetComponent<Collider>().enabled = true ;
	}

	public void PicturePopUpOff ()
	{
		PicturePopUpObj.SetActive(false) ;

		// Re-enables the colliders that the PictureUp methods turned off, so each picture can be
		// tapped again.
		for(int i = 0; i < PictureObj.Length; i++)
		{
			PictureObj[i].GetComponent<Collider>().enabled = true ;
		}
	}

	public void PictureUpOff ()
	{
		PictureUpObj.SetActive(false) ;
		MovieAllCollider.GetComponent<Collider>().enabled = false ;

		for(int i = 0; i < PictureObj.Length; i++)
		{
			PictureObj[i].SetActive(false) ;
		}
	}

	public void PictureUp1On ()
	{
		PictureUpObj.SetActive(true) ;
		PictureObj[0].SetActive(true) ;
		PictureObj[0].GetComponent<Collider>().enabled = false ;

		PicturePopUpObj.SetActive(true) ;
	}

	public void PictureUp2On ()
	{
		PictureUpObj.SetActive(true) ;
		PictureObj[1].SetActive(true) ;
		PictureObj[1].GetComponent<Collider>().enabled = false ;

		PicturePopUpObj.SetActive(true) ;
	}

	public void PictureUp3On ()
	{
		PictureUpObj.SetActive(true) ;
		PictureObj[2].SetActive(true) ;
		PictureObj[2].GetComponent<Collider>().enabled = false ;

		PicturePopUpObj.SetActive(true) ;
	}

	public void CardGetAction ()
	{
		// Example: a stored count of 2 becomes 3 and Card3 is set to 3. Once the cached count
		// passes 4, no more keys are written.
		if (CardGetCnt <= 4)
		{
			CardGetCnt = PlayerPrefs.GetInt("CardGetCnt") ;
			CardGetCnt++ ;
			PlayerPrefs.SetInt("CardGetCnt", CardGetCnt) ;
			PlayerPrefs.SetInt("Card"+CardGetCnt, CardGetCnt) ;
		}

		// Checks from the highest card down, so only the newest unlocked picture opens. Unlike
		// PictureUp1On, this leaves that picture's collider enabled.
		if (PlayerPrefs.GetInt("Card3") == 3)
		{
			CardSprite[2].GetComponent<Collider>().enabled = true ;
			CardSprite[2].SetSprite("movie_card_3") ;

			PictureUpObj.SetActive(true) ;
			PictureObj[2].SetActive(true) ;
			PicturePopUpObj.SetActive(true) ;
		}

		else if (PlayerPrefs.GetInt("Card2") == 2)
		{
			CardSprite[1].GetComponent<Collider>().enabled = true ;
			CardSprite[1].SetSprite("movie_card_2") ;

			PictureUpObj.SetActive(true) ;
			PictureObj[1].SetActive(true) ;
			PicturePopUpObj.SetActive(true) ;
		}

		else if (PlayerPrefs.GetInt("Card1") == 1)
		{
			CardSprite[0].GetComponent<Collider>().enabled = true ;
			CardSprite[0].SetSprite("movie_card_1") ;

			PictureUpObj.SetActive(true) ;
			PictureObj[0].SetActive(true) ;
			PicturePopUpObj.SetActive(true) ;
		}
	}


}
