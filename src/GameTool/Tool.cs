/*
 * Static helpers for the Unity client, hosted on a MonoBehaviour so they can call Instantiate.
 * They pick hero attribute colours, set render queues, build platform paths, load and parent
 * prefabs from Resources or asset bundles, and show tip and message-box windows. The largest part
 * turns a server SCPackage into client state: each update* method clears a target list or struct
 * and refills it from one section of packet.body.actorList, writing into the ref argument and
 * straight into GameManager.Instance. After hero data arrives, updateHeroInfo runs the luck
 * evaluation, which reads the lineup, owned heroes and the LocalHero and LocalLuck tables and
 * keeps CommonFunctionControl.myLuck.luckList in step before copying it onto each battle hero. The
 * rest converts time stamps, compares dates, deep-copies objects through XML and hashes files with
 * MD5.
 */
using System;
using System.IO;
using UnityEngine;
using System.Text;
using System.Runtime.InteropServices;
using lolprotocol;
using GameData;
using System.Security.Cryptography;
using System.Collections.Generic;
using System.Xml.Serialization;
using XTool;

namespace GameTool
{
    /// <summary>
    /// 全局工具
    /// </summary>
    public class Tool : MonoBehaviour
    {
        static Dictionary<String,int> signout;

        /// <summary>
        /// Scans the server-name list in order and returns the first entry whose ID matches. When
        /// nothing matches it logs an error and returns null, so callers must check the result
        /// before using it.
        /// </summary>
        public static GameData.PBServerNameProperty GetSvrItemWithID(int itemID, GameData.PBServerName list)
        {
            foreach (PBServerNameProperty item in list.PBServerNameList)
            {
                if (item.ID == itemID)
                {
                    return item;
                }
            }
            Debug.LogError("Not Find ID :" + itemID);
            return null;
        }
        //-自身创造随机数、
        //输出：1到99999之间的随机整数
        public static int GetRandomNumb_1_1000()
        {
            // The integer overload of UnityEngine.Random.Range excludes its maximum, which is why
            // 100000 is passed to reach 99999.
            return UnityEngine.Random.Range(1, 100000);
        }
        #region 武将属性颜色
        /// <summary>
        /// 武将属性颜色
        /// </summary>
        /// <param name="color">武将属性颜色</param>
        /// <returns></returns>
        public static Color GetColorWithEnum(COLOR_ENUM color)
        {
            // Starts as the default Color, with all four channels zero, so any enum value that has
            // no case, including the default branch, yields fully transparent black.
            Color newColor = new Color();
            switch (color)
            {
                case COLOR_ENUM.White:
                // Channels are written as 0–255 values divided by 255 because Unity's Color takes
                // floats from 0 to 1; for example 242/255 is about 0.949, and alpha is always 1
                // for the listed colours.
                newColor = new Color(242f / 255f, 242f / 255f, 230f / 255f, 1.0f);
                    break;
                case COLOR_ENUM.Green:
                newColor = new Color(216f / 255f, 1, 81f / 255f, 1.0f);
                    break;
                case COLOR_ENUM.Blue:
                newColor = new Color(0f / 255f, 194f / 255f, 1.0f, 1.0f);
                    break;
                case COLOR_ENUM.Orange:
                newColor = new Color(227f / 255f, 126f / 255f, 18f / 255f, 1.0f);
                    break;
                default:
                    break;
            }
            return newColor;
        }
        #endregion
        #region 特效定层级
        /// <summary>
        /// 特效定层级
        /// </summary>
        /// <param name="queue">渲染队列</param>
        /// <param name="obj">目标对象</param>
        public static void SetRendererLevel(int queue, GameObject obj)
        {
            // GetComponentsInChildren includes the object itself as well as its descendants, and
            // by default only active ones, so renderers on inactive children keep their old queue.
            Renderer[] objs = obj.GetComponentsInChildren<Renderer>();
            for (int i = 0, imax = objs.Length; i < imax; i++)
            {
                var obg = objs[i];
                // Writes through sharedMaterial, the material asset referenced by the renderer, so
                // every other object using the same material also receives the new render queue.
                // Renderers without a material are skipped.
                if (obg.sharedMaterial != null)
                {
                    obg.sharedMaterial.renderQueue = queue;
                }
            }
        }
        #endregion
        #region 特效定层级
        /// <summary>
        /// 特效定层级
        /// </summary>
        /// <param name="queue">渲染队列</param>
        /// <param name="obj">目标对象</param>
        public static void SetParticleRendererLevel(int queue, GameObject obj)
        {
            // The queue is set through each particle system's renderer; systems that have no
            // renderer, or a renderer without a shared material, are left as they are.
            ParticleSystem[] objs = obj.GetComponentsInChildren<ParticleSystem>();
            if (objs != null)
            {
                foreach (ParticleSystem objss in objs)
                {
                    if (objss.renderer != null && objss.renderer.sharedMaterial != null)
                    {
                        objss.renderer.sharedMaterial.renderQueue = queue;
                    }
                }
            }
        }
        #endregion
        #region 特效定层级
        /// <summary>
        /// 特效定层级
        /// </summary>
        /// <param name="queue">渲染队列</param>
        /// <param name="obj">目标对象</param>
        public static void SetSpineRendererLevel(int queue, GameObject obj)
        {
            // Unlike SetRendererLevel, this goes through renderer.material, which in Unity gives
            // each renderer its own material instance. The queue change therefore stays within
            // this object tree, at the cost of one copied material per renderer.
            Renderer[] objs = obj.GetComponentsInChildren<Renderer>();
            for (int i = 0, imax = objs.Length; i < imax; i++)
            {
                var obg = objs[i];
                if (obg.material != null)
                {
                    obg.material.renderQueue = queue;
                }
            }
        }
        #endregion
        #region 加载assetbundle
        /// <summary>
        /// 加载assetbundle
        /// </summary>
        /// <param name="name">资源名称</param>
        /// <param name="path">资源路径</param>
        public static T LoadAssetBundle<T>(string name,string path) where T : UnityEngine.Object
        {
            try
            {
               
                // The bundle file is expected at dataPath/path/name.assetbundle, and the asset
                // inside it must carry the same name as the file; for name "Hero" and path
                // "Bundles" the file is dataPath + "/Bundles/Hero.assetbundle".
                string _path = Application.dataPath +"/"+ path + "/" + name + ".assetbundle";
                XDebug.Log("AssetPath:" + _path);
                
                // The bundle is opened synchronously from disk. If the file is missing, the
                // following Load call throws, and the catch block turns that into a logged error
                // and a null result.
                AssetBundle ab = AssetBundle.CreateFromFile(_path);

                T ret = ab.Load(name, typeof(T)) as T;


                // Unload(false) frees the bundle's own data but keeps the asset already loaded
                // from it alive, so ret stays usable. A later call for the same bundle opens the
                // file again.
                ab.Unload(false);

                return ret;
            }
            catch (Exception ex)
            {
                Debug.LogError(ex.Message);
                return null;
            }

        }
        #endregion

        

        #region 资源路径
        public static string getRealPath()
        {
            // Returns the platform's streaming-assets root. On Android it is a jar:file URL into
            // the package's assets folder, so it suits URL-based loading rather than direct file
            // access. On iOS it is the Raw folder under dataPath, and on every other platform
            // dataPath/StreamingAssets.
            string base_url = null;
            switch (Application.platform)
            {

                case RuntimePlatform.Android:
                    base_url = "jar:file://" + Application.dataPath + "!/assets";
                    break;
                case RuntimePlatform.IPhonePlayer:
                    base_url = (Application.dataPath + "/Raw");
                    break;
                default:
                    base_url = (Application.dataPath + "/StreamingAssets");
                    break;
            }
            return base_url;
        }
        public static string getPath()
        {
            // Uses the same platform split as getRealPath but without the assets suffix. Only
            // Android differs, by adding the jar:file prefix; the iOS and default branches both
            // return dataPath unchanged.
            string base_url = null;
            switch (Application.platform)
            {
                case RuntimePlatform.Android:
                    base_url = "jar:file://" + Application.dataPath;
                    break;

                case RuntimePlatform.IPhonePlayer:
                    base_url = (Application.dataPath);
                    break;
                default:
                    base_url = (Application.dataPath);
                    break;
            }
            return base_url;
        }
        public static string PersistentDataPath
        {
            get
            {
                // The folder name is the lowercase form of the constant. On phones, WP8 and the
                // two editors it sits under persistentDataPath, while any other platform uses a
                // fixed root on drive C. Both forms end with a slash, so callers can append a file
                // name directly.
                string str = "LoL";
                string lower = str.ToLower();
                return (Application.platform == RuntimePlatform.IPhonePlayer ||
                        Application.platform == RuntimePlatform.Android ||
                        Application.platform == RuntimePlatform.WP8Player ||
                        Application.platform == RuntimePlatform.WindowsEditor ||
                        Application.platform == RuntimePlatform.OSXEditor)
                    ? (Application.persistentDataPath
                       + "/" + lower + "/")
                    : ("c:/" + lower + "/");
            } // get
        }
        #endregion



