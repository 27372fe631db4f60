/*
 * Finds a RotateBlueprints object on wake and calls BasicLayout on the latest blueprint before
 * each cull; disabling unsubscribes from new blueprints and clears it.
 */
using UnityEngine;

public partial class BlueprintListener : MonoBehaviour {

  RotateBlueprints rotateBlueprints;

  void Awake () {
    rotateBlueprints = GameObject.FindObjectOfType<RotateBlueprints>();
  }

  void OnDisable () {
    ManagerBlueprint.OnNewBlueprint -= BlueprintPicked;
    latestBlueprint = null;
  }

  void OnPreCull () {
    if (latestBlueprint != null)
    {
      latestBlueprint.BasicLayout();
    }
  }

  void OnBecameVisible()
  {
    
  }
}
