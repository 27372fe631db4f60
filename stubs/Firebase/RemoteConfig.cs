// Stand-in for Firebase Remote Config (Firebase.RemoteConfig). There is no server: a fetch completes with nothing
// new, and every value is the default that the game set.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading.Tasks;

namespace Firebase.RemoteConfig
{
    public sealed class FirebaseRemoteConfig
    {
        public static FirebaseRemoteConfig DefaultInstance { get; } = new FirebaseRemoteConfig();

        readonly Dictionary<string, object> defaults = new Dictionary<string, object>();

        public IEnumerable<string> Keys { get { return defaults.Keys; } }

        public Task SetDefaultsAsync(IDictionary<string, object> values)
        {
            foreach (KeyValuePair<string, object> pair in values) defaults[pair.Key] = pair.Value;
            return Task.CompletedTask;
        }

        public Task FetchAsync(TimeSpan cacheExpiration) { return Task.CompletedTask; }

        // True when fetched values were activated: nothing is ever fetched here.
        public Task<bool> ActivateAsync() { return Task.FromResult(false); }

        public ConfigValue GetValue(string key)
        {
            defaults.TryGetValue(key, out object value);
            return new ConfigValue(Convert.ToString(value, CultureInfo.InvariantCulture) ?? "");
        }
    }

    public struct ConfigValue
    {
        internal ConfigValue(string value) { StringValue = value; }
        public string StringValue { get; }
        public bool BooleanValue { get { return bool.TryParse(StringValue, out bool b) ? b : StringValue == "1"; } }
        public long LongValue { get { return long.TryParse(StringValue, NumberStyles.Integer, CultureInfo.InvariantCulture, out long l) ? l : 0; } }
        public double DoubleValue { get { return double.TryParse(StringValue, NumberStyles.Float, CultureInfo.InvariantCulture, out double d) ? d : 0; } }
    }
}
