/*
 * A component that stores only a label string and a run-time display flag, with no logic of its
 * own.
 */
using UnityEngine;

public class EditorLabel : MonoBehaviour
{
	public bool showInRunTime;
	public string text;
}
