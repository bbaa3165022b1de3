// Stand-in for the engine's JsonUtility: hands on to System.Text.Json, public fields included.
using System.Text.Json;

namespace UnityEngine {
    public static class JsonUtility {
        static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

        public static T FromJson<T>(string json) {
            return JsonSerializer.Deserialize<T>(json, options);
        }
    }
}