        #region 创建预制组件
        /// <summary>
        /// 创建预制组件
        /// </summary>
        /// <param name="name">资源路径</param>
        /// <param name="parent">父路径</param>
        /// <returns>预制件</returns>
        public static GameObject LoadPrefab(string name, Transform parent)
        {
            GameObject newObject = null;
            // Resources.Load takes a path relative to a Resources folder, without the file
            // extension. When the prefab is not found it yields null, and the Instantiate call
            // that follows throws.
            GameObject child = Resources.Load(name, typeof(GameObject)) as GameObject;
            newObject = Instantiate(child) as GameObject;
            // Assigning transform.parent keeps the world position, so the next lines reset local
            // position, rotation and scale. The instance then sits exactly at the parent's origin
            // with identity orientation and unit scale.
            newObject.transform.parent = parent;
            newObject.transform.localPosition = Vector3.zero;
            newObject.transform.localRotation = Quaternion.Euler(Vector3.zero);

            newObject.transform.localScale = Vector3.one;

            return newObject;
        }



        /// <summary>
        /// 创建预制组件
        /// </summary>
        /// <param name="name">资源路径</param>
        /// <param name="parent">父路径</param>
        /// <returns>预制件</returns>
        public static GameObject LoadPrefab(string name, string path, Transform parent)
        {
            GameObject newObject = null;

            // The log line reads parent.name, so a null parent fails here before anything is
            // loaded.
            XDebug.Log("LoadPrefab [name]:" + name+"[path]:"+ path + "[Parent]:" + parent.name);

            // Goes through LoadAssetBundle. When that logs an error and returns null, Instantiate
            // receives null and throws.
            GameObject child = LoadAssetBundle<GameObject>(name, path);

            newObject = Instantiate(child) as GameObject;
            newObject.transform.parent = parent;
            newObject.transform.localPosition = Vector3.zero;
            newObject.transform.localRotation = Quaternion.Euler(Vector3.zero);

            newObject.transform.localScale = Vector3.one;

            return newObject;
        }


        public static GameObject LoadPrefab_Effect(string name, Transform parent)
        {
            // Only reparents and never resets the transform. Because setting the parent keeps
            // world placement, the effect keeps the prefab's own world position, rotation and
            // scale.
            GameObject newObject = null;
            GameObject child = Resources.Load(name, typeof(GameObject)) as GameObject;
            newObject = Instantiate(child) as GameObject;
            newObject.transform.parent = parent;

            return newObject;
        }




        /// <summary>
        /// 创建预制组件
        /// </summary>
        /// <param name="name">资源路径</param>
        /// <param name="parentPath">父节点路径</param>
        /// <returns>预制件</returns>
        public static GameObject LoadPrefab_1(string name, string parentPath)
        {
            GameObject child = Resources.Load(name) as GameObject;
            GameObject newObject = Instantiate(child) as GameObject;
            // GameObject.Find matches active objects by name or by a slash-separated hierarchy
            // path. A missing parent makes .transform throw after the instance has already been
            // created.
            Transform parent = GameObject.Find(parentPath).transform;
            newObject.transform.parent = parent;

            newObject.transform.localPosition = Vector3.zero;
            newObject.transform.localRotation = Quaternion.Euler(Vector3.zero);
            Vector3 ppScale = parent.lossyScale;
            Vector3 ptScale = parent.lossyScale;
            newObject.transform.localScale = new Vector3((ppScale.x / ptScale.x), (ppScale.y / ptScale.y), (ppScale.z / ptScale.z));

            return newObject;
        }




        /// <summary>
        /// 创建预制组件
        /// </summary>
        /// <param name="name">资源路径</param>
        /// <param name="parentPath">父节点路径</param>
        /// <returns>预制件</returns>
        public static GameObject LoadPrefab(string name, string parentPath)
        {
            GameObject child = Resources.Load(name) as GameObject;
            GameObject newObject = Instantiate(child) as GameObject;
            // An empty parentPath leaves the instance at the scene root with the prefab's own
            // position. In that case only rotation and scale are reset; position is reset only
            // when a parent is attached.
            if (parentPath != string.Empty)
            {
                Transform parent = GameObject.Find(parentPath).transform;
                newObject.transform.parent = parent;
                newObject.transform.localPosition = Vector3.zero;
            }
            newObject.transform.localRotation = Quaternion.Euler(Vector3.zero);
            newObject.transform.localScale = Vector3.one;

            return newObject;
        }
        #endregion

        #region 设置碰撞器
        /// <summary>
        /// 设置碰撞器激活状态
        /// </summary>
        /// <param name="_page">设置对象</param>
        /// <param name="_isActive">是否激活</param>
        public static void SetBoxColliderActive(string _page, bool _isActive)
        {
            // The page is looked up by name, and nothing happens when it is absent. Every
            // BoxCollider on active objects beneath it is switched, while colliders on inactive
            // children are not reached.
            if (GameObject.Find(_page) != null)
            {

                BoxCollider[] boxColliders = GameObject.Find(_page).GetComponentsInChildren<BoxCollider>();
                for (int i = 0; i < boxColliders.Length; i++)
                {
                    boxColliders[i].enabled = _isActive;
                }
            }
        }

        #endregion

        #region 创建空对象
        /// <summary>
        /// 创建空对象
        /// </summary>
        /// <param name="name">对象名称</param>
        /// <param name="parentPath">父节点路径</param>
        /// <param name="localPosition">父节点相对坐标</param>
        /// <returns>对象</returns>
        public static GameObject CreateEmpty(string name, string parentPath, Vector3 localPosition)
        {
            // The new object exists at the scene root until it is reparented. The parent must
            // exist, because the result of Find is dereferenced without a check.
            GameObject obj = new GameObject(name);
            GameObject paObj = GameObject.Find(parentPath);
            obj.transform.parent = paObj.transform;
            obj.transform.localPosition = localPosition;
            obj.transform.localScale = Vector3.one;
            obj.transform.localRotation = Quaternion.Euler(Vector3.zero);

            return obj;
        }
        #endregion

        #region 获取战斗新手引导信息
        public static void GetNewLeadMess()
        {
            // The whole routine runs only while isBattleEnd equals 0; otherwise the guide state in
            // GameManager is left untouched.
            if (GameManager.Instance.isBattleEnd == 0)
            {

                string _uidString = GameManager.Instance.UserInfo.uid.ToString();
                // The uid is also published on GetExcelLocalStruct.uidString, so other code
                // reading that field sees the current account.
                GetExcelLocalStruct.uidString = _uidString;
                Debug.Log(_uidString + " uidstringddddddddddddddddd " + GetExcelLocalStruct.uidString);
                // Guide progress is stored per account under "NewLead" plus the uid, so several
                // accounts on one device keep separate step counters. The first run for an account
                // writes step 1.
                if (!PlayerPrefs.HasKey("NewLead" + _uidString))
                {
                    PlayerPrefs.SetInt("NewLead" + _uidString, 1);
                    GameManager.Instance.NewlbeLeadStruct.currentID = 1;
                }
                else
                {
                    GameManager.Instance.NewlbeLeadStruct.currentID = PlayerPrefs.GetInt("NewLead" + _uidString);

                }

                // Step 51 marks a finished guide, the same threshold updateUserBaseInfo applies to
                // newguidenum. For example, a stored step of 51 switches the guide off, 20 keeps
                // it on and sets the restart flag, and 1 keeps it on without that flag. The flag
                // is only ever set here, never cleared.
                if (GameManager.Instance.NewlbeLeadStruct.currentID >= 51)
                {
                    GameManager.Instance.NewlbeLeadStruct.isNewlbeLead = 0;
                }
                else
                {
                    GameManager.Instance.NewlbeLeadStruct.isNewlbeLead = 1;
                    if (GameManager.Instance.NewlbeLeadStruct.currentID > 1 ||
                        GameManager.Instance.NewlbeLeadStruct.currentID < 0)
                    {
                        GetExcelLocalStruct.isnewleadRestart = true;

                    }
                }

                // The Restart column of the novice config row for the current step decides
                // Config.IsOpenBattleLead. This lookup runs for every stored step, whether or not
                // the guide has finished.
                if (GetExcelLocalStruct.GetNoviceItem(GameManager.Instance.NewlbeLeadStruct.currentID).Restart == 1)
                {
                    Config.IsOpenBattleLead = true;
                }

                else
                {

                    Config.IsOpenBattleLead = false;
                }
            

        }
    }
        #endregion

