using UnityEngine;

/// <summary>
/// BlueprintListener's listening half: when a blueprint is picked (ManagerBlueprint.OnNewBlueprint)
/// the toast that shows it is the latest blueprint, laid out again before each render.
/// </summary>
public partial class BlueprintListener
{
  UIBlueprintToast latestBlueprint;

  void OnEnable () {
    ManagerBlueprint.OnNewBlueprint += BlueprintPicked;
  }

  void BlueprintPicked (BlueprintID blueprintID) {
    latestBlueprint = FindObjectOfType<UIBlueprintToast>();
  }
}
