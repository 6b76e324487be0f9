/*
 * Copies a MissionInfo record's name, description and two power values into four labels; a null
 * record leaves the labels unchanged.
 */
using UnityEngine;
using Jalrinor.Excel;

public class MissionReadyAdapter : MonoBehaviour {
    
    public UILabel name;
    public UILabel description;
    public UILabel machinegunPower;
    public UILabel sniperPower;

    public void Reset(MissionInfo missionInfo){
        if(missionInfo != null){
            name.text = missionInfo.name;
            description.text = missionInfo.mission_info;
            machinegunPower.text = missionInfo.machine_gun_power.ToString();
            sniperPower.text = missionInfo.sniper_power.ToString();
        }
    }
}