        #region 接受数据
        /// <summary>
        /// 更新用户基础信息
        /// </summary>
        /// <param name="userInfo"></param>
        public static void updateUserBaseInfo(SCPackage packet, ref PBUser userInfo)
        {
            // Copies the base section of the packet into userInfo and into several GameManager
            // sub-structs. Optional sections are applied only when present, so any section the
            // server omits keeps its previous client values.
            SCLogicUserBase baseInfo = packet.body.actorList.baseInfo;

           
            GameManager gm = GameManager.Instance;

            // Protocol and client names differ for several fields: stone becomes diamond, coin
            // becomes gold, resid becomes icon, hp becomes phyRe, buyhpnum becomes addPhyNum and
            // vipexp becomes expendGemNum.
            userInfo.seallefttime = baseInfo.seallefttime;
            userInfo.diamond = baseInfo.stone;
            userInfo.exp = baseInfo.exp;
            userInfo.starChip = baseInfo.starchip;
            userInfo.gold = baseInfo.coin;
            userInfo.icon = baseInfo.resid;
            userInfo.phyRe = baseInfo.hp;
            userInfo.vip = baseInfo.vip;
            userInfo.name = baseInfo.name;
            userInfo.addPhyNum = baseInfo.buyhpnum;
            userInfo.addCoinNum = baseInfo.buymoneynum;
            userInfo.gameNum = baseInfo.gamenum;
            userInfo.eatstate = baseInfo.eatstate;
            // The server's smelt count is divided by 10 before it is stored; for example 30
            // becomes 3.
            userInfo.SmeltNum = baseInfo.smeltnum/10;
            userInfo.eatstate = baseInfo.eatstate;
            // changeDink runs partway through the copy, after eatstate has been written and before
            // treasureScore and the wish and charge fields are assigned.
            gm.changeDink();
            userInfo.treasureScore = baseInfo.openboxpoint;
            userInfo.expendGemNum = baseInfo.vipexp;
            userInfo.wishNum = baseInfo.wishnum;
            userInfo.wishPoint = baseInfo.wishpoint;
            userInfo.wishCD = baseInfo.wishlefttime;
            userInfo.isFirstCharge = baseInfo.isFirstCharge;

            // The wish display is refreshed only while a wish cooldown is running, that is, while
            // wishlefttime is above zero.
            if (userInfo.wishCD > 0)
            {
                gm.UpdateWishMessage();
            }
            //------------32引导信息---

            if(baseInfo.funguide!=null)
            {
                // The guide list is rebuilt from scratch whenever the packet carries funguide.
                // Without it, the existing list stays as it was.
                gm.GuideInfo.oneguide.Clear();
                for (int i = 0; i < baseInfo.funguide.oneguide.Count; i++)
                {
                    GameData.OneUserGuide _funguide = new OneUserGuide();
                    _funguide.type = baseInfo.funguide.oneguide[i].type;
                    _funguide.num = baseInfo.funguide.oneguide[i].num;

                    gm.GuideInfo.oneguide.Add(_funguide);

                    XDebug.Log("Guid===*************>" + _funguide.type + "," + _funguide.num);
                }
            }

            

            //------------32引导信息--
            InLandCommonFuc.GetGradeByCurrExp(baseInfo.exp);
            // The stamina cap starts at 30 and grows by 2 per level, then holds at 90. Level 10
            // gives 50, level 30 gives 90, and any level from 31 up also gives 90. The level is
            // read from GameManager.Instance.UserInfo after GetGradeByCurrExp has processed the
            // new exp, not from the userInfo parameter.
            if (GameManager.Instance.UserInfo.lv < 31)
            {
                GameManager.Instance.UserInfo.PhyReLimit = 30 + GameManager.Instance.UserInfo.lv * 2;

            }
            else
            {
                GameManager.Instance.UserInfo.PhyReLimit = 90;
            }


            if (baseInfo.lvbossrecord != null)
            {

                // A fresh GradeBoss replaces the previous record entirely, and only the boss ids
                // are carried over.
                userInfo.myGradeBoss = new GradeBoss();
                for (int i = 0; i < baseInfo.lvbossrecord.oneboss.Count; i++)
                {
                    OneGradeBoss gradeBoss = new OneGradeBoss();
                    gradeBoss.id = baseInfo.lvbossrecord.oneboss[i].id;

                    userInfo.myGradeBoss.oneboss.Add(gradeBoss);
                }

            }


            // A server guide number of 51 or more ends the battle guide at once. Below that, the
            // locally stored step decides through GetNewLeadMess.
            if (baseInfo.newguidenum >= 51)
            {
                GameManager.Instance.NewlbeLeadStruct.isNewlbeLead = 0;
            }
            else
            {
                GetNewLeadMess();
            }

            #region 添加的特殊信息处理
            //-----------VIP礼包信息-
            if (baseInfo.vipgiftinto != null)
            {
                // The VIP gift info is replaced, and each entry pairs a VIP level with its claim
                // flag as sent by the server.
                userInfo.vipGiftInfo = new PBVipGiftInfo();

                for (int i = 0; i < baseInfo.vipgiftinto.oneinfo.Count; i++)
                {
                    PBOneGiftInfo onegift = new PBOneGiftInfo();
                    onegift.vip = baseInfo.vipgiftinto.oneinfo[i].viplv;
                    onegift.flag = baseInfo.vipgiftinto.oneinfo[i].flag;
                    userInfo.vipGiftInfo.oneVipGiftInfo.Add(onegift);
                }
            }
            //------------购买信息
            if (baseInfo.shopbuyinfo != null)
            {
                // The shop purchase record is replaced by the server's list of goods id and bought
                // count.
                userInfo.shopBuyInfo = new PBShopBuyInfo();
                for (int i = 0; i < baseInfo.shopbuyinfo.oneinfo.Count; i++)
                {
                    PBOneShoopGoods goodInfo = new PBOneShoopGoods();
                    goodInfo.id = baseInfo.shopbuyinfo.oneinfo[i].id;
                    goodInfo.num = baseInfo.shopbuyinfo.oneinfo[i].num;
                    userInfo.shopBuyInfo.oneGoods.Add(goodInfo);
                }
            }
            //----神树信息
            if (baseInfo.startree != null)
            {
                // The tree's cooldowns, task and pick counts are copied first. The two elapsed
                // counters are then zeroed, and the Change calls run only after every tree field
                // has been written.
                GameData.PBStarTreeStruct _starTreeStruct = GameManager.Instance.StarTreeStruct;
                _starTreeStruct.currentExp = baseInfo.startree.treeexp;
                _starTreeStruct.pickcd = baseInfo.startree.pickcd;
                _starTreeStruct.taskcd = baseInfo.startree.questcd;
                _starTreeStruct.taskOrder = baseInfo.startree.questid;
                _starTreeStruct.taskItemid = baseInfo.startree.needitemid;

                _starTreeStruct.pickFinishTimes = baseInfo.startree.picktimes;
                _starTreeStruct.pickPassTime = 0;
                _starTreeStruct.taskPassTime = 0;
                gm.ChangePickPassTime();
                gm.ChangeTaskPassTime();

            }
            //--玩家战队信息
            if (baseInfo.landwarinfo != null)
            {
                // The land-war counters are copied and the refresh elapsed time is zeroed before
                // ChangeTeaturePassTime runs.
                gm.InLandStruct.battleTimes = baseInfo.landwarinfo.warnum;
                gm.InLandStruct.currentShut = baseInfo.landwarinfo.nowplannum;
                gm.InLandStruct.oldMax = baseInfo.landwarinfo.maxhisplannum;
                gm.InLandStruct.teatureCDTime = baseInfo.landwarinfo.lastflushTime;
                gm.InLandStruct.teaturePassTime = 0;
                gm.ChangeTeaturePassTime();
            }
            //--玩家签到信息 
            if (baseInfo.signininfo != null)
            {
                GameData.PBSignInStruct _signInStruct = GameManager.Instance.SignInStruct;
                _signInStruct.NowsignNum = baseInfo.signininfo.nowsignnum;
                _signInStruct.FirstSignNum = baseInfo.signininfo.firstsigninnum;
                _signInStruct.isSignIn = baseInfo.signininfo.signinflag;
                // isdisplay is taken from the server only while the local value is 0. Once it
                // becomes nonzero, it is kept across later packets.
                if (_signInStruct.isdisplay == 0)
                {
                    _signInStruct.isdisplay = baseInfo.signininfo.isdisplay;
                }

                // The per-day rewards are rebuilt: each day becomes a list of item id and count
                // pairs, in the server's order.
                _signInStruct.AllDaysInfo.Clear();
                for (int i = 0; i < baseInfo.signininfo.onedayinfo.Count; i++)
                {
                    GameData.DaySignInfo _oneDayInfo = new DaySignInfo();
                    for (int j = 0; j < baseInfo.signininfo.onedayinfo[i].oneiteminfo.Count; j++)
                    {
                        GameData.DaysignInRewardStruct _oneDayReward = new DaysignInRewardStruct();
                        _oneDayReward.itemID = baseInfo.signininfo.onedayinfo[i].oneiteminfo[j].itemid;
                        _oneDayReward.itemNum = baseInfo.signininfo.onedayinfo[i].oneiteminfo[j].itemnun;
                        _oneDayInfo.onedayInfo.Add(_oneDayReward);
                    }
                    _signInStruct.AllDaysInfo.Add(_oneDayInfo);
                }

            }
            // A zero auto-regeneration time from the server falls back to 600 before it is handed
            // to GetExcelLocalStruct.
            if (baseInfo.autoaddhplifttime != 0)
            {
                GetExcelLocalStruct.SetAutoPhyReInfo(baseInfo.autoaddhplifttime);
            }
            else
            {
                GetExcelLocalStruct.SetAutoPhyReInfo(600);
            }
            
            //领取活动信息
            if (baseInfo.seract.Count > 0)
            {
                // Server activity data is passed on only when the list is non-empty; an empty list
                // leaves earlier activity data in place.
                DoinjPageHelp.handleSeverDate(baseInfo.seract);
            }
            //--------购买礼包信息-
            if (baseInfo.actgift.Count > 0)
            {
                // The gift list is cleared only when the packet actually contains gifts, so an
                // empty actgift list keeps the previous purchase state.
                GameManager.Instance.BuyDoinjList.buydoinjList.Clear();
                for (int i = 0; i < baseInfo.actgift.Count; i++)
                {
                    BuyGiftDoinjStruct _oneStruct = new BuyGiftDoinjStruct();
                    _oneStruct.actid = baseInfo.actgift[i].actid;
                    // One slot is created for each purchasable gift in this activity's config,
                    // numbered from 1 with zero purchases; a config count of 3 yields slots 1, 2
                    // and 3, each at 0.
                    for (int j = 0; j < DoinjPageHelp.GetBuyGiftCout(GetExcelLocalStruct.GetDoingSaleProperty(_oneStruct.actid)); j++)
                    {
                        OneBuyInfo _buyInfo = new OneBuyInfo();
                        _buyInfo.buyid = j + 1;
                        _buyInfo.buyNum = 0;
                        _oneStruct.buyGiftInfo.Add(_buyInfo);
                    }
                    if (baseInfo.actgift[i].buyinfo.Count > 0)
                    {
                        foreach (SCOneBuyInfo _OneGiftInfo in baseInfo.actgift[i].buyinfo)
                        {
                            for (int k = 0; k < _oneStruct.buyGiftInfo.Count; k++)
                            {
                                // Each server entry is matched to the slot whose buyid equals that
                                // entry's actid field, and the first match wins. For example, a
                                // server entry with actid 2 and buynum 5 sets slot 2 to 5. Entries
                                // with no matching slot are dropped.
                                if (_oneStruct.buyGiftInfo[k].buyid == _OneGiftInfo.actid)
                                {
                                    _oneStruct.buyGiftInfo[k].buyNum = _OneGiftInfo.buynum;
                                    break;
                                }
                            }
                        }
                    }
                    GameManager.Instance.BuyDoinjList.buydoinjList.Add(_oneStruct);
                }
            }
            //-------------玩家布阵信息-
            if (baseInfo.position.Count > 0)
            {
                // The battle lineup is replaced only when the packet carries positions; an empty
                // list keeps the current formation.
                GameManager.Instance.BattleHeroInfo.BattleHeroList.Clear();
                for (int i = 0; i < baseInfo.position.Count; i++)
                {
                    PBBattleHeroList battleHeroInfo = new PBBattleHeroList();

                    battleHeroInfo.ID = baseInfo.position[i].id;
                    battleHeroInfo.Position = baseInfo.position[i].pos;

                    gm.BattleHeroInfo.BattleHeroList.Add(battleHeroInfo);
                }
            }
            //--------玩家战队信息

            if (baseInfo.sportbase != null)
            {
                userInfo.honor = baseInfo.sportbase.honor;
                userInfo.honorstatus = baseInfo.sportbase.honorstatus;
                userInfo.battletimes = baseInfo.sportbase.battletimes;
                userInfo.addtimes = baseInfo.sportbase.addtimes;
                // The section lookup walks SportLvList and treats each AddExp as the upper exp
                // bound of its entry. With AddExp values 100, 300 and 600 and IDs 1, 2 and 3, exp
                // 50 gives section 1 with 50 left, and exp 150 gives section 2 with 150-100=50.
                // Exp 400 reaches the last-entry branch, which sets section 3 but leaves
                // expSection unchanged.
                for (int i = 0; i < gm.LocalSportLv.SportLvList.Count; i++)
                {
                    if (i == 0 && baseInfo.sportbase.sportexp < gm.LocalSportLv.SportLvList[i].AddExp)
                    {
                        userInfo.section = GameManager.Instance.LocalSportLv.SportLvList[i].ID;
                        userInfo.expSection = baseInfo.sportbase.sportexp; 
                            break;
                    }
                    else if (i == gm.LocalSportLv.SportLvList.Count - 1 && baseInfo.sportbase.sportexp >= gm.LocalSportLv.SportLvList[i - 1].AddExp)
                    {
                        userInfo.section = gm.LocalSportLv.SportLvList[i].ID;
                    }
                    else if (i > 0)
                    {
                        int j = i - 1;
                        if (baseInfo.sportbase.sportexp >= gm.LocalSportLv.SportLvList[j].AddExp && baseInfo.sportbase.sportexp < gm.LocalSportLv.SportLvList[i].AddExp)
                        {
                            userInfo.section = gm.LocalSportLv.SportLvList[i].ID;
                            userInfo.expSection = baseInfo.sportbase.sportexp - gm.LocalSportLv.SportLvList[j].AddExp;
                        }
                    }
                }
            }


            //------------------玩家走访信息
            if (baseInfo.altar != null)
            {
                // The altar entries and hero score are rebuilt first, and UpdateAltarMessage is
                // called only after the list is complete.
                gm.AltarInfo.onealter.Clear();
                gm.AltarInfo.heroscore = baseInfo.altar.heroscore;
                for (int i = 0; i < baseInfo.altar.onealter.Count; i++)
                {
                    PBOneHeroAltar onealter = new PBOneHeroAltar();
                    onealter.accepttimes = baseInfo.altar.onealter[i].accepttimes;
                    onealter.attacktimes = baseInfo.altar.onealter[i].attacktimes;
                    onealter.cd = baseInfo.altar.onealter[i].cd;

                    gm.AltarInfo.onealter.Add(onealter);
                }

                gm.UpdateAltarMessage();
            }

            if (baseInfo.uplvrecord != null)
            {
                // Level-up records are replaced with the server's ids whenever the list is
                // present.
                gm.UserInfo.uplvrecord.Clear();
                for (int i = 0; i < baseInfo.uplvrecord.Count; i++)
                {
                    UserUpLvRecord record = new UserUpLvRecord();
                    record.id = baseInfo.uplvrecord[i].id;
                    gm.UserInfo.uplvrecord.Add(record);
                }
            }
            //芯片掠夺信息
            if (baseInfo.chiprobinfo != null)
            {
                // Mathf.Max clamps negative server values to zero, so a robpoint of -3 is stored
                // as 0.
                gm.ChipPageInfo.robPoint = Mathf.Max(0, baseInfo.chiprobinfo.robpoint);
                gm.ChipPageInfo.curRobCount = Mathf.Max(0, baseInfo.chiprobinfo.nowrobcount);
                gm.ChipPageInfo.combItemInfo.Clear();
                // The compose-item list is rebuilt from scratch, keeping id, flag, count and last
                // clean time for each entry.
                int indexMax = baseInfo.chiprobinfo.robiteminfo.Count;
                for (int _robIndex = 0; _robIndex < indexMax; _robIndex++)
                {
                    PBChipCombStruct _combStruct = new PBChipCombStruct();
                    _combStruct.id = baseInfo.chiprobinfo.robiteminfo[_robIndex].id;
                    _combStruct.flag = baseInfo.chiprobinfo.robiteminfo[_robIndex].flag;
                    _combStruct.num = baseInfo.chiprobinfo.robiteminfo[_robIndex].comnum;
                    _combStruct.lastCleanTime = baseInfo.chiprobinfo.robiteminfo[_robIndex].lastcleantime;
                    gm.ChipPageInfo.combItemInfo.Add(_combStruct);
                }
            }
            #endregion
        }
        
