using UnityEngine;

public class GetInstallerPlugin : MonoBehaviour
{
	private static string DefaultValue;
	/// <summary>
	/// The package of the store that installed the game, as the Android player's package manager
	/// knows it; DefaultValue where there is no such answer.
	/// </summary>
	public string GetInstallerOrigin()
	{
		if (Application.platform != RuntimePlatform.Android)
			return DefaultValue;
		AndroidJavaObject activity = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
		if (activity == null)
			return DefaultValue;
		return activity.Call<AndroidJavaObject>("getPackageManager").Call<string>("getInstallerPackageName", activity.Call<string>("getPackageName"));
	}
	public bool InstalledFromGooglePlay()
	{
        bool result;
        result = this.GetInstallerOrigin() == "com.android.vending";
        return result;
	}
}
