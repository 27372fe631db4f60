/*
 * Checks that play time moves in whole seconds and is carried from one run into the next, and that
 * ReloadGame loads the pre-start scene only once the managers have started.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Security.Tests
{
    public class PlayTimeTests : EngineTest
    {
        [Fact]
        public void PlayTimeAddsUpEachSecondOfTheClockAndIsReadBackByTheNextRun()
        {
            // Writes application data with a fixed clock before boot, so the run starts from a
            // known saved state.
            new ApplicationData_Persistent { applicationDataDAO = new DAO_ApplicationData { currentDateTime = new DateTime(2030, 1, 1, 12, 0, 0) } }.SetDataToFileAndCloud();
            Managers boot = Managers.Instance;
            // 2.5 s reads as 3, and 1.5 s more reads as 5, so a second that has begun is counted
            // whole.
            Engine.RunFor(2.5f);
            Assert.Equal(3f, boot.stateAppManager.GetPlayTime());

            Engine.Reset();
            boot = Managers.Instance;
            Assert.Equal(3f, boot.stateAppManager.GetPlayTime());
            Engine.RunFor(1.5f);
            Assert.Equal(5f, boot.stateAppManager.GetPlayTime());
        }

        [Fact]
        public void ReloadLoadsThePreStartSceneOnceTheManagersHaveInitialized()
        {
            Managers boot = Managers.Instance;
            new GameObject("reload").AddComponent<ReloadGame>();
            // Right after the add the managers are not yet initialized, so the scene change that
            // follows shows that ReloadGame waited for them.
            Assert.False(boot.IsInitialized);
            RunUntil(() => SceneManager.GetActiveScene().name == nameof(Scenes.LV_000PreStart));
            Assert.True(boot.IsInitialized && boot.timeManager.initialized && boot.sequenceManager.initialized);
            Assert.Equal(nameof(Scenes.LV_000PreStart), SceneManager.GetActiveScene().name);
        }
    }
}