        /// <summary>
        /// 更新道具信息
        /// </summary>
        /// <param name="propInfo"></param>
        public static void updatePropInfo(SCPackage packet, ref PBUserProp propInfo)
        {
            // All five lists are cleared up front, so the packet is treated as a full inventory
            // snapshot rather than a delta.
            propInfo.PropList.Clear();
            propInfo.EquipChipList.Clear();
            propInfo.SkillChipList.Clear();
            propInfo.SignChipList.Clear();
            propInfo.HeroSoulList.Clear();

            SCLogicItemInfo propCmd = packet.body.actorList.itemInfo;
            // The flag routes each item: 1 to props, 2 to equip chips, 3 to skill chips, 4 to hero
            // souls and 5 to sign chips. Any other flag is dropped, and entries with ID 0 are
            // dropped in every branch.
            for (int i = 0; i < propCmd.itemList.Count; i++)
            {
                

                //道具
                if (propCmd.itemList[i].flag == 1)
                {
                    PBUserPropList propList = new PBUserPropList();
                    propList.ID = propCmd.itemList[i].id;
                    propList.Number = propCmd.itemList[i].num;
                    propList.flag = propCmd.itemList[i].flag;
                    if (propList.ID != 0)
                    {
                        propInfo.PropList.Add(propList);
                    }



                }
                else if (propCmd.itemList[i].flag == 2)
                {

                    PBUserEquipChipList propList = new PBUserEquipChipList();
                    propList.ID = propCmd.itemList[i].id;
                    propList.Number = propCmd.itemList[i].num;
                    propList.flag = propCmd.itemList[i].flag;
                    if (propList.ID != 0)
                    {
                        propInfo.EquipChipList.Add(propList);
                    }


                }
                else if (propCmd.itemList[i].flag == 3)
                {
                    PBUserSkillChipList propList = new PBUserSkillChipList();
                    propList.ID = propCmd.itemList[i].id;
                    propList.Number = propCmd.itemList[i].num;
                    propList.flag = propCmd.itemList[i].flag;
                    if (propList.ID != 0)
                    {
                        propInfo.SkillChipList.Add(propList);
                    }


                }
                else if (propCmd.itemList[i].flag == 4)
                {
                    PBUserHeroSoulList propList = new PBUserHeroSoulList();
                    propList.ID = propCmd.itemList[i].id;
                    propList.Number = propCmd.itemList[i].num;
                    propList.flag = propCmd.itemList[i].flag;
                    if (propList.ID != 0)
                    {
                        propInfo.HeroSoulList.Add(propList);
                    }


                }
                else if (propCmd.itemList[i].flag == 5)
                {
                    PBUserSignChipList propList = new PBUserSignChipList();
                    propList.ID = propCmd.itemList[i].id;
                    propList.Number = propCmd.itemList[i].num;
                    propList.flag = propCmd.itemList[i].flag;
                    // Sign chips also start with no selection count, so earlier selections never
                    // survive a refresh.
                    propList.selectedOneNem = 0;
                    if (propList.ID != 0)
                    {
                        propInfo.SignChipList.Add(propList);
                    }


                }
            }
        }

