/*
 * Holds one AI row of table data read through the SQLite ORM and turns its text columns into
 * runtime behaviour. CalcAI splits ai_event and ai_action into comma-separated lists and pairs
 * them by index into triggers. NextTrigger and IsAllTriggered then check those triggers against
 * the runtime fields generateTime, isWarned and warningTime. CalcGen parses gen_condition into a
 * listening expression once, and StartListeningGen then hands this object to a callback the first
 * time that condition fires. CalcAI and CalcGen must run before the trigger and listening methods,
 * because those only read the list and expression these two build.
 */
using UnityEngine;
using System.Collections.Generic;
using Jalrinor.Cs;
using Jalrinor.Datas.Sqlites.Orm.Attributes;
using Jalrinor.Datas.Sqlites.Orm;
using Jalrinor.Excel;
using System;
using Jalrinor;

namespace Jalrinor.Excel
{
	[System.Serializable]
	public class AIInfo:IDataItem<string>
	{
		public const string SPLIT_STR = ",";
		public const string TAG_TARGET="Target";
		public const string TAG_HOSTAGE="Hostage";
        /// <summary>
        /// Only this char form is used for splitting in CalcAI; both constants hold a comma.
        /// </summary>
        public const char SPLIT = ',';

        /// <summary>
        /// ID is the primary key, the value exposed as DataId, and the only field Equals compares.
        /// </summary>
        [Column(IsPrimaryKey=true)]
        public string ID;
		[Column(Upgrade = true)]
		public string MissionInfo_ID;
        [Column(Upgrade = true)]
        public string character_id;
        [Column(Upgrade = true)]
		public string group_id;
		[Column(Upgrade = true)]
		public string spawn_id;
        [Column(Upgrade = true)]
		public string gen_condition;
		[Column(Upgrade = true)]
		public string ai_event;
		[Column(Upgrade = true)]
		public string ai_action;
        [Column(Upgrade = true)]
        public string tag;



        /// <summary>
        /// Action names accepted by IsAction, which also accepts the two tag names above.
        /// </summary>
        public const string ACTION_BOSS = "Boss";
        public const string ACTION_DISAPPEAR = "Disappear";
        public const string ACTION_DISAPPEAR_FAILED = "Disappear_failed";
        public const string ACTION_IDLE = "Idle";
        public const string ACTION_PATROL = "Patrol";
        public const string ACTION_RPG = "RpgSkill";
        public const string ACTION_HEAL = "HealSkill";
        public const string ACTION_GRENADE = "GrenadeSkill";
        public const string ACTION_GEN = "Gen";
        public const string ACTION_TNT = "TNT";

        //trigger event
        public const string EVENT_WARNNING="A_";

		[System.Serializable]
		public class AbsAITrigger{
			/// <summary>
			/// None of the methods in this class set triggered, so while it stays false NextTrigger
			/// keeps returning the same trigger once that trigger's condition holds.
			/// </summary>
			public string actionName;
			public bool triggered;
			/// <summary>
			/// The base constructor ignores aiEvent; each subclass parses it in its own way.
			/// </summary>
			public AbsAITrigger(string aiEvent, string aiAction){
				actionName=aiAction;
				triggered=false;
			}
            /// <summary>
            /// Base rule: a trigger is available only until it is marked triggered. Subclasses add
            /// their own condition on top of this.
            /// </summary>
            public virtual bool IsTriggerable(AIInfo aiInfo)
            {
                return !triggered;
            }
		}
		[System.Serializable]
		public class EventAITrigger:AbsAITrigger{
			public string eventName;
			public EventAITrigger(string aiEvent, string aiAction):base(aiEvent, aiAction){
                eventName = aiEvent;
			}
		}
		[System.Serializable]
		public class TimeAITrigger:AbsAITrigger{
			public int eventTime;
			public TimeAITrigger(string aiEvent, string aiAction):base(aiEvent, aiAction){
				// Only reached for events that StringUtils.IsInteger accepted in NewTrigger; for
				// example "12" gives an eventTime of 12.
				eventTime=System.Convert.ToInt32(aiEvent);
			}
            public override bool IsTriggerable(AIInfo aiInfo)
            {
                // The time check is inclusive: with eventTime 3, a generateTime of 3.0 already
                // qualifies.
                return base.IsTriggerable(aiInfo) && aiInfo.generateTime >= eventTime;
            }
		}

