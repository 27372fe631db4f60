using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Colour wheel image that turns clicks and drags into a colour sampled from its own generated
/// texture and reports it through OnValueChanged.
/// </summary>
public class AIM_ColorPicker : MonoBehaviour, IPointerClickHandler, IEventSystemHandler, IDragHandler
{
	private Image image;

	private Texture2D colorTex;

	public Image crossHair;

	private Color currentColor;

	public Action<Color> OnValueChanged;

	public int resolution;

	private void Start()
	{
		if (this.colorTex == null)
		{
			this.Init();
		}
	}

	/// <summary>
	/// Rebuilds the texture at the current resolution; Start, OnDrag and OnPointerClick call it
	/// only while colorTex is still null.
	/// </summary>
	public void Init()
	{
		if (this.image == null)
		{
			this.image = base.GetComponent<Image>();
		}
		this.colorTex = new Texture2D(this.resolution, this.resolution);
		this.currentColor = Color.white;
		this.image.sprite = null;
		this.image.color = Color.white;
		this.CreateSprite();
	}

	/// <summary>
	/// Each pixel gets the colour of its hue (angle around the centre) and saturation (distance from it).
	/// </summary>
	private void CreateSprite()
	{
		for (int i = 0; i < this.resolution; i++)
		{
			for (int j = 0; j < this.resolution; j++)
			{
				Vector3 hsv = this.CalculateHSV((float)i / (float)this.resolution, (float)j / (float)this.resolution);
				this.colorTex.SetPixel(i, j, Color.HSVToRGB(hsv[0] / 360f, Mathf.Clamp01(hsv[1]), Mathf.Clamp01(hsv[2])));
			}
		}
		this.colorTex.Apply();
		// The sprite rect spans the whole texture, so resolution sets both its pixel size and its
		// size at 100 pixels per unit.
		this.image.sprite = Sprite.Create(this.colorTex, new Rect(0f, 0f, (float)this.resolution, (float)this.resolution), new Vector2(0.5f, 0.5f), 100f);
		Debug.Log(this.resolution + ", " + this.image.sprite);
		this.image.overrideSprite = this.image.sprite;
		this.image.color = Color.white;
	}

	/// <summary>
	/// x and y are normalised; x=1, y=0.5 gives angle 90 and saturation 1, since distance from the
	/// centre is doubled.
	/// </summary>
	private Vector3 CalculateHSV(float x, float y)
	{
		Vector3 vector = Vector3.zero;
		Vector2 vector2 = new Vector2(0.5f, 0.5f);
		vector[0] = Mathf.Repeat(Vector3.SignedAngle((Vector3)(new Vector2(x, y) - vector2), Vector3.up, Vector3.forward), 360f);
		vector[1] = Vector2.Distance(vector2, new Vector2(x, y)) * 2f;
		vector[2] = this.currentColor.r + this.currentColor.g + this.currentColor.b;
		return vector;
	}

	public void OnDrag(PointerEventData eventData)
	{
		if (this.colorTex == null)
		{
			this.Init();
		}
		this.ChangeColor(eventData.position);
	}

	/// <summary>
	/// The screen position is mapped into texture coordinates around this transform (the wheel's centre, one pixel
	/// per texel); the crosshair moves there and the pixel at the truncated coordinates becomes the current colour.
	/// </summary>
	private void ChangeColor(Vector2 texturePos)
	{
		this.crossHair.transform.position = (Vector3)texturePos;
		texturePos = texturePos - (Vector2)base.transform.position + Vector2.one * ((float)this.resolution * 0.5f);
		this.currentColor = this.colorTex.GetPixel((int)texturePos.x, (int)texturePos.y);
		if (this.OnValueChanged != null)
		{
			this.OnValueChanged(this.currentColor);
		}
	}

	public Color GetCurrentColor()
	{
		return this.currentColor;
	}

	public void OnPointerClick(PointerEventData eventData)
	{
		if (this.colorTex == null)
		{
			this.Init();
		}
		this.ChangeColor(eventData.position);
	}
}
