/*
 * Builds a locally generated PvP matchup: the player's own ShooterUser plus three opponents with
 * random names, levels, ranks, scores, weapons and rewards. The constructor reads the saved player
 * level, score and chosen weapons, then calls initPlayerlist, which fills _emeniesPlayer. For each
 * opponent, diff_ compares weapon power with the player's and returns a band from 1 to 5. That
 * band picks the medal reward range and multiplies every reward's item count. Saved values come
 * from PlayerPrefs and GameContext key-value prefs, while Medal reads and writes the medal01 item
 * held by ShooterData.
 */
using System;
using Google.ProtocolBuffers;
using System.Text;
using System.Collections.Generic;
using Google.ProtocolBuffers.Collections;
using UnityEngine;
using Jalrinor.Excel;

public class Temp_ShooterResponse :MonoBehaviour{
	public Temp_ShooterResponse.Types.ShooterUser _player;
	public Temp_ShooterResponse.Types.ShooterEnemies _enemies;
	/// <summary>
	/// The initializer runs before the constructor body, so the list already exists when the
	/// constructor calls initPlayerlist.
	/// </summary>
	public List<Temp_ShooterResponse.Types.ShooterUser> _emeniesPlayer = new List<Temp_ShooterResponse.Types.ShooterUser>();
	/// <summary>
	/// Opponent weapon IDs; the first opponent is seated at the player's own position in this table
	/// and in weapon2s.
	/// </summary>
	private string[] weapon1s = {"WeaponInfo_01","WeaponInfo_101","WeaponInfo_09","WeaponInfo_07","WeaponInfo_13"};
	private string[] weapon2s = {"WeaponInfo_02","WeaponInfo_202","WeaponInfo_102","WeaponInfo_12","WeaponInfo_111"};
	private string weapon1_player;
	private string weapon2_player;
	private long score_;
	private string[] rewardName = {"item_21", "item_22", "item_23", "item_24"};
	private string[] rewardId = {"part_frag1", "part_frag2", "part_frag3", "part_frag4"};
	private int[] rewardMoney = {100, 150, 200, 250, 300};
	private int[] rewardmedal = { 1, 2, 3, 4, 5 };

  public Temp_ShooterResponse()
  {
  	_player = new Temp_ShooterResponse.Types.ShooterUser();

  	// name is this class's own property below, not the GameObject name; on first use it also
  	// creates and saves a random number.
  	_player.Name = "Player" + name;

	 _player.Level = GameContext.Instance.GetKvPref<int>("player_level");

	 _player.Rank = random_Rank();
	 // getplayerscore is static and reads Self_score, giving 0 when nothing has been saved.
	 _player.Score = getplayerscore;


	 // Both weapon fields must be set before initPlayerlist matches them against the tables; left
	 // unset, the lookup finds nothing and falls back to index 0.
	 weapon1_player = GameContext.Instance.player_weapon1;

	 weapon2_player = GameContext.Instance.player_weapon2;

	initPlayerlist();
  }

	/// <summary>
	/// Backed by the Self_score pref, the same key random_score reads directly, so opponent scores
	/// follow whatever is saved here.
	/// </summary>
	public static int getplayerscore{
		get{return PlayerPrefs.GetInt("Self_score", 0);}
		set{PlayerPrefs.SetInt("Self_score", value);}
	}

	/// <summary>
	/// The "_" default marks that no name has been saved; a number from 1000 to 8998 is then stored
	/// and returned on every later call.
	/// </summary>
	public string name{
		get{
			string name_ = PlayerPrefs.GetString("PlayerName_", "_");
			if(name_.Equals("_")){
				name_ = (UnityEngine.Random.Range(1000, 8999)).ToString();
				PlayerPrefs.SetString("PlayerName_", name_);
			}
			return name_;
		}
	}

