/*
 * Indexes and lazily loads UIAtlas asset bundles stored under the platform folder in persistent
 * data. Awake picks the platform folder name, and InitObject must run after it: it creates the
 * collections, walks the Atlas directory recursively, and registers each non-zip file under its
 * extension-less name with a null atlas. LoadAtlas reads a bundle on first request and caches the
 * atlas in the same dictionary slot. UnLoadAtlas destroys a cached atlas and resets the slot so
 * the next load reads the disk again. SetAtlas pushes an atlas onto every UISprite below a
 * transform, and loading and unloading do nothing unless HotUpdataTool.isAddHotUpdata is set.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using GameTool;
using XTool;
using Debug = XTool.XDebug;
using JalbeRex.Interface;

namespace HotUpdata
{
    /// <summary>
    /// Dictionary key made of file name and full path; as a struct it compares by both field
    /// values, so files with the same name in different folders are separate keys.
    /// </summary>
    public struct AtlasDataStruct
    {
        public string FileName { get; set; }
        public string FilePath { get; set; }
    }

    public class AtlasManager : MonoBehaviour, IComponent
    {

        private List<string> paths;
        private List<string> files;

        /// <summary>
        /// Maps each indexed bundle file to its loaded atlas; the value stays null until LoadAtlas
        /// first reads the file.
        /// </summary>
        private Dictionary<AtlasDataStruct, UIAtlas> assetDictionary;
        private string target = string.Empty;//&-ios；&-android

        private void Awake()
        {
            // The macOS editor is treated like iOS, so it reads the iphone folder.
            if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.OSXEditor)
            {
                this.target = "iphone";
            }
            else
            {
                this.target = "android";
            }


        }


        /// <summary>
        /// Needs target from Awake; HotUpdataManager adds the component with AddComponent, which
        /// runs Awake first, and then calls this.
        /// </summary>
        public void InitObject()
        {
            paths = new List<string>();
            files = new List<string>();
            assetDictionary = new Dictionary<AtlasDataStruct, UIAtlas>();
            InitAllAtlas();
        }

        /// <summary>
        /// After this, LoadAtlas and UnLoadAtlas see a null dictionary, log an error and return.
        /// </summary>
        public void RemoveObject()
        {
            target = null;
            assetDictionary.Clear();
            this.assetDictionary = null;
        }

        private void InitAllAtlas()
        {
            // No separator is inserted between the persistent path and the platform name; on
            // Android this yields PersistentDataPath + "android/Atlas/".
            string outpath = Tool.PersistentDataPath + target;
            string path = "Atlas";
            string fileName = outpath + "/" + path + "/";
            paths.Clear();
            files.Clear();
            // Fills files with every non-.meta file at any depth below the Atlas folder.
            Recursive(fileName);
            Debug.Log("Atlas Manager:::::" + fileName);
            foreach (string file in files)
            {
                string name = Path.GetFileName(file); ;
                string ex = Path.GetExtension(file);
                // Archives are skipped, so only unpacked bundle files are indexed.
                if (ex == ".zip")
                {
                    continue;
                }
                // Strips the extension text: ".../Atlas/Main.assetbundle" becomes the key name
                // "Main".
                name = name.Replace(ex, string.Empty);
                AtlasDataStruct data = new AtlasDataStruct();
                data.FileName = name;
                data.FilePath = file;
                assetDictionary.Add(data, null);
            }
            // The scan lists are released once indexing is done; from here on the dictionary alone
            // holds the index.
            files = null;
            paths = null;
        }

        public UIAtlas LoadAtlas(string name)
        {
            // With hot update off this returns null, so callers must fall back to their own atlas
            // source.
            if (!HotUpdataTool.isAddHotUpdata)
            {
                return null;
            }
            if (string.IsNullOrEmpty(name) || assetDictionary == null)
            {
                Debug.LogError("Atlas Manager::::: name is Error");
                return null;
            }
            // An empty index is only logged; the loop then finds nothing and the method returns
            // null.
            if (assetDictionary.Count == 0)
            {
                Debug.Log("Atlas Manager Count 0!");
            }
            // Linear scan by FileName; if two files share a name, the first one enumerated wins.
            foreach (var key in assetDictionary)
            {
                AtlasDataStruct data = key.Key;
                if (data.FileName == name)
                {
                    // The first request reads the whole file, builds the bundle synchronously,
                    // loads the object named like the file as a UIAtlas, and unloads the bundle
                    // with false so the atlas stays alive; it returns right after writing the
                    // slot, because writing to the dictionary invalidates the running enumerator.
                    if (key.Value == null)
                    {
                        AtlasDataStruct adt = key.Key;
                        byte[] bytes = File.ReadAllBytes(adt.FilePath);
                        AssetBundle bundle = AssetBundle.CreateFromMemoryImmediate(bytes);
                        assetDictionary[key.Key] = bundle.Load(name, typeof(UIAtlas)) as UIAtlas;
                        bundle.Unload(false);
                        return assetDictionary[key.Key];
                    }
                    else
                    {
                        return assetDictionary[key.Key];
                    }

                }
            }
            Debug.Log("Atlas Manager::::: Dont Find Atlas File:" + name);
            return null;
        }

        /// <summary>
        /// Nothing is released unless AllLoadObject is true; with the default false the call has no
        /// effect.
        /// </summary>
        public void UnLoadAtlas(string name, bool AllLoadObject = false)
        {
            if (!HotUpdataTool.isAddHotUpdata)
            {
                return;
            }
            if (string.IsNullOrEmpty(name) || assetDictionary == null)
            {
                Debug.LogError("Atlas Manager::::: name is Error");
                return;
            }
            foreach (var key in assetDictionary)
            {
                if (key.Key.FileName == name && key.Value != null)
                {
                    if (AllLoadObject)
                    {
                        // Destroys the atlas asset itself and clears the slot, so a later
                        // LoadAtlas rebuilds it from the file; the loop breaks at once because the
                        // dictionary was just modified.
                        UnityEngine.Object.DestroyImmediate(key.Value, true);
                        assetDictionary[key.Key] = null;
                        break;
                    }

                }
            }
        }

        /// <summary>
        /// Recurses depth-first over all descendants, but not root itself; a null atlas leaves
        /// every sprite unchanged.
        /// </summary>
        public void SetAtlas(Transform root, UIAtlas atlas)
        {
            Transform child = null;
            UISprite sp = null;
            for (int i = 0, imax = root.childCount; i < imax; i++)
            {
                child = root.GetChild(i);
                sp = child.GetComponent<UISprite>();
                if (sp != null && atlas != null)
                {
                    sp.atlas = atlas;
                }
                SetAtlas(child, atlas);
            }
            child = null;
            sp = null;
        }

        private void Recursive(string path)
        {
            if (!Directory.Exists(path))
            {
                return;
            }
            string[] currentFiles = Directory.GetFiles(path);
            string[] currentPaths = Directory.GetDirectories(path);

            foreach (string file in currentFiles)
            {
                string ex = Path.GetExtension(file);
                if (ex.Equals(".meta"))
                {
                    continue;
                }
                files.Add(file.Replace('\\', '/'));

            }

            foreach (string childPath in currentPaths)
            {
                paths.Add(childPath.Replace('\\', '/'));
                Recursive(childPath);
            }

        }
    }
}
