/*
 * Tracks one daily challenge against an integer value in GameContext named by target_key. Reset
 * records that value in init_value and registers OnChange as its listener. Each later change
 * updates current_value according to target_type, saves the row through ThreadHandler, and posts
 * the challenge to EventManager while it is done but not rewarded. Reward then grants the reward
 * item, marks the row and raises the challenge counter.
 */
using UnityEngine;
using Jalrinor.Datas.Sqlites.Orm.Attributes;
using Jalrinor.Datas.Sqlites.Orm;
using Jalrinor.Cs;
using Jalrinor.Events;

namespace Jalrinor.Excel {
    [System.Serializable]
    public class DailyChallengeInfo : IDataItem<string> {

        /// <summary>
        /// max keeps the highest value seen, abs uses the latest value and relative measures the
        /// gain since Reset; isDone, GetProgress and GetProgressStr treat any unknown type as
        /// relative.
        /// </summary>
        public const string TYPE_MAX = "max";
        public const string TYPE_ABS = "abs";

        public const string _CURRENT_VALUE = "_current_value";
        public const string TYPE_RELATIVE = "relative";
        public const string _IS_REWARDED = "is_rewarded";

        public const string KEY_ = "DailyChallengeInfo";

        [Column(IsPrimaryKey=true)]
        public string id;
    
        [Column(Upgrade=true)]
        public int group_id;
    
        [Column(Upgrade=true)]
        public string name;
    
        [Column(Upgrade=true)]
        public string description;
    
        [Column(Upgrade=true)]
        public string icon;
    
        [Column(Upgrade=true)]
        public string target_key;
    
        [Column(Upgrade=true)]
        public int target_value;
    
        [Column(Upgrade=true)]
        public string target_type;
    
        [Column(Upgrade=true)]
        public string reward_id;
    
        [Column(Upgrade=true)]
        public int reward_count;

        /// <summary>
        /// Progress state: Reset sets init_value and current_value, OnChange moves current_value
        /// and Reward sets is_rewarded.
        /// </summary>
        public int current_value;
        public int init_value;
        public bool is_rewarded;   

        [Column(Ignore=true)]
        public bool isDone {
            // Example for relative: init_value 10, current_value 25 and target_value 15 give 25 -
            // 10 = 15 >= 15, so done; as abs the row would be done once current_value alone
            // reached 15.
            get {
                switch (target_type) {
                    case TYPE_MAX:
                    case TYPE_ABS:
                        return current_value >= target_value;
                    case TYPE_RELATIVE:
                        return (current_value - init_value) >= target_value;
                    default:
                        return (current_value - init_value) >= target_value;
                }
            }
        }
        
        [Column(Ignore=true)]
        public string DataId {
            get { return id; }
            set { id = value; }
        }

        public override bool Equals (object obj) {
            return id.Equals (((DailyChallengeInfo)obj).id);
        }

        public float GetProgress() {
            // The ratio is not clamped: it can pass 1 after completion or drop below 0 if the
            // value falls under init_value, and a target_value of 0 gives float infinity or NaN.
            switch (target_type) {
                case TYPE_MAX:
                case TYPE_ABS:
                    return current_value * 1.0f / target_value;
                case TYPE_RELATIVE:
                    return (current_value - init_value) * 1.0f / target_value;
                default:
                    return (current_value - init_value) * 1.0f / target_value;
            }
        }

        public string GetProgressStr() {
            // With init_value 10, current_value 25 and target_value 30, a relative challenge shows
            // "15/30" and an abs or max one "25/30".
            switch (target_type) {
                case TYPE_MAX:
                case TYPE_ABS:
                    return current_value + "/" + target_value;
                case TYPE_RELATIVE:
                    return (current_value - init_value) + "/" + target_value;
                default:
                    return (current_value - init_value) + "/" + target_value;
            }
        }

        public string Key () {
            return KEY_ + id;
        }

        private void OnChange (string key, int oldValue, int newValue, params object[] messages) {
            // An unrecognised target_type leaves current_value as it was, yet the row is still
            // saved and the completion check still runs.
            switch (target_type) {
                case TYPE_MAX:
                    current_value = Mathf.Max(current_value, newValue);
                    break;
                case TYPE_ABS:
                case TYPE_RELATIVE:
                    current_value = newValue;
                    break;
                default:
                    break;
            }
            SingletonScript<ThreadHandler>.Instance.Run(()=> {
                ShooterData.Instance.Update<DailyChallengeInfo>(this);
            });
            // Posts on every change that finds the challenge done and unrewarded, so it can be
            // posted more than once before Reward.
            if (!is_rewarded && isDone) {
                EventManager.Instance.Post(this);
            }
        }

        public void Register () {
            Singleton<GameContext>.Instance.RegisterKvListener<int>(target_key ,OnChange);
        }

        public void Reset () {
            is_rewarded = false;
            // The baseline is read before current_value is copied from it, so a relative challenge
            // restarts at zero progress.
            init_value = Singleton<GameContext>.Instance.GetValue<int>(target_key);
            current_value = init_value;
            Register();
            SingletonScript<ThreadHandler>.Instance.Run(()=> {
                ShooterData.Instance.Update<DailyChallengeInfo>(this);
            });
        }

        public void Reward () {
            is_rewarded = true;
            
            ShooterData.Instance.UpdateItemInfo("DailyChallenge", reward_id, reward_count);
            ShooterData.Instance.Update<DailyChallengeInfo>(this);
            Singleton<GameContext>.Instance.st_challeng_count ++;
        }

    }
}
