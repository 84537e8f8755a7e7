/*
 * Shows loading feedback in one of two ways, chosen by the LoadType set through
 * InitObjectWithType. For type0, twelve frames loaded from Resources are drawn in OnGUI at the
 * screen centre, advancing about ten times a second while ActiveAnimation is true. For type1,
 * setting ActiveAnimation shows or hides a loading prefab, created on first use under the
 * DisableTouchPanel prefab instance, which is in turn created on first use under the UI Root
 * object. InitObject loads the same frames but leaves _loadType unchanged.
 */
using UnityEngine;
using GameTool;

/// <summary>
/// Loading动画接口
/// </summary>
namespace JalbeRex.UI {
    public class LoadingComponent : MonoBehaviour, JalbeRex.Interface.IComponent {

        private float time;
        private int nowFram;
        /// <summary>
        /// Slots 0 to 11 receive the frames whose asset names end in 01 to 12; a slot stays null if
        /// its asset is not found.
        /// </summary>
        public Texture2D[] animations = new Texture2D[12];
        /// <summary>
        /// At 10, a frame step happens after every 0.1 seconds of accumulated delta time.
        /// </summary>
        private float fps = 10;

        private float posX;
        private float posY;
        private float width = 60;
        private float height = 60;
        private bool _isPlayAnimation = false;

        public Texture2D _texture;
        public GameObject _loadObject;
        private float _rotAngle = 0;
        private LoadType _loadType = LoadType.ENDEFINED;
        private float _rotSpeed = 100;

        private GameObject _disableTouchPanel = null;

        // Use this for initialization
        void Start()
        {
        }

        // Update is called once per frame
        void Update()
        {
        }

        public void InitObject()
        {
            // Centres the 60 by 60 rect: on a 1920 by 1080 screen posX = 960 - 30 = 930 and posY =
            // 540 - 30 = 510. Screen sizes are ints, so the halving is integer division and an odd
            // height of 1081 also gives 540.
            posX = Screen.width / 2 - width / 2;
            posY = Screen.height / 2 - height / 2;

            for (int i = 1; i <= 12; i++)
            {
                // D2 pads the counter to two digits, so i = 3 loads logo110003 and i = 12 loads
                // logo110012 under the same folder.
                string url = "Texture/Common/Loading/logo1100" + i.ToString("D2");
                Texture2D tex = (Texture2D)Resources.Load(url, typeof(Texture2D));
                animations[i - 1] = tex;
            }
        }

        public void InitObjectWithType(LoadType type) 
        {
            _loadType = type;
	
		    posX = Screen.width / 2 - width / 2;
		    posY = Screen.height / 2 - height / 2;

            switch (_loadType)
            { 
                case LoadType.type0:
                    for (int i = 1; i <= 12; i++)
                    {
                        string url = "Texture/Common/Loading/logo1100" + i.ToString("D2");
                        Texture2D tex = (Texture2D)Resources.Load(url, typeof(Texture2D));
                        animations[i - 1] = tex;
                    }
                    break;
                case LoadType.type1:
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Reuses an existing BoxCollider or adds one, then sets its size to the given width and
        /// height with a depth of 1; the collider's centre is left as it was.
        /// </summary>
        public void SetBoxColliderSize(int screenWidth, int screenHeight)
        {
            BoxCollider boxCollider =  gameObject.GetComponent<BoxCollider>();
            if (boxCollider == null)
            {
                boxCollider = gameObject.AddComponent<BoxCollider>();
            }

            boxCollider.size = new Vector3(screenWidth, screenHeight, 1);
        }

        public void RemoveObject()
        {
        }

        

        /// <summary>
        /// Only type0 draws here; type1 is shown and hidden through ActiveAnimation and the prefab
        /// instead.
        /// </summary>
        void OnGUI()
        {
            switch (_loadType)
            { 
                case LoadType.type0:
                    type0Event();
                    break;
                case LoadType.type1:
                    break;
                default:
                    break;
            }
        }

        private void type0Event()
        {
            if (animations != null && _isPlayAnimation)
                DrawAnimation(animations);
        }

        private void type1Event()
        {
            GUIUtility.RotateAroundPivot(_rotAngle, new Vector2(posX, posY));
            GUI.DrawTexture(new Rect(posX, posY, width, height), _texture);
        }

        /// <summary>
        /// 画贴图
        /// </summary>
        /// <param name="tex"></param>
        void DrawAnimation(Texture2D[] tex)
        {
            // Time builds up until it reaches 1/fps = 0.1 seconds, then the frame advances and the
            // timer resets to 0, dropping any overshoot; after index 11 the frame wraps to 0
            // because the array holds 12 frames.
            time += Time.deltaTime;
            if (time >= 1.0 / fps)
            {
                nowFram++;
                time = 0;
                if (nowFram >= tex.Length)
                {
                    nowFram = 0;
                }
            }
            GUI.DrawTexture(new Rect(posX, posY, width, height), tex[nowFram]);
        }

        /// <summary>
        /// For type0 the flag only gates drawing in OnGUI; for type1 it also activates or
        /// deactivates the loading prefab, creating it on first access.
        /// </summary>
        public bool ActiveAnimation
        {
            get { return _isPlayAnimation; }
            set 
            {
                this._isPlayAnimation = value;

                if (_loadType == LoadType.type1)
                {
                    if (_isPlayAnimation)
                    {
                        LoadingObject.SetActive(true);
                    }
                    else
                    {
                        LoadingObject.SetActive(false);
                    }
                }
            }
        }

        /// <summary>
        /// Reading this creates the prefab under DisableTouchPanel's transform on first use, so it
        /// also creates that panel if needed.
        /// </summary>
        private GameObject LoadingObject
        {
            get
            {
                if (_loadObject == null)
                {
                    _loadObject = Tool.LoadPrefab("Prefabs/Common/LoadingPrefab", DisableTouchPanel.transform);
                }
                return _loadObject;
            }
        }

        /// <summary>
        /// While no object named UI Root exists, this returns null and the lookup is tried again on
        /// the next access.
        /// </summary>
        public GameObject DisableTouchPanel
        {
            get
            {
                if (_disableTouchPanel == null)
                {
                    GameObject uiRoot = GameObject.Find("UI Root");
                    if (uiRoot != null)
                    {
                        _disableTouchPanel = Tool.LoadPrefab("Prefabs/Common/DisableTouchPanel", uiRoot.transform);
                    }
                }
                return _disableTouchPanel;
            }
        }

        /// <summary>
        /// Shares _loadObject with LoadingObject: whichever of them creates it first decides which
        /// prefab instance this method shows or hides.
        /// </summary>
        public void ShowLoading(bool isShow) {
            if (_loadObject == null) {
                GameObject uiRoot = GameObject.Find("UI Root");
                _loadObject = Tool.LoadPrefab("Prefabs/Common/DisableTouchPanel", uiRoot.transform);
            }

            if (isShow) {
                _loadObject.SetActive(true);
            }
            else {
                _loadObject.SetActive(false);
            }
        }

        /// <summary>
        /// Reading DisableTouchPanel creates the panel first if it does not exist yet.
        /// </summary>
        public void SetActiveDisableTouchPanel(bool isActive) {
            DisableTouchPanel.SetActive(isActive);
        }
    }
}
