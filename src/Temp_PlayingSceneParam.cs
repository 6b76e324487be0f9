/*
 * Scene parameters that carry the mission info together with the player's and the enemy's user
 * records.
 */

using Jalrinor.Shooter;

using Jalrinor.Excel;
public class Temp_PlayingSceneParam: ShooterSceneParam
{
	public MissionInfo missionInfo;
	public Temp_ShooterResponse.Types.ShooterUser playerInfo;
	public Temp_ShooterResponse.Types.ShooterUser enemyInfo;
}
