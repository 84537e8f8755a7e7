/*
 * Fits UI layouts to the screen's aspect ratio, using a shared 1024x614 reference. Awake computes
 * per-axis scale factors and their ratio, Multiple. Init(string) sorts the direct children into
 * background and item lists, and Init() then adjusts them. Item children have their x position
 * multiplied by Multiple, and on screens narrower than the reference they are also scaled down
 * uniformly. Background children have both x scale and x position stretched.
 */
using UnityEngine;
using System.Collections.Generic;
using JalbeRex.Interface;

namespace JalbeRex.Common
{
    public class ScreenAdapter : MonoBehaviour
    {
        /// <summary>
        /// Static, so every adapter shares one reference resolution.
        /// </summary>
        public static float resolutionWidth = 1024;
        public static float resolutionHeight = 614;
        private float ScaleX;
        private float ScaleY;
        private float Multiple;
        [SerializeField]
        private List<GameObject> _adapterItemList = new List<GameObject>();//屏幕适配所需要子物体
        [SerializeField]
        private List<GameObject> _adapterBGList = new List<GameObject>();//屏幕背景图需要铺满
        public bool _isAdjust = true;

        private void Awake()
        {

            ScaleX = (float)Screen.width / resolutionWidth;
            ScaleY = (float)Screen.height / resolutionHeight;
            // Example at 1280x720: ScaleX = 1.25 and ScaleY ≈ 1.1726, so Multiple ≈ 1.066.
            Multiple = ScaleX / ScaleY;
            // Only ever sets the flag to true for ratios more than 1% off; whether it is false is
            // decided by the inspector or by other code.
            if (Mathf.Abs(Multiple - 1) > 0.01)
            {
                _isAdjust = true;
            }


        }

        private void Start()
        {

        }

        /// <summary>
        /// Applies the adjustment once per listed object; running it again compounds the scaling.
        /// </summary>
        public void Init()
        {
            foreach (GameObject item in _adapterItemList)
            {
                ItemAdapter(item);
            }
            foreach (GameObject item in _adapterBGList)
            {
                BackgroundAdapter(item);
            }
        }

        /// <summary>
        /// Appends to the serialized lists, so calling it twice adds the children twice and Init
        /// would then adjust them twice.
        /// </summary>
        public void Init(string bgName)
        {
            for (int i = 0; i < transform.childCount; i++)
            {
                if (transform.GetChild(i).name == bgName)
                {
                    _adapterBGList.Add(transform.GetChild(i).gameObject);
                }
                else
                    _adapterItemList.Add(transform.GetChild(i).gameObject);
            }
        }

        /// <summary>
        /// Only the item's direct children are changed, never the item itself.
        /// </summary>
        public void ItemAdapter(GameObject item)
        {

            if (_isAdjust && item.transform.childCount > 0)
            {
                // The loop changes each child of the item once.
                for (int i = 0; i < item.transform.childCount; i++)
                {
                    Transform child = item.transform.GetChild(i);
                    // ScaleX < ScaleY means Multiple < 1, so children shrink on narrower screens;
                    // at 1280x720 (Multiple ≈ 1.066) only positions change, and x = 100 moves to
                    // about 106.6.
                    if (ScaleX < ScaleY)
                    {
                        child.localScale = Multiple * child.localScale;
                    }
                    child.localPosition = new Vector3(Multiple * child.localPosition.x,
                                                                child.localPosition.y,
                                                                child.localPosition.z);
                }
            }

        }

        public void BackgroundAdapter(GameObject ground)
        {

            if (_isAdjust && ground.transform.childCount > 0)
            {
                for (int i = 0; i < ground.transform.childCount; i++)
                {
                    Transform go = ground.transform.GetChild(i);
                    // Stretches the background horizontally by Multiple and forces the z scale to
                    // 1; y is unchanged.
                    ground.transform.GetChild(i).localScale =
                      new Vector3(
                       Multiple * go.localScale.x,
                       go.localScale.y,
                       1);
                    ground.transform.GetChild(i).localPosition =
                    new Vector3(Multiple * go.localPosition.x, go.localPosition.y, go.localPosition.z);
                }
            }
        }
    }
}
