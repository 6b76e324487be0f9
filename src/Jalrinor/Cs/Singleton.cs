/*
 * Lazy singleton with one static instance per subclass type. The instance is created with
 * Activator.CreateInstance on first access, so TInstance needs a public parameterless constructor.
 */
using System;

namespace Jalrinor.Cs {
    /// 该类的特殊点：类型没知道，由子类决定，来添加函数，同时保留本身的子类类型，例如：AA是T的子类，那么Sigleton<T>.Instance返回是AA类型
	public class Singleton<TInstance> where TInstance : Singleton<TInstance> {
		private static TInstance sInstance;

		/// <summary>
		/// Gets the instance.
		/// </summary>
		/// <value>The instance.</value>
		public static TInstance Instance {
			get {
				if (sInstance == null) {
					sInstance = Activator.CreateInstance(typeof(TInstance)) as TInstance;
				}
				return sInstance;
			}
		}
	}
}
