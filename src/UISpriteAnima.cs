/*
 * Animates a UISprite by stepping through the atlas sprites whose names start with namePrefix,
 * sorted by name. Start builds that list, and while the component is enabled, InvokeRepeating
 * calls PlayAnimation at an interval of framesPerSecond seconds; disabling or destroying the
 * component stops it. With loop on, playback wraps back to the first name, otherwise the updates
 * stop after the last one.
 */
using UnityEngine;
using System.Collections.Generic;

[RequireComponent(typeof(UISprite))]
public class UISpriteAnima : MonoBehaviour
{
    protected UISprite mSprite;
    protected int mIndex = 0;

    /// <summary>
    /// 每秒播放的帧数
    /// </summary>

    [SerializeField]
    private float framesPerSecond = 1f;
    /// <summary>
    /// 动画资源名称前缀
    /// </summary>

    [SerializeField]
    private string namePrefix = string.Empty;
    /// <summary>
    /// 是否循环播放
    /// </summary>

    [SerializeField]
    private bool loop = true;
    /// <summary>
    /// 是否规整化像素
    /// </summary>

    [SerializeField]
    private bool mSnap = true;

    protected List<string> mSpriteNames = new List<string>();

    void Start()
    {
        RebuildSpriteList();
    }

    void OnEnable()
    {
        // The value is passed as a delay in seconds, so the first frame change comes one interval
        // after enabling, and a value of 0.5 changes frames every half second.
        InvokeRepeating("PlayAnimation",framesPerSecond, framesPerSecond);
    }

    void OnDisable()
    {
        CancelInvoke("PlayAnimation");
    }

    void OnDestroy()
    {
        CancelInvoke();
    }

    /// <summary>
    /// Rebuild the sprite list first.
    /// </summary>
    public void RebuildSpriteList()
    {
        if (mSprite == null)
        {
            mSprite = GetComponent<UISprite>();
        }
        // Clearing first lets the list be rebuilt without duplicate names.
        mSpriteNames.Clear();

        if (mSprite != null && mSprite.atlas != null)
        {
            List<UISpriteData> sprites = mSprite.atlas.spriteList;

            for (int i = 0, imax = sprites.Count; i < imax; ++i)
            {
                UISpriteData sprite = sprites[i];

                // An empty prefix accepts every sprite in the atlas.
                if (string.IsNullOrEmpty(namePrefix) || sprite.name.StartsWith(namePrefix))
                {
                    mSpriteNames.Add(sprite.name);
                }
            }
            // This is a string sort, so a frame named with 10 sorts before one named with 2 unless
            // the numbers are zero-padded.
            mSpriteNames.Sort();
        }
    }

    /// <summary>
    /// Advance to the next frame.
    /// </summary>
    void PlayAnimation()
    {
        // Pre-increment: mIndex starts at 0, so the first tick shows entry 1; with three names the
        // order is 1, 2, then a wrap to 0. With loop off, reaching the end cancels the invoke and
        // the sprite keeps the last frame shown.
        if (++mIndex >= mSpriteNames.Count)
        {
            if (loop)
            {
                mIndex = 0;
            }
            else
            {
                CancelInvoke();
                return;
            }
        }

        mSprite.spriteName = mSpriteNames[mIndex];

        // MakePixelPerfect resizes the sprite to the new frame's pixel size.
        if (mSnap) mSprite.MakePixelPerfect();
    }
}
