/*
 * Gives the attached MeshRenderer a new material, built on Awake from the high or the low shader
 * name according to the device tier.
 */
using UnityEngine;

/// <summary>
/// 区分类型加载shader
/// </summary>
[RequireComponent( typeof (MeshRenderer) )]
public class ShaderLoader : MonoBehaviour
{
    public string shaderNameHigh;
    public string shaderNameLow;

    private void Awake()
    {
        if (SysInfoManager.IsSysLevelHigh)
        {
            GetComponent<MeshRenderer>().material = new Material(Shader.Find(shaderNameHigh));
        }
        else
        {
            GetComponent<MeshRenderer>().material = new Material(Shader.Find(shaderNameLow));
        }
    }
}
