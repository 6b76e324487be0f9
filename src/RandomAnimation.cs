/*
 * Plays the clips listed in randomAnims one after another in random order. Start sets each listed
 * clip to loop, then a coroutine cross-fades to a random pick through sa and waits for that clip's
 * length before picking again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RandomAnimation : MonoBehaviour
{
	public List<string> randomAnims;

	public SoldierAnimation sa;
	
	IEnumerator Random()
	{
		do {

			// The float range ends just under Count and the cast truncates, so the index runs from
			// 0 to Count-1; with three clips a value of up to 2.9 gives index 2.
			string anim = randomAnims[(int)UnityEngine.Random.Range(0,randomAnims.Count-0.1f)];
			sa.CrossFade(anim);
			yield return new WaitForSeconds(animation[anim].length);
		}
		while(gameObject != null);
	}

	void Start () {

		Animation anim = animation;


		for (int i = 0; i < randomAnims.Count; i++) {

			anim[randomAnims[i]].wrapMode = WrapMode.Loop;
		}
		StartCoroutine(Random());
	}
	
}
