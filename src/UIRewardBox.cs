using System;

/// <summary>
/// The screen that hands a reward over: whoever waits on it is signalled once the box is in sight,
/// at once when it already is.
/// </summary>
public class UIRewardBox : NavScreen
{
	private Action signal;

	public override void ConfigureTopBars() { }

	public void SetupWithSignal(Action signal)
	{
		this.signal = signal;
		if (IsShowed())
			Signal();
	}

	public override void ConfigurePostShow(Action<NavScreen> callback)
	{
		base.ConfigurePostShow(callback);
		Signal();
	}

	private void Signal()
	{
		Action pending = signal;
		signal = null;
		pending?.Invoke();
	}
}
