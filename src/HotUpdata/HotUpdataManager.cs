/*
 * Scene-persistent singleton that owns the hot-update helpers and applies the inspector switches.
 * Awake registers the instance, keeps the object across scene loads, adds a TextureManager, and
 * copies openHotUpdata into HotUpdataTool.isAddHotUpdata and enableDebugLog into XDebug. The
 * AtlasManager property returns whatever _atlasManager holds; that field is set only by
 * initAtlasManager, which adds the component and indexes the atlas files.
 */
using UnityEngine;
using XTool;

namespace HotUpdata
{
    public class HotUpdataManager : MonoBehaviour
    {
        private static HotUpdataManager _instance;
        private AtlasManager _atlasManager;
        private TextureManager _textureManager;

        [SerializeField]
        private bool openHotUpdata;
        [SerializeField]
        private bool enableDebugLog;

        /// <summary>
        /// Falls back to a scene search if read before this object's Awake; Awake then overwrites
        /// the field with itself.
        /// </summary>
        public static HotUpdataManager Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = FindObjectOfType<HotUpdataManager>();
                }
                return _instance;
            }
        }

        public AtlasManager AtlasManager
        {
            get { return _atlasManager; }
        }

        public TextureManager TextureManager
        {
            get { return _textureManager; }
        }
        public string resourcesIP = "http://203.0.113.10/resource";

        private void Awake()
        {
            _instance = this;
            // Keeps the manager and the components it adds alive when a new level loads.
            DontDestroyOnLoad(gameObject);
            initTexureManager();
            initHotUpdataModel();
        }

        private void initAtlasManager()
        {
            _atlasManager = gameObject.AddComponent<AtlasManager>();
            _atlasManager.InitObject();
        }

        private void initTexureManager()
        {
            _textureManager = gameObject.AddComponent<TextureManager>();
        }

        private void initHotUpdataModel()
        {
            // The loaders in HotUpdataTool and AtlasManager check this flag, so loads made before
            // this Awake see the default false and use Resources.
            HotUpdataTool.isAddHotUpdata = openHotUpdata;
            XDebug._enablePrint = enableDebugLog;
            XDebug.Log("==================调试模式开启成功==================");
        }
    }
}
