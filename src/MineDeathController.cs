/*
 * Swaps in a death clip and plays the clip named "qiurao"; ChangeDeatClip must run first because
 * it is what sets m_Anim.
 */
using UnityEngine;

public class MineDeathController : MonoBehaviour
{

    Animation m_Anim;
    public AnimationClip m_DeathClip;
    GetPlayActionEffect m_PlayAEffect = null;
    int indexTime =0;

    public void ChangeDeatClip()
    {
        m_Anim = GetComponent<Animation>();
        m_Anim.clip = m_DeathClip;
        m_Anim.Play("qiurao");
    }


    public void PlayReWinClip()
    {
        // Rewinds at most twice over the component's lifetime.
        if(indexTime< 2)
        {
            indexTime++;
            m_Anim.Rewind();
        }
    }

}
