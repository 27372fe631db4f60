using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;

/// <summary>
/// Base of the savers (*_Persistent): each keeps its record in the file SAVE_FILE under
/// Application.persistentDataPath, written whole by the BinaryFormatter, so [NonSerialized]
/// fields such as the change events stay out of it. The overrides call the base step first and
/// then these helpers with their own record.
/// </summary>
[Serializable]
public abstract class Data_Persistent
{
	protected string SAVE_FILE;

	public string FileName
	{
		get
		{
			return this.SAVE_FILE;
		}
	}

	protected Data_Persistent()
	{
		this.SAVE_FILE = base.GetType().Name;
	}

	/// <summary>
	/// A saver kept once per id (a challenge, a serie) gets a file of its own.
	/// </summary>
	public virtual void Init(int id)
	{
		this.SAVE_FILE = base.GetType().Name + "_" + id;
	}

	public virtual void SetDataToFileAndCloud()
	{
	}

	public virtual void SetDataToFileFromCloud()
	{
	}

	public virtual void DeleteFile()
	{
		File.Delete(Data_Persistent.PathOf(this.SAVE_FILE));
	}

	public virtual bool GetDataFromFile()
	{
		return false;
	}

	public virtual void SetPlayerPref()
	{
	}

	protected void SetDataToFile<T>(T data, string fileName)
	{
		using (FileStream file = File.Create(Data_Persistent.PathOf(fileName)))
		{
			new BinaryFormatter().Serialize(file, data);
		}
	}

	/// <summary>
	/// False, with data left as it was, when there is no file or it can't be read.
	/// </summary>
	protected bool GetDataFromFile<T>(ref T data, string fileName)
	{
		string path = Data_Persistent.PathOf(fileName);
		if (!File.Exists(path))
		{
			return false;
		}
		try
		{
			using (FileStream file = File.OpenRead(path))
			{
				data = (T)new BinaryFormatter().Deserialize(file);
			}
			return true;
		}
		catch (Exception e) when (e is SerializationException || e is InvalidCastException)
		{
			Debug.LogWarning("Data_Persistent: " + fileName + " can't be read: " + e.Message);
			return false;
		}
	}

	/// <summary>
	/// The cloud copy is the signed-in player's cloud save, made from these files; the record is
	/// written to its file here. Without a signed-in player there is no cloud copy to delete.
	/// </summary>
	protected void SetDataToCloud<T>(T data, string fileName)
	{
		this.SetDataToFile<T>(data, fileName);
	}

	protected void DeleteCloudFile<T>(string fileName)
	{
	}

	private static string PathOf(string fileName)
	{
		return Path.Combine(Application.persistentDataPath, fileName);
	}
}
