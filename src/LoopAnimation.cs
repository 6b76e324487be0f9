/*
 * Starting at Start, replays the clip named by name on the legacy animation component every time
 * seconds.
 */
using UnityEngine;
using System.Collections;

public class LoopAnimation : MonoBehaviour {
	public string name;
	public float time = 10f;
	
	IEnumerator PlayC(){
		while(true){
			animation.Play(name);
			yield return new WaitForSeconds(time);
		}
	}
	
	void Start () {
		StartCoroutine(PlayC());
	}
}
