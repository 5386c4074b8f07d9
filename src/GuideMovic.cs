/*
 * Runs an intro overlay. It either hands off to a role-naming panel or shows a pass button and
 * typewriter text, then gives the battle over to the guide system. Awake links the typewriter's
 * finish event to PlayOver, which starts OpenGuide. OpenGuide and ClickPass hand control back
 * through BattleManager, schedule LateOpenGuide two seconds later and return this object to the
 * pool.
 */
using UnityEngine;
using System.Collections;

public class GuideMovic : MonoBehaviour
{

    public TypewriterEffect Label;

    public static GuideMovic instance;

    bool stopPlay = false;

    public GameObject backBtn;

    public GameObject blackLabel;

    public GameObject fire;

    void Awake()
    {
        instance = this;
        // Removed again in ClickPass and ColseEvent, so the text finishing only leads to OpenGuide
        // while nothing has unhooked it.
        EventDelegate.Add(Label.onFinished, PlayOver);
        stopPlay = false;
        backBtn = transform.FindChild("pass").gameObject;
        UIEventListener.Get(backBtn).onClick = ClickPass;
        blackLabel = transform.FindChild("Label").gameObject;
        fire = transform.FindChild("fire").gameObject;

        // A value of 0 sends the player to the naming panel first; guidance is paused and the
        // intro text is not shown in that case.
        if (GameManager.uInfo.isCreateRoleName == 0)
        {//没有改名
            Debug.Log("打开新改名UI");
            if (PlayerPrefs.HasKey("isAutoBattle"))
            {
                PlayerPrefs.SetInt("isAutoBattle", 0);
            }
            PoolManager.instrance.GetResource("UI_NewCreateNamePanel", transform, LayerMask.NameToLayer("UI"));
            GuideManager.instance.canGuide = false;//在取名字的时候这些引导暂时不作用
            return;
        }
        else
        {
            if (GameManager.uInfo.isPassFirstBattle == 0)
            {
                PlayLabel();
            }
        }
    }

    void ClickPass(GameObject obj)
    {
        stopPlay = true;
        // Unhooking here stops a later typewriter finish from starting OpenGuide.
        EventDelegate.Remove(Label.onFinished, PlayOver);
        StartCoroutine("OpenGuide");
        stopPlay = false;
        BattleManager.instrance.SetControlle(true);
        Invoke("LateOpenGuide", 2f);
        PoolManager.instrance.RecycleResource(gameObject);
        GuideManager.instance.backBtn.SetActive(true);
    }

    void PlayOver()
    {
        Debug.Log("播放完成");
        if (!stopPlay)
        {
            StartCoroutine("OpenGuide");
        }
    }

    IEnumerator OpenGuide()
    {
        yield return new WaitForSeconds(1f);
        BattleManager.instrance.SetControlle(true);
        Invoke("LateOpenGuide", 2f);
        PoolManager.instrance.RecycleResource(gameObject);
        GuideManager.instance.backBtn.SetActive(true);
    }

    public void ColseEvent()
    {
        stopPlay = true;
        EventDelegate.Remove(Label.onFinished, PlayOver);
        // Stopping by name matches the string-based StartCoroutine calls; this path recycles the
        // overlay without opening the guide.
        StopCoroutine("OpenGuide");
        stopPlay = false;
        PoolManager.instrance.RecycleResource(gameObject);
    }

    /// <summary>
    /// Runs two seconds after the handoff: takes battle control away, turns on every navigation and
    /// opens the guide switch.
    /// </summary>
    void LateOpenGuide()
    {
        BattleManager.instrance.SetControlle(false);
        BattleManager.instrance.SetAllNav(true);
        GuideManager.instance.OpenGuideSwitch();
    }

    public void PlayLabel()
    {
        backBtn.SetActive(true);
        blackLabel.SetActive(true);
    }
}
