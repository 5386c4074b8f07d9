/*
 * Drives the LineRenderers on the object's direct children as one line. On the first single-point
 * call after waking or being disabled, both ends are set to that point. Later calls move only the
 * start, so the end stays where the line began. Disabling sets both points to zero and re-arms
 * that first-call behaviour. The two-point overload sets both ends directly.
 */
using System.Collections.Generic;
using UnityEngine;

public class DoubleLineEffect : MonoBehaviour {

    private LineRenderer m_firstLineRender;
    private LineRenderer m_secondLineRender;

    private List<LineRenderer> mListRender = new List<LineRenderer>();
    void Awake() {
        // The list is built once, so LineRenderers on children added later are not included.
        for (int i = 0; i < transform.childCount; i++)
        {
            if(transform.GetChild(i).gameObject.GetComponent<LineRenderer>())
                mListRender.Add(transform.GetChild(i).gameObject.GetComponent<LineRenderer>());
        }
        flag = true ;
    }

    private bool flag;

    public void SetPosition(Vector3 mValue) {
        if (flag)
        {
            for (int i = 0; i < mListRender.Count; i++)
            {
                mListRender[i].SetPosition(1, mValue);
            }
            flag = false;
        }

        for (int i = 0; i < mListRender.Count; i++)
        {
            mListRender[i].SetPosition(0, mValue); 
        }
    }
    void OnDisable() {
        flag = true;
        for (int i = 0; i < mListRender.Count; i++)
        {

           mListRender[i].SetPosition(0, Vector3.zero);
           mListRender[i].SetPosition(1, Vector3.zero);
        }   
    }

    public void SetPosition(Vector3 StarmValue, Vector3 endValue) {
        for (int i = 0; i < mListRender.Count; i++)
        {
            mListRender[i].SetPosition(1, endValue); 
        }

        for (int i = 0; i < mListRender.Count; i++)
        {
           mListRender[i].SetPosition(0, StarmValue); 
        }
    } 
}
