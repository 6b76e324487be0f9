/*
 * Shooter task whose processing step is empty, so running it changes nothing.
 */
using Jalrinor.Tasks;

public class UICrossHairScaleTask : AbsShooterNormalTask
{
    public override void OnProccess()
    {

    }


}
