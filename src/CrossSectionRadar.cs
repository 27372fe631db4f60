using UnityEngine;

/// <summary>
/// The radar level indicator: one object per level, shown up to the current radar level.
/// </summary>
public class CrossSectionRadar : MonoBehaviour
{
	public GameObject[] levels;

	public void OnNewRadarLevel(int level)
	{
		for (int i = 0; i < this.levels.Length; i++)
		{
			this.levels[i].SetActive(i < level);
		}
	}
}
