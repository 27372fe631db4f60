using UnityEngine;

public class PaintTrafficCar : MonoBehaviour
{
	private void Start()
	{
		// Paint is applied only once, when no vehicle is linked yet and at least one renderer is
		// assigned.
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
		this.vehicle = base.GetComponent<AIMInputGetTrafficAILow>();
		this.paintsPool = (TrafficCarPaintsPool)Resources.Load("Data/TrafficCarPaintPool");
		this.ApplyPaintToTrafficCar();
	}

	public void ApplyPaintToTrafficCar()
	{
		// Core.CarPaintIndex must be a valid index into the pool. Only the first renderer is
		// painted.
		Material material = this.paintsPool.paints[Core.CarPaintIndex];
		this.selectedMaterial = material;
		this.carRenderer[0].material = this.selectedMaterial;
	}

	public Renderer[] carRenderer;

	public Material selectedMaterial;

	private AIMInputGetTrafficAILow vehicle;

	private TrafficCarPaintsPool paintsPool;
}
