/*
 * Plays a sound when NGUI sends the button's OnClick or OnPress event, as chosen by trigger.
 * PlaySound may swap audioClip for a clip from GameManager.Audios based on the button sprite's
 * current name. If no clip is set, it falls back to a default clip, then plays it at the set
 * volume and pitch. Nothing plays when the component is disabled or sound is off.
 */
using UnityEngine;

public class UIButtonAudioController : MonoBehaviour
{
    public enum Trigger
    {
        OnClick,
        OnPress,
        OnRelease,
    }

    [SerializeField]
    public AudioClip audioClip;
    public Trigger trigger;
    /// <summary>
    /// 播放声音的精灵名的集合 
    /// </summary>
    [SerializeField]
    public System.Collections.Generic.List<string> spriteNameList;

    /// <summary>
    /// 按照集合顺序播放对应的声音
    /// </summary>
    public System.Collections.Generic.List<AudioName> audioNameList;
    /// <summary>
    /// Last pressed state seen. It is tracked only for the OnPress trigger, so repeated press
    /// events with the same state are ignored.
    /// </summary>
    private bool mIsOver = false;

    public bool isScale = true;

    private UISprite btnSprite;
    [Range(0f, 1f)]
    public float volume = 1f;
    [Range(0f, 2f)]
    public float pitch = 1f;


    void Awake()
    {
        btnSprite = GetComponent<UISprite>();
    }

    bool canPlay
    {
        get
        {
            if (!enabled) return false;
            if (!GameManager.instrance.isOpenSound) return false;
            return true;
        }
    }

    void OnPress(bool isPressed)
    {
        if (trigger == Trigger.OnPress)
        {
            if (mIsOver == isPressed) return;
            mIsOver = isPressed;
        }

        if (canPlay)
        {
            // OnPress plays on press-down and OnRelease plays on release; both arrive through
            // NGUI's OnPress callback.
            if ((isPressed && trigger == Trigger.OnPress) || (!isPressed && trigger == Trigger.OnRelease))
                PlaySound();
        }
    }


    void OnClick()
    {
        if (canPlay && trigger == Trigger.OnClick)
            PlaySound();
    }

    /// <summary>
    /// 播放声音
    /// </summary>
    void PlaySound()
    {
        if (!GameManager.instrance.isOpenSound) return;
       

        if (null != btnSprite && null != spriteNameList && spriteNameList.Count > 0 && spriteNameList.Contains(btnSprite.spriteName))
        {
            string clipName = string.Empty;
            // spriteNameList and audioNameList are parallel, so the sprite's index picks its
            // AudioName; an AudioName with no case leaves the clip unchanged.
            switch (audioNameList[spriteNameList.IndexOf(btnSprite.spriteName)])
            {
                case AudioName.Click:
                    clipName = "Anniu";
                    break;
                case AudioName.UnClick:
                    clipName = "UnClick";
                    break;
                case AudioName.BattleWin:
                    clipName = "Pveshengli";
                    break;
                case AudioName.BattleLose:
                    clipName = "Pveshibai";
                    break;
                default:
                    break;
            }

            if (!string.IsNullOrEmpty(clipName) && GameManager.Audios.ContainsKey(clipName))
            {
                // The chosen clip is stored in the field, so it stays in use for later plays.
                audioClip = GameManager.Audios[clipName];
            }
        }

        if (null == audioClip && GameManager.Audios.ContainsKey("Anniu"))
        {
            // Close-button sprites get the Guanbi clip, and all others get the Anniu clip.
            if (null != btnSprite && (btnSprite.spriteName.Equals("common_close") || btnSprite.spriteName.Equals("common_close2")))
                audioClip = GameManager.Audios["Guanbi"];
            else
                audioClip = GameManager.Audios["Anniu"];
        }

        NGUITools.PlaySound(audioClip, volume, pitch);
    }
}
