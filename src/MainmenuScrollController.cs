/*
 * Two records with identical position and visibility fields: one names the item as a string, the
 * other as a MainmenuScrollElementItem.
 */
using System;

[System.Serializable]
public class MainmenuScrollIF
{
	public string item;

	public int position;

	public bool visible;
}

[System.Serializable]
public class MainmenuScrollItem
{
	public MainmenuScrollElementItem item;

	public int position;

	public bool visible;
}

public enum MainmenuScrollElementItem
{
	starter_pack = 0,
	vip = 1,
	daily_reward = 2,
}
