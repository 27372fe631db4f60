using WELDALOR;
using System;
using System.Linq;
using UnityEngine;

public class ManagerBlueprint : Singleton<ManagerBlueprint>, IManagerable
{    
    #region Actions
    /// <summary>
    /// Raised after the blueprint's toast is shown, so listeners see it already shown.
    /// </summary>
    public static Action<BlueprintID> OnNewBlueprint;
    //BLUEPRINT ACTIONS
   
    #endregion

    [SerializeField]
    private BlueprintInfo[] blueprints;




    #region BluePrints Getters
    /// <summary>
    /// Returns a Collection of BluePrints by car ID.
    /// </summary>
    /// <param name="carID">ID of the car</param>
    public BlueprintInfo[] GetBlueprintsInfoByCarID(CarID carID)
    {
        // Empty array when no blueprint belongs to the car; throws if blueprints was never
        // assigned.
        return blueprints.Where(x => x.carID == carID).ToArray();
    }

    /// <summary>
    /// Returns the blueprint info by blueprint ID.
    /// </summary>
    /// <param name="id">ID of the blueprint</param>
    public BlueprintInfo GetBlueprintInfoByID(BlueprintID id)
    {
        // Null when no blueprint has this ID.
        return blueprints.Where(x => x.blueprint == id).FirstOrDefault();
    }

    /// <summary>
    /// Returns the amount of owned BluePrints of specific car ID.
    /// </summary>
    /// <param name="carID">ID of the car</param>
    public int GetBlueprintsAmountOwnedByCarID(CarID carID)
    {
        // Counts distinct blueprints held at least once, so duplicates of one piece count as one.
        return blueprints.Where(x => x.carID == carID && x.AmountOwned >= 1).Count();
    }

    /// <summary>
    /// Return the amount of all BluePrints owned.
    /// </summary>
    public int GetBlueprintsAmountOwned()
    {
        // Sums copies, not distinct pieces: two copies of one blueprint add 2, unlike the per-car
        // count.
        int count = 0;
        foreach (BlueprintInfo item in blueprints)
        {
            count += item.AmountOwned;
        }

        return count;
    }

    /// <summary>
    /// The car's first pieces, up to amount, are owned and the others not.
    /// </summary>
    public void SetBlueprintsAmountOwnedByCarID(CarID carID, int amount)
    {
        BlueprintInfo[] carBlueprints = GetBlueprintsInfoByCarID(carID);
        for (int i = 0; i < carBlueprints.Length; i++)
            carBlueprints[i].AmountOwned = i < amount ? Math.Max(carBlueprints[i].AmountOwned, 1) : 0;
        SaveGame();
    }

    public int GetTotalBlueprintsAmount()
    {
        return blueprints.Length;
    }

    /// <summary>
    /// True once every blueprint is owned.
    /// </summary>
    public static bool allBlueprintsUnlocked => Array.TrueForAll(Instance.blueprints, item => item.AmountOwned > 0);

    /// <summary>
    /// Fewer than half of the blueprints are owned.
    /// </summary>
    public static bool LowNumberOfBlueprints()
    {
        return Array.FindAll(Instance.blueprints, item => item.AmountOwned > 0).Length * 2 < Instance.blueprints.Length;
    }
    #endregion

    #region BluePrints Actions and general
   
    public ManagerBluePrint_Original BluePrintsOriginal { get; private set; }
    public bool CoppaDependency { get; set; }
    public bool initialized { get; set; }
    public void LaunchNewBlueprintEvent(BlueprintID blueprintID)
    {
        SaveGame();
        UINavigationManager.Instance.ShowToast<UIBlueprintToast>().ConfigureToast(blueprintID);

        OnNewBlueprint?.Invoke(blueprintID);

    }




    #endregion

    #region Initialization
    private void OnDisable()
    {
        // Runs a full re-initialize when the object is disabled, rereading amounts and saved
        // counts.
        Initialize(() => { });
    }
    /// <summary>
    /// Method that initializes this Manager.
    /// </summary>
    public void Initialize(Action onInitialize)
    {
        // Amounts must be set up before saved counts overwrite AmountOwned, or the load would be
        // lost.
        this.InitializeBlueprints();
        this.LoadSavedGame();

        initialized = true;
        onInitialize?.Invoke();

    }

    /// <summary>
    /// Method that checks if this Singleton prerequisites to be initialized.
    /// </summary>
    public bool CanInitialize()
    {
    
        return true;
    }

    /// <summary>
    /// Method that restarts this Manager when it's re-enabled.
    /// </summary>
    public void Restart()
    {
    }

    /// <summary>
    /// Method that initializes the blueprints array.
    /// </summary>
    private void InitializeBlueprints()
    {
        // Guards an unassigned array; LoadSavedGame runs right after without this guard.
        if (blueprints == null)
            return;

        foreach (BlueprintInfo bluePrintInfo in blueprints)
        {
            bluePrintInfo.getAmount();
            bluePrintInfo.setAmounttoUnlock(bluePrintInfo);
        }
    }

    #endregion

    private void LoadSavedGame()
    {
        UserData_BlueprintCollectionsList collections = new UserData_BlueprintCollectionsList();
        collections.GetDataFromFile();

        foreach (BlueprintInfo blueprint in blueprints)
        {
            // Blueprints absent from the saved collection keep the amount set during
            // initialization.
            if (collections.blueprintID_Single.ContainsKey(blueprint.blueprint))
                blueprint.AmountOwned = collections.blueprintID_Single[blueprint.blueprint]; //get blueprint counter
        }
    }

    /// <summary>
    /// Writes the owned counts to the saved collection that LoadSavedGame reads.
    /// </summary>
    public void SaveGame()
    {
        UserData_BlueprintCollectionsList collections = new UserData_BlueprintCollectionsList();
        foreach (BlueprintInfo blueprint in blueprints)
            collections.blueprintID_Single[blueprint.blueprint] = blueprint.AmountOwned;
        collections.SetDataToFileAndCloud();
    }

    #region Original Code
    public void ApplicationPause()
    { 
    
    }

    public void ApplicationResume()
    { 
    
    }
    
    #endregion Original Code
}
