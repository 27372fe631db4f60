using System;
using UnityEngine;

namespace Audio.ManagerAudio {

/// <summary>
/// Challenge state sounds, one clip per event, in event order.
/// </summary>
public enum ChallengeStateFX_AudioEvent {
	completedChallenge,
	failedChallengeAlt
}

/// <summary>
/// Objective sounds, one clip set per event; the transporter's pack pickups play from entry 4
/// (boxes), 5 (barrels) and 6 (logs).
/// </summary>
public enum ObjectiveStateFX_AudioEvent {
	pack = 4
}

public partial class ManagerAudio {

	[Serializable]
	public class ChallengeStateFXClip {
		public AudioClip clip;
	}

	[Serializable]
	public class ObjectiveStateFXClip {
		public AudioClip[] clipSet;
		public AudioSource[] source;
	}

	public ChallengeStateFXClip[] challengeStateFXClips;
	public ObjectiveStateFXClip[] objectiveStateFXClips;
	public AudioSource challengeStateFXSource;

	public void PlayEventChallengeStateFX(ChallengeStateFX_AudioEvent audioEvent) {
		challengeStateFXSource.PlayOneShot(challengeStateFXClips[(int)audioEvent].clip);
	}

	/// <summary>
	/// Plays the event's clip of the given index from its first source, placed at the transform.
	/// </summary>
	public void PlayEventObjectiveStateFX(ObjectiveStateFX_AudioEvent audioEvent, int index, Transform at) {
		ObjectiveStateFXClip entry = objectiveStateFXClips[(int)audioEvent];
		AudioSource source = entry.source[0];
		source.transform.position = at.position;
		source.PlayOneShot(entry.clipSet[index]);
	}
}
}
