using DG.Tweening;
using UnityEngine;

public class Chronometer
{ 
	/// <summary>
   	/// Gets the last elapsed time.
   	/// </summary>
   	/// <returns>The elapsed time since start+addedTime</returns>
   	public float GetElapsedTime()
   	{
        // Rounded to one decimal, e.g. 12.34 becomes 12.3. The public field keeps full precision.
        UpdateElapsed();
        return (float)System.Math.Round(this.elapsedTime,1); // Round to be able of display the result with 1 decimal place
   	}

	/// <summary>
	/// Adds extra time to the elapsed time in order to make timing calculations
	/// </summary>
	/// <param name="time">Extra time to add</param>
	public void AddTime(float time)
	{
	   this.elapsedTime += time;
   	}

   	/// <summary>
   	/// Start the Chronometer. from the very first moment, we mesure and add that to the elapsed timming
   	/// </summary>
	public virtual void Start()
	{
        this.lastTime = Clock.Get();
        this.elapsedTime = 0;
		this.running = true;
		this.backwards = false;
	}

	
	/// <summary>
	/// Stop this instance.
	/// </summary>
	public void Stop()
	{
		this.running= false;
	}
	

	
	/// <summary>
	/// Update the timer.
	/// </summary>
	private void UpdateElapsed()
	{
		if (running == false) return;

        float current = Clock.GetPureTime();

        float delta = current - this.lastTime;

        if ( this.backwards)
		{
            if (unscaledTime)
            {
                // In unscaled mode the clock delta is replaced by the frame's unscaled time. It is
                // capped at 0.3 s so a long stall adds at most 0.3.
                delta = UnityEngine.Mathf.Min(UnityEngine.Time.unscaledDeltaTime, .3f);
            }
            this.elapsedTime -= delta;
            
			// Counting down never goes below zero; reaching it stops the chronometer.
			if (this.elapsedTime<0) 
			{
				this.running = false;
				this.elapsedTime = 0;
			}
		}
		else
		{
            if (unscaledTime)
            {
                delta = UnityEngine.Mathf.Min(UnityEngine.Time.unscaledDeltaTime, .3f);
            }
            this.elapsedTime += delta;
		}
		this.lastTime = current; 
	}
	
	/// <summary>
	/// Counts down from time; onTimeOut runs when it reaches zero. show turns the display on or off.
	/// </summary>
	public void StartChronometer(float time, System.Action onTimeOut, bool show)
	{
		Start();
		backwards = true;
		elapsedTime = time;
		if (gameObject)
		{
			gameObject.SetActive(show);
		}
		timeOut = DG.Tweening.DOVirtual.DelayedCall(time, () => onTimeOut(), false);
	}

	public void StopChronometer()
	{
		Stop();
		timeOut?.Kill();
		timeOut = null;
	}

	/// <summary>
	/// The chronometer's display, when it has one.
	/// </summary>
	public UnityEngine.GameObject gameObject;
	public bool toggelLossHighlight;
	private DG.Tweening.Tween timeOut;
	public float elapsedTime;
	private float lastTime;
	private float timer;
    private bool running = false;
	private bool backwards = false;
    public bool unscaledTime;
}
