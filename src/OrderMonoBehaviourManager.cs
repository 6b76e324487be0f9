/*
 * Runs registered AbsOrderMonoBehaviour items through Awake, Start, Update, LateUpdate and
 * OnDestroy in list order, so a list index is an item's execution order. Each Unity callback on
 * the manager forwards to the matching Order method of every non-null item, first to last.
 * Register, Unregister and ChangeOrder edit that one list, and an item appears in it at most once.
 */
using UnityEngine;
using System.Collections.Generic;
using Jalrinor.Cs;

/// <summary>
/// 有序MonoBehaviour管理器
/// </summary>
public class OrderMonoBehaviourManager : SingletonScript<OrderMonoBehaviourManager>
{
		public List<AbsOrderMonoBehaviour> orderMonoBehaviours;
		#region 改变顺序
		/// <summary>
		/// 改变顺序
		/// </summary>
		/// <param name="orderMonoBehaviour">需要改变顺序的项</param>
		/// <param name="order">改变的顺序</param>
		public void ChangeOrder (AbsOrderMonoBehaviour orderMonoBehaviour, int order)
		{
				// Removal happens first, so order counts positions in the list without the item:
				// from [A,B,C], moving A to 2 gives [B,C,A].
				Unregister (orderMonoBehaviour);
				Register (orderMonoBehaviour, order);
		}

		public void ChangeOrder (int from, int to)
		{
				// An out-of-range from gives null from GetItem.
				AbsOrderMonoBehaviour orderMonoBehaviour = GetItem (from);
				Unregister (orderMonoBehaviour);
				Register (orderMonoBehaviour, to);
		}
		#endregion

		#region 获取
		/// <summary>
		/// 获取一项OrderMonoBehaviour
		/// </summary>
		/// <param name="order">指定要获取项OrderMonoBehaviour的顺序</param>
		/// <returns>指定序列返回OrderMonoBehaviour</returns>
		public AbsOrderMonoBehaviour GetItem (int order)
		{
				// Out-of-range orders return null instead of throwing.
				if (order < 0 || order >= orderMonoBehaviours.Count)
						return null;

				return orderMonoBehaviours [order];
		}

		/// <summary>
		/// 获取一项OrderMonoBehaviour的顺序
		/// </summary>
		/// <param name="orderMonoBehaviour">指定要获取项OrderMonoBehaviour</param>
		/// <returns>指定OrderMonoBehaviour的顺序</returns>
		public int GetOrder (AbsOrderMonoBehaviour orderMonoBehaviour)
		{
				// Returns -1 for an item that is not registered.
				return orderMonoBehaviours.IndexOf (orderMonoBehaviour);
		}
		#endregion

		#region 改变顺序（改变OrderMonoBehaviour执行的顺序）
		
		public override void Awake ()
		{
				// The base Awake runs before any item's OrderAwake.
				base.Awake ();

				// A null list makes every callback a no-op.
				if (orderMonoBehaviours == null)
						return;

				// Count is read on every pass, so an item appended during the loop is also called
				// in that pass.
				for (int i = 0; i < orderMonoBehaviours.Count; i++) {
						AbsOrderMonoBehaviour item = orderMonoBehaviours [i];
						if (item != null) {
								item.OrderAwake ();
						}
				}
		}

		public void Start ()
		{
				if (orderMonoBehaviours == null)
						return;

				for (int i = 0; i < orderMonoBehaviours.Count; i++) {
						AbsOrderMonoBehaviour item = orderMonoBehaviours [i];
						if (item != null) {
								item.OrderStart ();
						}
				}
		}
		
		public void Update ()
		{
				if (orderMonoBehaviours == null)
						return;
		
				for (int i = 0; i < orderMonoBehaviours.Count; i++) {
						AbsOrderMonoBehaviour item = orderMonoBehaviours [i];
						if (item != null) {
								item.OrderUpdate ();
						}
				}
		}
		
		public void LateUpdate ()
		{
				if (orderMonoBehaviours == null)
						return;

				for (int i = 0; i < orderMonoBehaviours.Count; i++) {
						AbsOrderMonoBehaviour item = orderMonoBehaviours [i];
						if (item != null) {
								item.OrderLateUpdate ();
						}
				}

		}
	
		public void OnDestroy ()
		{
				if (orderMonoBehaviours == null)
						return;

				for (int i = 0; i < orderMonoBehaviours.Count; i++) {
						AbsOrderMonoBehaviour item = orderMonoBehaviours [i];
						if (item != null) {
								item.OrderOnDestroy ();
						}
				}
		}
		#endregion

		#region 注册与卸载
		/// <summary>
		/// 注册
		/// </summary>
		/// <param name="orderMonoBehaviour">需要注册的项</param>
		public void Register (AbsOrderMonoBehaviour orderMonoBehaviour)
		{
				// Duplicates are ignored; a new item goes to the end and runs last.
				if (orderMonoBehaviours.Contains (orderMonoBehaviour))
						return;

				orderMonoBehaviours.Add (orderMonoBehaviour);
		}

		/// <summary>
		/// 注册
		/// </summary>
		/// <param name="orderMonoBehaviour">需要注册的项</param>
		/// <param name="order">自定义顺序</param>
		public void Register (AbsOrderMonoBehaviour orderMonoBehaviour, int order)
		{
				if (orderMonoBehaviours.Contains (orderMonoBehaviour))
						return;
			
				// List.Insert accepts 0 through Count and throws ArgumentOutOfRangeException
				// otherwise.
				orderMonoBehaviours.Insert (order, orderMonoBehaviour);
		}

		/// <summary>
		/// 卸载
		/// </summary>
		/// <param name="orderMonoBehaviour">需要卸载的项</param>
		public void Unregister (AbsOrderMonoBehaviour orderMonoBehaviour)
		{
				// Removes the first match only; an unregistered item leaves the list unchanged.
				orderMonoBehaviours.Remove (orderMonoBehaviour);
		}
		#endregion

}
