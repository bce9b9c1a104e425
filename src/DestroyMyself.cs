using UnityEngine;

public class DestroyMyself : MonoBehaviour {
    public TitleEfect TE;
	// Use this for initialization
	void Start () {
        // The delay is 0.2 seconds, and the whole GameObject leaves the scene.
        Destroy(gameObject,0.2f);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
