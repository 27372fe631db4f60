using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Base for every carousel card; the scroll works only through this type and IsActive.
/// </summary>
public abstract class UIEconomyScrollElement : MonoBehaviour
{
	public MainmenuScrollElementItem item;

	/// <summary>
	/// HideInInspector keeps this public field off the Inspector while leaving it serialized.
	/// </summary>
	[HideInInspector]
	public MainmenuScrollItem scrollItem;

	protected virtual void OnEnable()
	{

	}

	protected virtual void OnDisable()
	{

	}

	private void OnRemoteReaded()
	{

	}

	/// <summary>
	/// Each card decides on its own whether it belongs in the carousel.
	/// </summary>
	public abstract bool IsActive();

	/// <summary>
	/// The card's row of the remote main-menu scroll config: its place in the carousel and whether it is shown.
	/// </summary>
	public void Setup()
	{
		scrollItem = new RemoteQuery().GetMainmenuScrollItemById(item);
	}
}