		[System.Serializable]
		public class WarningAITrigger:AbsAITrigger{
			public int eventTime;
			public WarningAITrigger(string aiEvent, string aiAction):base(aiEvent, aiAction){
				// For "A_5" the split gives ["A", "5"], so eventTime is 5.
				eventTime=System.Convert.ToInt32(aiEvent.Split(new char[]{'_'})[1]);
			}
            public override bool IsTriggerable(AIInfo aiInfo)
            {
                // Needs the object to be warned and warningTime to be strictly above eventTime,
                // unlike the inclusive time check. With eventTime 5, a warningTime of 5.0 does not
                // qualify but 5.1 does.
                return base.IsTriggerable(aiInfo) && aiInfo.isWarned && aiInfo.warningTime > eventTime;
            }
		}

        /// <summary>
        /// Runtime-only fields, marked Ignore so they are not mapped to columns; CalcAI resets the
        /// generation and warning ones.
        /// </summary>
        [Column(Ignore=true)]
		public  CharacterInfo characterInfo;
        [Column(Ignore = true)]
		public bool generated;
        [Column(Ignore = true)]
		public float generateTime;
        [Column(Ignore = true)]
		public bool isWarned;
        [Column(Ignore = true)]
		public float warningTime;
        /// <summary>
        /// SerializeField lets Unity serialize this protected list, even though the column mapping
        /// ignores it.
        /// </summary>
        [UnityEngine.SerializeField]
        [Column(Ignore = true)]
		protected List<AbsAITrigger> aiTriggers;
        /// <summary>
        /// Holds one flag per parsed event when ai_event is set.
        /// </summary>
        [Column(Ignore = true)]
		protected bool[] aiFlags;

        [Column(Ignore = true)]
		protected string[] aiEvents;
        [Column(Ignore = true)]
		protected string[] aiActions;

		
		/// <summary>
		/// Returns true whenever no trigger is triggerable right now. That also covers triggers
		/// still waiting for their time or warning, and a null list before CalcAI has run.
		/// </summary>
		public bool IsAllTriggered(){
			if (aiTriggers != null) {
				for(int i=0;i<aiTriggers.Count;i++){
					var aiAction=aiTriggers[i];
					if(aiAction.IsTriggerable(this)){
						return false;
					}
				}
			}
			return true;
		}

        /// <summary>
        /// Scans in list order, which follows the order of events in ai_event, and returns the
        /// first trigger whose condition holds now, or null.
        /// </summary>
        public AbsAITrigger NextTrigger()
        {
            if (aiTriggers != null)
            {
                for (int i = 0; i < aiTriggers.Count; i++)
                {
                    var aiAction = aiTriggers[i];
                    if (aiAction.IsTriggerable(this))
                    {
                        return aiAction;
                    }
                }
            }
            return null;
        }

		public AbsAITrigger NewTrigger(string aiEvent, string aiAction){
			// Integers become time triggers and anything containing "A_" becomes a warning
			// trigger. Everything else gives null, which is then left out of the list.
			if(StringUtils.IsInteger(aiEvent)){
				return new TimeAITrigger(aiEvent, aiAction);
			}
			else if(aiEvent.Contains(EVENT_WARNNING)){
				return new WarningAITrigger(aiEvent, aiAction);
			}
			return null;
		}



