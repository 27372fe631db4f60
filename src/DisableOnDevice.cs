/*
 * On start, calls DiasbleIntervene on this component.
 */
using UnityEngine;

public class DisableOnDevice : MonoBehaviour
{
	private void Start()
	{
		this.DiasbleIntervene();
	}
}
