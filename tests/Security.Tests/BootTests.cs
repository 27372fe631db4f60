using System;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Security.Tests
{
    public class BootTests : EngineTest
    {
        // A manager that can initialize only from its third frame on, as one waiting on another would.
        class LateManager : MonoBehaviour, IManagerable
        {
            public int asked, pauses, resumes;
            public bool CoppaDependency { get; set; }
            public bool initialized { get; set; }
            public void Initialize(Action onInitialize = null) { onInitialize(); }
            public void Restart() { }
            public bool CanInitialize() { return ++asked >= 3; }
            public void ApplicationPause() { pauses++; }
            public void ApplicationResume() { resumes++; }
        }

        [Fact]
        public void BootInitializesEveryManagerInTheBuild()
        {
            Managers boot = Managers.Instance;
            IManagerable[] managers = boot.GetComponentsInChildren<IManagerable>();
            Assert.Contains(boot.crashlyticsInit, managers);
            RunUntil(() => managers.All(m => m.initialized));
            Assert.All(managers, m => Assert.True(m.initialized, m.GetType().Name));
        }

        [Fact]
        public void BootInitializesEachManagerWhenItCanAndForwardsPauseAndResume()
        {
            Managers boot = Managers.Instance;
            var manager = new GameObject("late").AddComponent<LateManager>();
            manager.transform.SetParent(boot.transform);

            Engine.RunFrames(2);
            Assert.False(manager.initialized);
            Engine.RunFrames(2);
            Assert.True(manager.initialized);
            Assert.Equal(3, manager.asked);

            Engine.Pause(true);
            Engine.Pause(false);
            Assert.Equal((1, 1), (manager.pauses, manager.resumes));
        }
    }
}
