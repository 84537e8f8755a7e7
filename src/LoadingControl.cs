/*
 * Loads the scene named in GlobeScene.LoadName asynchronously and mirrors load progress on an
 * optional slider.
 */
using UnityEngine;
using System.Collections;
using JalbeRex.UI;
public class LoadingControl : MonoBehaviour
{
  AsyncOperation async = null;
  public GameObject _sliderObject;
  UISlider _slider;
  // Use this for initialization
  void Awake()
  {
    // Adds an Adapter only when none is attached, avoiding duplicates.
    if (GetComponent<Adapter>() == null)
    {
      gameObject.AddComponent<Adapter>();
    }
  }

  void Start()
  {
    if (_sliderObject != null)
    {
      _slider = _sliderObject.GetComponent<UISlider>();
      _slider.value = 0;
    }
    StartCoroutine(loadScene());
  }

  void OnDestroy()
  {
    ClearAll();
    // Frees assets left unreferenced when this loading object is destroyed.
    Resources.UnloadUnusedAssets();
    System.GC.Collect();
  }

  void ClearAll()
  {
  }

  IEnumerator addAdapter()
  {
    gameObject.AddComponent<Adapter>();
    yield return null;
  }

  // Update is called once per frame
  void Update()
  {
    if (_slider != null)
    {
      // async is set before Update runs, because StartCoroutine runs loadScene up to its first
      // yield inside Start.
      _slider.value = async.progress;
    }
  }

  IEnumerator loadScene()
  {
    async = Application.LoadLevelAsync(GlobeScene.LoadName);
    yield return async;
  }
}
