/*
 * Static scene helpers: setting layers and render queues, giving the platform-specific
 * streaming-assets path, instantiating prefabs under a parent with a reset local transform,
 * toggling box colliders, and creating empty parented objects.
 */
using UnityEngine;

namespace JalbeRex.Common
{
    public class Tool : MonoBehaviour
    {
        public static void SetMarkLayerAllChilds(string name, GameObject obj)
        {
            obj.layer = LayerMask.NameToLayer(name);
            // The result includes obj's own transform and, by default, skips inactive children,
            // which keep their layer.
            Transform[] childs = obj.GetComponentsInChildren<Transform>();
            for (int i = 0; i < childs.Length; i++)
            {
                childs[i].gameObject.layer = LayerMask.NameToLayer(name);
            }
        }

        /// <summary>
        /// Writes sharedMaterial, so every renderer using the same material asset gets the new
        /// queue, including ones outside obj.
        /// </summary>
        public static void SetRendererLevel(int queue, GameObject obj)
        {
            Renderer[] renderers = obj.GetComponentsInChildren<Renderer>();
            for (int imax = renderers.Length, i = 0; i < imax; i++)
            {
                Renderer render = renderers[i];
                if (render.sharedMaterial != null)
                {
                    render.sharedMaterial.renderQueue = queue;
                }
            }
        }

        /// <summary>
        /// Android returns a jar URL into the APK's assets folder, iOS returns Data/Raw, and every
        /// other platform returns the StreamingAssets folder.
        /// </summary>
        public static string getRealPath()
        {
            string path = null;
            switch (Application.platform)
            {
                case RuntimePlatform.Android:
                    path = "jar:file://" + Application.dataPath + "!/assets";
                    break;
                case RuntimePlatform.IPhonePlayer:
                    path = Application.dataPath + "/Raw";
                    break;
                default:
                    path = Application.dataPath + "/StreamingAssets";
                    break;
            }
            return path;
        }

        /// <summary>
        /// Position is set to the parent's origin, so the child sits with no offset
        /// relative to the parent.
        /// </summary>
        public static GameObject LoadPrefab(string name, Transform parent)
        {
            GameObject obj = null;
            // If nothing exists at name, prefab is null and Instantiate throws.
            GameObject prefab = Resources.Load(name, typeof(GameObject)) as GameObject;
            obj = Object.Instantiate(prefab) as GameObject;
            // Assigning parent keeps the world transform, so the local values are reset
            // afterwards.
            obj.transform.parent = parent;
            obj.transform.localPosition = Vector3.zero;
            obj.transform.localRotation = Quaternion.Euler(Vector3.zero);
            obj.transform.localScale = Vector3.one;
            return obj;
        }

        public static GameObject LoadPrefab(string name, string parentPath)
        {
            GameObject prefab = Resources.Load(name) as GameObject;
            GameObject obj = Object.Instantiate(prefab) as GameObject;
            // With an empty parentPath the object stays at scene root with the prefab's position,
            // and only rotation and scale are reset; a parentPath that finds nothing throws.
            if (parentPath != string.Empty)
            {
                Transform parent = GameObject.Find(parentPath).transform;
                obj.transform.parent = parent;
                obj.transform.localPosition = Vector3.zero;
            }
            obj.transform.localRotation = Quaternion.Euler(Vector3.zero);
            obj.transform.localScale = Vector3.one;
            return obj;
        }

        public static void SetBoxColliderActive(string _page, bool _isActive)
        {
            // Find returns the first matching active object; colliders on inactive children are
            // not included.
            if (GameObject.Find(_page) != null)
            {
                BoxCollider[] colliders = GameObject.Find(_page).GetComponentsInChildren<BoxCollider>();
                for (int i = 0; i < colliders.Length; i++)
                {
                    colliders[i].enabled = _isActive;
                }
            }
        }

        /// <summary>
        /// parentPath must resolve to an existing object, otherwise parent.transform throws.
        /// </summary>
        public static GameObject CreateEmpty(string name, string parentPath, Vector3 localPosition)
        {
            GameObject obj = new GameObject(name);
            GameObject parent = GameObject.Find(parentPath);
            obj.transform.parent = parent.transform;
            obj.transform.localPosition = localPosition;
            obj.transform.localScale = Vector3.one;
            obj.transform.localRotation = Quaternion.Euler(Vector3.zero);
            return obj;
        }
    }
}
