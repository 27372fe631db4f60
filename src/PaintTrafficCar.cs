/*
 * Gives a traffic car a random paint from a shared pool, matched to its vehicle type, when the car
 * starts.
 */
using UnityEngine;

public class PaintTrafficCar : MonoBehaviour
{
	private void Start()
	{
		// Paints only when renderers are assigned and no vehicle reference has been set yet.
		if (this.vehicle == null && this.carRenderer.Length != 0)
		{
			this.Initialice();
		}
	}

	private void OnEnable()
	{
	}

	private void OnDisable()
	{
	}

	private void Initialice()
	{
		// Needs an AIMInputGetTrafficAILow on the same object, and a pool prefab at
		// Data/TrafficCarPaintPool in Resources.
		this.vehicle = base.GetComponent<AIMInputGetTrafficAILow>();
		this.paintsPool = ((GameObject)Resources.Load("Data/TrafficCarPaintPool")).GetComponent<TrafficCarPaintsPool>();
		this.ApplyPaintToTrafficCar();
	}

	public void ApplyPaintToTrafficCar()
	{
		// A random paint of the pool for this car's type. Only the first renderer is
		// painted.
		Material material = this.paintsPool.GetRandomTrafficCarPaint(this.vehicle.typeOfVehicle);
		this.selectedMaterial = material;
		this.carRenderer[0].material = this.selectedMaterial;
	}

	public Renderer[] carRenderer;

	public Material selectedMaterial;

	private AIMInputGetTrafficAILow vehicle;

	private TrafficCarPaintsPool paintsPool;
}
