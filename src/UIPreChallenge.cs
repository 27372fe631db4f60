using UnityEngine;
using UnityEngine.UI;
using TMPro;
using System;

/// <summary>
/// Pop-up shown before a challenge starts: fills the title, objective and best-time labels
/// according to the challenge and series type.
/// </summary>
public class UIPreChallenge : NavPopUp
{
	
	public TextMeshProUGUI lbRecordTitle, lbRecord;
	public Image challengeIcon;  //Imagen principal del desafio

	public TextMeshProUGUI lbInfo;
	public Sprite radarSprite;
	public Sprite destructionSprite;
	public Sprite trialSprite;
	public Sprite transporterSprite;
	/// <summary>
	/// The flag is raised before hiding so it is already set when the hide callback starts the
	/// challenge.
	/// </summary>
	public void StartClick()
	{
		started = true;
		// The challenge starts only after the hide completes, so the pop-up is gone before
		// gameplay begins.
		OnCloseCallback = () =>
		{
			OnCloseCallback = null;
			ChallengeInGameManager.Instance.DoPreStartChallenge();
		};
		ClosePopup();
	}
	bool started;
    public override void ConfigurePreShow(Action<NavPopUp> callback)
    {

		started = false;

		FillInfo();
		callback?.Invoke(this);

		
    }

    public override void ConfigurePostHide(Action<NavPopUp> callback)
    {
        callback?.Invoke(this);
    }

	/// <summary>
	/// Used for a transport challenge outside a series: shows the objectives text and the stored
	/// transport time for the current challenge code name.
	/// </summary>
	public void FillInfoChallengeTransporter(){
		//ocShow all UI
		lbRecordTitle.gameObject.SetActive(true);
		lbRecord.gameObject.SetActive(true);
		lbInfo.gameObject.SetActive(true);
		ChallengeInfo challengeInfo = ManagerChallenges.Instance.GetChallenge(ChallengeInGameManager.Instance.challengeID);
		challengeIcon.sprite = transporterSprite;
		lbInfo.text = LocalizationManager.GetTranslation(challengeInfo.challengeName);

		lbRecordTitle.text = LocalizationManager.GetTranslation("p_r_time_limit"); // Get the localized text
		float localPlayer = challengeInfo.challengePersistentData.challengeInfoDAO.score;
		// FormatTimeOrNone decides how a missing time is shown; the label gets the result twice
		// here, with the same value each time.
		string localPlayerFormated = lbRecord.text = FormatTimeOrNone(localPlayer);
		lbRecord.text = localPlayerFormated;



	}
/// <summary>
/// Builds the series title in rich text: the part before the first "&lt;color" tag, trimmed, in the
/// serie's colour.
/// </summary>
public void FillInfoSerieTrial(){
        ChallengeInfo challengeInfo = ManagerChallenges.Instance.GetChallenge(ChallengeInGameManager.Instance.challengeID);
        Series series = ManagerSeries.Instance.currentSerie.serie;
        var color = series.serieColorBackground;

        var title = new System.Text.StringBuilder(32);
        var t = series.serieTitle;
        int idx = t.IndexOf("<color");
        // A tag at index 0 fails the idx > 0 test, so the whole title is kept; -1 (no tag) also
        // keeps it whole.
        title.Append(idx > 0 ? t.Substring(0, idx).Trim() : t);
        // A trailing "SS" is cut, e.g. "Drift SS" becomes "Drift " with its space kept.
        if (title.Length > 2 && title.ToString(title.Length - 2, 2) == "SS") title.Length -= 2;
        lbInfo.text = string.Format("<color={0}>{1}</color>",
            color, title.ToString());
        lbRecordTitle.text = LocalizationManager.GetTranslation("p_r_trial_best_time"); // Get the localized text
        float localPlayer = challengeInfo.challengePersistentData.challengeInfoDAO.score;
        string localPlayerFormated = FormatTimeOrNone(localPlayer);
        lbRecord.text = localPlayerFormated;
 }
	/// <summary>
	/// Same title building as FillInfoSerieTrial, but the record shows the transport time instead
	/// of the trial best time.
	/// </summary>
	public void FillInfoSerieTransporter(){
	ChallengeInfo challengeInfo = ManagerChallenges.Instance.GetChallenge(ChallengeInGameManager.Instance.challengeID);
	Series series = ManagerSeries.Instance.currentSerie.serie;
	var color = series.serieColorBackground;

	// Construir el título limpio
	var title = new System.Text.StringBuilder(32);
	var t = series.serieTitle;
	int idx = t.IndexOf("<color");
	title.Append(idx > 0 ? t.Substring(0, idx).Trim() : t);

	// Limpiar sufijo " SS" si existe
	if (title.Length > 2 && title.ToString(title.Length - 2, 2) == "SS") title.Length -= 2;

	lbInfo.text = string.Format("<color={0}>{1}</color>",
		color, title.ToString());


		lbRecordTitle.text = LocalizationManager.GetTranslation("p_r_time_limit"); // Get the localized text
		float localPlayer = challengeInfo.challengePersistentData.challengeInfoDAO.score;
		string localPlayerFormated = FormatTimeOrNone(localPlayer);
		lbRecord.text = localPlayerFormated;


}




	/// <summary>
	/// A time not set yet (none saved) shows as a dash.
	/// </summary>
	private static string FormatTimeOrNone(float seconds)
	{
		return seconds > 0f ? BrireVio.Utils.Conversor.GetTimerMinutesSecondsMilisecondsFormat(seconds) : "-";
	}

    //this method can be used to refill all UI info without changing screens
    public void FillInfo(ChallengeType type = ChallengeType.none)
    {
		// Every fill resets the record colour and turns on all three labels, so a refill never
		// leaves them hidden or recoloured.
		lbRecord.color = Color.green;
		lbRecordTitle.gameObject.SetActive(true);
		lbRecord.gameObject.SetActive(true);
		lbInfo.gameObject.SetActive(true);

        bool serie = ManagerSeries.Instance.currentSerie != null;
        ChallengeType challengeType = ChallengeInGameManager.Instance.GetChallengeType();

        // An explicit type overrides the selected challenge's type; none means use the selection.
        if (type != ChallengeType.none) challengeType = type;

		// A trial is filled only in challenges mode; in any other mode the labels keep their
		// earlier text.
		if(challengeType == ChallengeType.trial){

			if(serie){
				FillInfoSerieTrial();
			}
		}

		if(challengeType == ChallengeType.transporter){

			if(serie){
				FillInfoSerieTransporter();
			}else{
				FillInfoChallengeTransporter();
			}


		}
    }
}
