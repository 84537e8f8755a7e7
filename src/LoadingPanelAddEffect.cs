/*
 * Shows a random loading tip: on wake it picks a uniformly random entry from GameManager.LocalTips
 * for the loading label, skipping when no tips exist.
 */
using UnityEngine;

public class LoadingPanelAddEffect : GameBehaviour
{
  private UILabel textLabel;
  private GameData.PBTips localTips;

  void Awake()
  {
    localTips = GameManager.Instance.LocalTips;
    if (localTips != null && localTips.PBTipsList.Count > 0)
    {
      textLabel = GameObject.Find("FramePanel/loading").GetComponent<UILabel>();
      int num = Random.Range(0, localTips.PBTipsList.Count);
      textLabel.text = localTips.PBTipsList[num].text;
    }
  }
  /// <summary>
  /// Drops references, then unloads unused assets.
  /// </summary>
  void OnDestroy()
  {
    textLabel = null;
    localTips = null;
    Resources.UnloadUnusedAssets();
  }
}
