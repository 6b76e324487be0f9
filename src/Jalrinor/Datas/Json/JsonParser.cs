/*
 * Sends every JSON conversion through a single static JsonLib instance. Here that instance is
 * SysJsonLib, a thin wrapper over Unity's JsonUtility. Replacing the jsonLib field changes the
 * serializer for every static caller at once.
 */
namespace Jalrinor.Datas.Json
{
    public class JsonParser
    {
        private static JsonLib jsonLib = new SysJsonLib();
        public static T JsonToObject<T>(string json) {
            return jsonLib.JsonToObject<T>(json);
        }
        public static object JsonToObject(string json, System.Type type)
        {
            return jsonLib.JsonToObject(json, type);
        }
        //将一个对象转换Json文本
        public static string ObjectToJson<T>(T t)
        {
            // Delegates to the shared instance.
            return jsonLib.ObjectToJson<T>(t);
        }
    }
    public class SysJsonLib : JsonLib {
        public T JsonToObject<T>(string json) {
            return UnityEngine.JsonUtility.FromJson<T>(json);
        }
        public object JsonToObject(string json, System.Type type)
        {
            // The Type overload returns object, so callers must cast the result.
            return UnityEngine.JsonUtility.FromJson(json, type);
        }
        //将一个对象转换Json文本
        public string ObjectToJson<T>(T t)
        {
            return UnityEngine.JsonUtility.ToJson(t);
        }
    }
}
