using UnityEngine; 
using System.Collections; 
using Jalrinor.Cs;

public class LoadingFirst : MonoBehaviour {
    public GameObject UC_OBJ;
	// Use this for initialization 
	void Start () {
        StartCoroutine(LoadingMenu());
	}
    /// <summary>
    /// Waits one second, then loads the scene at build index 1.
    /// </summary>
    IEnumerator LoadingMenu()  { 
	    yield return new WaitForSeconds(1); 
	    Application.LoadLevel (1);
    }
	
	// Update is called once per frame
	void Update () {	
	}
}
