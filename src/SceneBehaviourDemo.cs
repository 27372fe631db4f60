using UnityEngine;
using Audio.ManagerAudio;

public class SceneBehaviourDemo : MonoBehaviour
{
	private Music_AudioEvent music;
	private Ambient_AudioEvent ambient;

	private void Start ()
	{
		// Music and ambient both start once, in Start.
		music.PlayMusic();
		ambient.PlayAmbient();
    }
}
