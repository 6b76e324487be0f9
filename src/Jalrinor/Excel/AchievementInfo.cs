/*
 * Defines one achievement row and tracks its progress against a counter kept in GameContext under
 * gc_key. StartListening, reached through Init, subscribes OnChange to that counter. When the
 * value first reaches gc_value, the achievement is posted through EventManager, marked shown,
 * saved and logged. Reward marks it rewarded, credits reward_count of reward_id and saves it.
 */
using UnityEngine;
using Jalrinor.Cs;
using Jalrinor.Datas.Sqlites.Orm.Attributes;
using Jalrinor.Datas.Sqlites.Orm;
using Jalrinor.Excel;
using Jalrinor;
using Jalrinor.Events;
using Jalrinor.Datas.Sqlites;

namespace Jalrinor.Excel
{
	[System.Serializable]
	public class AchievementInfo:IDataItem<string>
	{
        [Column(IsPrimaryKey = true)]
        public string id;
		[Column(Upgrade=true)]
		public string group_id;
		[Column(Upgrade=true)]
		public string name;
		[Column(Upgrade=true)]
		public string description;
		[Column(Upgrade=true)]
		public string icon;
		[Column(Upgrade = true)]
		public string gc_key;
		[Column(Upgrade = true)]
		public int gc_value;
		[Column(Upgrade = true)]
		public string reward_id;
		[Column(Upgrade = true)]
		public int reward_count;
		
        public bool isRewarded;
		
		
        public bool isShowed;


        [Column(Ignore = true)]
        public int currentStar;
        [Column(Ignore = true)]
        public int maxStar;


		[Column(Ignore = true)]
		public  virtual string DataId {
			get{
				return this.id;
			} 
			set {
				this.id=value;
			}
		}
		/// <summary>
		/// The goal is inclusive: with gc_value 10, a stored value of 10 counts as done.
		/// </summary>
		public bool IsDone(){
			var value=GameContext.Instance.GetKvPref<int>(gc_key);
			return value>= gc_value;
		}
		public bool IsAwailable(){
			return !this.isRewarded;
		}
		public override bool Equals(object obj){
			return this.id.Equals(((AchievementInfo)obj).id);
		}

		private void OnChange(string key, int oldValue, int newValue, params object[] messages)
		{
			// isShowed limits the announcement to one; later changes at or above the goal post
			// nothing.
			if(newValue>=gc_value && !this.isShowed){
                EventManager.Instance.Post<AchievementInfo>(this);
				isShowed=true;
				// The save is handed to ThreadHandler instead of running directly inside the
				// listener.
				SingletonScript<ThreadHandler>.Instance.Run (()=>{
					ShooterData.Instance.Update<AchievementInfo>(this);
				});
                FlurryLogger.Instance.Achievement_Complete(GameContext.Instance.st_install_day, this.name);
			}
		}

		public void Reward(){
			isRewarded = true;
            ShooterData.Instance.UpdateItemInfo("Achievement", reward_id, reward_count, true, true);
			ShooterData.Instance.Update<AchievementInfo> (this);
		}

		public void Init(){
			this.StartListening();
		}

		public void StartListening()
		{
			GameContext.Instance.RegisterKvListener<int>(gc_key,OnChange);
		}
		
		/// <summary>
		/// Passes the same key and handler as StartListening, so that registration is the one
		/// removed.
		/// </summary>
		public void StopListening()
		{
			GameContext.Instance.UnregisterKvListener<int>(gc_key, OnChange);
		}
	}
}
