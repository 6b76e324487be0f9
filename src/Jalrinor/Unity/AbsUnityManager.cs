using System;
using System.Collections.Specialized;

using Jalrinor.Cs;
using Jalrinor.Res;

namespace Jalrinor.Unity {
	public class AbsUnityManager<TInstance> : Singleton<TInstance> where TInstance : AbsUnityManager<TInstance> {

		public const string COMPONENT = "Component";
		public const string GAMEOBJECT = "GameObject";
		public const string RESOURCES_CP = "ResourcesCp";
		public const string RESOURCES_GO = "ResourcesGo";
		public const string URI_SCHEME = "unity3d";

		protected T _Get<T>(string path) where T : class {
			return _Get<T> (new Uri (URI_SCHEME + ":///" + path));
		}

		protected T _Get<T>(Uri uri) where T : class {
			// The scheme match ignores case. A null URI, any other scheme, an unknown first
			// segment or a result not assignable to T gives null.
			if (uri != null && URI_SCHEME.ToLower ().Equals (uri.Scheme.ToLower ())) {
				string[] paths = GetPaths (uri);
				string path = paths [0];
				switch (path) {
				case GAMEOBJECT:
					// For GameObject/a/b only b is looked up; middle segments are ignored.
					return GameObjectPool.Instance.Find (Uri.UnescapeDataString (paths[paths.Length - 1])) as T;
				case COMPONENT:
					return GameObjectPool.Instance.FindComponent (Uri.UnescapeDataString (paths[paths.Length - 1]), typeof(T)) as T;
				case RESOURCES_GO:
					return ResManager.Instantiate (Uri.UnescapeDataString (uri.AbsolutePath.Substring (uri.AbsolutePath.IndexOf (RESOURCES_GO) + RESOURCES_GO.Length + 1))) as T;
				case RESOURCES_CP:
					return ResManager.InstantiateComponent (Uri.UnescapeDataString (uri.AbsolutePath.Substring (uri.AbsolutePath.IndexOf (RESOURCES_CP) + RESOURCES_CP.Length + 1)), typeof(T)) as T;
				}
			}
			return null;
		}

		protected T _Get<T>(string rootPath, string path) where T : class {
			return _Get<T> (new Uri (URI_SCHEME + ":///" + rootPath + "/" + path)); 
		}

		public static NameValueCollection GetParams (string query) {
			NameValueCollection @params = new NameValueCollection ();
			if (!string.IsNullOrEmpty(query)) {
				if (query.StartsWith ("?")) {
					query = query.Substring (1);
				}
				// Empty pieces from "&&" or a trailing '&' become an empty key with a null value.
				// NameValueCollection.Add keeps repeated keys, so a=1&a=2 reads back as "1,2".
				string[] strs = query.Split ('&');
				foreach (string str in strs) {
					string[] kv = str.Split (new char[] { '=' }, 2);
					// A pair without '=' such as b in "a=1&b" gets a null value; in "a=1=2" the value
					// is everything after the first '='.
					@params.Add (kv[0], kv.Length > 1 ? Uri.UnescapeDataString (kv[1]) : null);
				}
			}
			return @params;
		}

		public static NameValueCollection GetParams (Uri uri) {
			return GetParams (uri.Query);
		}

		/// <summary>
		/// Returns null for null or empty input; one leading slash is dropped, so /a/b gives [a,
		/// b].
		/// </summary>
		public static string[] GetPaths (string path) {
			if (string.IsNullOrEmpty (path)) {
				return null;
			} else {
				if (path.StartsWith ("/")) {
					path = path.Substring (1);
				}
				return path.Split ('/');
			}
		}

		public static string[] GetPaths (Uri uri) {
			return GetPaths (uri.AbsolutePath);
		}

		public static string GetRootPath (string path) {
			if (string.IsNullOrEmpty (path)) {
				return null;
			} else {
				if (path.StartsWith ("/")) {
					path = path.Substring (1);
				}
				return path.Split ('/') [0];
			}
		}

		public static string GetRootPath (Uri uri) {
			return GetRootPath (uri.AbsolutePath);
		}

		public static Uri NewUri (string path) {
			return new Uri (URI_SCHEME + ":///" + path);
		}

		public static Uri NewUri (string rootPath, string path) {
			return new Uri (URI_SCHEME + ":///" + rootPath + "/" + path);
		}

	}

}
