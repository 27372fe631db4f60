using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// MonoBehaviour that hosts daily reward handling through Start and Update.
/// </summary>
public class DailyRewardsBehaviour : MonoBehaviour
{
    private void Start() { }

    private void Update() { }
}
