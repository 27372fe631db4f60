using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class UISeriesItem : MonoBehaviour
{
	/// <summary>
	/// The only series field set in the Inspector; the hidden fields below are filled at runtime.
	/// </summary>
	public int serieID;

	[HideInInspector]
	public int earnedStars;

	[HideInInspector]
	public float bestTime;

	[HideInInspector]
	public bool completed;

	/// <summary>
	/// Star thresholds for this level, compared against bestTime.
	/// </summary>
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

	/// <summary>
	/// One object per star, matched against earnedStars.
	/// </summary>
	public GameObject[] stars;

	public GameObject locked;

	private bool isLocked;

	private SerieInfo serieInfo;

	private void Awake()
	{

	}

	private void Configure()
	{

	}

	public void LoadLevel()
	{

	}

	public void LoadAfterVideo()
	{

	}

	/// <summary>
	/// Matches the ad manager's interstitial failure callback signature, which passes the failed ad
	/// unit.
	/// </summary>
	private void InterstitialRequestFailedCallback(ManagerAds.InterstitialAdUnit adUnit)
	{

	}
}
