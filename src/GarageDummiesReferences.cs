using System;
using UnityEngine;

public class GarageDummiesReferences : MonoBehaviour
{
    [HideInInspector] public CarStatus[] carsPool;

    public Transform carPosition;

    public UIGarageCarPreview carPreview;

    public BoxCollider ground;

    public static Action GarageDummiesReferencesReady;

    private CarStatus shownCar;

    void Awake()
    {
        Init();
    }

    void Init()
    {
        GarageDummiesReferencesReady?.Invoke();
    }

    public void ShowCarInGarage(CarStatus car)
    {
        shownCar = car;
        for (var i = 0; i < carsPool.Length; i++)
        {
            var preview = carsPool[i];

            if (car == preview)
            {
                continue;
            }

            preview.gameObject.SetActive(false);
        }

        car.gameObject.SetActive(true);
        car.transform.localPosition = Vector3.zero;
        car.transform.localRotation = Quaternion.Euler(0, 0, 0);

        var carParent = transform.parent;
        var transform1 = carParent.transform;
        carParent.localPosition = car.carLocalPosition;
        transform1.localPosition = new Vector3(carParent.localPosition.x, -.3f, carParent.localPosition.z);
        transform1.localRotation = Quaternion.Euler(0, car.carLocalRotationInGarage, 0);

#if UNITY_EDITOR
        try
        {
            ground.size = new Vector3(car.garageGroundData.lenght, car.garageGroundData.height, 1);
            ground.center = new Vector3(car.garageGroundData.lenght / 2, 0);
        }
        catch
        {
            ground.size = new Vector3(11, 1, 1);
            ground.center = new Vector3(.5f, 0);
        }
#else
        ground.size = new Vector3(11, 1, 1);
        ground.center = new Vector3(.5f, 0);
#endif

        GarageCamera.Instance.TweenTo(GarageCamera.Placement.Main, carPosition.position);
    }

    /// <summary>
    /// Hides every car of the pool but the one on show.
    /// </summary>
    public void ClearCarRigs()
    {
        foreach (var car in carsPool)
            if (car != shownCar)
                car.gameObject.SetActive(false);
    }

    public GameObject GetCurrentVirtualCarPreview()
    {
        return shownCar.gameObject;
    }

    /// <summary>
    /// The lowest and highest heights a wheel's centre may take: its rest height, give or take the
    /// given part of the tyre's half height.
    /// </summary>
    public Tuple<float, float> CalculateSuspensionLimit(Vector3 wheelPosition, Vector3 tyreHalfSize, float factor)
    {
        return Tuple.Create(wheelPosition.y - tyreHalfSize.y * factor, wheelPosition.y + tyreHalfSize.y * factor);
    }

    public CarStatus GetCarStatusByID(CarID carID)
    {
        return Array.Find(carsPool, x => x.carID.Equals(carID));
    }
}
