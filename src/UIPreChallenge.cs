using UnityEngine;
using DG.Tweening;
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
		UIController.instance.startingChallenge = true;
		// The challenge starts only after the hide completes, so the pop-up is gone before
		// gameplay begins.
		UIController.instance.Hide(this, () =>
		{
			GameModeController.instance.StartChallenge ();
		});
	}
	bool started;
    public override void ConfigurePreShow(Action<NavPopUp> callback)
    {

		started = false;

		
		this.callback = callback;

		
    }

    public override void ConfigurePostHide(Action<NavPopUp> callback)
    {
        this.callback = callback;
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
		ChallengeInfo challengeInfo = GameModeController.instance.GetSelectedChallengeInfo();
		challengeIcon.sprite = transporterSprite;
		lbInfo.text = challengeInfo.objectives;

		// Obtener el número de Generals del objetivo actual
		int generalsToSend = GameModeController.instance.GetCurrentChallengeCheetahs();

		lbRecordTitle.text = Localization.getTradeUICt("p_r_time_limit"); // Get the localized text
		int localPlayer = BestTimesController.instance.GetTimeTransportChallenge(GameModeController.instance.challengeCodeName);
		// FormatTimeOrNone decides how a missing time is shown; the label gets the result twice
		// here, with the same value each time.
		string localPlayerFormated = lbRecord.text = BestTimesController.instance.FormatTimeOrNone(localPlayer);
		lbRecord.text = localPlayerFormated;



	}
/// <summary>
/// Builds the series title in rich text: the part before the first "&lt;color" tag, trimmed, plus a
/// grey suffix chosen by series type.
/// </summary>
public void FillInfoSerieTrial(){
        ChallengeInfo challengeInfo = GameModeController.instance.GetSelectedChallengeInfo();
        var series = Truchas.entities.series;
        var color = series.isSanctuary ? PodUI.Instance.GetTrainerColor() : series.serieColorBackground;

        var title = new System.Text.StringBuilder(32);
        var t = series.serieTitle;
        int idx = t.IndexOf("<color");
        // A tag at index 0 fails the idx > 0 test, so the whole title is kept; -1 (no tag) also
        // keeps it whole.
        title.Append(idx > 0 ? t.Substring(0, idx).Trim() : t);
        if (challengeInfo.seriesType == SeriesType.Sanctuary_Challenge)
            title.Append(" +");
        // A trailing "SS" is cut, e.g. "Drift SS" becomes "Drift " with its space kept; a
        // sanctuary title ends in " +" and is never cut.
        if (title.Length > 2 && title.ToString(title.Length - 2, 2) == "SS") title.Length -= 2;
        // Only Unique_Cars, No_Pickups and Sanctuary get a suffix; every other type gets an empty
        // string.
        lbInfo.text = string.Format("<color={0}>{1}{2}</color>",
            color, title.ToString(),
            challengeInfo.seriesType == SeriesType.Unique_Cars_Challenge ? " <color=#878787>+ ?</color>"
            : challengeInfo.seriesType == SeriesType.No_Pickups_Challenge ? " <color=#878787>-G</color>"
            : challengeInfo.seriesType == SeriesType.Sanctuary_Challenge ? " <color=#878787>+S</color>"
            : "");
        lbRecordTitle.text = Localization.getTradeUICt("p_r_trial_best_time"); // Get the localized text
        int localPlayer = BestTimesController.instance.GetTimeTrialChallenge(GameModeController.instance.challengeCodeName);
        string localPlayerFormated = BestTimesController.instance.FormatTimeOrNone(localPlayer);
        lbRecord.text = localPlayerFormated;
 }
	/// <summary>
	/// Same title building as FillInfoSerieTrial, but the record shows the transport time instead
	/// of the trial best time.
	/// </summary>
	public void FillInfoSerieTransporter(){
	ChallengeInfo challengeInfo = GameModeController.instance.GetSelectedChallengeInfo();
	var series = Truchas.entities.series;
	var color = series.isSanctuary ? PodUI.Instance.GetTrainerColor() : series.serieColorBackground;

	// Construir el título limpio
	var title = new System.Text.StringBuilder(32);
	var t = series.serieTitle;
	int idx = t.IndexOf("<color");
	title.Append(idx > 0 ? t.Substring(0, idx).Trim() : t);
	if (challengeInfo.seriesType == SeriesType.Sanctuary_Challenge)
		title.Append(" +");

	// Limpiar sufijo " SS" si existe
	if (title.Length > 2 && title.ToString(title.Length - 2, 2) == "SS") title.Length -= 2;

	// Suffix según tipo de desafío — evaluar directamente, sin variable intermedia
	lbInfo.text = string.Format("<color={0}>{1}{2}</color>",
		color, title.ToString(),
		challengeInfo.seriesType == SeriesType.Unique_Cars_Challenge ? " <color=#878787>+ ?</color>"
		: challengeInfo.seriesType == SeriesType.No_Pickups_Challenge ? " <color=#878787>-G</color>"
		: challengeInfo.seriesType == SeriesType.Sanctuary_Challenge ? " <color=#878787>+S</color>"
		: "");


		lbRecordTitle.text = Localization.getTradeUICt("p_r_time_limit"); // Get the localized text
		int localPlayer = BestTimesController.instance.GetTimeTransportChallenge(GameModeController.instance.challengeCodeName);
		string localPlayerFormated = BestTimesController.instance.FormatTimeOrNone(localPlayer);
		lbRecord.text = localPlayerFormated;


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

        types currentType = GameModeController.instance.currentType;
        ChallengeType challengeType = GameModeController.instance.GetSelectedChallengeType();

        // An explicit type overrides the selected challenge's type; none means use the selection.
        if (type != ChallengeType.none) challengeType = type;

		// A trial is filled only in challenges mode; in any other mode the labels keep their
		// earlier text.
		if(challengeType == ChallengeType.trial){

			if(currentType == types.challenges){
				FillInfoSerieTrial();
			}
		}

		if(challengeType == ChallengeType.transport){

			if(currentType == types.challenges){
				FillInfoSerieTransporter();
			}else{
				FillInfoChallengeTransporter();
			}


		}
    }
}
