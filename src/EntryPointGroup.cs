using UnityEngine;

public class EntryPointGroup : MonoBehaviour
{
    /// <summary>
    /// Subscribes while enabled and unsubscribes on disable, so the handler is never left on a
    /// disabled object.
    /// </summary>
    private void OnEnable()
    {
        ActionPhaseLogic current = ActionPhaseLogicHolder.GetCurrent();
        current.OnGameStateChange += OnNewGameState;
    }

    private void OnDisable()
    {
        ActionPhaseLogic current = ActionPhaseLogicHolder.GetCurrent();
        current.OnGameStateChange -= OnNewGameState;
    }

    private void OnNewGameState(ActionPhaseLogic.GameState gameState)
    {
    }
}
