using UnityEngine;
using TMPro;
using UnityEngine.UI;

/// <summary>
/// This is a UI Scroll Item class, it takes care of updating the Text objects of one challenge entry.
/// </summary>
public class UICheatChallengeScrollItem : MonoBehaviour
{

    private ChallengeInfo _challengeInfo;
    [SerializeField]
    public Text challengeNameKey;
    [SerializeField]
    public Text completedKey;




    /// <summary>
    /// With a null challenge the name is cleared, but the completed label keeps its old text.
    /// </summary>
    public void UpdateInfo_ChallengeInfo(ChallengeInfo mChallengeInfo)
    {
        _challengeInfo = mChallengeInfo;
        UpdateInfo();
    }

    private void UpdateInfo()
    {
        

        if (_challengeInfo == null)
        {
            challengeNameKey.text = "";
            return;
        }

        bool isCompleted = _challengeInfo.IsComplete();
        string completedStat = isCompleted ? "COMPLETE" : "INCOMPLETE";
        challengeNameKey.text = "" + _challengeInfo.challengeName;
        completedKey.text = "(" + completedStat + ")";
    }

    /// <summary>
    /// true records the challenge as completed and false removes it, then the labels are read back
    /// from its saved record.
    /// </summary>
    public void CompleteChallenge(bool isCompleted)
    {
        if (_challengeInfo == null)
        {
            
            return;
        }

		ManagerChallenges.Instance.SetChallengeCompleted(_challengeInfo, isCompleted);
        UpdateInfo();
    }

}
