using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Security.Tests
{
    public class MenuTests : EngineTest
    {
        [Fact]
        public void ExitPopUpAcceptEndsTheGame()
        {
            new GameObject("UIExit").AddComponent<UIExit>().AcceptButton();
            Assert.True(Engine.quitRequested);
        }

        [Fact]
        public void BootCopiesTheBuildsDebugFeatures()
        {
            Managers boot = Managers.Instance;
            boot.managerDebug.so.features = DebugFeatures.Log | DebugFeatures.TestDrive;
            RunUntil(() => boot.managerDebug.initialized);
            Assert.True(ManagerDebug.IsDebugModuleActived(DebugFeatures.Log));
            Assert.False(ManagerDebug.IsDebugModuleActived(DebugFeatures.FPS));
        }

        [Fact]
        public void InGameLogWindowShowsLogsAndCountsErrors()
        {
            new GameObject("log").AddComponent<AIM_IngameLog>();
            var go = new GameObject("window");
            go.SetActive(false);
            var ui = go.AddComponent<UI_AIM_IngameLog>();
            Text T(string name) => new GameObject(name).AddComponent<Text>();
            (ui.logText, ui.errorText, ui.allText, ui.errorAlertText) = (T("log"), T("error"), T("all"), T("alert"));
            ui.errorAlert = new GameObject("alert").AddComponent<Image>();
            ui.window = new GameObject("panel");
            go.SetActive(true);
            Debug.Log("hello");
            Debug.LogError("broken");
            Engine.Step();
            Assert.Contains("hello", ui.logText.text);
            Assert.Contains("broken", ui.errorText.text);
            Assert.Equal("1", ui.errorAlertText.text);
            Assert.True(ui.errorAlert.enabled);
        }
    }
}
