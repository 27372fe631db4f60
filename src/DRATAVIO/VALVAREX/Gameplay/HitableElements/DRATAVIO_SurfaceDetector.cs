/*
 * Looks up the impact entry for the terrain reported by the nearest parent vehicle controller,
 * searching again on every call.
 */
namespace DRATAVIO.VALVAREX.Gameplay.HitableElements
{
	using UnityEngine;

	/*
		On the car's collider proxy: the surface the car drives on (its controller's terrain) and how hard the car
		hits props from it.
	*/
	public class DRATAVIO_SurfaceDetector : MonoBehaviour
	{
		[System.Serializable]
		public class Surface
		{
			public AIM_TerrainsBehaviour.TerrainType terrainType;

			public float surfaceImpact = 1f;
		}

		/// <summary>
		/// The impact by terrain (scene values); a terrain not listed hits at 1.
		/// </summary>
		public Surface[] surfaces = new Surface[0];

		/// <summary>
		/// One shared default entry, returned for every terrain that isn't listed, with impact 1.
		/// </summary>
		private readonly Surface road = new Surface();

		public Surface GetCurrentTerrain()
		{
			EVP.AIM_VehicleControllerCustom controller = GetComponentInParent<EVP.AIM_VehicleControllerCustom>();
			// Without a controller the terrain is NONE, which still matches a NONE entry if one is
			// listed.
			AIM_TerrainsBehaviour.TerrainType terrain = controller != null ? controller.terrainType : AIM_TerrainsBehaviour.TerrainType.NONE;
			// When a terrain is listed twice, the first entry wins.
			foreach (Surface surface in surfaces)
			{
				if (surface.terrainType == terrain)
					return surface;
			}
			return road;
		}
	}
}
