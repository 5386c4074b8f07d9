using UnityEngine;

/// <summary>
/// Plays the animations of a shown model (the boss of the mine fight screen) and switches its
/// effects on and off.
/// </summary>
public class PlayAnimation : MonoBehaviour
{
    public GameObject[] m_fxList;    // effects that FXSwitch shows or hides
    private Animation m_animation;

    void Awake()
    {
        m_animation = GetComponentInChildren<Animation>();
    }

    public void PlayCrossFade(string anim_name)
    {
        m_animation.CrossFade(anim_name);
    }

    /// <summary>
    /// Back to the run loop: at once when no clip is playing, otherwise half a second later.
    /// </summary>
    public void ReturnRun()
    {
        CancelInvoke("Run");
        if (m_animation.isPlaying)
        {
            Invoke("Run", 0.5f);
        }
        else
        {
            Run();
        }
    }

    private void Run()
    {
        m_animation.CrossFade("run");
    }

    public void FXSwitch(bool show)
    {
        for (int i = 0; i < m_fxList.Length; i++)
        {
            if (null != m_fxList[i])
            {
                m_fxList[i].SetActive(show);
            }
        }
    }
}
