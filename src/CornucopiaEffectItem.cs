/*
 * Plays one pooled number popup. InitNum spawns an effect and hides the number, and a coroutine
 * then reveals it with a scale tween and sound. Once the alpha tween started by DoAlphaChange
 * finishes, the object recycles itself into the pool.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CornucopiaEffectItem : MonoBehaviour{

    private GameObject effect;
    public UISprite m_numSpr;
    public TweenScale m_ts;

    void OnEnable()
    {
        // Added each time the pooled object is enabled and removed in RemoveSelf, so reuse leaves
        // a single handler registered.
        EventDelegate.Add(GetComponent<TweenAlpha>().onFinished, RemoveSelf);
    }

    public void InitNum(string num) {
        m_numSpr.spriteName = num;
        effect = PoolManager.instrance.GetResource("FX_Ui_JuBaoPan3", transform, LayerMask.NameToLayer("UI"));
        GetComponent<TweenAlpha>().ResetToBeginning();
        m_ts.ResetToBeginning();
        m_numSpr.enabled = false;
        StartCoroutine("RemoveEffect");
    }

    public void DoAlphaChange() {
        GetComponent<TweenAlpha>().PlayForward();
    }

    public void RemoveSelf() {
        EventDelegate.Remove(GetComponent<TweenAlpha>().onFinished, RemoveSelf);
        PoolManager.instrance.RecycleResource(gameObject, false);
    }

    /// <summary>
    /// After 0.4 seconds the number appears and scales; 0.2 seconds later the effect is recycled
    /// and the field cleared.
    /// </summary>
    IEnumerator RemoveEffect() {
        yield return new WaitForSeconds(0.4f);
        m_numSpr.enabled = true;
        m_ts.PlayForward();
        GameManager.instrance.PlaySound("Jubaopen2");
        yield return new WaitForSeconds(0.2f);
        if (null != effect) {
            PoolManager.instrance.RecycleResource(effect, false);
            effect = null;
        }
    }

}