        /// <summary>
        /// 更新装备信息
        /// </summary>
        /// <param name="equipInfo"></param>
        public static void updateEquipInfo(SCPackage packet, ref PBEquipInfoList equipInfo)
        {
            // The equipment list is cleared and refilled. Entries with id 0 are still built and
            // valued but are not added.
            equipInfo.EquipInfoList.Clear();

            SCLogicEquipInfo equipCmd = packet.body.actorList.equipInfo;


            for (int i = 0; i < equipCmd.equipList.Count; i++)
            {
                PBEquipListStruct equip = new PBEquipListStruct();
                equip.id = equipCmd.equipList[i].id;
                equip.itemid = equipCmd.equipList[i].itemid;
                equip.equiplv = equipCmd.equipList[i].stronglv;
                // The server sends quality in hundredths, so an iplanx of 150 becomes 1.5.
                equip.equipQuality = (float)equipCmd.equipList[i].iplanx / 100f;
                equip.isequiped = equipCmd.equipList[i].flag;
                // The fields above must be set before this line, because both helpers receive the
                // partly built equip. The product is divided by 100 and truncated by the int cast;
                // for example, a base of 200 and a factor of 150 give 300.
                equip.BattleValue = (int)(EquipCommonFunctions.GetBaseEquipValue(equip.equiplv, equip) * EquipCommonFunctions.GetBattleFator(equip) / 100f);
                if (equip.id != 0)
                {
                    equipInfo.EquipInfoList.Add(equip);
                }

            }
        }

        /// <summary>
        /// 更新英魂信息
        /// </summary>
        /// <param name="signListInfo"></param>
        public static void updateSignInfo(SCPackage packet, ref PBSignList signListInfo)
        {
            // Each server sign first becomes its own group holding one id with Num 1; groups are
            // merged afterwards.
            signListInfo.signStruct.Clear();

            SCLogicSignInfo signCmd = packet.body.actorList.signInfo;

            for (int i = 0; i < signCmd.signList.Count; i++)
            {
                PBSignStruct style = new PBSignStruct();

                PBSignStructID SignStructID = new PBSignStructID();
                SignStructID.id = signCmd.signList[i].id;
                // The equipped flag is kept per instance in isCloth, because a merged group can
                // hold instances with different flags.
                SignStructID.isCloth = signCmd.signList[i].flag;
                style.IDs.Add(SignStructID);
                style.itemid = signCmd.signList[i].itemid;
                style.SelectedOneNum = signCmd.signList[i].flag;
                style.Num = 1;
                style.lv = signCmd.signList[i].lv;
                style.SelectedOneNum = 0;
                signListInfo.signStruct.Add(style);
            }
            // Groups with the same itemid and lv are merged: the later group's single id is
            // appended to the earlier one, the count is incremented, and the later group is
            // removed. The j-- makes the element that shifts into slot j get checked too. For
            // example, three entries with itemid 7, lv 2 and ids 11, 12 and 13 become one group
            // with IDs [11,12,13] and Num 3.
            for (int i = 0; i < signListInfo.signStruct.Count; i++)
            {
                for (int j = i + 1; j < signListInfo.signStruct.Count; j++)
                {
                    if (signListInfo.signStruct[i].itemid == signListInfo.signStruct[j].itemid && signListInfo.signStruct[i].lv == signListInfo.signStruct[j].lv)
                    {
                        signListInfo.signStruct[i].IDs.Add(signListInfo.signStruct[j].IDs[0]);
                        signListInfo.signStruct[i].Num++;
                        signListInfo.signStruct.Remove(signListInfo.signStruct[j]);
                        j--;
                    }
                }
            }
        }
        /// <summary>
        /// 更新技能信息
        /// </summary>
        /// <param name="skillInfo"></param>
        public static void updateSkillInfo(SCPackage packet, ref PBUserSkil skillInfo)
        {
            // Skills are a full snapshot: the list is cleared and refilled, and entries with ID 0
            // are skipped.
            skillInfo.SkillList.Clear();

            SCLogicSkillInfo skillCmd = packet.body.actorList.skillInfo;
            for (int i = 0; i < skillCmd.skillList.Count; i++)
            {
                //服务器属性采用1000等于100%
                PBUserSkillList userSkil = new PBUserSkillList();
                userSkil.ID = skillCmd.skillList[i].id;
                userSkil.ItemId = skillCmd.skillList[i].itemid;
                userSkil.Grade = skillCmd.skillList[i].skilllv;
                userSkil.Dress = skillCmd.skillList[i].flag;
                if (userSkil.ID != 0)
                {
                    skillInfo.SkillList.Add(userSkil);
                }
            }
        }
        /// <summary>
        /// 更新武将信息
        /// </summary>
        /// <param name="heroInfo"></param>
        public static void updateHeroInfo(SCPackage packet, ref PBHeroInfoList heroInfo)
        {
            // Heroes are a full snapshot: the list is cleared before the packet's heroes are
            // added.
            heroInfo.HeroListInfo.Clear();
            XDebug.EndTimer();
            for (int i = 0; i < packet.body.actorList.heroInfo.heroList.Count; i++)
            {
              
                // Entries with itemid 0 are logged as errors and skipped, so they never reach the
                // local save or the list.
                if (packet.body.actorList.heroInfo.heroList[i].itemid != 0)
                {
                    PBHeroListStruct newHero = new PBHeroListStruct();
                    newHero.equip1 = packet.body.actorList.heroInfo.heroList[i].equip1;
                    newHero.equip2 = packet.body.actorList.heroInfo.heroList[i].equip2;
                    newHero.equip3 = packet.body.actorList.heroInfo.heroList[i].equip3;
                    newHero.equip4 = packet.body.actorList.heroInfo.heroList[i].equip4;
                    newHero.equip5 = packet.body.actorList.heroInfo.heroList[i].equip5;
                    newHero.equip6 = packet.body.actorList.heroInfo.heroList[i].equip6;

                    newHero.exp = packet.body.actorList.heroInfo.heroList[i].exp;
                    newHero.heroStarGrade = packet.body.actorList.heroInfo.heroList[i].starlv;
                    newHero.id = packet.body.actorList.heroInfo.heroList[i].id;
                    newHero.itemid = packet.body.actorList.heroInfo.heroList[i].itemid;
                    newHero.lv = packet.body.actorList.heroInfo.heroList[i].lv;

                    newHero.skill1 = packet.body.actorList.heroInfo.heroList[i].skill1;
                    newHero.skill2 = packet.body.actorList.heroInfo.heroList[i].skill2;
                    newHero.skill3 = packet.body.actorList.heroInfo.heroList[i].skill3;
                    newHero.skill4 = packet.body.actorList.heroInfo.heroList[i].skill4;

                    newHero.starexp = packet.body.actorList.heroInfo.heroList[i].starexp;
                    // grade mirrors the server level, so lv and grade always hold the same value
                    // after a refresh.
                    newHero.grade = packet.body.actorList.heroInfo.heroList[i].lv;

                    newHero.core1 = packet.body.actorList.heroInfo.heroList[i].core1;
                    newHero.core2 = packet.body.actorList.heroInfo.heroList[i].core2;
                    newHero.core3 = packet.body.actorList.heroInfo.heroList[i].core3;
                    newHero.core4 = packet.body.actorList.heroInfo.heroList[i].core4;

                    newHero.belong1 = packet.body.actorList.heroInfo.heroList[i].belong1;
                    newHero.belong2 = packet.body.actorList.heroInfo.heroList[i].belong2;
                    newHero.belong3 = packet.body.actorList.heroInfo.heroList[i].belong3;
                    newHero.belong4 = packet.body.actorList.heroInfo.heroList[i].belong4;

                    // The hero's own skill entries are copied into giftskill with the same field
                    // mapping updateSkillInfo uses.
                    for (int j = 0; j < packet.body.actorList.heroInfo.heroList[i].skill.Count; j++)
                    {
                        GameData.PBUserSkillList _skillInfo = new PBUserSkillList();
                        _skillInfo.ID = packet.body.actorList.heroInfo.heroList[i].skill[j].id;
                        _skillInfo.ItemId = packet.body.actorList.heroInfo.heroList[i].skill[j].itemid;
                        _skillInfo.Grade = packet.body.actorList.heroInfo.heroList[i].skill[j].skilllv;
                        _skillInfo.Dress = packet.body.actorList.heroInfo.heroList[i].skill[j].flag;
                        newHero.giftskill.Add(_skillInfo);
                    }

                    newHero.signlv = packet.body.actorList.heroInfo.heroList[i].signlv;
                    newHero.sign1 = packet.body.actorList.heroInfo.heroList[i].sign1;
                    newHero.sign2 = packet.body.actorList.heroInfo.heroList[i].sign2;
                    newHero.sign3 = packet.body.actorList.heroInfo.heroList[i].sign3;
                    newHero.sign4 = packet.body.actorList.heroInfo.heroList[i].sign4;
                    newHero.sign5 = packet.body.actorList.heroInfo.heroList[i].sign5;
                    newHero.sign6 = packet.body.actorList.heroInfo.heroList[i].sign6;

                    // Each hero is saved locally only after all its fields, including skills and
                    // signs, have been filled.
                    HeroCommonFunctions.SaveLocalHeroData(newHero);
                    heroInfo.HeroListInfo.Add(newHero);
                }
                else
                {
                    Debug.LogError("this itemid is error");
                }
            }
            // The luck recalculation runs once, after the whole list is built. It reads
            // GameManager.Instance.HeroInfoList and BattleHeroInfo, not the heroInfo parameter.
            CalculatePlayerLuckCurrentValue();
        }

