/*
 * Static helpers for hot-update content: zipping one file, extracting a zip beside itself, and
 * loading assets either from Resources or from platform asset bundles in persistent data.
 * isAddHotUpdata chooses between the two loading routes in both LoadAssetPrefab overloads.
 * LevelVersionData is a separate plain record of name, size, md5 and version.
 */
using UnityEngine;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;
using GameTool;
using XTool;
using Debug = XTool.XDebug;
using System;

namespace HotUpdata
{
    public class HotUpdataTool : MonoBehaviour
    {
        /// <summary>
        /// Global switch written by HotUpdataManager.Awake and read by the loaders here and in
        /// AtlasManager.
        /// </summary>
        public static bool isAddHotUpdata = false;
        /// <summary>
        /// Writes an archive holding a single entry named after the input file, creating the output
        /// folder first; a missing input is logged and nothing is written.
        /// </summary>
        public static void ZipFile(string inFile, string outFile)
        {
            if (!File.Exists(inFile))
            {
                UnityEngine.Debug.LogError("ZipFile: Dont Find inFile:" + inFile);
                return;
            }

            string outDir = Path.GetDirectoryName(outFile);
            if (!Directory.Exists(outDir))
            {
                Directory.CreateDirectory(outDir);
            }

            // Code page 65001 is UTF-8, so non-ASCII entry names round-trip with UnZipFile, which
            // sets the same value.
            ZipConstants.DefaultCodePage = 65001;
            using (ZipOutputStream s = new ZipOutputStream(File.Create(outFile)))
            {
                s.SetLevel(9); // 0 - store only to 9 - means best compression

                byte[] buffer = new byte[4096];

                ZipEntry entry = new ZipEntry(Path.GetFileName(inFile));
                entry.DateTime = DateTime.Now;
                s.PutNextEntry(entry);

                using (FileStream fs = File.OpenRead(inFile))
                {
                    int sourceBytes;
                    // Copies in 4096-byte chunks until Read returns 0; the final zero-length write
                    // adds nothing.
                    do
                    {
                        sourceBytes = fs.Read(buffer, 0, buffer.Length);
                        s.Write(buffer, 0, sourceBytes);
                    } while (sourceBytes > 0);
                }
                s.Finish();
                s.Close();

            }
        }

        /// <summary>
        /// Returns false for a missing file or one whose extension is not exactly ".zip" (the check
        /// is case-sensitive), and true otherwise, even if some entries were skipped.
        /// </summary>
        public static bool UnZipFile(string infile)
        {
            if (!File.Exists(infile))
            {
                Debug.LogError("UnZipFile: Dont Find inFile:" + infile);
                return false;
            }

            string ex = Path.GetExtension(infile);
            if (!ex.Equals(".zip"))
            {
                Debug.LogError("UnZipFile: the File isnot ZIP file:" + infile);
                return false;
            }
            ZipConstants.DefaultCodePage = 65001;
            using (ZipInputStream z = new ZipInputStream(File.OpenRead(infile)))
            {



                Debug.Log(infile);
                ZipEntry theEntry;
                while ((theEntry = z.GetNextEntry()) != null)
                {
                    // Each entry is extracted into the archive's own folder under its stored name.
                    string outdir = Path.GetDirectoryName(infile);
                    string outPath = outdir + "/" + theEntry.Name;
                    // Entries whose resolved path escapes that folder, such as "../x", are logged
                    // and skipped.
                    if (!IsInsideDirectory(outdir, outPath))
                    {
                        Debug.LogError("UnZipFile: entry outside target folder:" + theEntry.Name);
                        continue;
                    }
                    using (FileStream outStream = File.Create(outPath))
                    {
                        int size = 2048;
                        byte[] data = new byte[size];
                        // Reads the current entry in 2048-byte chunks until it is exhausted.
                        while ((size = z.Read(data, 0, data.Length)) > 0)
                        {
                            outStream.Write(data, 0, size);
                        }
                    }
                }

            }

            return true;
        }

        /// <summary>
        /// GetFullPath resolves ".." before comparing, and the trailing "/" on the root stops a
        /// sibling such as "/data/ab" from matching "/data/a". For example, "/data/a/../b/x"
        /// becomes "/data/b/x" and is rejected; the length check also rejects the folder itself.
        /// </summary>
        private static bool IsInsideDirectory(string baseDir, string path)
        {
            string root = Path.GetFullPath(baseDir + "/");
            string full = Path.GetFullPath(path);
            return full.StartsWith(root, StringComparison.Ordinal) && full.Length > root.Length;
        }

