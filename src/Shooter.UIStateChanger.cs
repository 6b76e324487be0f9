/*
 * On Start, switches the shooter UI manager to the configured state with no arguments.
 */
using UnityEngine;

public class UIStateChanger : MonoBehaviour
{
    public string stateName;

    private void Start()
    {
        ShooterUIManager.Instance.Next(this.stateName, new object[0]);
    }
}
