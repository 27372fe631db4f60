using BrireVio.Utils;
using EVP;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Security.Tests
{
    public class VehicleTests : EngineTest
    {
        ActionPhaseLogic logic;
        GameObject car;

        // The booted game and a play scene whose player car stands in it, as the scene holds it.
        void PlayScene()
        {
            Managers boot = Managers.Instance;
            RunUntil(() => boot.IsInitialized);
            car = new GameObject("car_000_PlayerCar");
            car.AddComponent<Rigidbody>();
            car.AddComponent<AIM_VehicleControllerCustom>();
            car.AddComponent<AIM_CarInput>();
            car.AddComponent<CarStatus_ActionPhase>().wheelCollidersToWatch = new WheelCollider[0];
            logic = new GameObject("ActionPhaseLogic").AddComponent<ActionPhaseLogic>();
        }

        [Fact]
        public void OnScreenControlsDriveThePlayerCar()
        {
            PlayScene();
            CarInputManager controls = new GameObject("Controls").AddComponent<CarInputManager>();
            VehicleController vehicle = car.GetComponent<VehicleController>();

            controls.ThrottleInput(1f);
            controls.SteerInput(-0.5f);
            Engine.RunFrames(5);
            Assert.Equal(1f, vehicle.accelInput);
            Assert.Equal(-0.5f, vehicle.steerInput);
            Assert.Equal(0f, vehicle.brakeInput);

            controls.ThrottleInput(0f);
            controls.BrakeInput(1f);
            controls.HandBrakeInput(1f);
            Engine.RunFrames(5);
            Assert.Equal(-1f, vehicle.accelInput);
            Assert.Equal(1f, vehicle.brakeInput);
        }

        static T Label<T>(string name) where T : Component => new GameObject(name).AddComponent<T>();

        [Fact]
        public void TheDashboardShowsSpeedGearRevsAndOdometerInThePlayersUnits()
        {
            PlayScene();
            GameObject hud = new GameObject("Dashboard");
            hud.SetActive(false);
            var dashboard = hud.AddComponent<AIM_CarDashboard_TextMeshPro>();
            dashboard.speedLabel_KM_1 = Label<TextMeshProUGUI>("Speed1");
            dashboard.speedLabel_KM_2 = Label<TextMeshProUGUI>("Speed2");
            dashboard.speedLabel_KM_3 = Label<TextMeshProUGUI>("Speed3");
            dashboard.speedUnitLabel = Label<TextMeshProUGUI>("SpeedUnit");
            dashboard.gearLabel = Label<TextMeshProUGUI>("Gear");
            dashboard.odometerLabel = Label<TextMeshProUGUI>("Odometer");
            dashboard.odometerUnitLabel = Label<TextMeshProUGUI>("OdometerUnit");
            dashboard.rpmSlider = Label<Slider>("Rpm");
            dashboard.BaseColor = Color.white;
            dashboard.DisabledColor = Color.gray;
            ManagerDAO.Instance.PlayerInfo.totalMetersDriven = 1500f;
            hud.SetActive(true);

            Engine.RunFrames(3);
            Assert.Equal("N", dashboard.gearLabel.text);
            Assert.Equal("0", dashboard.speedLabel_KM_3.text);
            Assert.Equal(Color.gray, dashboard.speedLabel_KM_2.color);
            Assert.Equal("1.5", dashboard.odometerLabel.text);

            // 20 m/s forward: 72 km/h, the second of five gears over 55 m/s, most of the way through it.
            car.GetComponent<Rigidbody>().velocity = new Vector3(0f, 0f, 20f);
            Engine.RunFrames(3);
            Assert.Equal(new[] { "0", "7", "2" }, new[] { dashboard.speedLabel_KM_1.text, dashboard.speedLabel_KM_2.text, dashboard.speedLabel_KM_3.text });
            Assert.Equal(Color.gray, dashboard.speedLabel_KM_1.color);
            Assert.Equal(Color.white, dashboard.speedLabel_KM_2.color);
            Assert.Equal("2", dashboard.gearLabel.text);
            Assert.Equal(9f / 11f, dashboard.rpmSlider.value, 3);
            Assert.Equal("Km/H", dashboard.speedUnitLabel.text);

            ManagerDAO.Instance.PlayerInfo.units = UnitSystem.Imperial;
            Engine.RunFrames(2);
            Assert.Equal("5", dashboard.speedLabel_KM_3.text);
            Assert.Equal("Mp/H", dashboard.speedUnitLabel.text);

            car.GetComponent<Rigidbody>().velocity = new Vector3(0f, 0f, -3f);
            Engine.RunFrames(3);
            Assert.Equal("R", dashboard.gearLabel.text);
        }
    }
}
