using System.IO;
using UnityEngine;
using Xunit;

namespace Security.Tests
{
    public class SaveTests : EngineTest
    {
        [Fact]
        public void ValuesAndRecordsSavedInOneRunAreReadByTheNext()
        {
            var prefs = new PlayerPrefsSimple();
            prefs.SetInt("coins", 250);
            prefs.SetBool("tutorialDone", true);
            prefs.SetString("car", "B3");
            var saver = new TimeRewardsInfo_Persistent { DAO = new TimeReward_DAO { timeLeft = 90f, readyToClaim = true } };
            saver.SetDataToFileAndCloud();
            Engine.RunFrames(10);

            Engine.Reset();
            var next = new TimeRewardsInfo_Persistent();
            Assert.True(next.GetDataFromFile());
            Assert.Equal(90f, next.DAO.timeLeft);
            Assert.True(next.DAO.readyToClaim);
            prefs = new PlayerPrefsSimple();
            Assert.Equal((250, true, "B3"), (prefs.GetInt("coins"), prefs.GetBool("tutorialDone", false), prefs.GetString("car")));
        }

        [Fact]
        public void NothingSavedGivesTheDefaults()
        {
            var saver = new TimeRewardsInfo_Persistent { DAO = new TimeReward_DAO { timeLeft = 5f } };
            Assert.False(saver.GetDataFromFile());
            Assert.Equal(5f, saver.DAO.timeLeft);

            var prefs = new PlayerPrefsSimple();
            Assert.False(prefs.HasKey("coins"));
            Assert.Equal((-1, 7, null, "x", true), (prefs.GetInt("coins"), prefs.GetInt("coins", 7), prefs.GetString("car"), prefs.GetString("car", "x"), prefs.GetBool("sound", true)));
        }

        [Fact]
        public void ACorruptFileIsNotLoadedAndLeavesTheRecordAsItWas()
        {
            var saver = new TimeRewardsInfo_Persistent { DAO = new TimeReward_DAO { timeLeft = 5f } };
            File.WriteAllText(Path.Combine(Application.persistentDataPath, saver.FileName), "not a save");
            Assert.False(saver.GetDataFromFile());
            Assert.Equal(5f, saver.DAO.timeLeft);
        }

        [Fact]
        public void EachIdHasItsOwnFileAndDeleteRemovesOnlyThatOne()
        {
            var first = new ApplicationData_Persistent { applicationDataDAO = new DAO_ApplicationData { isStarterPackActive = true } };
            first.Init(1);
            var second = new ApplicationData_Persistent { applicationDataDAO = new DAO_ApplicationData() };
            second.Init(2);
            first.SetDataToFileAndCloud();
            second.SetDataToFileAndCloud();

            second.DeleteFile();
            var one = new ApplicationData_Persistent();
            one.Init(1);
            var two = new ApplicationData_Persistent();
            two.Init(2);
            Assert.True(one.GetDataFromFile() && one.applicationDataDAO.isStarterPackActive);
            Assert.False(two.GetDataFromFile());
        }
    }
}
