// Stands in for UFPS's vp_FPInput: only the folder where Unity 4 builds kept their saves, which the
// game reads to carry old car records over.
using System.IO;
using UnityEngine;

public class vp_FPInput : MonoBehaviour
{
	public static string OldStorageDataPath
	{
		get { return Application.persistentDataPath + Path.DirectorySeparatorChar; }
	}
}
