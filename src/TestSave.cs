/*
 * Holds a serializable sample struct that can be edited in the Inspector, and on start builds and
 * logs an XML file path under the application's data folder.
 */
using UnityEngine;
using System.Collections.Generic;

public class TestSave : MonoBehaviour
{
    [System.Serializable]
    public struct TestData
    {
        public string playerName;
        public Vector3 playerPos;
        public Vector3[] shotPos;
        public List<Vector3> enemyPos;
    }

    public TestData testData;

    string serializeDataPath;

    void Start()
    {
        // The path is only stored and logged here; nothing reads or writes the file.
        serializeDataPath = Application.dataPath + "/SerializeData.xml";
        Debug.Log(serializeDataPath);
    }

    void Update()
    {
    }
}
