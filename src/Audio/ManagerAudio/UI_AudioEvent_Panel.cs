namespace Audio.ManagerAudio {
/// <summary>
/// A panel's UI sound event: a UI_AudioEvent on a panel's button.
/// </summary>
public class UI_AudioEvent_Panel : UI_AudioEvent
{
}
}
