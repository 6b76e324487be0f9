using UnityEngine;
using Jalrinor.Shooter.Commandos;

public class Hide : AbsCommando
{
    public Hide()
    {
    }
}
