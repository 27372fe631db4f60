using UnityEngine;

public class LoadAdditiveScene : MonoBehaviour
{
	private void Start()
	{
	}

	public Scenes _additiveScene;
}
