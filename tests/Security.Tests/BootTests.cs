using System.Linq;
using UnityEngine;
using Xunit;

namespace Security.Tests
{
    public class BootTests : EngineTest
    {
        [Fact]
        public void BootInitializesEveryManagerInTheBuild()
        {
            Managers boot = Managers.Instance;
            IManagerable[] managers = boot.GetComponentsInChildren<IManagerable>();
            Assert.Contains(boot.crashlyticsInit, managers);
            Engine.Step();
            // The cars wait for the remote config, which has not been read on the first frame.
            Assert.False(boot.managerCarInfo.initialized);
            RunUntil(() => managers.All(m => m.initialized));
            Assert.All(managers, m => Assert.True(m.initialized, m.GetType().Name));
        }
    }
}
