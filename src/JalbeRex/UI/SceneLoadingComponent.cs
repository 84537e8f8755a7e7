/*
 * Shows a loading panel and drives an asynchronous scene load behind it. Static LoadScene
 * instantiates the panel prefab under the UI camera, stores the target in GlobeScene.LoadName,
 * makes sure the component exists, and calls InitObject, which starts the loadScene coroutine.
 * That coroutine first runs the onLoading handler's coroutine for Battle or UI scenes, then starts
 * LoadLevelAsync, and Update copies load progress into the slider.
 */
using UnityEngine;
using System.Collections;
using HotUpdata;
using JalbeRex.Interface;
using GameTool;

namespace JalbeRex.UI
{
    public class SceneLoadingComponent : MonoBehaviour, IComponent
    {
        /// <summary>
        /// Handlers are coroutines that receive the slider, so they can report progress before the
        /// scene load starts.
        /// </summary>
        public delegate IEnumerator OnLoadingEvent(UISlider slider);
        public event OnLoadingEvent onLoading;

        private AsyncOperation async = null;
        [SerializeField]
        private UISlider _slider;
        public static string SceneLoadingPath = "Prefabs/Common/LoadingPanel";
        private string _sliderPath = "FramePanel/Slider";
        /// <summary>
        /// Uses the serialized slider when it is set; otherwise looks it up by _sliderPath on first
        /// access.
        /// </summary>
        private UISlider LoadingSlider
        {
            get
            {
                if (null == _slider)
                {
                    _slider = GameObject.Find(_sliderPath).GetComponent<UISlider>();
                }

                return _slider;
            }
            set { _slider = value; }
        }

        private void Awake()
        {
            // Awake runs during Instantiate or AddComponent, before InitObject, so the slider
            // starts at 0 and _slider is already filled.
            initSlider();
        }

        private void Start()
        {

        }

        public static void LoadScene(string name)
        {
            GameObject obj = Tool.LoadPrefab(SceneLoadingPath, GameObject.Find("UI Root/Camera").transform);
            obj.transform.localPosition = Vector3.zero;
            GlobeScene.LoadName = name;

            SceneLoadingComponent com = null;
            com = obj.GetComponent<SceneLoadingComponent>();
            if (null == com)
            {
                com = obj.AddComponent<SceneLoadingComponent>();
            }
            com.InitObject();

        }
        private void Update()
        {
            if (async != null)
            {
                // The slider only ever moves forward.
                if (async.progress > LoadingSlider.value)
                {
                    LoadingSlider.value = async.progress;
                }
            }
        }

        public void InitObject()
        {
            StartCoroutine(loadScene());
        }

        /// <summary>
        /// Overwrites the static prefab path, which changes what later LoadScene calls instantiate.
        /// </summary>
        public void InitObject(string prefabPath, string sliderPath)
        {
            SceneLoadingPath = prefabPath;
            this._sliderPath = sliderPath;
            StartCoroutine(loadScene());
        }

        private void initSlider()
        {
            LoadingSlider.value = 0;
        }

        IEnumerator loadScene()
        {
            if (onLoading != null)
            {
                // Only Battle and UI run the handler; other names are logged but still loaded.
                // With several subscribers, Invoke returns only the last handler's enumerator.
                if (GlobeScene.LoadName == SceneName.Battle)
                {
                    yield return StartCoroutine(onLoading.Invoke(_slider));
                }
                else if (GlobeScene.LoadName == SceneName.UI)
                {
                    yield return StartCoroutine(onLoading.Invoke(_slider));
                }
                else
                    Debug.LogError("Undefined SceneName :" + GlobeScene.LoadName);
            }
            async = Application.LoadLevelAsync(GlobeScene.LoadName);
            // The slider jumps to 1 as soon as loading starts; progress never exceeds 1, so Update
            // leaves it there.
            LoadingSlider.value = 1;
            yield return async;
        }

        public void RemoveObject()
        {

        }
    }
}
