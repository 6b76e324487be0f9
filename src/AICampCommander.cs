using System.Collections.Generic;
using UnityEngine;
using Jalrinor.Cs;
using Jalrinor.Excel;

/// <summary>
/// The commander of the enemy camp: on start it takes the mission's AIInfo rows and spawns each
/// one at its spawn point, at once when it has no gen_condition, otherwise when the condition turns
/// true. A spawned enemy is kept under this object, named after its row, and joins this camp.
/// </summary>
public class AICampCommander : CampCommander
{
    public List<AIInfo> aiInfos = new List<AIInfo>();

    public virtual void Start()
    {
        MissionInfo missionInfo = ShooterSceneParam.GetSceneParam<PlayingSceneParam>("ShooterPlaying").missionInfo;
        aiInfos = ShooterData.Instance.GetMissionAIInfos(missionInfo.ID);
        for (int i = 0; i < aiInfos.Count; i++)
        {
            AIInfo aiInfo = aiInfos[i];
            aiInfo.CalcGen();
            if (string.IsNullOrEmpty(aiInfo.gen_condition))
            {
                Generate(aiInfo);
            }
            else
            {
                aiInfo.StartListeningGen(Generate);
            }
        }
    }

    /// <summary>
    /// Spawns the row's character at the row's spawn point; an unknown spawn point spawns nothing
    /// and the row stays ungenerated.
    /// </summary>
    public virtual void Generate(AIInfo aiInfo)
    {
        GameObject go = SingletonScript<CombatantSpawnManager>.Instance.Spawn(aiInfo.spawn_id, aiInfo.characterInfo.path);
        if (go == null)
        {
            return;
        }
        aiInfo.generated = true;
        go.name = aiInfo.ID;
        go.transform.parent = transform;
        AbsCombatantController combatant = go.GetComponentInChildren<AbsCombatantController>();
        if (combatant is IAIInfo)
        {
            ((IAIInfo)combatant).Info = aiInfo;
        }
        else if (combatant is AISoldierController)
        {
            // A soldier fights as its row's character, in a copy of its own, for the hp it has
            // left is kept there.
            combatant.characterInfo = JsonUtility.FromJson<CharacterInfo>(JsonUtility.ToJson(aiInfo.characterInfo));
        }
        AddCombatant(combatant);
    }

    /// <summary>
    /// Done once every row has been spawned, so the last shot is only called when no enemy is
    /// still to come.
    /// </summary>
    public override bool Done
    {
        get
        {
            for (int i = 0; i < aiInfos.Count; i++)
            {
                if (!aiInfos[i].generated)
                {
                    return false;
                }
            }
            return true;
        }
    }

    /// <summary>
    /// Stops commanding, as when the game is over: no more rows are spawned.
    /// </summary>
    public void Disable()
    {
        enabled = false;
        for (int i = 0; i < aiInfos.Count; i++)
        {
            aiInfos[i].StopListeningGen();
        }
    }
}
