/*
 * Declares Unity components and ScriptableObject assets: example UI behaviours, asset libraries
 * that hold serialized lists of car and wheel entries, and a component that switches colliders on
 * or off. Library<T> keeps its entries in one public list, which its Objects property returns and
 * which only subclasses can replace; CarPrefabLibrary and WheelPrefabLibrary are libraries over
 * CarItem and WheelItem. The collider component writes one enabled value to every collider in its
 * array.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace UnityEngine.UI.Extensions.Examples
{
  public class testHref : MonoBehaviour
  {
    public TextPic textPic;

    private void Awake()
    {

    }

    private void OnEnable()
    {

    }

    private void OnDisable()
    {

    }

    private void OnHrefClick(string hrefName)
    {

    }
  }
}

namespace UnityEngine.UI.Extensions.Examples
{
  public class TestAddingPoints : MonoBehaviour
  {
    public UILineRenderer LineRenderer;
    public Text XValue;
    public Text YValue;

    public void AddNewPoint()
    {

    }

    public void ClearPoints()
    {

    }
  }
}

namespace ResourcesLibrary
{
  /// <summary>
  /// Serializable lets Unity save CarItem entries inside a library's list field.
  /// </summary>
  [Serializable]
  public class CarItem : LibraryItem
  {
    public CarID carID;
    public PrefabDictionaryItem mainPrefab;
    public PrefabDictionaryItem dummyPrefab;
    public PrefabDictionaryItem standardMaterial;
    public PrefabDictionaryItem skinMaterial;

    public override bool Compare(LibraryItem other)
    {
      bool result = default(bool);
      return result;
    }
  }

  /// <summary>
  /// CreateAssetMenu adds this library to the Unity editor's Create menu, so library assets can be
  /// made as project files.
  /// </summary>
  [CreateAssetMenu]
  public class CarPrefabLibrary : Library<CarItem>
  {
    public GameObject GetCarPrefab(CarID carID)
    {
      return null;
    }

    public GameObject GetCarPrefabDummy(CarID carID)
    {
      return null;
    }

    public Material GetCarStandardMaterial(CarID carID)
    {
      return null;
    }

    public Material GetCarSkinMaterial(CarID carID)
    {
      return null;
    }
  }

  /// <summary>
  /// T must derive from LibraryItem and have a parameterless constructor.
  /// </summary>
  public abstract class Library<T> : ScriptableObject, ILibrary<T>, ICovariant<T>, IContravariant<T> where T : LibraryItem, new()
  {
    /// <summary>
    /// Unity serializes this public field; Objects returns this same list, not a copy.
    /// </summary>
    public List<T> objects;

    public List<T> Objects
    {
      get
      {
        return objects;
      }
      // Only subclasses can swap in a new list, but any caller can still change the contents of
      // the returned list.
      protected set
      {
        objects = value;
      }
    }

    public void AddNew()
    {
    }

    public void Remove(int index)
    {
    }
  }

  [Serializable]
  public class WheelItem : LibraryItem
  {
    public WheelID wheelID;
    public PrefabDictionaryItem mainPrefab;
    public PrefabDictionaryItem dummyPrefab;
    public PrefabDictionaryItem calliperPrefab;
    public PrefabDictionaryItem thumbnailSprite;

    public override bool Compare(LibraryItem other)
    {
      bool result = default(bool);
      return result;
    }
  }

  [CreateAssetMenu]
  public class WheelPrefabLibrary : Library<WheelItem>
  {
    public GameObject GetWheelPrefab(WheelID wheelID)
    {
      return null;
    }

    public GameObject GetWheelPrefabDummy(WheelID wheelID)
    {
      return null;
    }

    public Sprite GetWheelThumbnailSprite(WheelID wheelID)
    {
      return null;
    }

    public GameObject GetCalliperPrefab(WheelID wheelID)
    {
      return null;
    }

    public string[] GetWheelNames()
    {
      return null;
    }
  }
}

namespace DRATAVIO.VALVAREX.Gameplay.HitableElements
{
  public class AIM_ActivateCollidersOnHit : MonoBehaviour
  {
    public Collider[] collidersToActivate;

    /// <summary>
    /// With no argument, every collider is enabled; passing false disables them all. An empty array
    /// changes nothing, and a null array or null entry throws.
    /// </summary>
    public void ActivateColliders(bool activate = true)
    {
      foreach (Collider collider in collidersToActivate)
      {
        collider.enabled = activate;
      }
    }
  }
}
