/*
 * Shows the local player's PvP summary: name, level, rank, weapon power, score and medals. Reset
 * with no arguments builds a new Temp_ShooterResponse and passes it to Reset(response), which
 * writes every label.
 */
using UnityEngine;
using static Dev;
using com.veltevia.gameserver.shooter;

public class PvpPlayerAdapter : MonoBehaviour
{
	public UILabel playerName;
	public UILabel playerLvl;
	public UILabel playerRank;
	public UILabel playerPower;
	public UILabel playerHornor;
	public UILabel playerMedal;
	public UILabel playerMedal2;
	public UISprite playerMilitary;

	private Temp_ShooterResponse response;
	
	void Start()
	{
		ShooterClientPool.Instance.onRecv += OnRecv;
	}
	
	void OnDestroy()
	{
		ShooterClientPool.Instance.onRecv -= OnRecv;
	}
	
	private void OnRecv(ShooterResponse response)
	{
		// Received responses are checked but not shown; the display changes only through Reset.
		if (response != null && response.Player != null)
		{
		}
	}
	
	public void Reset()
	{
		response = new Temp_ShooterResponse();
		Reset(response);
	}
	
	public void Reset(Temp_ShooterResponse response)
	{
		var weapon_1 = ShooterData.Instance.Weapon1();
		var weapon_2 = ShooterData.Instance.Weapon2();
		
		NGUIRes.SetText(playerName, response.Player.Name);
		NGUIRes.SetText(playerLvl, string.Format("Lv.{0}", response.Player.Level));
		// Same zero-based rank rule as the enemy list: 0 shows #1, and anything negative or above
		// 999999 shows 999999+.
		NGUIRes.SetText(playerRank, string.Format("#{0}", (response.Player.Rank>=0 && response.Player.Rank<=999999)?(response.Player.Rank+1).ToString():"999999+"));
		// Power comes from the player's two equipped weapons in local data, not from the response.
		NGUIRes.SetText(playerPower, (weapon_1.power+weapon_2.power).ToString());
		NGUIRes.SetText(playerHornor, response.Player.Score.ToString());
		NGUIRes.SetText(playerMedal, response.Player.Medal.ToString());
		NGUIRes.SetText(playerMedal2, response.Player.Medal.ToString());
		NGUIRes.SetIcon(playerMilitary, ShooterData.GetMilitaryIcon(response.Player.Rank), true);
	}
}
