using System;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// MonoBehaviour that hosts daily reward handling through Start and Update.
/// </summary>
public class DailyRewardsBehaviour : MonoBehaviour
{
    private DateTime checkedDay;

    private void Start()
    {
        checkedDay = TimeManager.Instance.currentDateTime.Date;
        ManagerRewards.Instance.CheckDailyRewards();
    }

    /// <summary>
    /// The statuses are worked out again when the game clock reaches another day.
    /// </summary>
    private void Update()
    {
        if (TimeManager.Instance.currentDateTime.Date == checkedDay)
            return;
        checkedDay = TimeManager.Instance.currentDateTime.Date;
        ManagerRewards.Instance.CheckDailyRewards();
    }
}
