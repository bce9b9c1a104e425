using UnityEngine;
using ActTransmission;

public class SavetoSaver : MonoBehaviour {

    string StageName;

    void Start()
    {
        // "st" + number scenes send their number; GameFirst and GameLatter send what follows "Game".
        StageName = Application.loadedLevelName.Substring(Application.loadedLevelName.Substring(0, 2) == "st" ? 2 : 4);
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
