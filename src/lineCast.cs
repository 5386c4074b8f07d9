/*
 * Each frame draws a line from this object to the attack point of the target held by an
 * AttackTarget in its parents. It also moves the optional particle to that point and activates it.
 */
using UnityEngine;

public class lineCast : MonoBehaviour {
    LineRenderer lineRender;
    public GameObject pensheParticle;
    GameObject mTarget = null;
    void Awake() 
    {
        lineRender = GetComponent<LineRenderer>(); ;
    }
	// Update is called once per frame
	void Update () {
        lineRender.SetPosition(0, transform.position); 

        mTarget = this.GetComponentInParent<AttackTarget>().mTarget;
        // With no target, the line end and the particle keep their last positions.
        if (mTarget)
        {
        Vector3 mtragetPos = mTarget.GetComponent<Controller>().mAttackPoint.transform.position;
        lineRender.SetPosition(1, mtragetPos);
            if (pensheParticle)
            {
                pensheParticle.transform.position = mtragetPos;
                if (!pensheParticle.activeSelf)
                {
                    pensheParticle.SetActive(true);
                }
            }
        }
	}
}
