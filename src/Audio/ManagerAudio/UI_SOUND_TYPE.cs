/*
 * UI sound types that UI_SOUND entries are keyed on; none is value 0, so a default entry names no
 * sound.
 */
namespace Audio.ManagerAudio
{
	public enum UI_SOUND_TYPE
	{
		none,
		SFX_Accept,
		SFX_Cancel,
		SFX_Tab,
		SFX_PurchaseReward,
		SFX_Custom_Paint,
		SFX_Custom_Tire,
		SFX_Camera_Movement,
		SFX_Bonification_Popup,
		SFX_Bonification_Collect,
		SFX_Garage_CarPreview,
		SFX_Cancel_2,
		SFX_Notification_Progress_IN,
		SFX_Notification_Progress_Roll,
		SFX_Notification_Progress_IN_EXTENDED
	}
}
