using System.Collections.Generic;
using AmplitudeNS.MiniJSON;
using UnityEngine;
using Xunit;

namespace Security.Tests
{
    public class ServicesTests : EngineTest
    {
        [Fact]
        public void MiniJsonParsesWhatItSerializes()
        {
            var parsed = (Dictionary<string, object>)Json.Deserialize(Json.Serialize(new Dictionary<string, object> { { "car", "c01" }, { "laps", new List<object> { 1, 2 } } }));
            Assert.Equal("c01", parsed["car"]);
            Assert.Equal(new List<object> { 1, 2 }, parsed["laps"]);
        }
    }
}
