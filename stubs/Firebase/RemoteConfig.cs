// Stand-in for Firebase Remote Config (Firebase.RemoteConfig). There is no server: a fetch completes with nothing
// new, and every value is the default that the game set, unless a test's own call puts a value on the server
// (SetServerValue): the next fetch brings it and activating it makes it override the default.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading.Tasks;

namespace Firebase.RemoteConfig
{
    public sealed class FirebaseRemoteConfig
    {
        static FirebaseRemoteConfig instance;

        public static FirebaseRemoteConfig DefaultInstance { get { return instance ?? (instance = new FirebaseRemoteConfig()); } }

        readonly Dictionary<string, object> defaults = new Dictionary<string, object>();
        readonly Dictionary<string, object> server = new Dictionary<string, object>();
        readonly Dictionary<string, object> fetched = new Dictionary<string, object>();
        readonly Dictionary<string, object> activated = new Dictionary<string, object>();

        public void SetServerValue(string key, object value) { server[key] = value; }

        public IEnumerable<string> Keys { get { return defaults.Keys; } }

        public Task SetDefaultsAsync(IDictionary<string, object> values)
        {
            foreach (KeyValuePair<string, object> pair in values) defaults[pair.Key] = pair.Value;
            return Task.CompletedTask;
        }

        public Task FetchAsync(TimeSpan cacheExpiration)
        {
            foreach (KeyValuePair<string, object> pair in server) fetched[pair.Key] = pair.Value;
            return Task.CompletedTask;
        }

        // True when fetched values were activated.
        public Task<bool> ActivateAsync()
        {
            bool any = fetched.Count > 0;
            foreach (KeyValuePair<string, object> pair in fetched) activated[pair.Key] = pair.Value;
            fetched.Clear();
            return Task.FromResult(any);
        }

        public ConfigValue GetValue(string key)
        {
            if (!activated.TryGetValue(key, out object value)) defaults.TryGetValue(key, out value);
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
