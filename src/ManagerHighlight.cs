using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The blink that points the player at buttons: while it runs, its targets blink.
/// </summary>
public class ManagerHighlight : Singleton<ManagerHighlight>
{
	public class Blink
	{
		public readonly List<Transform> targets = new List<Transform>();

		private bool blinking;

		public bool IsInBlink()
		{
			return blinking;
		}

		public void AddTarget(Transform target)
		{
			targets.Add(target);
		}

		public void StopBlink()
		{
			blinking = false;
			targets.Clear();
		}
	}

	public Blink blink = new Blink();
}