        public static void CalculatePlayerLuckCurrentValue()
        {
            // First brings the active luck list up to date against the current lineup, then copies
            // every active luck ID onto each battle hero, and finally saves the owned hero record
            // that matches each battle hero's id.
            LuckyTypeByHeroId();
            GameManager gm = GameManager.Instance;


            // When no luck is active, the battle heroes' luck lists are neither cleared nor saved,
            // so they keep their previous entries.
            if (CommonFunctionControl.myLuck.luckList.Count > 0)
            {
            
                for (int i = 0; i < gm.BattleHeroInfo.BattleHeroList.Count; i++)
                {
                    // Every battle hero receives the same full set of active luck IDs.
                    gm.BattleHeroInfo.BattleHeroList[i].luck.Clear();
                    for (int j = 0; j < CommonFunctionControl.myLuck.luckList.Count; j++)
                    {
                        PBHeroLuck _luckInfo = new PBHeroLuck();

                        _luckInfo.ID = CommonFunctionControl.myLuck.luckList[j].ID;

                        gm.BattleHeroInfo.BattleHeroList[i].luck.Add(_luckInfo);
                    }
                }
                for (int i = 0; i < gm.BattleHeroInfo.BattleHeroList.Count; i++)
                {
                    for (int j = 0; j < gm.HeroInfoList.HeroListInfo.Count; j++)
                    {
                        if (gm.HeroInfoList.HeroListInfo[j].id == gm.BattleHeroInfo.BattleHeroList[i].ID)
                        {
                            HeroCommonFunctions.SaveLocalHeroData(gm.HeroInfoList.HeroListInfo[j]);
                            break;
                        }
                    }
                }
            }

        }
        /// <summary>
        /// Maps a hero item id to its position in the LocalHero config list, or returns -1 when no
        /// config entry has that ID.
        /// </summary>
        private static int getIndexByItemId(int _ItemId)
        {
            GameManager gm = GameManager.Instance;
            for (int lHeroIndex = 0; lHeroIndex < gm.LocalHero.heroList.Count; lHeroIndex++)
            {
                if (gm.LocalHero.heroList[lHeroIndex].ID == _ItemId)
                {
                    return lHeroIndex;
                }
            }
            return -1;
        }

        /// <summary>
        /// Maps an owned hero's instance id to its item id through HeroInfoList, returning 0 when
        /// the player does not own that id.
        /// </summary>
        private static int getItemIdById(int id)
        {
            GameManager gm = GameManager.Instance;
            for (int s = 0; s < gm.HeroInfoList.HeroListInfo.Count; s++)
            {
                if (gm.HeroInfoList.HeroListInfo[s].id == id)
                {
                    return gm.HeroInfoList.HeroListInfo[s].itemid;
                }
            }
            return 0;
        }

        /// <summary>
        /// Returns the position in the LocalLuck config whose ID equals luckyId, or -1 when none
        /// does.
        /// </summary>
        private static int getIndexByLuckyId(int luckyId)
        {
            GameManager gm = GameManager.Instance;
            for (int _lolHeroLuck = 0; _lolHeroLuck < gm.LocalLuck.luckList.Count; _lolHeroLuck++)
            {
                if (gm.LocalLuck.luckList[_lolHeroLuck].ID == luckyId)
                {
                    return _lolHeroLuck;
                }
            }
            return -1;
        }

