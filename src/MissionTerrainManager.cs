/*
 * Declares an empty MissionTerrainManager singleton; all behaviour comes from SingletonScript.
 */
using UnityEngine;
using Jalrinor.Cs;

public class MissionTerrainManager : SingletonScript<MissionTerrainManager>
{
}
