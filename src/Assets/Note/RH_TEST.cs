/*
 * Round-trips a small struct through PlayerPrefs. Start packs its three fields with a
 * BinaryWriter, stores the bytes as a Base64 string under the key "test" and logs that string. On
 * the first Update, code() reads the same key back with a BinaryReader into a second instance and
 * logs its fields. The read order must match the write order: int, length-prefixed string, float.
 */
using UnityEngine;
using System;
using System.IO;

public class RH_TEST : MonoBehaviour {

	bool notDis = false;

	[Serializable]
	public struct test{
		public int testInt;
		public string testString;
		public float testFloat;
	}

	test doesItPossible = new test();


	test yeah = new test();

	// Use this for initialization
	void Start () 
	{
		doesItPossible.testInt = 8907;
		doesItPossible.testString = "itit";
		doesItPossible.testFloat = 0.4f;

      MemoryStream ms = new MemoryStream();
      BinaryWriter writer = new BinaryWriter(ms);
      writer.Write(doesItPossible.testInt);
      writer.Write(doesItPossible.testString);
      writer.Write(doesItPossible.testFloat);
      writer.Flush();

      PlayerPrefs.SetString("test", Convert.ToBase64String(ms.ToArray()));

      Debug.Log(Convert.ToBase64String(ms.ToArray()));
	}
	
	// Update is called once per frame
	void Update () 
	{
		// notDis makes code() run only once, on the first frame after Start has stored the data.
		if (!notDis)
		{
            code();
            notDis = true;
		}
	}

	void code()
	{
		string serializedata = PlayerPrefs.GetString("test");

      MemoryStream yourms = new MemoryStream(Convert.FromBase64String(serializedata));
      BinaryReader reader = new BinaryReader(yourms);

      yeah.testInt = reader.ReadInt32();
      yeah.testString = reader.ReadString();
      yeah.testFloat = reader.ReadSingle();

      Debug.Log(yeah.testInt.ToString() + " " + yeah.testFloat.ToString() + " " + yeah.testString);

    }

}
