using UnityEngine;

/// <summary>
/// Colours the crosshair red while it is on an enemy, white otherwise.
/// </summary>
public class PlayerAimedTask : AbsShooterNormalTask
{
    private bool aimed;

    public PlayerAimedTask(bool aimed)
    {
        this.aimed = aimed;
    }

    public override void OnProccess()
    {
        goPool.FindComponent<UIWidget>("crosshair").color = aimed ? Color.red : Color.white;
    }
}
