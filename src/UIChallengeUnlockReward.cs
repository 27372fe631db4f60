using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

[Obsolete]
public class UIChallengeUnlockReward : NavPopUp
{
	public void SetupChallengeUnlock(Requirement requirement)
	{
		// Unloads the previous preview by texture name before loading the next one.
		if (this.spCarIconRaw.texture != null)
		{
			HolderSingleton<AssetBundleManager>.Instance.UnloadTextureFromAssets(this.spCarIconRaw.texture.name);
		}
		if (!string.IsNullOrEmpty(requirement.GetCarName()))
		{
			// The preview path uses the car name upper-cased with a "_Preview" suffix; if it is
			// not found the image gets no texture.
			Texture2D preview = Resources.Load<Texture2D>("Shop/PerformanceMock/Test/" + requirement.GetCarName().ToUpper() + "_Preview");
			this.spCarIconRaw.texture = preview;
		}
		this.requirements.Setup(requirement);
	}

	public RawImage spCarIconRaw;

	public UIGarageRequirements requirements;
}
