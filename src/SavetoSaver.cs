using UnityEngine;
using ActTransmission;

public class SavetoSaver : MonoBehaviour {

    string StageName;

    void Start()
    {
        // Assumes the scene name has at least four characters and sends whatever follows them.
        StageName = Application.loadedLevelName.Substring(4);
    }

    /// <summary>
    /// Sends a cleared-stage log entry for this scene to the server.
    /// </summary>
    public void StageSave()
    {
		PostData LogToServer = new PostData("clearstage",StageName);
		
		StartCoroutine(ActTransmission.DataTransmission.LogToServer(false,new PostData[]{LogToServer}));
    }
}
