using System.Collections.Generic;

/// <summary>
/// A first-in first-out queue made with its starting capacity.
/// </summary>
public class CustomQueue<T> : Queue<T>
{
	public CustomQueue(int capacity) : base(capacity)
	{
	}
}
