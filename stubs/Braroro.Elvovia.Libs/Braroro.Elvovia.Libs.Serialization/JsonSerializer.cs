// Replaces the framework's serializers (not in the repo) with Newtonsoft.Json.
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Braroro.Elvovia.Libs.Serialization
{
    /// <summary>
    /// Turns objects into <typeparamref name="T"/> and back.
    /// </summary>
    public interface ISerializer<T>
    {
        T Serialize(object value);

        TResult Deserialize<TResult>(T data);

        TResult DeserializeFile<TResult>(string path);
    }

    public interface IJsonSerializer : ISerializer<string>
    {
        bool FileExists(string path);
    }

    /// <summary>
    /// JSON with enums written as names.
    /// </summary>
    public class JsonSerializer : IJsonSerializer
    {
        public static readonly JsonSerializerSettings Settings = new JsonSerializerSettings
        {
            Converters = { new StringEnumConverter() },
            NullValueHandling = NullValueHandling.Ignore,
        };

        public string Serialize(object value) => JsonConvert.SerializeObject(value, Settings);

        public TResult Deserialize<TResult>(string data) => JsonConvert.DeserializeObject<TResult>(data, Settings);

        public TResult DeserializeFile<TResult>(string path) => Deserialize<TResult>(File.ReadAllText(path));

        public bool FileExists(string path) => File.Exists(path);
    }
}