	/// <summary>
	/// Clears the list first, so calling it again replaces the opponents rather than appending
	/// three more.
	/// </summary>
	private void initPlayerlist()
	{
		if(_emeniesPlayer != null){
			_emeniesPlayer.Clear();
		}
		for(int i = 0; i < 3; i++){
			Temp_ShooterResponse.Types.ShooterUser _enemey = new Temp_ShooterResponse.Types.ShooterUser();

			_enemey.Name = "Player" + Randon_Name();
			
			// The int Range excludes its upper bound, so opponents sit 3 to 7 levels above the
			// saved player level.
			_enemey.Level = GameContext.Instance.GetKvPref<int>("player_level") + UnityEngine.Random.Range(3, 8);

			_enemey.Rank = random_Rank();
			
			// A stored Self_score of 100 gives an opponent score from 81 to 119.
			_enemey.Score = random_score();
			
			if(i == 0){
				// Random.Range(0, 1) on ints returns 0, so the first opponent carries the weapons
				// at the player's own table positions; a weapon not in the table maps to position
				// 0.
				_enemey.Weapon1 = weapon1s[(index_Player_weaponpos(weapon1_player, true)+ UnityEngine.Random.Range(0, 1))];
				_enemey.Weapon1Levels = "1,1,1,1";

				_enemey.Weapon2 = weapon2s[(index_Player_weaponpos(weapon2_player, false) + UnityEngine.Random.Range(0, 1))];
				_enemey.Weapon2Levels = "2,2,2,2";

				_emeniesPlayer.Add(_enemey);
			}else{

				// Range(0, 4) picks only from the first four of the five entries in each table.
				_enemey.Weapon1 = weapon1s[UnityEngine.Random.Range(0, 4)];
				_enemey.Weapon1Levels = "1,1,1,1";
				
				_enemey.Weapon2 = weapon2s[UnityEngine.Random.Range(0, 4)];
				_enemey.Weapon2Levels = "2,2,2,2";
				
				_emeniesPlayer.Add(_enemey);

			}	

			// The band, from 1 to 5, sets the medal reward below and multiplies every reward
			// count.
			int par = diff_(_enemey.Weapon1, _enemey.Weapon2);

			// Bands map to medals 0–9, 10–19, 20–29, 30–39 and 40–44; a power gap of 350 gives
			// band 2 and a medal reward from 10 to 19.
			switch (par){
				case 1: 
				_enemey.MedalReward = UnityEngine.Random.Range(0, 10);
				break;
				case 2:
				_enemey.MedalReward = UnityEngine.Random.Range(10, 20);
				break;
				case 3:
				_enemey.MedalReward = UnityEngine.Random.Range(20, 30);
				break;
				case 4:
				_enemey.MedalReward = UnityEngine.Random.Range(30, 40);
				break;
				case 5:
				_enemey.MedalReward = UnityEngine.Random.Range(40, 45);
				break;
			}
			// Rewards are added in a fixed order: the first PVP_03 entry, then a random PVP_02
			// entry, then a random PVP_01 entry, each with count max times par; max 5 in band 3
			// gives 15.
			Temp_ShooterResponse.Types.Rewards _rewards = new Temp_ShooterResponse.Types.Rewards();
			List<RewardInfo> infos_1 = ShooterData.Instance.GetRewardInfos("PVP_03");

			Temp_ShooterResponse.Types.Reward _reward = new Temp_ShooterResponse.Types.Reward();
			_reward.ItemCount = infos_1[0].max*par;
			_reward.ItemIcon = infos_1[0].value;
			_reward.ItemId = infos_1[0].ItemInfo_ID;
			_reward.ItemTitle = string.Empty;
			_rewards.reward_.Add(_reward);

			List<RewardInfo> info_1 = ShooterData.Instance.GetRewardInfos("PVP_02");
			// Range(0, Count) can hit every index; an empty list gives 0, and the index below then
			// throws.
			int rand1 = UnityEngine.Random.Range(0, info_1.Count);
			Temp_ShooterResponse.Types.Reward _reward1 = new Temp_ShooterResponse.Types.Reward();
			_reward1.ItemCount = info_1[rand1].max*par;
			_reward1.ItemIcon = info_1[rand1].value;
			_reward1.ItemId = info_1[rand1].ItemInfo_ID;
			_reward1.ItemTitle = string.Empty;
			_rewards.reward_.Add(_reward1);

			List<RewardInfo> info_2 = ShooterData.Instance.GetRewardInfos("PVP_01");
			int rand2 = UnityEngine.Random.Range(0, info_2.Count);
			Temp_ShooterResponse.Types.Reward _reward2 = new Temp_ShooterResponse.Types.Reward();
			_reward2.ItemCount = info_2[rand2].max*par;
			_reward2.ItemIcon = info_2[rand2].value;
			_reward2.ItemId = info_2[rand2].ItemInfo_ID;;
			_reward2.ItemTitle = string.Empty;
			_rewards.reward_.Add(_reward2);

			_enemey.Rewards = _rewards;

		}
		
	}


