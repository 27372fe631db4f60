using System;
using System.Collections.Generic;

/// <summary>
/// The player's saved game as a player server holds it: a record per blueprint.
/// </summary>
[Serializable]
public class SavedGame_DAO : DAO
{
	public List<Blueprint_DAO> blueprintPayloadData = new List<Blueprint_DAO>();
}
