/*
 * A button for one serie, whose serieID indexes ManagerSeries.Instance.series. Awake caches that
 * entry. Each OnEnable copies its saved progress and star thresholds into the public fields and
 * redraws title, stars and lock. LoadLevel ignores clicks while locked; otherwise it calls
 * GetChallenge on the serie and loads the play scene.
 */
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class UISeriesItem : MonoBehaviour
{
	public int serieID;

	[HideInInspector]
	public int earnedStars;

	[HideInInspector]
	public float bestTime;

	[HideInInspector]
	public bool completed;

	[HideInInspector]
	public float oneStar;

	[HideInInspector]
	public float twoStars;

	[HideInInspector]
	public float threeStars;

	[HideInInspector]
	public Series.SeriesTerrain terrainType;

	[HideInInspector]
	public Series.SeriesChallenge challengeType;

	public UISeriesScreen screen;

	public TextMeshProUGUI lbTitle;

	public GameObject[] stars;

	public GameObject locked;

	private bool isLocked;

	private SerieInfo serieInfo;

	private void Awake()
	{
		this.serieInfo = ManagerSeries.Instance.series[this.serieID];
	}

	private void OnEnable()
	{
		this.Configure();
	}

	/// <summary>
	/// Shows the serie's saved stars and best time; a serie is locked until the one before it is
	/// completed.
	/// </summary>
	private void Configure()
	{
		Series_DAO saved = this.serieInfo.seriePersistentData;
		this.earnedStars = saved.stars;
		this.bestTime = saved.bestScore;
		this.completed = saved.completed;
		this.oneStar = this.serieInfo.serie.one_starsTime;
		this.twoStars = this.serieInfo.serie.two_starsTime;
		this.threeStars = this.serieInfo.serie.three_starsTime;
		this.terrainType = this.serieInfo.serie.terrainType;
		this.challengeType = this.serieInfo.serie.challengeType;
		// The title is 1-based: serieID 0 shows "1".
		this.lbTitle.text = (this.serieID + 1).ToString();
		for (int i = 0; i < this.stars.Length; i++)
		{
			// Stars light from the left: 2 earned stars out of three objects lights the first two.
			this.stars[i].SetActive(i < this.earnedStars);
		}
		// Serie 0 is never locked; serie 3 stays locked while serie 2 is not completed.
		this.isLocked = this.serieID > 0 && !ManagerSeries.Instance.series[this.serieID - 1].seriePersistentData.completed;
		this.locked.SetActive(this.isLocked);
	}

	public void LoadLevel()
	{
		if (this.isLocked)
		{
			return;
		}
		this.serieInfo.GetChallenge();
		this.LoadAfterVideo();
	}

	/// <summary>
	/// The serie is played in the play scene.
	/// </summary>
	public void LoadAfterVideo()
	{
		SceneManager.LoadScene(Scenes.LV_02Game.ToString());
	}

	/// <summary>
	/// A failed interstitial request still loads the level.
	/// </summary>
	private void InterstitialRequestFailedCallback(ManagerAds.InterstitialAdUnit adUnit)
	{
		this.LoadAfterVideo();
	}
}
