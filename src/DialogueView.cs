/*
 * Steps through the lines of a story. Each line is shown on the Left or the Right DialogueItem
 * panel, depending on its face entry, and each click on the mask moves to the next line. When the
 * lines run out, the view recycles itself. If it was opened by SetDialogIdInBattleOver, it then
 * runs the battle-over check; otherwise it advances StoryManager's guide state for the current
 * instance. A 0.2 second coroutine blocks clicks in quick succession.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class DialogueView : MonoBehaviour
{
    private GameObject Left;
    private GameObject Right;
    private GameObject m_mask;
    /// <summary>
    /// Index of the current line. SetDialogId reads it without resetting it, so it returns to zero
    /// only in OnDisable or SetDialogIdInBattleOver.
    /// </summary>
    private int index;
    private int dialogId;
    private List<string> face = new List<string>();
    /// <summary>
    /// Set only by SetDialogIdInBattleOver; it selects the battle-over branch when the last line is
    /// passed.
    /// </summary>
    private bool needRequest = false;
    private bool isCanDoNext = false;

    void Awake()
    {
        Left = transform.FindChild("Anchor_Buttom/Left").gameObject;
        Right = transform.FindChild("Anchor_Buttom/Right").gameObject;
        m_mask = transform.FindChild("Anchor_Buttom/Mask").gameObject;

        // A click on the mask is the only thing that advances the dialogue.
        UIEventListener.Get(m_mask).onClick = DoNextDialog;
    }

    void OnDisable()
    {
        index = 0;
    }

    void OnEnable()
    {
        // Unity stops coroutines when the object is deactivated, so this reopens clicks even if
        // SetDoNextTime never finished.
        isCanDoNext = true;
    }

    public void SetDialogIdInBattleOver(int id)
    {
        needRequest = true;
        index = 0;
        dialogId = id;
        face = XMLManager.GatStory(id).face;
        // Faces containing "JL" or equal to "0" go to the Left panel; all others go to the Right.
        // Both panels are turned off before the chosen one is filled and turned back on.
        if (face[index].Contains("JL") || face[index] == "0")
        {
            Right.SetActive(false);
            Left.SetActive(false);
            Left.GetComponent<DialogueItem>().SetDialogue(id, index);
            Left.SetActive(true);
        }
        else
        {
            Left.SetActive(false);
            Right.SetActive(false);
            Right.GetComponent<DialogueItem>().SetDialogue(id, index);
            Right.SetActive(true);
        }
    }

    /// <summary>
    /// With the 0.2 second lock, two clicks 0.1 seconds apart advance only one line.
    /// </summary>
    private void DoNextDialog(GameObject obj)
    {
        if (!isCanDoNext)
        {
            return;
        }

        if(isCanDoNext)
        {
            isCanDoNext = false;
            StartCoroutine("SetDoNextTime");
        }

        index++;
        // With three lines, clicks move index to 1 and 2 and show them; the click that makes it 3
        // ends the dialogue.
        if (index < face.Count)
        {
            SetDialogId(dialogId);
        }
        else
        {
            // Guide steps depend on the instance id and on StoryManager.m_guideChapIndex. Each
            // step advances or replaces that index, so the same step does not run again on the
            // next ending.
            if (!needRequest)
            {
                bool guideHandled = false;
                if (BattleManager.instrance.mInstanceInfo != null && BattleManager.instrance.mInstanceInfo.guideFlag == 0)
                {
                    if (GuideManager.instance.m_OpenGuide || GameManager.instrance.instanceId == 999998)
                    {
                        if (GameManager.instrance.instanceId == 105)
                        {
                            if (!StoryManager.instanrce.m_openChapStoryGuide)
                            {
                                StoryManager.instanrce.m_guideChapIndex = 0;
                                StoryManager.instanrce.m_openChapStoryGuide = true;
                            }
                            StoryManager.instanrce.SetFifthChapterStory();
                        }
                        if (GameManager.instrance.instanceId == 102)
                        {
                            if (StoryManager.instanrce.m_guideChapIndex == 5)
                            {
                                StoryManager.instanrce.m_guideChapIndex += 1;
                                StoryManager.instanrce.BattleGuide();
                            }
                        }
                        if (GameManager.instrance.instanceId == 101)
                        {
                            if (StoryManager.instanrce.m_guideChapIndex == 6)
                            {
                                BattleControl.instrance.battleView.isOtcNull = true;

                                OtcSkillInfo ocInfo = new OtcSkillInfo();
                                ocInfo.skillId = 401501;
                                BattleControl.instrance.battleView.otcAddSkillId = 401501;
                                GameManager.otcSkillList.Add(ocInfo);
                                StoryManager.instanrce.ShowRightBtn(0);
                                StoryManager.instanrce.BattleGuide();
                            }
                        }
                        if (GameManager.instrance.instanceId == 103)
                        {
                            if (StoryManager.instanrce.m_guideChapIndex == 2)
                            {
                                BattleManager.instrance.SetControlle(true);
                                BattleManager.instrance.SetAllNav(false);
                                StoryManager.instanrce.m_guideChapIndex++;
                            }
                            else if (StoryManager.instanrce.m_guideChapIndex == 4)
                            {
                                StoryManager.instanrce.m_guideChapIndex += 1;
                                StoryManager.instanrce.BattleGuide();
                            }
                        }
                        if (GameManager.instrance.instanceId == 104)
                        {
                            if (StoryManager.instanrce.m_guideChapIndex == 1)
                            {
                                StoryManager.instanrce.m_guideChapIndex++;
                                StoryManager.instanrce.BattleGuide();
                                BattleManager.instrance.SetControlle(true);
                                BattleManager.instrance.SetAllNav(false);
                            }
                            else if (StoryManager.instanrce.m_guideChapIndex == 4)
                            {
                                StoryManager.instanrce.m_guideChapIndex += 1;
                                StoryManager.instanrce.BattleGuide();
                            }
                        }
                        // Marks that the guide branch handled this instance; 999998 has no steps
                        // there, so its handling below still runs.
                        guideHandled = GameManager.instrance.instanceId != 999998;
                    }
                }
                // Instance 999998 is handled here at chapter index 0, 2 and 4, whether or not the
                // guide branch above ran.
                if (!guideHandled && GameManager.instrance.instanceId == 999998)
                {
                    if (!StoryManager.instanrce.m_openChapStoryGuide)
                    {
                        StoryManager.instanrce.m_guideChapIndex = 0;
                        StoryManager.instanrce.m_openChapStoryGuide = true;
                    }
                    if (StoryManager.instanrce.m_guideChapIndex == 0)
                    {
                        BattleManager.instrance.SetControlle(true);
                    }
                    else if (StoryManager.instanrce.m_guideChapIndex == 2)
                    {
                        StoryManager.instanrce.SetEightChapPutSecondArmy(true);
                    }
                    else if (StoryManager.instanrce.m_guideChapIndex == 4)
                    {
                        StoryManager.instanrce.ShowKillArmyTip();
                    }
                }
                PoolManager.instrance.RecycleResource(this.gameObject, false);
                // Player control comes back only when no chapter story guide is open; otherwise
                // the guide steps above manage it.
                if (!StoryManager.instanrce.m_openChapStoryGuide)
                {
                    BattleManager.instrance.SetControlle(true);
                }
                // This runs after the control restore above, so in instances 101 to 104 control
                // comes back in this pass before the chapter guide is switched on at index 0.
                if (BattleManager.instrance.mInstanceInfo != null && BattleManager.instrance.mInstanceInfo.guideFlag == 0 && GuideManager.instance.m_OpenGuide && !StoryManager.instanrce.m_openChapStoryGuide)
                {
                    if (GameManager.instrance.instanceId == 101 || GameManager.instrance.instanceId == 102 || GameManager.instrance.instanceId == 103 || GameManager.instrance.instanceId == 104)
                    {
                        StoryManager.instanrce.m_openChapStoryGuide = true;
                        StoryManager.instanrce.m_guideChapIndex = 0;
                    }
                }
            }
            else
            {
                // needRequest is cleared first, so a later dialogue in this pooled view takes the
                // normal ending unless it is opened through SetDialogIdInBattleOver again.
                needRequest = false;
                PoolManager.instrance.RecycleResource(this.gameObject, false);
                BattleManager.instrance.PveCheckOver();
                if (BattleManager.instrance.mInstanceInfo.guideFlag == 0)
                {
                    BattleControl.instrance.SaveDialogInfo();
                }
                // For instance 105, the chapter guide state is reset after the battle-over
                // dialogue ends.
                if (GameManager.instrance.instanceId == 105 && StoryManager.instanrce.m_openChapStoryGuide)
                {
                    StoryManager.instanrce.m_openChapStoryGuide = false;
                    StoryManager.instanrce.m_guideChapIndex = 0;
                }
            }
        }
    }

    /// <summary>
    /// Unlike SetDialogIdInBattleOver, this keeps the current index, and the Left panel is
    /// activated before it is filled.
    /// </summary>
    public void SetDialogId(int id)
    {
        dialogId = id;
        face = XMLManager.GatStory(dialogId).face;
        if (face[index].Contains("JL") || face[index] == "0")
        {
            Left.SetActive(true);
            Left.GetComponent<DialogueItem>().SetDialogue(dialogId, index);
            Right.SetActive(false);

            Debug.Log("index1 = " + index);
        }
        else
        {
            Debug.Log("index2 = " + index);
            Left.SetActive(false);
            Right.GetComponent<DialogueItem>().SetDialogue(dialogId, index);
            Right.SetActive(true);
        }
    }

    IEnumerator SetDoNextTime()
    {
        yield return new WaitForSeconds(0.2f);
        isCanDoNext = true;
    }
}
