/*
 * Spins registered blueprint transforms each frame about rotationDir at speed degrees per second,
 * and turns their paired flash transforms twice as fast. Other code registers and unregisters the
 * pairs.
 */
using UnityEngine;
using System.Collections.Generic;

public class RotateBlueprints : MonoBehaviour
{
    List<Transform> blueprints = new List<Transform>();
    List<Transform> flash = new List<Transform>();
    public Vector3 rotationDir;
    public float speed;

    void Update()
    {
        GameObject blueprintBrilli;
        int blueprintsLength = blueprints.Count;

        for (int i = 0; i < blueprintsLength; i++)
        {
            // Unity's null check also catches destroyed objects, which stay in the list and are
            // skipped.
            if (blueprints[i] != null)
                blueprints[i].transform.Rotate(rotationDir, speed * Time.deltaTime);
        }

        int flashesLength = flash.Count;

        for (int i = 0; i < flashesLength; i++)
        {
            // Like blueprints, destroyed flash entries stay in the list and are skipped here.
            if (flash[i] == null)
                continue;
            blueprintBrilli = flash[i].gameObject;

            // With speed 90 a blueprint turns 90° per second and its flash 180°.
            blueprintBrilli.transform.Rotate(rotationDir, speed * Time.deltaTime * 2);
        }
    }

    public void AddBlueprintToRotateList(Transform blueprintTransform, Transform flashTransform)
    {
        blueprints.Add(blueprintTransform);
        flash.Add(flashTransform);
    }

    public void RemoveBlueprintOfRotateList(Transform blueprintTransform, Transform flashTransform)
    {
        // Each list drops its first match by value; a transform not in a list is ignored.
        blueprints.Remove(blueprintTransform);
        flash.Remove(flashTransform);
    }
}
