/*
 * Holds two shared string constants and no behaviour.
 */
namespace Jalrinor.UI {
	
	public class UIUtils {

		public const string GAMEOBJECTPOOL = "_GameObjectPool";
		public const string UI = "_UI";

	}

}
