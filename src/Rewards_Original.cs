/*
 * Reward kinds with explicit values 0 to 2, so reordering the members keeps their numbers.
 */
using UnityEngine;

public enum Rewards_Original
{
	daily=0,
	km=1,
	hourly=2,
}