		/// <summary>
		/// Clears the runtime times before rebuilding the triggers, so a reused row starts again
		/// from zero.
		/// </summary>
		public void CalcAI(){
			generateTime = 0f;
			isWarned = false;
			warningTime = 0f;
			if (!string.IsNullOrEmpty (this.ai_event)) {
				// A value with a comma, or with no dot, is split as a list; for example "3,A_5"
				// gives ["3", "A_5"]. A single dotted value such as "5.0" is instead passed whole
				// through StringUtils.FloatStrToIntStr as a one-element list.
				if(this.ai_event.Contains(",") || !this.ai_event.Contains(".")){//exclude"5.0"
                    this.aiEvents = this.ai_event.Split(SPLIT);
				}
				else{
					this.aiEvents=new string[]{ StringUtils.FloatStrToIntStr(this.ai_event)};
				}
			}

			if (!string.IsNullOrEmpty (this.ai_action)) {
                this.aiActions = this.ai_action.Split(SPLIT);
			}

			// aiFlags has the same length as aiEvents when ai_event is set, and is null otherwise.
			this.aiFlags= string.IsNullOrEmpty(this.ai_event)?null:new bool[this.aiEvents.Length];

            if (this.aiEvents != null && this.aiActions != null)
            {
                // Events and actions are paired by index, so triggers are built only when both
                // lists have the same count. With "3,A_5" and "Idle" the counts differ, and
                // aiTriggers is left as it was.
                if (this.aiEvents == null || this.aiActions == null || this.aiEvents.Length == this.aiActions.Length)
                {
                    this.aiTriggers = new List<AbsAITrigger>();
                    for (int i = 0; i < this.aiEvents.Length; i++)
                    {
                        var trigger = NewTrigger(this.aiEvents[i], this.aiActions[i]);
                        // Events that NewTrigger does not recognise are dropped, so aiTriggers can
                        // be shorter than aiEvents.
                        if (trigger != null)
                        {
                            this.aiTriggers.Add(trigger);
                        }
                    }
                }
            }
		}

        #region  calcgen
        [Column(Ignore = true)]
        protected GameContextBoolCsExpression genConditionExp = null;

        /// <summary>
        /// Clears gen for a new round and builds the expression only once per instance; later calls
        /// keep the cached, parsed expression. With an empty gen_condition no expression is made,
        /// and StartListeningGen then does nothing.
        /// </summary>
        public void CalcGen()
        {
            gen = false;
            if (!string.IsNullOrEmpty(gen_condition) && genConditionExp == null)
            {
                genConditionExp = GameContextBoolCsExpression.Get(gen_condition);
                genConditionExp.Parse();
            }
        }

        private bool gen;

        private Action<AIInfo> callback;
        /// <summary>
        /// With no expression, the callback is never stored and so never called.
        /// </summary>
        public void StartListeningGen(Action<AIInfo> callback)
        {
            if (genConditionExp != null)
            {
                this.callback = callback;
                genConditionExp.StartListening(OnGen);
            }
        }

        /// <summary>
        /// Unsubscribes the same OnGen handler. A callback that has not fired yet stays stored.
        /// </summary>
        public void StopListeningGen()
        {
            if (genConditionExp != null)
            {
                genConditionExp.StopListening(OnGen);
            }
        }

        /// <summary>
        /// Fires the stored callback at most once per round: gen blocks repeats until CalcGen
        /// clears it, and the callback is dropped after use. A later signal therefore calls nothing
        /// until StartListeningGen stores a new callback.
        /// </summary>
        private void OnGen(object[] messages)
        {
            if (!gen)
            {
                gen = true;
                if (callback != null)
                {
                    callback(this);
                    callback = null;
                }
            }
        }

        #endregion


		[Column(Ignore = true)]
		public  virtual string DataId {
			get{
				return this.ID;
			} 
			set {
				this.ID=value;
			}
		}


		/// <summary>
		/// The tag names also count as actions here, alongside the action names.
		/// </summary>
		public static bool IsAction(string str)
		{
			switch(str){
			case ACTION_BOSS:
			case ACTION_DISAPPEAR:
			case ACTION_DISAPPEAR_FAILED:
			case ACTION_IDLE:
			case ACTION_PATROL:
			case ACTION_RPG:
			case ACTION_TNT:
			case ACTION_HEAL:
			case ACTION_GRENADE:
			case TAG_TARGET:
			case TAG_HOSTAGE:
			case ACTION_GEN:
				return true;
			}
			return false;
		}

		public AIInfo()
		{
			
		}

		public override bool Equals(object obj){
			return this.ID.Equals(((AIInfo)obj).ID);
		}
	}
}
