/*
 * Fills a scroll list with one row per challenge from ManagerChallenges' query. It reuses row
 * components found under this object and instantiates the prefab for any extra rows. Rows beyond
 * the challenge count get null, which blanks their name label.
 */
using UnityEngine;

/// <summary>
/// Feeds the scroll list with one item per challenge.
/// </summary>
public class UICheatScrollChallenge : MonoBehaviour
{

    private UICheatChallengeScrollItem[] items;
    [SerializeField]
    private GameObject scrollItemPrefab;
    

    // Use this for initialization
    public void Start()
    {
        items = GetComponentsInChildren<UICheatChallengeScrollItem>(true);
        
        var source = ManagerChallenges.Instance.challengeQuery.challenges;

        for (int i = 0; i < source.Length; i++)
        {
            if (i >= items.Length)
            {
                // instantiate
                var go = GameObject.Instantiate(scrollItemPrefab);
                go.transform.SetParent(transform);
                // The world transform is kept on reparenting, so the scale is reset to keep the
                // prefab at its own size.
                go.transform.localScale = Vector3.one;
                var item = go.GetComponent<UICheatChallengeScrollItem>();
                // Resizing to i + 1 makes room for exactly the new row before it is stored.
                System.Array.Resize(ref items, i + 1);
                items[i] = item;
            }
            items[i].UpdateInfo_ChallengeInfo(source[i]);
        }

        // Only the name label is cleared on these rows; their completion label keeps its earlier
        // text.
        for (int i = source.Length; i < items.Length; i++)
        {
            items[i].UpdateInfo_ChallengeInfo(null);
        }
    }
}