        /// <summary>
        /// 读取Asset资源
        /// 没有此文件，则返回空
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="path"></param>
        /// <returns></returns>
        public static T LoadAssetPrefab<T>(string path) where T : UnityEngine.Object
        {
            // Any exception, such as a missing bundle file or a null bundle, is logged and turned
            // into a null result.
            try
            {
                if (!isAddHotUpdata)
                {
                    Debug.Log("---Load Prefab path : " + path);
                    // Resources.Load takes paths without an extension: "UI/Panel.prefab" becomes
                    // "UI/Panel".
                    string ex = Path.GetExtension(path);
                    if (!string.IsNullOrEmpty(ex))
                    {
                        path = path.Replace(ex, string.Empty);
                    }

                    T com = Resources.Load<T>(path);
                    return com;
                }
                string target = string.Empty;
                if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.OSXEditor)
                {
                    target = "iphone";
                }
                else
                {
                    target = "android";
                }

                string outpath = Tool.PersistentDataPath;
                // Builds the bundle path and swaps the extension for ".assetbundle":
                // "UI/Panel.prefab" on Android becomes PersistentDataPath +
                // "android/UI/Panel.assetbundle", with asset name "Panel".
                string fileName = outpath + target + "/" + path;
                string extension = Path.GetExtension(fileName);
                if (string.IsNullOrEmpty(extension))
                {
                    fileName += ".assetbundle";
                }
                else
                {
                    fileName = fileName.Replace(extension, ".assetbundle");
                }

                Debug.Log("AB Path :" + fileName);

                // The object is loaded by the bundle's file name without its extension.
                string name = Path.GetFileName(fileName);
                name = name.Replace(".assetbundle", string.Empty);

                byte[] bytes = File.ReadAllBytes(fileName);
                AssetBundle bundle = AssetBundle.CreateFromMemoryImmediate(bytes);
                T com1 = bundle.Load(name, typeof(T)) as T;
                // Unloading with false frees the bundle's data but keeps the already loaded object
                // usable.
                bundle.Unload(false);
                return com1;
            }
            catch (Exception)
            {
                Debug.LogError("没有此文件:" + path);
                return null;
            }

        }

        /// <summary>
        /// Here name serves as both the bundle file name and the asset name, and no extension is
        /// stripped; path and name are joined with "/".
        /// </summary>
        public static T LoadAssetPrefab<T>(string path, string name) where T : UnityEngine.Object
        {
            try
            {
                if (!isAddHotUpdata)
                {
                    string fullpath = path + "/" + name;
                    Debug.Log("---Load Prefab path : " + fullpath);
                    T com = Resources.Load<T>(fullpath);
                    return com;
                }
                string target = string.Empty;
                if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.OSXEditor)
                {
                    target = "iphone";
                }
                else
                {
                    target = "android";
                }

                string outpath = Tool.PersistentDataPath;
                string fileName = outpath + target + "/" + path + "/" + name;

                fileName += ".assetbundle";
                Debug.Log("AB Path :" + fileName);

                byte[] bytes = File.ReadAllBytes(fileName);
                AssetBundle bundle = AssetBundle.CreateFromMemoryImmediate(bytes);
                T com1 = bundle.Load(name, typeof(T)) as T;
                bundle.Unload(false);
                return com1;
            }
            catch (Exception)
            {
                Debug.LogError("没有此文件:" + name);
                return null;
            }

        }

        /// <summary>
        /// Destroys the object even when it is an asset rather than a scene instance; null is
        /// ignored.
        /// </summary>
        public static void UnLoadAssetPrefab(GameObject obj)
        {
            if (obj != null)
            {
                UnityEngine.Object.DestroyImmediate(obj, true);
            }
        }
    }
}

/// <summary>
/// Holds per-item name, size, md5 and version values.
/// </summary>
public class LevelVersionData
{
    public LevelVersionData()
    {
    }
    public string name { get; set; }
    public int size { get; set; }
    public string md5 { get; set; }
    public string version { get; set; }
}
