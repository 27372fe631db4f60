/// <summary>
/// The scenes' requests for music and ambient sound, which AIMAudioProxy follows.
/// </summary>
public static class SceneController
{
    /// <summary>
    /// Each request has its own parameterless delegate type, so handlers subscribe to exactly one
    /// request.
    /// </summary>
    public delegate void MusicPlay();
    public delegate void MusicPlayGameplay();
    public delegate void MusicStop();
    public delegate void MusicMute();
    public delegate void MusicUnMute();
    public delegate void AmbientPlay();
    public delegate void AmbientPlayGameplay();
    public delegate void AmbientStop();

    /// <summary>
    /// Static events hold their handlers until they unsubscribe, across scene loads. As events,
    /// they can only be raised from inside this class.
    /// </summary>
    public static event MusicPlay OnMusicPlay;
    public static event MusicPlayGameplay OnMusicPlayGameplay;
    public static event MusicStop OnMusicStop;
    /// <summary>
    /// Mute and unmute are separate events, not one event with a flag.
    /// </summary>
    public static event MusicMute OnMusicMute;
    public static event MusicUnMute OnMusicUnMute;
    public static event AmbientPlay OnAmbientPlay;
    public static event AmbientPlayGameplay OnAmbientPlayGameplay;
    public static event AmbientStop OnAmbientStop;
}
