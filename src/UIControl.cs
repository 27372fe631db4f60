/*
 * Represents one selectable control option. A left click hands its ControlType to the parent
 * UIControlsHut, which then calls FadeImage on every option so that only the chosen one turns
 * fully opaque.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class UIControl : MonoBehaviour, IPointerClickHandler, IEventSystemHandler
{
	private void Awake()
	{
		this.controlHut = base.GetComponentInParent<UIControlsHut>();
	}

	public void OnPointerClick(PointerEventData eventData)
	{
		if (eventData.button != PointerEventData.InputButton.Left)
		{
			return;
		}
		// This is null when no UIControlsHut sits above this object, and clicks then do nothing.
		if (this.controlHut != null)
		{
			this.controlHut.SelectControl(this.control);
		}
	}

	/// <summary>
	/// Does nothing when the option is already in the requested state, so selecting the same option
	/// again starts no new fade.
	/// </summary>
	public void FadeImage(bool selected)
	{
		if (this.selected != selected)
		{
			base.StartCoroutine(this.FadeImageCoroutine(selected));
		}
	}

	/// <summary>
	/// Only the alpha moves, from its current value to 1 when selected or to 0.1 otherwise. Halfway
	/// through fadeTime, a fade that started at 0.1 reaches 0.55. When fadeTime is zero, the loop
	/// never runs and the end colour is set at once.
	/// </summary>
	private IEnumerator FadeImageCoroutine(bool selected)
	{
		this.selected = selected;
		float elapsedTime = 0f;
		float newOpacity = (selected ? 1f : 0.1f);
		float startOpacity = this.sprite.color.a;
		Color newColor = new Color(this.colorFadeout.r, this.colorFadeout.g, this.colorFadeout.b, newOpacity);
		while (elapsedTime < this.fadeTime)
		{
			this.sprite.color = Color.Lerp(new Color(this.colorFadeout.r, this.colorFadeout.g, this.colorFadeout.b, startOpacity), newColor, elapsedTime / this.fadeTime);
			elapsedTime += Time.deltaTime;
			yield return null;
		}
		this.sprite.color = newColor;
		yield break;
	}

	/// <summary>
	/// Also records the state, so a following FadeImage with the same value is skipped.
	/// </summary>
	public void InstantFade(bool selected)
	{
		this.selected = selected;
		this.sprite.color = new Color(this.colorFadeout.r, this.colorFadeout.g, this.colorFadeout.b, selected ? 1f : 0.1f);
	}

	private UIControlsHut controlHut;

	public ControlType control;

	public Image sprite;

	public Color colorFadeout;

	private float fadeTime;

	private bool selected;
}
