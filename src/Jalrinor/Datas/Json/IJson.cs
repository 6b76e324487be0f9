/*
 * IJson fills an object from JSON text, and JsonLib converts between JSON and objects.
 */
namespace Jalrinor.Datas.Json
{
    public interface IJson
    {
        void Parse(string json);
    }

    public interface JsonLib
    {
        T JsonToObject<T>(string json);

        object JsonToObject(string json, System.Type type);

        string ObjectToJson<T>(T t);
    }
}
