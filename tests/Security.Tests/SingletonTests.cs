using UnityEngine;
using Xunit;

namespace Security.Tests
{
    public class GlobalSingletonProbe : Singleton<GlobalSingletonProbe> { }
    public class WeldalorSingletonProbe : WELDALOR.Singleton<WeldalorSingletonProbe> { }
    public class SceneSingletonProbe : WELDALOR.SceneSingleton<SceneSingletonProbe> { }

    public class SingletonTests : EngineTest
    {
        [Fact]
        public void GlobalSingletonIsCreatedOnFirstUseAndReplacedOnceDestroyed()
        {
            GlobalSingletonProbe first = GlobalSingletonProbe.Instance;
            Assert.NotNull(first);
            Assert.Same(first, GlobalSingletonProbe.instance);
            Object.Destroy(first.gameObject);
            Engine.Step();
            GlobalSingletonProbe second = GlobalSingletonProbe.Instance;
            Assert.True(second != null);
            Assert.NotSame(first, second);
        }

        [Fact]
        public void WeldalorSingletonRegistersOnAwakeAndClearsOnDestroy()
        {
            var go = new GameObject("probe");
            WeldalorSingletonProbe probe = go.AddComponent<WeldalorSingletonProbe>();
            Assert.Same(probe, WeldalorSingletonProbe.Instance);
            Assert.True(WeldalorSingletonProbe.instanced && WeldalorSingletonProbe.HasInstance);
            Object.Destroy(go);
            Engine.Step();
            Assert.False(WeldalorSingletonProbe.instanced || WeldalorSingletonProbe.HasInstance);
            Assert.NotSame(probe, WeldalorSingletonProbe.Instance);
        }

        [Fact]
        public void SceneSingletonIsSetByAwakeOnlyAndRemovedWithItsObject()
        {
            Assert.Null(SceneSingletonProbe.Instance);
            SceneSingletonProbe probe = new GameObject("scene object").AddComponent<SceneSingletonProbe>();
            Assert.Same(probe, SceneSingletonProbe.Instance);
            Object.Destroy(probe.gameObject);
            Engine.Step();
            Assert.Null(SceneSingletonProbe.Instance);
        }
    }
}