	/// <summary>
	/// Searches weapon1s or weapon2s depending on the flag and returns the first matching index, or
	/// 0 when str is null or absent.
	/// </summary>
	private int index_Player_weaponpos(string str, bool isweapon1){
		if(isweapon1){
			for(int i = 0; i < weapon1s.Length; i++){
				if(weapon1s[i].Equals(str)){
					return i;
				}
			}
		}else{
			for(int i = 0; i < weapon2s.Length; i++){
				if(weapon2s[i].Equals(str)){
					return i;
				}
		}

	
	}
	return 0;
}

	/// <summary>
	/// Sums the power of the weapons ShooterData.Weapon1 and Weapon2 return and compares that with
	/// the opponent's pair, binning the absolute gap in steps of 200. For example, 900 against 1250
	/// leaves a gap of 350, which is band 2; a gap of 800 or more is band 5.
	/// </summary>
	private int diff_(string str1, string str2){
		int par = ShooterData.Instance.Weapon1().power + ShooterData.Instance.Weapon2().power;
		int par2 = ShooterData.Instance.GetWeaponInfo(str1).power + ShooterData.Instance.GetWeaponInfo(str2).power;
		int diff = Mathf.Abs(par-par2);
		if(diff < 200){
			return 1;
		}else if(diff < 400){
			return 2;
		}else if(diff < 600){
			return 3;
		}else if(diff < 800){
			return 4;
		}else{
			return 5;
		}
	}

	/// <summary>
	/// Returns a number from 1325 to 9657 as text.
	/// </summary>
	private string Randon_Name(){
		return UnityEngine.Random.Range(1325, 9658).ToString();
	}

	/// <summary>
	/// A saved level above 25 gives a rank from 20000 to 39999; any other level gives 40000 to
	/// 59999.
	/// </summary>
	private int random_Rank(){
		if(GameContext.Instance.GetKvPref<int>("player_level") > 25){
			return UnityEngine.Random.Range(20000, 40000);
		}else{
			return UnityEngine.Random.Range(40000, 60000);
		}
		
	}
	/// <summary>
	/// Only 49 of the 100 draws exceed 50, so a lower score comes slightly less often than a higher
	/// one. A score of 20 or less only goes up, so results never fall below 2.
	/// </summary>
	private int random_score(){
		if(UnityEngine.Random.Range(0, 100) > 50 && PlayerPrefs.GetInt("Self_score", 0) > 20){
			return PlayerPrefs.GetInt("Self_score", 0) - UnityEngine.Random.Range(0, 20);
		}else{
			return PlayerPrefs.GetInt("Self_score", 0) + UnityEngine.Random.Range(0, 20);
		}
	}
	/// <summary>
	/// Start overwrites the constructor's player values with fixed ones, the stored medal01 count
	/// among them.
	/// </summary>
	void Start () {
		_player.Name = "Player"+ UnityEngine.Random.Range(1000, 8999).ToString();
		_player.Level = 3;
		_player.Rank = 543;
		_player.Score = 300;
		_player.Medal = 352;
	}
	
	// Update is called once per frame
	void Update () {
	}

	public Temp_ShooterResponse.Types.ShooterUser Player
	{
		get{return _player;}
	}

	public Temp_ShooterResponse.Types.ShooterEnemies Enemies
	{
		get{return _enemies;}
	}

	/// <summary>
	/// Data holders shaped like protocol buffer messages; apart from Medal, every property just
	/// reads or writes its backing field.
	/// </summary>
	public static class Types {
    public sealed class ShooterUser {
      private string name_;
      public string Name {
        get { return name_; }
        set {
          name_ = value;
        }
      }

