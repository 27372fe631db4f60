using System;
using UnityEngine;

/// <summary>
/// Clock that calls an action when the time reaches 0 using Chronometers
/// </summary>
public class Countdown
{
	protected Action action; 				//The function to call when timer reaches 0

	protected float time;					//Time of the Countdown
	protected float timeToAction;			//Remaining time
	protected float pausedTime;				//The time to which the Countdown has been paused
	protected float startTime;				//When the Countdown started (realtimeSinceStartup)
	
	protected bool paused = false;			//Is the Countdown paused?
	public bool over = false;		//Is the time out?


	/// <summary>
	/// Sets the time and the function to call, and starts counting
	/// </summary>
	public void Init(float time, Action action)
	{
		this.time = time;
		this.action = action;
		Restart();
	}

	/// <summary>
	/// Updates the remaining time and calls the action once when it reaches 0
	/// </summary>
    public virtual void CheckTime() 
	{
		if (paused) return;

		timeToAction = time - (Time.realtimeSinceStartup - startTime);
		bool wasOver = over;
		over = timeToAction <= 0;
		if (over && !wasOver && action != null)
			action();
    }
	
	
	/// <summary>
	/// Pauses the Countdown at the instant it is invoked
	/// </summary>
	public void Pause() 
	{
		paused = true;
		// Snapshots the remaining time so Resume can restore it.
		pausedTime = timeToAction;
	}
	
	
	/// <summary>
	/// Resumes the Countdown after a pause, starting again the decreasing in the moment it is invoked
	/// </summary>
	public void Resume() 
	{
		// Without a prior Pause there is no snapshot to restore, so nothing changes.
		if (!paused) return;
		
		paused = false;
		timeToAction = pausedTime;
		startTime = Time.realtimeSinceStartup - (time - pausedTime);
	}


	/// <summary>
    /// Restart this instance by just setting the destroy time to 0
    /// </summary>
	public virtual void Restart()
	{
        over = false;
        paused = false;
        startTime = Time.realtimeSinceStartup;

		// Clears the snapshot so a later Resume cannot restore a stale value.
		pausedTime = 0;
    }

	/// <summary>
	/// Gets the remaining time to know how much we need to wait.
	/// </summary>
	/// <returns></returns>
	public string GetDebugTimer()
	{
		return timeToAction.ToString("F1");
	}
}