        /// <summary>
        /// Takes a position in the LocalLuck config, not a luck ID, and reports whether that
        /// entry's ID is currently in the active luck list.
        /// </summary>
        private static bool isContainTheLuckTypeByIndex(int Index)
        {
            GameManager gm = GameManager.Instance;
            //检查玩家是否有这个puck
            for (int c = 0; c < CommonFunctionControl.myLuck.luckList.Count; c++)
            {
                if (CommonFunctionControl.myLuck.luckList[c].ID == gm.LocalLuck.luckList[Index].ID)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Performs the same lookup as isContainTheLuckTypeByIndex but returns the position in the
        /// active list, or -1.
        /// </summary>
        private static int getIndexByIndex(int _index)
        {
            GameManager gm = GameManager.Instance;
            //检查玩家是否有这个puck
            for (int go = 0; go < CommonFunctionControl.myLuck.luckList.Count; go++)
            {
                if (CommonFunctionControl.myLuck.luckList[go].ID == gm.LocalLuck.luckList[_index].ID)
                {
                    return go;
                }
            }
            return -1;
        }
        //获取武将的幸运类型
        private static void LuckyTypeByHeroId()
        {
            // Re-evaluates every configured luck entry against the current lineup. The active list
            // is adjusted entry by entry rather than rebuilt, so entries that stay satisfied keep
            // their place.
            GameManager gm = GameManager.Instance;
            //往所有存有幸运类型的表格中添加幸运类型
            for (int plList = 0; plList < gm.LocalLuck.luckList.Count; plList++)
            {
                TheLuckyTypeByLuckyId(plList);
            }
        }

        //通过技能unknown类型
        private static void TheLuckyTypeByLuckyId(int luckyIndex)
        {
            GameManager gm = GameManager.Instance;
            //获取幸运配置表，标签of幸运条件
            int index = luckyIndex;
            string Cond;

            // The Need field holds the condition kind first, followed by '|'-separated requirement
            // fields whose format depends on the kind.
            Cond = gm.LocalLuck.luckList[index].Need;
            string[] NeedTotal;//存储type类型，数量
            NeedTotal = Cond.Split('|');

            // The Icon 3 path parses every field as an int, with empty fields becoming 0,
            // including the kind at index 0, and passes the whole array as needType. For example,
            // "3|1|0|1" becomes [3,1,0,1], and kind "3" selects the position check.
            if (gm.LocalLuck.luckList[index].Icon == 3)
            {
                int[] intNeedTotal;//存储type类型，数量
                intNeedTotal = new int[NeedTotal.Length];
                for (int i = 0; i < NeedTotal.Length; i++)
                {
                    if (NeedTotal[i] == string.Empty)
                    {
                        intNeedTotal[i] = 0;
                    }
                    else
                    {
                        intNeedTotal[i] = int.Parse(NeedTotal[i]);
                    }
                }
                LuckGroupByLuckNeed(index, NeedTotal[0], intNeedTotal, null);
            }
            else if (NeedTotal[0] == "5")
            {
                // Kind 5 lists hero item ids in the second field, separated by colons, as in
                // "5|101:102".
                string[] Need;

                Need = NeedTotal[1].Split(':');
                bool isLuc = isFiveKindLuck(Need);
                AddOrRemoveLuckyType(isLuc, index);
            }
            else
            {

                int[] needType;
                int[] needNum;
                // Every other kind has "type:num" pairs, so the arrays are one shorter than the
                // field count. For example, "1|2:3|4:1" gives needType [2,4] and needNum [3,1].
                needType = new int[NeedTotal.Length - 1];
                needNum = new int[NeedTotal.Length - 1];
                for (int i = 1; i < NeedTotal.Length; i++)
                {
                    string[] NeedNum;
                    NeedNum = NeedTotal[i].Split(':');
                    needType[i - 1] = int.Parse(NeedNum[0]);
                    needNum[i - 1] = int.Parse(NeedNum[1]);
                    // The check runs inside the loop, so earlier iterations add or remove the luck
                    // using arrays that are only partly filled, with zeros in the unfilled slots.
                    // For "1|2:3|4:1" the first call tests [2,0] against [3,0]. Only the final
                    // iteration sees the full arrays, and its verdict decides the final
                    // membership.
                    LuckGroupByLuckNeed(index, NeedTotal[0], needType, needNum);
                }
            }
         

        }

        private static void LuckGroupByLuckNeed(int index, string _type, int[] needType, int[] needNum)
        {
            // Kind "1" compares Camp, "2" Weapon, "3" lineup positions and "4" Quality. Any other
            // kind leaves the active list untouched.
            switch (_type)
            {
                case "1":

                    bool isFristLuckType = isFristKindLuck(needType, needNum);
                    AddOrRemoveLuckyType(isFristLuckType, index);

                    break;
                case "2":
                    bool isSecondLuckType = isSecondKindLuck(needType, needNum);
                    AddOrRemoveLuckyType(isSecondLuckType, index);
                    break;
                case "3":
                    bool isThirdLuckType = isThirdKindLuck(needType);
                    AddOrRemoveLuckyType(isThirdLuckType, index);

                    break;
                case "4":
                    bool isFourLuckType = isFourKindLuck(needType, needNum);
                    AddOrRemoveLuckyType(isFourLuckType, index);

                    break;
                default:
                    break;
            }
        }

        //喜欢相同幸运类型的将领
        private static void AddOrRemoveLuckyType(bool isArouse, int index)
        {
            GameManager gm = GameManager.Instance;
            // Keeps the active list free of duplicates: a luck is added only when it is satisfied
            // and missing, and removed only when it is unsatisfied and present.
            bool _isContain = isContainTheLuckTypeByIndex(index);
            if (isArouse)//--所有必须武将存在
            {
                if (!_isContain)
                {
                    PBLuckProperty luckHero = new PBLuckProperty();

                    luckHero.ID = gm.LocalLuck.luckList[index].ID;

                    CommonFunctionControl.myLuck.luckList.Add(luckHero);
                }
            }
            else//某人不存在
            {
                // getIndexByIndex is evaluated twice here; both calls return the same position
                // because the list does not change between them.
                if (_isContain && getIndexByIndex(index) >= 0)
                {
                    //移除玩家不存在的幸运类型  
                    CommonFunctionControl.myLuck.luckList.RemoveAt(getIndexByIndex(index));
                }
            }
        }

        //四种被武将阵营包括
        private static bool isFourKindLuck(int[] needType, int[] needNum)//包含四种武将阵容
        {
            GameManager gm = GameManager.Instance;
            int[] campNum;
            // Counts the battle heroes whose config Quality equals each needed type, then requires
            // every count to match exactly. Surplus matches therefore also fail: needing three
            // heroes of quality 2 while fielding four gives false.
            campNum = new int[needNum.Length];
            for (int i = 0; i < gm.BattleHeroInfo.BattleHeroList.Count; i++)
            {

                // Converts the instance id to an item id and then to a config index, assuming
                // every battle hero is owned and present in LocalHero.
                int index = Tool.getIndexByItemId(Tool.getItemIdById(gm.BattleHeroInfo.BattleHeroList[i].ID));

                for (int j = 0; j < needType.Length; j++)
                {
                    if (gm.LocalHero.heroList[index].Quality == needType[j])
                    {
                        campNum[j]++;
                    }
                }
            }
            for (int i = 0; i < campNum.Length; i++)
            {

                if (campNum[i] != needNum[i])
                {
                    return false;
                }
            }
            return true;
        }

        //第三种列阵情况
        private static bool isThirdKindLuck(int[] needType)
        {
            GameManager gm = GameManager.Instance;

            // Counts the 1 flags from index 1 onward, because index 0 holds the kind. The lineup
            // size must equal that count, and each hero's Position must index a nonzero flag. With
            // [3,1,0,1], heroes at positions 1 and 3 pass, while a hero at position 2 fails.
            int i = 0;
            for (int j = 1; j < needType.Length; j++)
            {
                if (needType[j] == 1)
                {
                    i++;
                }
            }

            if (gm.BattleHeroInfo.BattleHeroList.Count == i)
            {
                for (int j = 0; j < gm.BattleHeroInfo.BattleHeroList.Count; j++)
                {
                    //标准阵法需要的英雄
                    int _bHeroPosition = gm.BattleHeroInfo.BattleHeroList[j].Position;
                    if (needType[_bHeroPosition] == 0)
                    {
                        return false;
                    }
                }
                return true;
            }
            else
            {
                return false;
            }
        }

        //第二种武将列阵条件
        private static bool isSecondKindLuck(int[] needType, int[] needNum)
        {
            GameManager gm = GameManager.Instance;

            // Uses the same exact-count rule as the Quality check, applied to each battle hero's
            // Weapon value.
            int[] campNum;
            campNum = new int[needNum.Length];
            for (int i = 0; i < gm.BattleHeroInfo.BattleHeroList.Count; i++)
            {

                int index = getIndexByItemId(getItemIdById(gm.BattleHeroInfo.BattleHeroList[i].ID));
                for (int j = 0; j < needType.Length; j++)
                {
                    if (gm.LocalHero.heroList[index].Weapon == needType[j])
                    {
                        campNum[j]++;
                    }
                }
            }
            for (int i = 0; i < campNum.Length; i++)
            {

                if (campNum[i] != needNum[i])
                {
                    return false;
                }
            }
            return true;
        }

        //第一种武将列阵条件
        private static bool isFristKindLuck(int[] needType, int[] needNum)
        {
            GameManager gm = GameManager.Instance;

            // Uses the same exact-count rule, applied to each battle hero's Camp value.
            int[] campNum;
            campNum = new int[needNum.Length];
            for (int i = 0; i < gm.BattleHeroInfo.BattleHeroList.Count; i++)
            {
                //玩家上阵的武将列表
                int index = getIndexByItemId(getItemIdById(gm.BattleHeroInfo.BattleHeroList[i].ID));

                for (int j = 0; j < needType.Length; j++)
                {
                    if (gm.LocalHero.heroList[index].Camp == needType[j])
                    {
                        campNum[j]++;
                    }
                }
            }
            for (int i = 0; i < campNum.Length; i++)
            {

                if (campNum[i] != needNum[i])
                {
                    return false;
                }
            }
            return true;
        }


        private static bool isFiveKindLuck(string[] needType)
        {
            GameManager gm = GameManager.Instance;

            int[] campNum;
            // Keeps one counter per listed item id and requires each id to appear at least once in
            // the lineup; other heroes may join. For "101:102", a lineup with item ids 101, 102
            // and 205 passes. A non-numeric id makes int.Parse throw.
            campNum = new int[needType.Length];
            for (int i = 0; i < gm.BattleHeroInfo.BattleHeroList.Count; i++)
            {
                //玩家上阵的武将列表
                //当前上阵英雄列表
                for (int j = 0; j < needType.Length; j++)
                {

                    if (getItemIdById(gm.BattleHeroInfo.BattleHeroList[i].ID) == int.Parse(needType[j]))
                    {
                        campNum[j]++;
                    }
                }
            }
            for (int i = 0; i < campNum.Length; i++)
            {

                if (campNum[i] < 1)
                {
                    return false;
                }
            }
            return true;
        }
        #endregion

        #region 接受数据

        /// <summary>
        /// 更新账号密码
        /// </summary>
        /// <param name="userInfo"></param>
        public static void updateAccountAndPassword(ref PBUser userInfo)
        {
            // Reads both values only when input objects named IdInput and CodeInput both exist,
            // copies them into userInfo, and writes them to PlayerPrefs under the keys "Account"
            // and "Password".
            if (GameObject.Find("IdInput") != null && GameObject.Find("CodeInput") != null)
            {
                userInfo.account = GameObject.Find("IdInput").GetComponent<UIInput>().value;
                userInfo.password = GameObject.Find("CodeInput").GetComponent<UIInput>().value;

                Debug.Log("registe success  account : " + userInfo.account);

                PlayerPrefs.SetString("Account", userInfo.account);
                PlayerPrefs.SetString("Password", userInfo.password);

            }
        }
        #endregion

        #region 序列化

        public static T Clone<T>(T realObject)
        {
            // Makes a deep copy by an XML round trip. Only public read/write fields and properties
            // survive, and T needs a public parameterless constructor for XmlSerializer to build
            // the copy.
            using (Stream objectStream = new MemoryStream())
            {   
                //利用 XmlSerializer 序列化与反序列化完成引用对象的复制  
                XmlSerializer formatter = new XmlSerializer(typeof(T));
                formatter.Serialize(objectStream, realObject);
                // Serialize leaves the stream positioned at its end, so it is rewound before
                // Deserialize reads the data back.
                objectStream.Seek(0, SeekOrigin.Begin);
                return (T)formatter.Deserialize(objectStream);
            }
        }

        #endregion


        #region show  tips
        public static void CreateTipView(string msg)
        {
            
            // An existing window named tipsWindow is reused; otherwise the prefab is instantiated
            // under UI Root at the local origin with unit scale.
            GameObject tipsView = GameObject.Find("tipsWindow");
            if (tipsView == null)
            {
                tipsView = (GameObject)Instantiate(
                    Resources.Load("Prefabs/ActivitySystem/InLand/tipsWindow", typeof(GameObject)) as GameObject);
                tipsView.transform.parent = GameObject.Find("UI Root").transform;
                tipsView.transform.localPosition = Vector3.zero;
                tipsView.transform.localScale = Vector3.one;
            }
            // Restarting the alpha tween makes every call fade again, even when the window is
            // reused. The text goes to the first UILabel found in its children.
            tipsView.GetComponent<TweenAlpha>().ResetToBeginning();
            tipsView.GetComponentInChildren<UILabel>().text = msg;
        }

        /// <summary>
        /// show  message
        /// </summary>
        /// <param name="strTitle"></param>
        /// <param name="btn"></param>
        /// <param name="msg"></param>
        /// <param name="callback"></param>
        public static void CreateWarnView(string strTitle,string btn,string msg,Action callback)
        {
            // Instantiation is deferred into the callback passed to CreateObject. If the prefab is
            // missing, the asset is null and no box is shown, so callback never fires.
            Action<UnityEngine.Object> callback2 = delegate (UnityEngine.Object asset)
            {
                if (asset != null)
                {

                    GameObject go = Instantiate(asset) as GameObject;
                    // The single-button box is parented under the UI Root/Camera path and placed
                    // at its local origin with unit scale.
                    go.transform.parent = GameObject.Find("UI Root/Camera").transform;
                    go.transform.localPosition = Vector3.zero;
                    go.transform.localScale = Vector3.one;

                    go.GetComponent<MessageBox>().Show(strTitle, btn, msg, callback);
                }
            };

            CreateObject("Prefabs/MessageBox", "MessageBox", callback2);
        }

        /// <summary>
        /// show  message
        /// </summary>
        /// <param name="title"></param>
        /// <param name="btnL"></param>
        /// <param name="btnR"></param>
        /// <param name="msg"></param>
        /// <param name="leftCallback"></param>
        /// <param name="rightCallback"></param>
        public static void CreateWarnTwoView(string title, string btnL, string btnR, string msg, Action leftCallback, Action rightCallback)
        {
            Action<UnityEngine.Object> callback = delegate (UnityEngine.Object asset)
            {
                if (asset != null)
                {
                    GameObject go = Instantiate(asset) as GameObject;
                    // The two-button box is parented under the first active object named Camera
                    // found anywhere in the scene.
                    go.transform.parent = GameObject.Find("Camera").transform;
                    go.transform.localPosition = Vector3.zero;
                    go.transform.localScale = Vector3.one;

                    go.GetComponent<MessageBox>().Show(title, btnL, btnR, msg, leftCallback, rightCallback);
                }
            };
            CreateObject("Prefabs/MessageBox", "MessageBox", callback);
        }



        public static void CreateObject(string resFile, string res, Action<UnityEngine.Object> initHandler)
        {
            // Loads synchronously from resFile + "/" + res, so the message boxes load
            // "Prefabs/MessageBox/MessageBox". The handler is invoked before this method returns,
            // and receives null when the asset is not found.
            UnityEngine.Object result = Resources.Load(resFile + "/" + res);
            if (result != null)
            {

                if (initHandler != null)
                {

                    initHandler(result);
                }
            }
            else
            {

                if (initHandler != null)
                {

                    initHandler(null);//传null,表示没找到要创建资源.
                }
            }
        }
        #endregion


        #region  Data   Cmp
        /// <summary>
        /// DataTime转换为Unix时间戳
        /// </summary>
        /// <param name="dateTime"></param>
        /// <returns></returns>
        public static long DateTimeToUnixTimestamp(DateTime dateTime)
        {
            // The epoch takes the input's Kind, but DateTime subtraction ignores Kind, so a local
            // time is measured against the epoch date on the same clock without any zone
            // conversion. For example, 00:01:30 on 1 January 1970 gives 90. Convert.ToInt64 rounds
            // fractional seconds to the nearest whole second, with ties going to the even value.
            DateTime start = new DateTime(1970, 1, 1, 0, 0, 0, dateTime.Kind);
            return Convert.ToInt64((dateTime - start).TotalSeconds);
        }

        /// <summary>
        /// 转换pp 头里边的时间戳
        /// </summary>
        /// <param name="time_Long"></param>
        /// <returns></returns>
        public static DateTime CovertDataTime(Int64 time_Long)
        {
            DateTime dt_1970 = new DateTime(1970, 1, 1);
            long tricks_1970 = dt_1970.Ticks;//1970年1月1日刻度

            // The input is read as milliseconds, at 10,000 ticks each, so 1500 becomes 00:00:01.5
            // on 1 January 1970, returned with Kind Unspecified.
            long time_tricks = tricks_1970 + time_Long * 10000;//日志日期刻度

            DateTime dt = new DateTime(time_tricks);//转化为DateTime

            return dt;
        }
        /// <summary>
        /// 比较两个时间的差值，返回时间间隔的绝对值
        /// </summary>
        /// <param name="d1"></param>
        /// <param name="d2"></param>
        /// <returns></returns>
        public static TimeSpan toCompareDate(string d1, string d2)
        {
            try
            {
                // Both strings are parsed with the current culture. Any failure is rethrown as a
                // plain Exception with a fixed message, and the original exception is not kept.
                DateTime dt1 = DateTime.Parse(d1);
                DateTime dt2 = DateTime.Parse(d2);
                TimeSpan ts = toCompareDate(dt1, dt2);


                return ts;
            }
            catch
            {

                throw new Exception("字符串参数不正确!");
            }
        }
        /// <summary>
        /// 比较两个时间的差值，返回时间间隔的绝对值
        /// </summary>
        /// <param name="d1"></param>
        /// <param name="d2"></param>
        /// <returns></returns>
        public static TimeSpan toCompareDate(DateTime d1, DateTime d2)
        {
            TimeSpan ts = new TimeSpan();
            // The order of the arguments does not matter, and equal times give a zero span.
            if (d1 > d2)
            {
                ts = d1 - d2;
            }
            else
            {
                ts = d2 - d1;
            }

            return ts;
        }

        public static string Md5File(string file)
        {
            try
            {
                // The file is hashed as a stream, and each of the 16 hash bytes is written as two
                // lowercase hex digits, giving a 32-character string. Any failure is rethrown with
                // the original message appended.
                FileStream fs = new FileStream(file, FileMode.Open);
                System.Security.Cryptography.MD5 md5 = new MD5CryptoServiceProvider();
                byte[] bt = md5.ComputeHash(fs);
                fs.Close();
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                for (int i = 0; i < bt.Length; i++)
                {
                    sb.Append(bt[i].ToString("x2"));
                }
                return sb.ToString();
            }
            catch (Exception ex)
            {
                throw new Exception("md5file() fail, error:" + ex.Message);
            }
        }

        #endregion



    }
}
