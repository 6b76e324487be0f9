/*
 * Classifies the device tier as a static value that is computed on first read and then cached.
 * ShaderLoader and ShaderWarmUp read IsSysLevelHigh to pick their shaders and materials.
 */
using UnityEngine;

/// <summary>
/// 系统信息管理器
/// </summary>
public class SysInfoManager
{
    private static string sLowDeviceModels = "samsung GT-S5360,Sony ST26i";
    private static string sLowGraphicsDeviceName = string.Empty;
    private static string sLowProcessorType = "ARMv6-compatible processor";

    /// <summary>
    /// 系统级别
    /// </summary>
    public enum SysLevel
    {
        /// <summary>
        /// 低端机
        /// </summary>
        Low = 0,

        /// <summary>
        /// 高端机
        /// </summary>
        High = 1,
    }

    private static bool sInited = false;
    private static SysLevel sSysLevel;

    /// <summary>
    /// 初始化
    /// </summary>
    private static void Init()
    {
        // A device whose model, graphics device or processor type begins with an entry of the
        // lists above is rated Low.
        sSysLevel = IsListed(sLowDeviceModels, SystemInfo.deviceModel) || IsListed(sLowGraphicsDeviceName, SystemInfo.graphicsDeviceName)
            || IsListed(sLowProcessorType, SystemInfo.processorType) ? SysLevel.Low : SysLevel.High;
    }

    private static bool IsListed(string list, string value)
    {
        foreach (string entry in list.Split(new char[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries))
        {
            if (value.StartsWith(entry))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 获取系统等级
    /// </summary>
    public static SysLevel GetSysLevel
    {
        get
        {
            if (!sInited)
            {
                // The flag is set before Init runs, so later reads return the cached sSysLevel
                // without recomputing it.
                sInited = true;
                Init();
            }

            return sSysLevel;
        }
    }

    /// <summary>
    /// 是否判断为高端机
    /// </summary>
    public static bool IsSysLevelHigh
    {
        get
        {
            return GetSysLevel == SysLevel.High;
        }
    }
}
