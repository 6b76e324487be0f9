namespace Jalrinor.Cs.Reflections
{
	/// <summary>
	/// 抽象类的工厂
	/// 1.抽象单子
	/// 2.抽象创建过程
	/// 3.抽象不限制构造类，
	/// </summary>
	public abstract class AbsCacheFactory<ICache>
	{
		protected ICache iCache;
		#region Create
		/// <summary>
		/// 创造出实例
		/// </summary>
		/// <returns>The create.</returns>
		protected abstract ICache Create();
		#endregion

		#region Get
		/// <summary>
		/// Lazy creation with no lock, so two threads at once may each build an instance.
		/// </summary>
		public ICache Get()
		{
			if (iCache == null) 
			{
				iCache = Create();
			}
			return iCache;
		}
		#endregion
	}
}
