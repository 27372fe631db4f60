/*
 * Checks the file persistence of the saved records: a missing or unreadable file makes
 * GetDataFromFile return false and leaves the record in memory as it was, and Init gives each id
 * its own file, which DeleteFile removes alone.
 */
using System.IO;
using UnityEngine;
using Xunit;

namespace Security.Tests
{
    public class SaveTests : EngineTest
    {
        [Fact]
        public void NothingSavedGivesTheDefaults()
        {
            var saver = new TimeRewardsInfo_Persistent { DAO = new TimeReward_DAO { timeLeft = 5f } };
            Assert.False(saver.GetDataFromFile());
            Assert.Equal(5f, saver.DAO.timeLeft);
        }

        [Fact]
        public void ACorruptFileIsNotLoadedAndLeavesTheRecordAsItWas()
        {
            var saver = new TimeRewardsInfo_Persistent { DAO = new TimeReward_DAO { timeLeft = 5f } };
            // The file name comes from the record itself, so the junk lands exactly where the load
            // looks.
            File.WriteAllText(Path.Combine(Application.persistentDataPath, saver.FileName), "not a save");
            Assert.False(saver.GetDataFromFile());
            Assert.Equal(5f, saver.DAO.timeLeft);
        }

        [Fact]
        public void EachIdHasItsOwnFileAndDeleteRemovesOnlyThatOne()
        {
            var first = new ApplicationData_Persistent { applicationDataDAO = new DAO_ApplicationData { isStarterPackActive = true } };
            // Init runs before saving so each record writes to its own id's file.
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
