using UnityEngine;

public class GetInstallerPlugin : MonoBehaviour
{
	private static string DefaultValue;
	public string GetInstallerOrigin()
	{
		return default(string);
	}
	public bool InstalledFromGooglePlay()
	{
        bool result;
        result = default(bool);
        return result;
	}
}
