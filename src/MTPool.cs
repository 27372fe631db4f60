using System.Collections.Concurrent;

/// <summary>
/// A pool of reusable objects, safe to use from several threads.
/// </summary>
public class MTPool<T> where T : new()
{
	public static readonly MTPool<T> Instance = new MTPool<T>();

	private readonly ConcurrentBag<T> objects = new ConcurrentBag<T>();

	public T GetObject()
	{
		return objects.TryTake(out T item) ? item : new T();
	}

	public void PutObject(T item)
	{
		objects.Add(item);
	}
}