      private long score_ = 0L;
      public long Score {
        get { return score_; }
        set {
          score_ = value;
        }
      }

      private int level_ = 0;
      public int Level {
        get { return level_; }
        set {
          level_ = value;
        }
      }

      private long rank_ = 0L;
      public long Rank {
        get { return rank_; }
        set {
          rank_ = value;
        }
      }

      /// <summary>
      /// medal_ is unused; the value lives in the medal01 item. The getter reads its count, and the
      /// setter sets that count and saves it.
      /// </summary>
      private int medal_ = 0;
      /// <summary>
      /// Each access looks up medal01 again, so every ShooterUser, opponents included, reads and
      /// writes the same shared count.
      /// </summary>
      public int Medal {
        get {
        	ItemInfo item = ShooterData.Instance.GetItemInfo("medal01");
        	return item.count;
        }
        set {
        	ItemInfo item = ShooterData.Instance.GetItemInfo("medal01");
        	item.count = value;
        	ShooterData.Instance.Update(item);
        }
      }

      private int medalReward_ = 0;
      public int MedalReward {
        get { return medalReward_; }
        set {
          medalReward_ = value;
        }
      }

      private string weapon1_;
      public string Weapon1 {
        get { return weapon1_; }
        set {
          weapon1_ = value;
        }
      }

      private string weapon1Levels_;
      public string Weapon1Levels {
        get { return weapon1Levels_; }
        set {
          weapon1Levels_ = value;
        }
      }

      private string weapon2_;
      public string Weapon2 {
        get { return weapon2_; }
        set {
          weapon2_ = value;
        }
      }

      private string weapon2Levels_;
      public string Weapon2Levels {
        get { return weapon2Levels_; }
        set { 
          weapon2Levels_ = value;
        }
      }

      private string publicId_ = "";
      public string PublicId {
        get { return publicId_; }
        set {
          publicId_ = value;
        }
      }

      private Temp_ShooterResponse.Types.Rewards _rewards;
      public Temp_ShooterResponse.Types.Rewards Rewards {
        get { return _rewards; }
        set {
          _rewards = value;
        }
      }
    }

    public sealed class ShooterEnemies {
      private ShooterEnemies() {
      }
    }
   	/// <summary>
   	/// Filled by initPlayerlist in PVP_03, PVP_02, PVP_01 order; GetReward indexes directly, so an
   	/// index outside 0 to Count−1 throws.
   	/// </summary>
   	public sealed class Rewards {
    		public List<Temp_ShooterResponse.Types.Reward> reward_ = new List<Temp_ShooterResponse.Types.Reward>();

    		public Temp_ShooterResponse.Types.Reward GetReward(int index) {
      		return reward_[index];
    		}

    }

    public sealed class Reward {
      private string itemId_ = "";
      private string itemTitle_ = "";
      private string itemIcon_ = "";
      private int itemCount_ = 0;

      public int ItemCount {
        get { return itemCount_; }
        set { itemCount_ = value; }
      }

      public string ItemIcon {
        get { return itemIcon_; }
        set { itemIcon_ = value; }
      }

      public string ItemId {
        get { return itemId_; }
        set { itemId_ = value; }
      }

      public string ItemTitle {
        get { return itemTitle_; }
        set { itemTitle_ = value; }
      }

      public const int ItemCountFieldNumber = 4;
      public const int ItemIconFieldNumber = 3;
      public const int ItemIdFieldNumber = 1;
      public const int ItemTitleFieldNumber = 2;

      private static readonly string[] _rewardFieldNames = new string[] { "item_count", "item_icon", "item_id", "item_title" };
      /// <summary>
      /// Parallel to the alphabetical _rewardFieldNames. Each tag is the field number shifted left
      /// three bits plus the wire type: item_count is 4 with varint type 0, giving 32; item_id is 1
      /// with length-delimited type 2, giving 10.
      /// </summary>
      private static readonly uint[] _rewardFieldTags = new uint[] { 32, 26, 10, 18 };


      private int memoizedSerializedSize = -1;

      private bool hasItemCount;

      private bool hasItemIcon;

      private bool hasItemId;

      private bool hasItemTitle;
    }
  }
}
