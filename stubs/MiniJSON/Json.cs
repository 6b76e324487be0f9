// Stand-in for MiniJSON (the small JSON reader is not rebuilt), handing on to Newtonsoft.Json:
// objects become Dictionary<string, object>, arrays List<object>, whole numbers long, other
// numbers double, as MiniJSON gives them.
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace MiniJSON
{
    public static class Json
    {
        /// <summary>Null when the text is not JSON.</summary>
        public static object Deserialize(string json)
        {
            if (json == null) return null;
            try
            {
                return Convert(JToken.Parse(json));
            }
            catch (JsonReaderException)
            {
                return null;
            }
        }

        static object Convert(JToken token)
        {
            switch (token.Type)
            {
                case JTokenType.Object:
                    return ((JObject)token).Properties().ToDictionary(p => p.Name, p => Convert(p.Value));
                case JTokenType.Array:
                    return token.Select(Convert).ToList();
                case JTokenType.Integer:
                    return token.Value<long>();
                case JTokenType.Float:
                    return token.Value<double>();
                case JTokenType.Boolean:
                    return token.Value<bool>();
                case JTokenType.Null:
                    return null;
                default:
                    return token.ToString();
            }
        }
    }
}
