/*
 * On awake, registers this component with the canvas handler's hide list, when that handler
 * exists.
 */
using UnityEngine;

public class AIM_DisableOnUI : MonoBehaviour
{
	private void Awake()
	{
		AIM_CanvasHandler instance = Singleton<AIM_CanvasHandler>.Instance;
		if (instance)
		{
			instance.AddObjectToHide(this);
		}
	}

	public GameObject[] enviroObjects;

	public GameObject[] uiObjects;
}
