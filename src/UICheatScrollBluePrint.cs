/*
 * Fills a scroll list with one row per car from ManagerCarInfo. It reuses row components already
 * under this object, including inactive ones, and instantiates the prefab for any extra rows. Rows
 * beyond the car count are given a null car.
 */
using UnityEngine;

/// <summary>
/// Feeds the scroll list with one item per car.
/// </summary>
public class UICheatScrollBluePrint : MonoBehaviour
{

    private UICheatBluePrintScrollItem[] items;
    [SerializeField]
    private GameObject scrollItemPrefab;


    // Use this for initialization
    public void Start()
    {
        items = GetComponentsInChildren<UICheatBluePrintScrollItem>(true);

        var source = ManagerCarInfo.Instance.GetCarList();

        for (int i = 0; i < source.Count; i++)
        {
            if (i >= items.Length)
            {
                // instantiate
                var go = GameObject.Instantiate(scrollItemPrefab);
                go.transform.SetParent(transform);
                // SetParent keeps the world transform, which can alter the scale, so the local
                // scale is reset to one.
                go.transform.localScale = Vector3.one;
                var item = go.GetComponent<UICheatBluePrintScrollItem>();
                // Grows the array one slot at a time so index i exists, e.g. 3 rows and 5 cars
                // means two instantiations and a final length of 5.
                System.Array.Resize(ref items, i + 1);
                items[i] = item;
            }
            items[i].UpdateInfo_CarInfo(source[i]);
        }

        // Surplus rows, e.g. rows 4 and 5 when there are 6 rows and 4 cars, get null, which leaves
        // their labels unchanged.
        for (int i = source.Count; i < items.Length; i++)
        {
            items[i].UpdateInfo_CarInfo(null);
        }
    }
}
