using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Security.Tests
{
    public class ChallengesTests : EngineTest
    {
        static void Boot()
        {
            Managers boot = Managers.Instance;
            RunUntil(() => boot.IsInitialized);
        }

        static T Child<T>(GameObject parent, string name) where T : Component
        {
            GameObject go = new GameObject(name);
            go.transform.SetParent(parent.transform);
            return go.GetComponent<T>() ?? go.AddComponent<T>();
        }

        static Collider Player()
        {
            return new GameObject("Player") { tag = Tags.PLAYER }.AddComponent<BoxCollider>();
        }

        // The scene's blueprint toast, held by the navigation.
        static UIBlueprintToast BlueprintToast()
        {
            GameObject root = new GameObject("Navigation", typeof(Canvas));
            UIBlueprintToast toast = Child<UIBlueprintToast>(root, "BlueprintToast");
            toast.spCar = Child<Image>(toast.gameObject, "Car");
            toast.lbValue = Child<TextMeshProUGUI>(toast.gameObject, "Value");
            root.AddComponent<UINavigationManager>();
            return toast;
        }

        static Blueprint Pickup(BlueprintID id)
        {
            Blueprint pickup = new GameObject("Blueprint", typeof(BoxCollider)).AddComponent<Blueprint>();
            pickup.blueprint = id;
            Engine.Step();
            return pickup;
        }

        [Fact]
        public void PickedBlueprintIsShownCountedForItsCarAndSaved()
        {
            Boot();
            UIBlueprintToast toast = BlueprintToast();
            Blueprint pickup = Pickup(BlueprintID.car_010_03);
            pickup.SendMessage("OnTriggerEnter", new GameObject("Traffic").AddComponent<BoxCollider>());
            Assert.Equal(0, ManagerBlueprint.Instance.GetBlueprintsAmountOwned());

            pickup.SendMessage("OnTriggerEnter", Player());
            Assert.False(pickup.gameObject.activeSelf);
            Assert.Equal("1/10", toast.lbValue.text);
            // The same piece picked again is one more copy but still one piece of its car.
            Pickup(BlueprintID.car_010_03).SendMessage("OnTriggerEnter", Player());
            Assert.Equal(1, ManagerBlueprint.Instance.GetBlueprintsAmountOwnedByCarID(CarID.car_001));

            NextStart();
            Boot();
            Assert.Equal(2, ManagerBlueprint.Instance.GetBlueprintInfoByID(BlueprintID.car_010_03).AmountOwned);
            Assert.Equal(1, ManagerBlueprint.Instance.GetBlueprintsAmountOwnedByCarID(CarID.car_001));
        }
    }
}
