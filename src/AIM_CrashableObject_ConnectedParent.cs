using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// PURPOSE: Set this on the parent of all topmost objects that have the composite effect.
/// Helps you quickly set up objects to contain the composite state.
/// </summary>
public class AIM_CrashableObject_ConnectedParent : MonoBehaviour
{
	public static Action<AIM_CrashableObject_ConnectedParent> CrashableTriggered;
	/// <summary>
	/// Set by SetCrashed and cleared by ResetCrashed; while true, distance-based resets are
	/// skipped.
	/// </summary>
	public bool Crashed
	{
		get;
		private set;
	}

	Collider[] colliders;
	
	
    /// <summary>
    /// Layer names are static and shared by all parents, taken from the parent's props (their scene
    /// values); NameToLayer returns -1 for an unknown name.
    /// </summary>
    static string playerColision_layer_name = "0";
    
 	static string crashables_layer_name_ = "0";
 	static string crashable_Challenge_layer_name = "0";
 	
	static int crashables_layer;
	static int playerColision_layer;
 	static int crashable_Challenge_layer;
	private void Start()
	{
		SetUpLayerCollision();
	}
	
	public void SetCrashed()
    {
        Crashed = true;
    }
    
    public void ResetCrashed()
    {
        Crashed = false;
    }
    
    private void SetUpLayerCollision()
	{
		// GET ALL PLAYER COLLIDERS
		// CROSSPLATFORM ASSIGNMENT HERE
		AIM_CrashableObject prop = GetComponentInChildren<AIM_CrashableObject>(true);
		if (prop != null)
		{
			playerColision_layer_name = prop.playerColision_layer_name;
			crashables_layer_name_ = prop.crashables_layer_name;
		}
		crashables_layer = LayerMask.NameToLayer(crashables_layer_name_);
		playerColision_layer = LayerMask.NameToLayer(playerColision_layer_name);
 		crashable_Challenge_layer = LayerMask.NameToLayer(crashable_Challenge_layer_name); 

		// With no object tagged Player, no collision filtering starts and colliders stays null.
		var player = GameObject.FindWithTag("Player");
		
		if (player == null)
		{
			return;
		}
		
		// Includes inactive children so colliders enabled later are also covered.
		colliders = player.GetComponentsInChildren<Collider>(true);
		
		// CROSS PLATFORM
		StartCoroutine(AvoidCollideWithGround());
	}

	private IEnumerator AvoidCollideWithGround()
	{
		// Re-runs every frame so colliders created after start are caught; each pass scans every
		// scene collider per player collider, which grows with scene size.
		while (true)
		{
			for (var index = 0; index < colliders.Length; index++)
			{
				Collider col = colliders[index];
				if (col == null)
					continue;
				
				if (col.gameObject.layer != playerColision_layer)
					continue;

				Collider[] cols = GameObject.FindObjectsOfType<Collider>(true);
				for (int i = 0; i < cols.Length; i++)
				{
					////////////IGNORE GROUND!!!//////////
					if (cols[i].gameObject.layer == crashables_layer ||
					    cols[i].GetComponentInParent<Ground>() ||
					    cols[i].gameObject.layer == PlayerColliders.groundLayer ||
					    cols[i].CompareTag(Tags.concreteRamp) ||
					    cols[i].gameObject.layer == crashable_Challenge_layer)
					{
						// Do nothing, basically ignore only this
						
					}
					else
					{
						// IGNORE EVERYTHIGN ELSE
						Physics.IgnoreCollision(col, cols[i]);
					}
				}
			}
			
			yield return null;
		}
	}
}
