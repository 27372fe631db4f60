using System.Collections.Generic;
using AmplitudeNS.MiniJSON;
using UnityEngine;
using Xunit;

namespace Security.Tests
{
    public class ServicesTests : EngineTest
    {
        static ManagerResourcesRemoteConfig BootRemoteConfig()
        {
            ManagerResourcesRemoteConfig config = Managers.Instance.managerResourcesRemoteConfig;
            RunUntil(() => config.initialized);
            Assert.True(config.initialized);
            return config;
        }

        [Fact]
        public void RemoteConfigServesTheGamesDefaultsWhenTheFetchBringsNothingNew()
        {
            var states = new List<FirebaseRemoteConfig.InnerState>();
            FirebaseRemoteConfig.StatusChanged += (old, current) => states.Add(current);
            int reads = 0;
            ManagerResourcesRemoteConfig.OnRemoteConfigReaded += () => reads++;

            RemoteData data = BootRemoteConfig().remoteData;

            Assert.Equal(FirebaseRemoteConfig.InnerState.HandledFetched, states[states.Count - 1]);
            Assert.Contains(FirebaseRemoteConfig.InnerState.Fetching, states);
            Assert.Equal(1, reads);
            Assert.Equal(180f, data.remoteParams.interstitial_first_time);
            Assert.False(data.remoteParams.weldalor_i_challenge_start);
            Assert.Equal(new[] { "US", "GB", "ES", "DE", "FR" }, data.remoteParams.amplitude_countries);
            Assert.Equal(MainmenuScrollElementItem.vip.ToString(), data.mainmenu_scroll[1].item);
        }

        [Fact]
        public void AFetchedRemoteValueOverridesItsDefaultAndLeavesTheOthers()
        {
            Firebase.RemoteConfig.FirebaseRemoteConfig.DefaultInstance.SetServerValue("interstitial_first_time", "30");
            Firebase.RemoteConfig.FirebaseRemoteConfig.DefaultInstance.SetServerValue("cloud_enabled", "false");

            RemoteParamsIF remote = BootRemoteConfig().remoteData.remoteParams;

            Assert.Equal(30f, remote.interstitial_first_time);
            Assert.False(remote.cloud_enabled);
            Assert.Equal(120f, remote.interstitial_generic_timer);
            Assert.Equal(1, remote.version);
        }

        [Fact]
        public void MiniJsonParsesWhatItSerializes()
        {
            var parsed = (Dictionary<string, object>)Json.Deserialize(Json.Serialize(new Dictionary<string, object> { { "car", "c01" }, { "laps", new List<object> { 1, 2 } } }));
            Assert.Equal("c01", parsed["car"]);
            Assert.Equal(new List<object> { 1, 2 }, parsed["laps"]);
        }
    }
}
