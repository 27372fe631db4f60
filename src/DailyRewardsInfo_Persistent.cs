/*
 * Keeps a DailyRewardInfo_DAO in a JSON file under the app's persistent data folder and loads it
 * back, falling back to a fresh default object when no file exists. Init, which the id constructor
 * runs, must run first, since it creates the DAO and sets both paths that every file method reads.
 * Writes either serialize the current DAO or copy the raw ledatacloud text to the same file, and a
 * DAO can also be stored as a PlayerPrefs string. Loading replaces the DAO object, so references
 * to the old one go stale.
 */
using System;
using System.IO;
using UnityEngine;

public class DailyRewardsInfo_Persistent : Data_Persistent
{
	public DailyRewardsInfo_Persistent()
	{
	}

	public override void Init(int id)
	{
		// The DAO exists before base.Init(id) runs; the paths are built after it, from
		// base.FileName.
		this.DAO = new DailyRewardInfo_DAO();
		base.Init(id);
		this.path = Application.persistentDataPath + DailyRewardsInfo_Persistent.pathWithSlash;
		// For example, persistentDataPath + "/DailyRewards/" + FileName; every read, write and
		// delete uses this one full path.
		this.fileNameWithPath = Application.persistentDataPath + DailyRewardsInfo_Persistent.pathWithSlash + base.FileName;
	}

	public DailyRewardsInfo_Persistent(int id)
	{
		this.Init(id);
	}

	public override void SetDataToFileAndCloud()
	{
		// File.WriteAllText fails when the folder is missing, so the folder is made first and only
		// when it is absent.
		if (this.ShouldCreateFile())
		{
			Directory.CreateDirectory(this.path);
		}
		// Overwrites the whole file with the current DAO; nothing in this method sends data
		// anywhere else.
		this.SaveFile(DataUtils.JsonOfObject(this.DAO));
	}

	public override void DeleteFile()
	{
		try
		{
			if (File.Exists(this.fileNameWithPath))
			{
				File.Delete(this.fileNameWithPath);
			}
		}
		catch (Exception arg)
		{
			Debug.LogError("Exception deleting file: " + arg);
		}
	}

	public override void SetDataToFileFromCloud()
	{
		if (this.ShouldCreateFile())
		{
			Directory.CreateDirectory(this.path);
		}
		// The cloud text is written as is, without parsing, so DAO keeps its old values until
		// GetDataFromFile runs.
		this.SaveFile(this.ledatacloud);
	}

	public override bool GetDataFromFile()
	{
		// These four flags and the two load flags are reset on every call, whether or not a file
		// exists.
		ManagerSave.firstLoad1 = true;
		ManagerSave.firstLoad2 = true;
		ManagerSave.firstLoad3 = true;
		ManagerSave.firstLoad4 = true;
		this.loadedCloud = false;
		this.loadedLocal = false;
		// True means the DAO came from disk; false means it holds defaults and nothing was read.
		if (this.HasFile())
		{
			this.LoadFile();
			return true;
		}
		this.LoadDefaultFile();
		return false;
	}

	public override void SetPlayerPref()
	{
		this.json = DataUtils.JsonOfObject(this.DAO);
		// The JSON is kept in json and stored under FileName as its key.
		PlayerPrefs.SetString(this.FileName, this.json);
	}

	public DailyRewardInfo_DAO DAO;

	public static string pathWithSlash = "/DailyRewards/";

	protected string path;

	protected string fileNameWithPath;

	protected string json;

	/// <summary>
	/// The record of the signed-in player's cloud save; without a signed-in player there is none.
	/// </summary>
	protected string ledatacloud;

	protected bool loadedCloud;

	protected bool loadedLocal;

	private bool ShouldCreateFile()
	{
		return !Directory.Exists(this.path);
	}

	private bool HasFile()
	{
		return File.Exists(this.fileNameWithPath);
	}

	private void SaveFile(string content)
	{
		File.WriteAllText(this.fileNameWithPath, content);
	}

	private string ReadFile()
	{
		return File.ReadAllText(this.fileNameWithPath);
	}

	private void LoadFile()
	{
		this.json = this.ReadFile();
		// loadedLocal turns true only after the text parses; read or parse errors are not caught
		// here.
		this.DAO = DataUtils.ObjectOfJson<DailyRewardInfo_DAO>(this.json);
		this.loadedLocal = true;
	}

	/// <summary>
	/// A new record: the day not started, blocked.
	/// </summary>
	private void LoadDefaultFile()
	{
		this.DAO = new DailyRewardInfo_DAO();
	}
}
