/*
 * Checks that the player record starts at its defaults and that values saved with SavePlayerInfo
 * are read back after an engine reset. Boot waits for the record manager before returning it.
 */
using UnityEngine;
using Xunit;

namespace Security.Tests
{
    public class PlayerRecordTests : EngineTest
    {
        static ManagerDAO Boot()
        {
            Managers boot = Managers.Instance;
            RunUntil(() => boot.managerDAO.initialized);
            return boot.managerDAO;
        }

        [Fact]
        public void ThePlayerRecordSavedInOneRunIsReadByTheNext()
        {
            ManagerDAO dao = Boot();
            Assert.Equal((0, 0f, 1f), (dao.PlayerInfo.totalCurrency, dao.PlayerInfo.totalMetersDriven, dao.PlayerInfo.musicVolume));
            dao.PlayerInfo.totalCurrency = 250;
            dao.PlayerInfo.totalMetersDriven = 1200f;
            dao.PlayerInfo.selectedCar = CarID.car_002;
            dao.PlayerInfo.musicVolume = 0.4f;
            // The save comes before Engine.Reset, so the next Boot can load these values.
            dao.SavePlayerInfo();

            Engine.Reset();
            PlayerInfo_DAO next = Boot().PlayerInfo;
            Assert.Equal((250, 1200f, CarID.car_002, 0.4f), (next.totalCurrency, next.totalMetersDriven, next.selectedCar, next.musicVolume));
        }
    }
}
