/*
 * Starts the assigned music, then the ambient track, once when this object's Start runs.
 */
using UnityEngine;
using Audio.ManagerAudio;

public class SceneBehaviourDemo : MonoBehaviour
{
	[SerializeField]
	private Music_AudioEvent music;
	[SerializeField]
	private Ambient_AudioEvent ambient;

	private void Start ()
	{
		music.PlayMusic();
		ambient.PlayAmbient();
    }
}
