/*
 * Shows a random loading tip on a label and swaps it every 5 to 10 seconds. Awake replaces the
 * inspector tips with the keys LoadingTips1 to LoadingTips9. The coroutine looks each key up
 * through Localization.
 */
using UnityEngine;
using System.Collections;

public class LoadingTips : MonoBehaviour {
	public UILabel tipsLabel; //NGUI Label
    public string[] tips = {
		"Increase HP and energy limit by level up.",
		"Upgrade weapons and purchase supplies before missions.",
		"Open crate can gain random gun fragments and weapon upgrade fragments.",
		"The bomber can effectively against a wide range of the enemy.",
		"Random effects can be obtained from random boosters.",
		"Package of weapons and supplies are sold in the shop.",
		"Use cards to exchange free supplies and lottery spins.",
		"Upgrade weapons to increase weapon power and supplies damage.",
		"You have one free lottery chance every 12 hours.",
		"Use shield to reduce grenade and rpg damage in the gatlin mode."
	};

	// Use this for initialization
	void Awake () {
		tips = new string[]{
		"LoadingTips1",
		"LoadingTips2",
		"LoadingTips3",
		"LoadingTips4",
		"LoadingTips5",
		"LoadingTips6",
		"LoadingTips7",
		"LoadingTips8",
		"LoadingTips9",
		};
		
		// Range(0, 8.9) truncated gives indices 0 to 8, which covers all nine keys.
		tipsLabel.text = tips[(int)Random.Range(0, tips.Length-0.1f)];
		StartCoroutine(RandomTips());
	}
	
	IEnumerator RandomTips(){
		// Unity stops this coroutine when the object is destroyed.
		while(gameObject != null){
		    tipsLabel.text = Localization.Get(tips[(int)Random.Range(0, tips.Length-0.1f)]);
			yield return new WaitForSeconds(Random.Range(5f, 10f));
		}
	}
}
