/*
 * Toggles every child entry point when the active ActionPhaseLogic reports a new game state,
 * subscribing only while enabled.
 */
using UnityEngine;

public class EntryPointGroup : MonoBehaviour
{
    private void OnEnable()
    {
        ActionPhaseLogic current = ActionPhaseLogic.activeInstance;
        // ActionPhaseLogic.activeInstance must already exist when this object is enabled.
        current.OnGameStateChange += OnNewGameState;
    }

    private void OnDisable()
    {
        ActionPhaseLogic current = ActionPhaseLogic.activeInstance;
        current.OnGameStateChange -= OnNewGameState;
    }

    /// <summary>
    /// The entry points are hidden while a challenge is played.
    /// </summary>
    private void OnNewGameState(ActionPhaseLogic.GameState gameState)
    {
        // Every child is switched back on in any state other than ChallengeMode.
        foreach (Transform entryPoint in transform)
            entryPoint.gameObject.SetActive(gameState != ActionPhaseLogic.GameState.ChallengeMode);
    }
}
