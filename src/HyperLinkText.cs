/*
 * Receives pointer clicks on a TextMeshPro text, but both Start and the click handler are empty.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using TMPro;

public class HyperLinkText : MonoBehaviour, IPointerClickHandler, IEventSystemHandler
{
	private TextMeshProUGUI text;
	private void Start()
	{
	}
	public void OnPointerClick(PointerEventData eventData)
	{
	}
}
