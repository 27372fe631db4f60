using System.Collections.Generic;
using UnityEngine;
using Xunit;

namespace Security.Tests
{
    public class CarsTests : EngineTest
    {
        static VeilActivation MakeVeils(out Camera backCamera)
        {
            backCamera = new GameObject("BackVeilCamera").AddComponent<Camera>();
            backCamera.gameObject.AddComponent<VeilBack_CameraPosition>().VeilCameraRef = backCamera;
            backCamera.enabled = false;
            var frontCamera = new GameObject("FrontVeilCamera").AddComponent<Camera>();
            frontCamera.gameObject.AddComponent<VeilFront_CameraPosition>().VeilCameraRef = frontCamera;
            var veils = new GameObject("Veils").AddComponent<VeilActivation>();
            veils.fadeTime = 0.5f;
            veils.cornerMoveTime = 1f;
            foreach (bool back in new[] { true, false })
            {
                var veil = new GameObject(back ? "BackVeil" : "FrontVeil");
                veil.AddComponent<MeshRenderer>();
                veil.SetActive(false);
                if (back) veils.BackVeil = veil.AddComponent<PB_Veil>(); else veils.FrontVeil = veil.AddComponent<PB_Veil>();
            }
            return veils;
        }

        [Fact]
        public void TheBackVeilFadesInWithItsCameraAndAfterTheCameraMovesFadesOutAndGoes()
        {
            var veils = MakeVeils(out Camera backCamera);
            veils.BackVeil.Transparency = 1f;

            veils.EnableVeil();
            veils.cDelayedInactiveVeil = veils.StartCoroutine(veils.DisablerAfterCameraTransition());
            Assert.True(veils.BackVeil.gameObject.activeSelf);
            Assert.True(backCamera.enabled);
            Engine.RunFor(0.7f);
            Assert.Equal(0f, veils.BackVeil.Transparency);

            Engine.RunFor(0.5f);
            Assert.True(veils.BackVeil.gameObject.activeSelf);
            Engine.RunFor(0.5f);
            Assert.Equal(1f, veils.BackVeil.Transparency);
            Assert.False(veils.BackVeil.gameObject.activeSelf);
            Assert.False(backCamera.enabled);
        }

        [Fact]
        public void CarRecordsKeepTheirStateAcrossASave()
        {
            var raised = new List<(CarID, CarInfo_DAO.UnlockReason, bool)>();
            CarInfo_DAO.CarReadyToUnlockChanged = (id, reason, value) => raised.Add((id, reason, value));
            var car = new CarInfo_DAO { carID = CarID.car_004, owned = true, carBodyColor = Color.red, metersDrivenWithThisCar = 750f, wheelID = "w2", purchasedSkins = new[] { "s1" } };
            Assert.Equal(default(Color), new CarInfo_DAO().carBodyColor);
            car.SetReadyToClaim(true, CarInfo_DAO.UnlockReason.DailyReward);
            car.Data.skins.Add(new KeyValuePair<string, CarInfo_Persistent.Skin>("s1", new CarInfo_Persistent.Skin { Purchased = true }));
            new CarsInfo_Persistent { carInfoDAOs = new List<CarInfo_DAO> { car }, shopItemDAOs = new List<ShopItem_DAO>() }.SetDataToFileAndCloud();
            Assert.Equal(new[] { (CarID.car_004, CarInfo_DAO.UnlockReason.DailyReward, true) }, raised);

            var saved = new CarsInfo_Persistent();
            Assert.True(saved.GetDataFromFile());
            CarInfo_DAO read = saved.carInfoDAOs[0];
            Assert.Equal((CarID.car_004, true, true, CarInfo_DAO.UnlockReason.DailyReward, Color.red, 750f, "w2", "s1"),
                (read.carID, read.owned, read.readyToClaim, read.unlockReason, read.carBodyColor, read.metersDrivenWithThisCar, read.wheelID, read.purchasedSkins[0]));
            Assert.True(read.Data.skins[0].Value.Purchased);
            Assert.False(read.temporal);
        }
    }
}
