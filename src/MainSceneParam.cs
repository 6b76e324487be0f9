/*
 * Carries a UI state name and an object array of messages.
 */
using UnityEngine;
using Jalrinor.UI;
using Jalrinor.Cs;

public class MainSceneParam : ShooterSceneParam
{
	public string uiStateName;
	public object[] messages;
}
