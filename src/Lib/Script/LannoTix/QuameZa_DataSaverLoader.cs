/*
 * Spawns the data saver prefab at Awake unless an object tagged DataSaver already exists, so a
 * scene visited again does not add a second saver.
 */
using UnityEngine;

public class QuameZa_DataSaverLoader : MonoBehaviour
{
    public GameObject dataSaverPrefeb;

    //////////////////////////////////////////////////////////////////////////////////////////

    void Awake()
    {
        if (GameObject.FindGameObjectWithTag("DataSaver") == null)
        {
            Instantiate(dataSaverPrefeb);
        }
    }
}
