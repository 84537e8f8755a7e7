/*
 * Keeps the platform resource folder under the persistent data path in step with a server version
 * list before the game starts. Awake picks the platform folder and the loading page. When hot
 * update is off it starts the game directly; otherwise it runs a chain of coroutines: copy the
 * packaged version file and resources on first run, check which listed local files exist, download
 * the server version file and diff it by md5, download the changed files, unzip zip archives and
 * reload the game. Each step starts the next one itself, the two lists carry the local and changed
 * entries between steps, and every failure goes to OnUpdateFailed.
 */
using UnityEngine;
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Security;
using Mono.Xml;
using GameTool;
using XTool;
using HotUpdata;

public class LevelVersion : MonoBehaviour
{

    /// <summary>
    /// Progress text and the slider belong to this loading page; every step reports through it, so
    /// it is looked up in Awake before any coroutine starts.
    /// </summary>
    private LoadingPageControl loadingCtl;
    string target = string.Empty;
    private string WebUrl = "http://192.168.1.131/resource";
    /// <summary>
    /// curLevelDataList holds local version entries whose files exist. changeLevelDataList first
    /// holds the packaged level list and later the entries that must be downloaded.
    /// </summary>
    private List<LevelVersionData> curLevelDataList = new List<LevelVersionData>();
    private List<LevelVersionData> changeLevelDataList = new List<LevelVersionData>();
    /// <summary>
    /// The downloaded server version text is kept until all downloads succeed, and only then is it
    /// written as the new local version file.
    /// </summary>
    private string xmlServerVersion = string.Empty;
    private string xmlClientVersion = string.Empty;
    void Awake()
    {
        XDebug.Log(Tool.PersistentDataPath);
        // The OSX editor shares the iphone folder with iOS players; every other platform, the
        // Windows editor included, uses android.
        if (Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.IPhonePlayer)
        {
            target = "iphone";
        }
        else
        {
            target = "android";
        }
        GameObject parent1 = GameObject.Find("UI Root/LoadingPanel(Clone)");
        if (parent1 != null)
        {
            loadingCtl = parent1.GetComponent<LoadingPageControl>();
        }
        else
        {
            XDebug.LogError("LoadingPanel is null");
        }
        // The server base address from HotUpdataManager replaces the field's initial value before
        // any request is built.
        WebUrl = HotUpdataManager.Instance.resourcesIP;
        CheckExtractResource();
    }
    void CheckExtractResource()
    {
        // With hot update off, no files are checked and the loading page starts reading game data
        // at once.
        if (!HotUpdataTool.isAddHotUpdata)
        {
            loadingCtl.StartCoroutine(loadingCtl.initGameData(0.01f));
            return;
        }
        // A first run is detected when the platform folder or the local version file is missing,
        // and only then are the packaged files copied.
        if (Directory.Exists(Tool.PersistentDataPath + target) && File.Exists(Tool.PersistentDataPath + "Version/LevelVersion.xml"))
        {
            StartCoroutine(OnClientCheckAllFile());
        }
        else
        {
            //将LevelVersion.xml 文件拷贝读写文件路径
            StartCoroutine(OnClientCopyToPersistent());
        }
    }
    /// <summary>
    /// 1.拷贝LevelVersion.xml 文件拷贝读写文件路径
    /// </summary>
    /// <returns></returns>
    IEnumerator OnClientCopyToPersistent()
    {
        loadingCtl.updateLabel("请稍等,正在初始化游戏运行环境");
        yield return new WaitForSeconds(0.2f);
        XDebug.Log("1.进入拷贝文件步骤");
        string dirPath = string.Empty;
        string dataPath = Tool.PersistentDataPath;  //应用程序存放脚本的文件夹 ---- data数据目录。
        string resPath = Tool.getRealPath();
        // Existing data is removed recursively before copying; when dataPath ends with a
        // separator, GetDirectoryName returns that same folder without the separator.
        if (Directory.Exists(dataPath)) //如果存在该目录。
        {
            dirPath = Path.GetDirectoryName(dataPath); //获取dataPath的脚步目录。
            Directory.Delete(dirPath, true); //递归删除下边的文件.
        }
        Directory.CreateDirectory(dataPath + target);  //创建文件夹
        Directory.CreateDirectory(dataPath + "Version");//创建文件夹
        string infile = resPath + "/Version/LevelVersion.xml";
        string outfile = dataPath + "Version/LevelVersion.xml";
        XDebug.Log(infile);
        XDebug.Log(outfile);
        string xml = string.Empty;
        if (Application.platform == RuntimePlatform.Android)  //如果是安卓平台。
        {
            WWW www = new WWW(infile);
            yield return www;
            if (www.error != null)
            {
                XDebug.Log("LevelVersion.xml文件不存在,请点击packet/Build LevelVersion");
                loadingCtl.updateLabel("当前为无法找到LevelVersion文件");
                yield break;
            }
            if (www.isDone)
            {
                File.WriteAllBytes(outfile, www.bytes);
                xml = www.text.Trim();
                www.Dispose();
                www = null;
            };
        }
        else
        {
            File.Copy(infile, outfile, true);
            xml = File.ReadAllText(infile, System.Text.Encoding.UTF8);
        }

        XDebug.Log("LevelVersion.xml文件拷贝完成");
        // Only the name attribute of each level element is read here; sizes and md5 values are
        // read later, in step 2, from the copied file.
        SecurityParser SP = new SecurityParser();
        SP.LoadXml(xml.TrimStart());
        xml = null;
        SecurityElement SE = SP.ToXml();
        changeLevelDataList.Clear();
        //打开SecurityParser的xml对象遍历
        foreach (SecurityElement child in SE.Children)
        {
            if (child.Tag == "level")
            {
                LevelVersionData _level = new LevelVersionData();
                _level.name = child.Attribute("name").Trim();
                changeLevelDataList.Add(_level);
                _level = null;
            }
        }
        for (int i = 0, imax = changeLevelDataList.Count; i < imax; i++)
        {
            infile = resPath + "/" + changeLevelDataList[i].name;
            outfile = dataPath + target + "/" + changeLevelDataList[i].name;
            // Names come from the version file, so each destination must stay inside the platform
            // folder; a name such as ../x aborts the copy and deletes all persistent data.
            if (!IsInsideFolder(dataPath + target, outfile))
            {
                XDebug.Log("拷贝文件出错");
                loadingCtl.updateLabel("文件错误,请重新登入");
                if (Directory.Exists(dataPath)) Directory.Delete(dataPath, true);
                yield break;
            }
            dirPath = Path.GetDirectoryName(outfile);
            if (!Directory.Exists(dirPath))
                Directory.CreateDirectory(dirPath);
            XDebug.Log("copy >>" + changeLevelDataList[i].name);
            if (Application.platform == RuntimePlatform.Android)  //如果是安卓平台。
            {
                WWW www = new WWW(infile);
                yield return www;
                if (www.error != null)
                {
                    XDebug.Log("拷贝文件出错");
                    loadingCtl.updateLabel("文件错误,请重新登入");
                    if (Directory.Exists(dataPath)) Directory.Delete(dataPath, true);
                    yield break;
                }
                if (www.isDone)
                {
                    File.WriteAllBytes(outfile, www.bytes);
                    www.Dispose();
                    www = null;
                };
            }
            else
            {
                File.Copy(infile, outfile, true);
            }
        }
        XDebug.Log("所有文件拷贝完成!!!!");
        // After copying, the same check as a normal launch runs, so first and later launches both
        // continue at step 2.
        StartCoroutine(OnClientCheckAllFile());
        yield break;
    }
    /// <summary>
    /// 2.检查PersistentData路径里的文件是否完整；需要用到从服务器下载来的xml文件
    /// </summary>
    /// <returns></returns>
    IEnumerator OnClientCheckAllFile()
    {
        loadingCtl.updateLabel("检查本地数据");
        yield return new WaitForSeconds(0.2f);
        XDebug.Log("2.1.进入检查本地数据步骤");
        string dataPath = Tool.PersistentDataPath;
        string outfile = dataPath + "Version/LevelVersion.xml";
        // If the local version file is gone, all persistent data is deleted and the warning
        // reloads the game when confirmed; the next launch then finds no folder and copies
        // everything again.
        if (!File.Exists(outfile))
        {
            Directory.Delete(dataPath, true);
            Tool.CreateWarnView("温馨提示", "确定", "本地数据已损坏,请重新启动初始化", () =>
            {
                GameManager.Instance.reloadGame();
            });
            yield break;
        }
        xmlClientVersion = File.ReadAllText(outfile);
        SecurityParser SP = new SecurityParser();
        SP.LoadXml(xmlClientVersion.TrimStart());
        SecurityElement SE = SP.ToXml();
        curLevelDataList.Clear();
        // appversion elements need name and md5, and level elements also need a numeric sizeKB;
        // int.Parse throws on a non-number, and Trim throws when an attribute is absent, since
        // Attribute then returns null.
        foreach (SecurityElement child in SE.Children)
        {
            if (child.Tag == "appversion")
            {
                LevelVersionData _level = new LevelVersionData();
                _level.name = child.Attribute("name").Trim();
                _level.md5 = child.Attribute("md5").Trim();
                _level.version = child.Text.Trim();
                curLevelDataList.Add(_level);
                _level = null;
            }
            else if (child.Tag == "level")
            {
                LevelVersionData _level = new LevelVersionData();
                _level.name = child.Attribute("name").Trim();
                _level.size = int.Parse(child.Attribute("sizeKB").Trim());
                _level.md5 = child.Attribute("md5").Trim();
                _level.version = child.Text.Trim();
                curLevelDataList.Add(_level);
                _level = null;
            }
        }
        List<LevelVersionData> listName = new List<LevelVersionData>();
        for (int i = 0, imax = curLevelDataList.Count; i < imax; i++)
        {
            // The entry named appversion has no file and is skipped. Entries whose file is missing
            // are dropped from the local list, so the diff in step 3 treats them as new and
            // downloads them again.
            if (curLevelDataList[i].name != "appversion")
            {
                outfile = dataPath + target + "/" + curLevelDataList[i].name;
                if (!File.Exists(outfile))
                {
                    XDebug.Log("缺少本地文件:" + curLevelDataList[i].name);
                    listName.Add(curLevelDataList[i]);
                }
            }
        }
        // Removal happens after the scan, so the list is not changed while it is indexed up to a
        // fixed count.
        for (int i = 0, imax = listName.Count; i < imax; i++)
        {
            curLevelDataList.Remove(listName[i]);
        }
        StartCoroutine(OnClientCheckVersion());
    }
    /// <summary>
    /// 3.检查服务器数据文件的版本文件，再据此拷贝XX 到程序内部
    /// </summary>
    /// <returns></returns>
    IEnumerator OnClientCheckVersion()
    {
        loadingCtl.updateLabel("比对资源文件服务器版本");
        yield return new WaitForSeconds(0.2f);
        XDebug.Log("3.进入版本差异提取文件步骤");
        // The version file URL is WebUrl, then a segment holding Application.version, then
        // target/Version/LevelVersion.xml; in step 4, resource files are fetched from
        // WebUrl/target/name without the app version segment.
        string api = WebUrl + "/" + Application.version + "/" + target + "/" + "Version/LevelVersion.xml";
        XDebug.Log(">>Server check>" + api);

        string info = "加载服务器版本文件:" + api;
        loadingCtl.updateLabel(info);

        WWW www = new WWW(api);
        yield return www;
        if (www.error != null)
        {
            XDebug.Log(www.error);
            string mes = "没有找到服务器数据文件:" + www.error;
            OnUpdateFailed(mes);
            yield break;
        }
        if (www.isDone)
        {
            xmlServerVersion = www.text.Trim();
            www.Dispose();
            www = null;
        }
        SecurityParser SP = new SecurityParser();
        SP.LoadXml(xmlServerVersion.TrimStart());
        SecurityElement SE = SP.ToXml();
        changeLevelDataList.Clear();
        // Only level elements from the server list are collected, so appversion entries never
        // cause a download.
        foreach (SecurityElement child in SE.Children)
        {
            if (child.Tag == "level")
            {
                LevelVersionData _level = new LevelVersionData();
                _level.name = child.Attribute("name").Trim();
                _level.size = int.Parse(child.Attribute("sizeKB").Trim());
                _level.md5 = child.Attribute("md5").Trim();
                _level.version = child.Text.Trim();
                changeLevelDataList.Add(_level);
                _level = null;
            }
        }
        List<LevelVersionData> temCopyList = new List<LevelVersionData>();
        /** *如果需要更新的文件列表已经在本地中存在，对比MD5码，有更新再添加到更新列表
        *1、如果文件存在，比对MD5值，不相同添加至更新列表（版本更新）
        *2、如果不存在，加入到更新列表*/
        for (int i = 0, imax = changeLevelDataList.Count; i < imax; i++)
        {
            // Entries are matched by name with an ordinal Equals; when a name repeats, Find
            // returns the first local entry.
            LevelVersionData l = curLevelDataList.Find((LevelVersionData _l) => { return _l.name.Equals(changeLevelDataList[i].name); });//查找本地目录存在的资源
            if (l != null)
            {
                // Example: a local ui.zip with md5 A and a server ui.zip with md5 B is queued,
                // equal md5 values skip the file, and a server name unknown locally is always
                // queued.
                LevelVersionData _l = changeLevelDataList[i].md5.Equals(l.md5) ? null : changeLevelDataList[i]; //md5不同的才需要更新
                if (_l != null)//1、存在=>md5更改
                {
                    temCopyList.Add(_l);
                }
            }
            else
            { //2.不存在，加入列表
                temCopyList.Add(changeLevelDataList[i]);
            }
        }
        changeLevelDataList.Clear();
        // changeLevelDataList is refilled in place, so the download step and the unzip step both
        // read the download list from it.
        changeLevelDataList.AddRange(temCopyList);
        temCopyList.Clear();
        yield return new WaitForEndOfFrame();
        // With nothing to download, the server version text is never saved, because only step 4
        // writes it.
        if (changeLevelDataList.Count == 0)//没有更新,直接读取数据
        {
            loadingCtl.StartCoroutine(loadingCtl.initGameData(0.01f));
            yield break;
        }
        StartCoroutine(OnClientUpdateResource());
    }
    /// <summary>
    /// 4.进行文件更新，并下载当前更新文件（需要的文件只做下载，更新一次，不需做比对）
    /// </summary>
    /// <returns></returns>
    IEnumerator OnClientUpdateResource()
    {
        loadingCtl.updateLabel("开始更新版本");
        XDebug.Log("3.进入开始更新版本步骤");
        string dataPath = Tool.PersistentDataPath + target;
        string levelPath = Tool.PersistentDataPath + "Version/";
        string filePath = string.Empty;
        string dirPath = string.Empty;
        string fileUrl = string.Empty;
        if (!Directory.Exists(dataPath))
        {
            Directory.CreateDirectory(dataPath);
        }
        // Each file and the final version write add one share of the bar: with three files the
        // share is 1/4, so three files plus the write add up to 1.
        float barValue = (float)1 / (1 + (float)changeLevelDataList.Count);
        string updataInfo = string.Empty;
        for (int i = 0, imax = changeLevelDataList.Count; i < imax; i++)
        {
            fileUrl = WebUrl + "/" + target + "/" + changeLevelDataList[i].name;
            filePath = dataPath + "/" + changeLevelDataList[i].name;
            // A target path outside the platform folder fails the update before any request is
            // made.
            if (!IsInsideFolder(dataPath, filePath))
            {
                OnUpdateFailed(changeLevelDataList[i].name);
                yield break;
            }
            dirPath = Path.GetDirectoryName(filePath);
            if (!Directory.Exists(dirPath))
            {
                Directory.CreateDirectory(dirPath);
            }
            updataInfo = string.Format("当前更新进度:{0}/{1}", i + 1, imax);
            loadingCtl.updateLabel(updataInfo);
            loadingCtl.addSliderValue(barValue);
            yield return new WaitForEndOfFrame();
            fileUrl = fileUrl.Replace(" ", "%20");//文件名不能有空格
            WWW www = new WWW(fileUrl);
            yield return www;
            if (www.error != null)
            {
                XDebug.Log(www.error);
                // A failed download deletes the whole platform folder, so the next launch finds it
                // missing and starts again from the packaged copy.
                Directory.Delete(dataPath, true);
                OnUpdateFailed(www.error);
                yield break;
            }
            if (www.isDone)
            {
                File.WriteAllBytes(filePath, www.bytes);
                XDebug.Log("downLoading>>" + fileUrl);
                www.Dispose();
                www = null;
            };
        }
        yield return new WaitForEndOfFrame();
        if (!Directory.Exists(levelPath))
        {
            Directory.CreateDirectory(levelPath);
        }
        // The server version file replaces the local one only after every download has succeeded,
        // so an interrupted update is diffed again on the next launch.
        if (!string.IsNullOrEmpty(xmlServerVersion)) File.WriteAllText(levelPath + "/LevelVersion.xml", xmlServerVersion, System.Text.Encoding.UTF8);
        xmlServerVersion = null;
        yield return new WaitForEndOfFrame();
        loadingCtl.addSliderValue(barValue);
        XDebug.Log(">>> 下载完成!!");
        loadingCtl.updateLabel("下载完成");
        loadingCtl.addSliderValue(1f);
        yield return new WaitForSeconds(0.5f);
        StartCoroutine(OnClientUnZipResource());
    }
    /// <summary>
    /// 更新二--解压接口文件
    /// </summary>
    /// <returns></returns>
    IEnumerator OnClientUnZipResource()
    {
        XDebug.Log("4.进入解压本地文件步骤");
        loadingCtl.updateLabel("开始解压本地数据,不消耗流量");
        // A negative value is passed before unzipping, and then the same per-file share as in step
        // 4 is added after each file.
        loadingCtl.addSliderValue(-1f);
        yield return new WaitForSeconds(0.5f);
        string dataPath = Tool.PersistentDataPath + target;
        string filePath = string.Empty;
        float barValue = (float)1 / (1 + (float)changeLevelDataList.Count);

        for (int i = 0, imax = changeLevelDataList.Count; i < imax; i++)
        {
            filePath = dataPath + "/" + changeLevelDataList[i].name;
            if (!IsInsideFolder(dataPath, filePath))
            {
                loadingCtl.updateLabel("解压失败");
                OnUpdateFailed(changeLevelDataList[i].name);
                yield break;
            }
            // Only files whose extension is exactly .zip are unpacked and then deleted; the
            // comparison is ordinal, so a .ZIP file stays as downloaded.
            if (File.Exists(filePath) && Path.GetExtension(filePath).Equals(".zip"))
            {
                bool success = HotUpdataTool.UnZipFile(filePath);
                if (!success)
                {
                    loadingCtl.updateLabel("解压失败");
                    OnUpdateFailed(changeLevelDataList[i].name);
                    yield break;
                }
                File.Delete(filePath);
            }
            loadingCtl.addSliderValue(barValue);
            yield return new WaitForEndOfFrame();
        }
        XDebug.Log(">>> 更新完成!!");
        loadingCtl.updateLabel("更新完成,请稍后");
        loadingCtl.addSliderValue(1f);
        //释放引用
        changeLevelDataList = null;
        curLevelDataList = null;
        yield return new WaitForSeconds(0.3f);
        GameManager.Instance.reloadGame();
    }

    private static bool IsInsideFolder(string baseDir, string path)
    {
        // The root gets exactly one trailing separator, so /data/android2/x does not count as
        // inside /data/android, and /data/android/../x resolves to /data/x and fails as well.
        string root = Path.GetFullPath(baseDir).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
        string full = Path.GetFullPath(path);
        return full.StartsWith(root, StringComparison.Ordinal);
    }

    /// <summary>
    /// Failure is final for this run: the warning's button quits the application, and destroying
    /// this object stops any coroutine still running on it.
    /// </summary>
    void OnUpdateFailed(string mes)
    {
        XDebug.Log("更新失败!>" + mes);
        loadingCtl.updateLabel("更新失败");
        Tool.CreateWarnView("温馨提示", "确定", "更新失败!>" + mes, () =>
        {
            UnityEngine.Application.Quit();
        });
        GameObject.Destroy(gameObject);
    }
}
