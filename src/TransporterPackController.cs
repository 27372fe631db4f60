/*
 * Keeps the list of pack objects and switches the cargo models on the player truck's render.
 * InitPacks rebuilds the list from the container's TransporterPack children, inactive ones
 * included. ShowPacks maps the manager's cargo counts onto the LOG-1, LOG-2, BOX-1, BOX-2 and
 * BARREL-3 children of the render and skips any child that is not found. HidePacks turns all of
 * them off.
 */
using System.Collections.Generic;
using UnityEngine;

public class TransporterPackController : MonoBehaviour
{
	public GameObject container;

	public List<GameObject> packs;

	public void Start()
	{
		// Hides every pack object in the list as it stands at Start.
		foreach (GameObject pack in packs)
		{
			pack.SetActive(value: false);
		}
	}

	public void ShowPacks()
	{
		Transform render = ActionPhaseLogic.activeInstance.GOPlayerCarRender.transform;
		// LOG-1 shows from a count of 1 and LOG-2 from 2. A logQuantity of 3 shows both, and a
		// count of 1 shows only LOG-1. Boxes follow the same thresholds.
		if (TransporterManager.Instance.logQuantity > 0 && render.Find("LOG-1") != null)
		{
			render.Find("LOG-1").gameObject.SetActive(value: true);
		}
		else if (render.Find("LOG-1") != null)
		{
			render.Find("LOG-1").gameObject.SetActive(value: false);
		}
		if (TransporterManager.Instance.logQuantity > 1 && render.Find("LOG-2") != null)
		{
			render.Find("LOG-2").gameObject.SetActive(value: true);
		}
		else if (render.Find("LOG-2") != null)
		{
			render.Find("LOG-2").gameObject.SetActive(value: false);
		}
		if (TransporterManager.Instance.boxQuantity > 0 && render.Find("BOX-1") != null)
		{
			render.Find("BOX-1").gameObject.SetActive(value: true);
		}
		else if (render.Find("BOX-1") != null)
		{
			render.Find("BOX-1").gameObject.SetActive(value: false);
		}
		if (TransporterManager.Instance.boxQuantity > 1 && render.Find("BOX-2") != null)
		{
			render.Find("BOX-2").gameObject.SetActive(value: true);
		}
		else if (render.Find("BOX-2") != null)
		{
			render.Find("BOX-2").gameObject.SetActive(value: false);
		}
		// The barrel test is written the other way round but gives the same rule: any positive
		// barrelQuantity shows BARREL-3, and zero or less hides it.
		if (TransporterManager.Instance.barrelQuantity <= 0 && render.Find("BARREL-3") != null)
		{
			render.Find("BARREL-3").gameObject.SetActive(value: false);
		}
		else if (render.Find("BARREL-3") != null)
		{
			render.Find("BARREL-3").gameObject.SetActive(value: true);
		}
	}

	public void HidePacks()
	{
		// With no active action phase or no player render, nothing is changed.
		if (ActionPhaseLogic.activeInstance != null && ActionPhaseLogic.activeInstance.GOPlayerCarRender != null)
		{
			Transform render = ActionPhaseLogic.activeInstance.GOPlayerCarRender.transform;
			if (render.Find("LOG-1") != null)
			{
				render.Find("LOG-1").gameObject.SetActive(value: false);
			}
			if (render.Find("LOG-2") != null)
			{
				render.Find("LOG-2").gameObject.SetActive(value: false);
			}
			if (render.Find("BOX-1") != null)
			{
				render.Find("BOX-1").gameObject.SetActive(value: false);
			}
			if (render.Find("BOX-2") != null)
			{
				render.Find("BOX-2").gameObject.SetActive(value: false);
			}
			if (render.Find("BARREL-3") != null)
			{
				render.Find("BARREL-3").gameObject.SetActive(value: false);
			}
		}
	}

	public void InitPacks()
	{
		packs = new List<GameObject>();
		// includeInactive lets packs that are switched off still enter the list.
		TransporterPack[] componentsInChildren = container.GetComponentsInChildren<TransporterPack>(includeInactive: true);
		for (int i = 0; i < componentsInChildren.Length; i++)
		{
			if (componentsInChildren[i] != null)
			{
				packs.Add(componentsInChildren[i].gameObject);
			}
		}
	}
}
