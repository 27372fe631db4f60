using System.IO;

public static class StorageData
{
	/// <summary>Folder of the car thumbnails, under Application.persistentDataPath.</summary>
	public static readonly string PATH_THUMBS_FOLDER = Path.DirectorySeparatorChar + "Thumbs";
}
