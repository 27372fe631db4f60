using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The play scene's transporter members: the mission's scene objects, its territories and results,
/// and the player car's render and controller as the transporter mode reads them.
/// </summary>
public partial class ActionPhaseLogic
{
	[Header("Transporter")]
	public GameObject transporterParticles;

	public GameObject missionObjectiveContainer;

	public GameObject pickUpPack;

	public GameObject exitStageFlare;

	/// <summary>
	/// Territories by scene name (Resources/TerritoryTable.json); each territory's packs string tells which packs its
	/// map holds.
	/// </summary>
	public Dictionary<string, Territory> territoryDict = new Dictionary<string, Territory>();

	private void LoadTerritories()
	{
		foreach (Territory territory in JsonUtility.FromJson<TerritoryTable>(Resources.Load<TextAsset>(nameof(TerritoryTable)).text).territories)
		{
			this.territoryDict[territory.scene] = territory;
		}
	}

	public Action OnMissionSuccess;

	public Action OnMissionLost;

	/// <summary>
	/// Whether running out of time with the cargo loses the mission.
	/// </summary>
	public bool cargoLoss;

	public TransporterInfo transporterInfo = new TransporterInfo();

	/// <summary>
	/// The player car's visible model, which holds the cargo meshes.
	/// </summary>
	public GameObject GOPlayerCarRender
	{
		get
		{
			Transform render = PlayerCar ? PlayerCar.transform.Find("ParsedRenderer") : null;
			return render ? render.gameObject : null;
		}
	}

	public CarController PlayerCarController
	{
		get { return PlayerCar ? PlayerCar.GetComponent<CarController>() : null; }
	}

	/// <summary>
	/// Makes the transporter truck (CarID.ZeroAir) at the city spawn point from its loaded prefab;
	/// the caller registers it as the player car.
	/// </summary>
	public GameObject SpawnTransporterCar()
	{
		GameObject prefab = LRAssetAccess.Singleton.PlayerCarReference((int)CarID.ZeroAir).Asset;
		return UnityEngine.Object.Instantiate(prefab, CityPositionSpawnPoint.position, CityPositionSpawnPoint.rotation);
	}

	[Serializable]
	public class Territory
	{
		public string scene;

		public string packsString;

		public char[] packs => packsString.ToCharArray();
	}

	[Serializable]
	private class TerritoryTable
	{
		public Territory[] territories;
	}

	[Serializable]
	public class TransporterInfo
	{
		public bool IsWin;
	}
}
