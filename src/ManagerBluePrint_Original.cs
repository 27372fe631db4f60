/*
 * Tracks collected blueprint pieces grouped by car type, as a list of piece numbers under each
 * type key. Each public call takes a BlueprintID and splits its enum name into two parts: a type,
 * taken from the digits between the first two underscores, and a piece number, taken from two
 * fixed-position characters. AddBlueprint and IsOwned_Blueprint then write to or read the
 * collectables dictionary. DeSerializeBlueprints_Original parses text built from the separator
 * constants into a separate dictionary.
 */
using System.Collections.Generic;
using UnityEngine;

public class ManagerBluePrint_Original
{

    /// <summary>
    /// Lists are created on first add, so a type with no pieces may have no key at all.
    /// </summary>
    [SerializeField] private Dictionary<BluePrintType_Original, List<int>> collectables = new Dictionary<BluePrintType_Original, List<int>>();
    /// <summary>
    /// Serialized text looks like "1&gt;2,5;3&gt;": entries are split by ';', key from list by
    /// '&gt;', and list items by ','.
    /// </summary>
    private const string KEY_VALUE_SEPARATOR = ">";
    private const string LIST_ELEMENTS_SEPARATOR = ",";
    private const string DICTIONARY_ENTRIES_SEPARATOR = ";";

    public enum BluePrintType_Original
    {
        None,
        Maletillas,
        Traptor,
        Rubito
    }

    /// <summary>
    /// Values repeat per car group, so several names share one value.
    /// </summary>
    public enum BlueprintID_Original
    {
        car_010_00 = 0,
        car_010_01 = 1,
        car_010_02 = 2,
        car_010_03 = 3,
        car_010_04 = 4,
        car_010_05 = 5,
        car_010_06 = 6,
        car_010_07 = 7,
        car_010_08 = 8,
        car_010_09 = 9,
        car_010_10 = 10,

        car_015_00 = 0,
        car_015_01 = 1,
        car_015_02 = 2,
        car_015_03 = 3,
        car_015_04 = 4,
        car_015_05 = 5,
        car_015_06 = 6,
        car_015_07 = 7,
        car_015_08 = 8,
        car_015_09 = 9,
        car_015_10 = 10,

        car_005_00 = 0,
        car_005_01 = 1,
        car_005_02 = 2,
        car_005_03 = 3,
        car_005_04 = 4,
        car_005_05 = 5,
        car_005_06 = 6,
        car_005_07 = 7,
        car_005_08 = 8,
        car_005_09 = 9,
        car_005_10 = 10
    }

    public void AddBlueprint(BlueprintID _blueprint)
    {
        AddBlueprint_Original(GetBluePrintType_Original(_blueprint), GetBluePrintID_Original(_blueprint));
    }


    public bool IsOwned_Blueprint(BlueprintID _blueprintID)
    {
        BluePrintType_Original bluePrintType = GetBluePrintType_Original(_blueprintID);
        int bluePrintID = GetBluePrintID_Original(_blueprintID);

        if (!collectables.ContainsKey(bluePrintType))
        {
            return false;
        }
        else
        {
            List<int> blueprints = collectables[bluePrintType];
            if (blueprints.Contains(bluePrintID))
            {
                return true;
            }
        }
        return false;
    }

    public void PrefabsPreSaveGame()
    {
    
    }

    public void PrefabsLoadGame()
    {
    
    }

    public static BluePrintType_Original GetBluePrintType_Original(BlueprintID blueprintID)
    {
        // The piece's own name, e.g. "car_015_03".
        string fString = blueprintID.ToString();
        int dashPos = fString.IndexOf("_");

        int dashPos2 = fString.IndexOf("_", dashPos + 1);
        BluePrintType_Original bluePrintType = BluePrintType_Original.None;
        // For "car_015_03" the underscores sit at 3 and 7, so Substring(4, 3) gives "015" and the
        // type is Traptor; a name without a second underscore gives a negative length and
        // Substring throws.
        string word = fString.Substring(dashPos + 1, ((dashPos2 - 1) - dashPos));

        switch (word)
        {
            case "010":
                bluePrintType = BluePrintType_Original.Maletillas;
                break;
            case "005":
                bluePrintType = BluePrintType_Original.Rubito;
                break;
            case "015":
                bluePrintType = BluePrintType_Original.Traptor;
                break;
            default:
                bluePrintType = BluePrintType_Original.None;
                break;
        }
        return bluePrintType;
    }

    public static int GetBluePrintID_Original(BlueprintID _blueprintID)
    {
        string fString = _blueprintID.ToString();
        // Characters 8 and 9 hold the piece number: "car_015_03" yields "03", parsed to 3, so
        // names must keep this fixed width.
        string stringId = fString.Substring(8, 2);
        return int.Parse(stringId);
    }

    private void AddBlueprint_Original(BluePrintType_Original collectableType, int collectableId)
    {
        if (!collectables.ContainsKey(collectableType))
        {
            collectables.Add(collectableType, new List<int>());
        }

        List<int> types = collectables[collectableType];
        // Duplicates are appended, not rejected; Contains still reports them as owned.
        types.Add(collectableId);
    }

   

    public Dictionary<BluePrintType_Original, List<int>> DeSerializeBlueprints_Original(string serializedData)
    {
        // This local shadows the field, so the result is only returned and collectables is left
        // unchanged.
        Dictionary<BluePrintType_Original, List<int>> collectables = new Dictionary<BluePrintType_Original, List<int>>();
        int keysLength = (int)System.Enum.GetValues(typeof(BluePrintType_Original)).Length;
        // Casting 0 to Length-1 works because the type values run 0 to 3 without gaps, giving
        // every type an empty list even when it is absent from the text.
        for (int i = 0; i < keysLength; i++)
        {
            collectables.Add((BluePrintType_Original)i, new List<int>());
        }

        if (serializedData.Length > 0)
        {
            foreach (string data in serializedData.Split(DICTIONARY_ENTRIES_SEPARATOR))
            {
                string[] entry = data.Split(KEY_VALUE_SEPARATOR);
                List<int> values = new List<int>();

                // Empty items are skipped, so "3>" yields an empty list; an entry with no '>' has
                // no entry[1] and throws.
                foreach (string v in entry[1].Split(LIST_ELEMENTS_SEPARATOR))
                {
                    if (v != string.Empty)
                    {
                        values.Add(int.Parse(v));
                    }
                }
                // Parsed lists replace the seeded ones: "1>2,5;3>" gives Maletillas [2,5] and
                // Rubito [], while None and Traptor stay empty.
                collectables[(BluePrintType_Original)int.Parse(entry[0])] = values;
            }
        }
        return collectables;
    }
}
