using System;

namespace ResourcesLibrary
{
	/// <summary>
	/// One entry of a library asset (a car's or a wheel's prefabs).
	/// </summary>
	[Serializable]
	public abstract class LibraryItem
	{
		public virtual bool Compare(LibraryItem other)
		{
			return ReferenceEquals(this, other);
		}
	}

	/// <summary>
	/// An asset of a library entry.
	/// </summary>
	[Serializable]
	public class PrefabDictionaryItem
	{
	}

	public interface ILibrary<T>
	{
	}

	public interface ICovariant<out T>
	{
	}

	public interface IContravariant<in T>
	{
	}
}
