/*
 * Holds one mission's configuration together with the player's progress on it. Init parses the win
 * and lose trigger expressions and loads the mission's TaskInfo list; StartListeningWin and
 * StartListeningLose then attach callbacks that fire once when a trigger holds. During play Drop
 * rolls for the three drop items and sets flags that Reset clears and AddDroped turns into granted
 * items. CalcFinishedTaskCount records the first three finished tasks and saves the row.
 */
using UnityEngine;
using Jalrinor.Datas.Sqlites.Orm.Attributes;
using Jalrinor.Datas.Sqlites.Orm;
using System;
using System.Collections.Generic;
using Jalrinor.Cs;

namespace Jalrinor.Excel {
    [System.Serializable]
    public class MissionInfo : IDataItem<string> {	

        public const string ID_PVP = "MissionInfo_Pvp";

        public const int TYPE_C4 = 7;
        public const int TYPE_CARRIER = 2;
        public const int TYPE_HOSTAGE = 6;
        public const int TYPE_NORMAL = 1;
        public const int TYPE_PVP = 5;
		public const int TYPE_SNIPER = 3;
        public const int TYPE_SOLO = 4;

        [Column(IsPrimaryKey=true)]
        public string ID;

        /// <summary>
        /// is_locked, isTried and the three isTaskNComplete flags have no Column attribute and hold
        /// player progress; IsAvailable reads is_locked.
        /// </summary>
        public bool is_locked;
    
        [Column(Upgrade=true)]
        public int mission_group;
    
        [Column(Upgrade=true)]
        public string mission_code;
    
        [Column(Upgrade=true)]
        public string name;
    
        [Column(Upgrade=true)]
        public int energy_cost;
    
        [Column(Upgrade=true)]
        public int star_limit;
    
        [Column(Upgrade=true)]
        public bool night_vision;
    
        [Column(Upgrade=true)]
        public int machine_gun_power;
    
        [Column(Upgrade=true)]
        public int sniper_power;
    
        [Column(Upgrade=true)]
        public string mission_info;
    
        [Column(Upgrade=true)]
        public float time;
    
        [Column(Upgrade=true)]
        public string win_settlement;
    
        [Column(Upgrade=true)]
        public string win_trigger;
    
        [Column(Upgrade=true)]
        public string lose_trigger;
    
        [Column(Upgrade=true)]
        public string tasks;
    
        [Column(Upgrade=true)]
        public string support;
    
        [Column(Upgrade=true)]
        public int drop_level;
    
        [Column(Upgrade=true)]
        public string drop_item1;
    
        [Column(Upgrade=true)]
        public float drop_value1;
    
        [Column(Upgrade=true)]
        public string drop_item2;
    
        [Column(Upgrade=true)]
        public float drop_value2;
    
        [Column(Upgrade=true)]
        public string drop_item3;
    
        [Column(Upgrade=true)]
        public float drop_value3;
    
        [Column(Upgrade=true)]
        public int type;
    
        [Column(Upgrade=true)]
        public string mission_scene;
    
        [Column(Upgrade=true)]
        public string mission_lightmap;
    
        [Column(Upgrade=true)]
        public string mission_static;
    
        [Column(Upgrade=true)]
        public string mission_dynamic;
    
        [Column(Upgrade=true)]
        public string mission_terrain;
    
        [Column(Upgrade=true)]
        public string mission_blindage;

        [Column(Upgrade=true)]
        public string pkg_name;

        public bool isTried;

	    /// <summary>
	    /// Filled by Init; CalcFinishedTaskCount maps indexes 0 to 2 onto the three completion
	    /// flags and ignores any later tasks.
	    /// </summary>
	    [Column(Ignore=true)]
        public List<TaskInfo> taskInfos;
        public bool isTask1Complete;
        public bool isTask2Complete;
        public bool isTask3Complete;
        /// <summary>
        /// Flags set by Drop so each item drops at most once per run; Reset clears them and
        /// AddDroped reads them.
        /// </summary>
        [Column(Ignore=true)]
        public bool item1droped;
        [Column(Ignore=true)]
        public bool item2droped;
        [Column(Ignore=true)]
        public bool item3droped;
        /// <summary>
        /// Player level captured by Reset and used by Drop to scale drop chances.
        /// </summary>
        [Column(Ignore=true)]
        public int level = 1;

        /// <summary>
        /// Callbacks stored by StartListeningWin and StartListeningLose and cleared after their
        /// first call.
        /// </summary>
        private Action<object[]> onWin;
        private Action<object[]> onLose;

        [Column(Ignore=true)]
        protected GameContextBoolCsExpression winTriggerExp;
        [Column(Ignore=true)]
        protected GameContextBoolCsExpression loseTriggerExp;

	    [Column(Ignore=true)]
	    public string DataId {
            get { return ID; }
            set { ID = value; }
        }

        /// <summary>
        /// Each set flag grants one unit of its item, queued through ThreadHandler, while
        /// st_cards_collect is raised at once; calling this twice without Reset grants the items
        /// again.
        /// </summary>
        public void AddDroped () {
            if (item1droped) {
                SingletonScript<ThreadHandler>.Instance.Run(()=> {
                    ShooterData.Instance.UpdateItemInfo("Mission", drop_item1, 1);
                });
                Singleton<GameContext>.Instance.st_cards_collect ++;
            }

            if (item2droped) {
                SingletonScript<ThreadHandler>.Instance.Run(()=> {
                    ShooterData.Instance.UpdateItemInfo("Mission", drop_item2, 1);
                });
                Singleton<GameContext>.Instance.st_cards_collect ++;
            }

            if (item3droped) {
                SingletonScript<ThreadHandler>.Instance.Run(()=> {
                    ShooterData.Instance.UpdateItemInfo("Mission", drop_item3, 1);
                });
                Singleton<GameContext>.Instance.st_cards_collect ++;
            }
        }

