using UnityEngine;

/// <summary>
/// The serie's part of the post-challenge screen: the stars the serie holds.
/// </summary>
public class SeriesPostChallenge : MonoBehaviour
{
	public GameObject[] stars;

	public void ConfigureSerieChallenge()
	{
		int earned = ManagerSeries.Instance.currentSerie.seriePersistentData.stars;
		for (int i = 0; i < this.stars.Length; i++)
		{
			this.stars[i].SetActive(i < earned);
		}
	}
}
