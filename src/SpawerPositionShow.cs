/*
 * Scene singleton that finds the left, right and rightSide spawn markers among its children and
 * sets the visibility of its side effect. HeroController reads the z positions of leftObj and
 * rightSideObj as limits for back pushes.
 */
using UnityEngine;

public class SpawerPositionShow : MonoBehaviour {
    public static SpawerPositionShow instrance;

    [HideInInspector]
    public GameObject leftObj;
    [HideInInspector]
    public GameObject rightObj;
    [HideInInspector]
    public GameObject rightSideObj;
    private GameObject rightFx = null;

    private void Awake()
    {
        instrance = this;

        leftObj = transform.FindChild("left").gameObject;
        rightObj = transform.FindChild("right").gameObject;
        rightSideObj = transform.FindChild("rightSide").gameObject;
        // Instance ids ending in 11 show the effect in PVE unless EliteNum is 2; for example, 1011
        // % 100 == 11.
        if (GameManager.instrance.instanceId % 100 == 11 && GameManager.instrance.TypePVE())
        {
            rightFx = transform.FindChild("EffectObj").gameObject;
            if(GameManager.instrance.EliteNum == 2)
            {
                rightFx.SetActive(false);
            }
            else
            {
                rightFx.SetActive(true);
            }
        }

        if (GameManager.instrance.TypeRelicWar() && transform.parent.gameObject.name.Contains("JingYing"))
        {
            rightFx = transform.FindChild("EffectObj").gameObject;
            if(null != rightFx)
                rightFx.SetActive(false);
        }
    }

    private void SetActive(bool flag)
    {
        // The right marker and the rightSide marker are never shown at the same time.
        rightObj.SetActive(flag);
        rightSideObj.SetActive(!flag);
    }

    public void SetSpawerPosition(Transform leftSpawer, Transform rightSpawer)
    {
        // Spawner positions are left unchanged on Quartet and Maze maps.
        if (GameManager.instrance.BattleMapType != MapType.Quartet && GameManager.instrance.BattleMapType != MapType.Maze)
        {
            leftSpawer.position = leftObj.transform.position;
            rightSpawer.position = rightSideObj.transform.position;
        }
    }

    public float GetHalfOfScene()
    {
        // Half the z gap between the markers: left at z 10 and rightSide at z -10 give 10.
        return ((leftObj.transform.position - rightSideObj.transform.position) / 2).z;
    }

    public void CloseBattleMen()
    {
        // Needs rightFx to have been found by one of Awake's branches.
        rightFx.SetActive(false);
    }
}