        public int CalcFinishedTaskCount () {
            // changed turns true whenever any task is finished at this call, even if its flag was
            // already set, so the row is saved on each such call.
            bool changed = false;
            int result = 0;
            if (taskInfos != null) {
                for (int i = 0; i < taskInfos.Count; i++) {
                    TaskInfo info = taskInfos[i];
                    switch (i) {
                        case 0:
                            if (info.IsFinished()) { isTask1Complete = true; changed = true; result ++; }
                            break;
                        case 1:
                            if (info.IsFinished()) { isTask2Complete = true; changed = true; result ++; }
                            break;
                        case 2:
                            if (info.IsFinished()) { isTask3Complete = true; changed = true; result ++; }
                            break;
                    }
                }
            }
            // Flags are only ever set here, never cleared, so a task stays complete even if it
            // later reports unfinished; the return value counts only tasks finished at this call,
            // unlike GetFinishedTaskCount.
            if (changed) {
                SingletonScript<ThreadHandler>.Instance.Run(()=> {
                    ShooterData.Instance.Update<MissionInfo>(this);
                });
            }
            return result;
        }

        /// <summary>
        /// Range(0,3) with ints returns 0, 1 or 2, so each of the three drop items can be tried
        /// here.
        /// </summary>
        public string Drop () {
            int seed = UnityEngine.Random.Range(0,3);
            // Stays null when the chosen slot has already dropped or the roll fails, so a call
            // yields at most one item id.
            string itemId = null;
            switch (seed) {
                case 0: 
                    // Example: drop_value1 0.5, drop_level 5 and level 10 give 0.5 * min(1, 0.5) =
                    // 0.25; with tmp_game_drop 1 the roll must fall below 0.25, and tmp_game_drop
                    // 2 halves the roll, raising the chance to 0.5. A level at or under drop_level
                    // keeps the full drop_value.
                    if (!item1droped && UnityEngine.Random.value / Singleton<GameContext>.Instance.tmp_game_drop < drop_value1 * Math.Min(1,(drop_level * 1.0f / level)))  {
                        item1droped = true;
                        itemId = drop_item1;
                    } 
                    break;
                case 1: 
                    if (!item2droped && UnityEngine.Random.value / Singleton<GameContext>.Instance.tmp_game_drop < drop_value2 * Math.Min(1,(drop_level * 1.0f / level)))  {
                        item2droped = true;
                        itemId = drop_item2;
                    } 
                    break;
                case 2: 
                    if (!item3droped && UnityEngine.Random.value / Singleton<GameContext>.Instance.tmp_game_drop < drop_value3 * Math.Min(1,(drop_level * 1.0f / level)))  {
                        item3droped = true;
                        itemId = drop_item3;
                    } 
                    break;
            }
            return itemId;
        }

        public override bool Equals (object obj) {
            return ID.Equals (((MissionInfo)obj).ID);
        }

        /// <summary>
        /// Counts the stored flags only, so it reflects tasks recorded by earlier
        /// CalcFinishedTaskCount calls without checking the tasks again.
        /// </summary>
        public int GetFinishedTaskCount () {
            int result = 0;
            if (isTask1Complete) {
                result ++;
            }
            if (isTask2Complete) {
                result ++;
            }
            if (isTask3Complete) {
                result ++;
            }
            return result;
        }

        public void Init () {
            // Must run before StartListeningWin or StartListeningLose; until then both expressions
            // are null and those calls do nothing.
            winTriggerExp = GameContextBoolCsExpression.Get (win_trigger);
            winTriggerExp.Parse();
            loseTriggerExp = GameContextBoolCsExpression.Get (lose_trigger);
            loseTriggerExp.Parse();
            taskInfos = ShooterData.Instance.GetMissionTaskInfos (this);
        }

        public bool IsAvailable () {
            return !this.is_locked;
        }

        /// <summary>
        /// Stops listening before invoking and clears the callback afterwards, so a trigger that
        /// keeps holding calls onLose at most once.
        /// </summary>
        private void OnLose (params object[] messages) {
            StopListeningLose();
            if (onLose != null) {
                onLose(messages);
                onLose = null;
            }
        }

        /// <summary>
        /// Same one-shot pattern as OnLose, for the win trigger.
        /// </summary>
        private void OnWin (params object[] messages) {
            StopListeningWin();
            if (onWin != null) {
                onWin(messages);
                onWin = null;
            }
        }

        /// <summary>
        /// Call before a new run so Drop can award each item again and scales against the current
        /// player_level.
        /// </summary>
        public void Reset () {
            item1droped = false;
            item2droped = false;
            item3droped = false;
            level = Singleton<GameContext>.Instance.player_level;
        }

        /// <summary>
        /// A second call replaces the stored callback; OnLose is passed to StartListening here, and
        /// StopListeningLose passes the same method to detach it.
        /// </summary>
        public void StartListeningLose (Action<object[]> onLose) {
            if (loseTriggerExp != null) {
                this.onLose = onLose;
                loseTriggerExp.StartListening (OnLose);
            }
        }

        public void StartListeningWin (Action<object[]> onWin) {
            if (winTriggerExp != null) {
                this.onWin = onWin;
                winTriggerExp.StartListening (OnWin);
            }
        }

        public void StopListeningLose () {
            if (loseTriggerExp != null) {
                loseTriggerExp.StopListening (OnLose);
            }
        }

        public void StopListeningWin () {
            if (winTriggerExp != null) {
                winTriggerExp.StopListening (OnWin);
            }
        }


    }
}
