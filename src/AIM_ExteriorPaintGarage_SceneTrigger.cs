using UnityEngine;

/// <summary>
/// Trigger of the exterior paint garage scene; its id names the garage in analytics.
/// </summary>
public class AIM_ExteriorPaintGarage_SceneTrigger : MonoBehaviour
{
	public enum Garage_ID
	{
	}
}
