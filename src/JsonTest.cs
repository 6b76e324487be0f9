/*
 * At start, runs a Person through BinaryFormatter and back by way of a Base64 string, then to JSON
 * and back with JsonParser, and reads a JSON array from a Resources text asset with MiniJSON.
 */
using UnityEngine;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using System.Text;
using System.Collections.Generic;
using Jalrinor.Datas.Json;
using MiniJSON;

public class JsonTest : MonoBehaviour
{
    [System.Serializable]
    public class Person
    {
        public string Name { get; set; }
        public int Age { get; set; }
        public System.DateTime Birthday { get; set; }
    }

    [System.Serializable]
    public class Props
    {
		public string	UID;
		public string	ObjectType;
		public int	No;
		public string	PropType;
		public string	SubPropType;
		public string	PropID;
		public int	orderCol;
		public string	Name;
		public string	Description;
		public string	Icon;
		public float	Power;
		public float	Resistance;
		public float	Speed;
		public float	Stamina;
		public float	Health;
		public float	AttackCoef_Jab;
		public float	AttackCoef_Hook;
		public float	AttackCoef_Uppercut;
		public float	AttackCoef_PowerPunch;
		public float	HealthCoef;
		public float	PunchStaminaCoef;
		public float	StaminaCoef;
		public float	RageCoef;
		public int	Num;
		public string	Currency;
		public int	NumCurrency;
		public bool	Own;
    }

	// Use this for initialization
	void Start ()
    {
        var ben = new Person();
        ben.Name = "William Shakespeare";
        ben.Age = 51;
        ben.Birthday = new System.DateTime(1564, 4, 26);

        IFormatter bf = new BinaryFormatter();
        var ms = new MemoryStream();

        bf.Serialize(ms, ben);

        ms.Seek(0, SeekOrigin.Begin);

        var buf1 = ms.ToArray();

        // The serialized bytes become a Base64 string and then a new stream, and Deserialize reads
        // that stream from position zero.
        var str = System.Convert.ToBase64String(ms.ToArray());

        Stream ms2 = new MemoryStream(System.Convert.FromBase64String(str));
        ms2.Position = 0;

        var b = (Person)bf.Deserialize(ms2);

        ms2.Close();

        Dev.Log.D(b);


		string jsonStr = JsonParser.ObjectToJson(ben);

		Dev.Log.D(jsonStr);

		Dev.Log.D("json:\r\n\t    {\r\n\t        \"Name\"     : \"Thomas More\",\r\n\t        \"Age\"      : 57,\r\n\t        \"Birthday\" : \"02/07/1478 00:00:00\"\r\n\t    }");
	
		// The text parsed here is jsonStr, built from the first Person, not the literal logged
		// just above.
		var thomas = JsonParser.JsonToObject<Person>(jsonStr);

		Dev.Log.D("Thomas' age: " + thomas.Age);


		// Resources.Load returns null when no text asset named Jsons/Props sits under a Resources
		// folder, and o.text would then throw.
		TextAsset o = Resources.Load("Jsons/Props") as TextAsset;

		object data = Json.Deserialize(o.text);

		Dev.Log.D(data.GetType());

		// The cast needs the file's top level to be a JSON array, and its first element must be an
		// object with a Name key, or the lookup below throws.
		var octahedron = (List<object>)data;

		Dev.Log.D(((Dictionary<string, object>)octahedron[0])["Name"]);

	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}

    
}
