using System;

/// <summary>
/// The play scene's members that the challenge entry points wait on: the game has started once the
/// player's car is in the scene (GameStarted), and the listeners of the player's car input.
/// </summary>
public partial class ActionPhaseLogic
{
	/// <summary>
	/// A listener added once the player's car is in hears of its input at once, then of each new one.
	/// </summary>
	public event Action<AIM_CarInput> carInputManagerCB
	{
		add
		{
			this.NewCarInput += value;
			if (this.currentCarInput)
				value(this.currentCarInput);
		}
		remove { this.NewCarInput -= value; }
	}

	public bool CanStartChallenge()
	{
		return this.PlayerCar;
	}

	public void TriggerMethod(Action<ActionPhaseLogic> method)
	{
		method(this);
	}

	/// <summary>
	/// Runs the method once, the next time the game state is told to be the one given.
	/// </summary>
	public void WaitGameStateToTrigger(ActionPhaseLogic.GameState state, Action<ActionPhaseLogic> method)
	{
		Action<ActionPhaseLogic.GameState> wait = null;
		wait = delegate(ActionPhaseLogic.GameState newState)
		{
			if (newState != state)
				return;
			ActionPhaseLogic.NewGameState -= wait;
			method(this);
		};
		ActionPhaseLogic.NewGameState += wait;
	}
}
