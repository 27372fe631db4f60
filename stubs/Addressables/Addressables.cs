// Stand-in for Unity Addressables (UnityEngine.AddressableAssets, UnityEngine.ResourceManagement): an asset
// reference names a prefab by its address; InstantiateAsync makes the copy and reports it done on the next frame,
// as a real load finishes on a later frame. The prefab is the one the editor gave the reference (Asset), else
// Resources.Load of its address.
using System;
using UnityEngine.ResourceManagement.AsyncOperations;

namespace UnityEngine.AddressableAssets
{
    [Serializable]
    public class AssetReferenceGameObject
    {
        public string address;

        [NonSerialized] public GameObject Asset;

        public AsyncOperationHandle<GameObject> InstantiateAsync(Vector3 position, Quaternion rotation, Transform parent)
        {
            GameObject prefab = Asset != null ? Asset : Resources.Load<GameObject>(address);
            return new AsyncOperationHandle<GameObject>(Object.Instantiate(prefab, position, rotation, parent));
        }
    }
}

namespace UnityEngine.ResourceManagement.AsyncOperations
{
    public class AsyncOperationHandle<T>
    {
        readonly int frame;

        public AsyncOperationHandle(T result)
        {
            Result = result;
            frame = Time.frameCount;
        }

        public T Result { get; }

        public bool IsDone { get { return Time.frameCount > frame; } }
    }
}
