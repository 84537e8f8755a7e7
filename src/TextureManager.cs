/*
 * Loads a texture by relative path, from Resources when hot update is off or otherwise from the
 * platform folder under the persistent data path. Awake picks that folder, so it must run before
 * LoadTexture.
 */
using UnityEngine;
using System.Collections;
using HotUpdata;
using XTool;
using GameTool;
using System;
using System.IO;
using System.Collections.Generic;

public class TextureManager : MonoBehaviour
{
    string target = string.Empty;
    void Awake()
    {
        if (Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.IPhonePlayer)
        {
            target = "iphone";
        }
        else
        {
            target = "android";
        }

    }
    public Texture2D LoadTexture(string path, bool isAlpha = false)
    {
        if (!HotUpdataTool.isAddHotUpdata)
        {
            XDebug.Log("---Load Prefab path : " + path);
            // Resources.Load takes paths without an extension, so ui/bg.png is loaded as ui/bg.
            string fileExt = Path.GetExtension(path);
            if (!string.IsNullOrEmpty(fileExt))
            {
                path = path.Replace(fileExt, string.Empty);
            }

            Texture2D tex = Resources.Load<Texture2D>(path);
            return tex;
        }
        string filePath = Tool.PersistentDataPath;
        string texturePath = filePath + target + "/" + path;
        Texture2D texture2D;
        if (Application.platform == RuntimePlatform.Android)
        {
            texturePath = "file:///" + texturePath;
            // Opaque textures use ETC_RGB4 here and PVRTC_RGB4 on other platforms, and alpha
            // textures use DXT5; the 4x4 size only holds the place until image data is loaded.
            TextureFormat format = !isAlpha ? TextureFormat.ETC_RGB4 : TextureFormat.DXT5;
            texture2D = new Texture2D(4, 4, format, false);
            // On Android the texture is returned still empty. The coroutine fills it later, and it
            // stays empty if the load fails.
            StartCoroutine(LoadBattleImg(texturePath, texture2D));
        }
        else
        {
            TextureFormat format = !isAlpha ? TextureFormat.PVRTC_RGB4 : TextureFormat.DXT5;
            texture2D = new Texture2D(4, 4, format, false);
            // Other platforms read the file synchronously, so the texture is filled before it is
            // returned; a missing file throws from File.ReadAllBytes.
            texture2D.LoadImage(File.ReadAllBytes(texturePath));
        }
        Debug.Log("Texture  Path :" + texturePath);
        return texture2D;
    }
    IEnumerator LoadBattleImg(string imgPath, Texture2D tex)
    {
        WWW www = new WWW(imgPath);
        yield return www;
        if (www.error != null)
        {
            Debug.LogError("Texture Path  Error:" + www.error);
            yield break;
        }
        if (www.isDone)
        {
            www.LoadImageIntoTexture(tex);
            www.Dispose();
            www = null;
        };
    }
}
