/*
 * Runs the hall's chapter carousel. It lays out five pooled chapter models around the chapter to
 * show, and turns a horizontal drag into a one-slot move of every child model. Its static instance
 * exposes stopMove and turn flags, which the models and the background read and clear.
 * SetShowChapterModel, run from InitPage, centres either the chapter of the highest known instance
 * or the chapter chosen on the world map. While a move runs, stopMove blocks new drags until a
 * model's tween finishes and clears it.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class HallModelView : View
{
    /// <summary>
    /// Set in Awake. HallModelController and BgUVController read and write the flags through it, so
    /// it must be set before they run.
    /// </summary>
    public static HallModelView instrance;

    //模型数量
    int maxChatpNum = 7;
    GameObject obj;

    /// <summary>
    /// The mode passed to each model's SetTweenAtturbie. The drag handler sets it to middle.
    /// </summary>
    public ChapterModel m_setChapMode;
    public List<GameObject> modelList = new List<GameObject>();
    /// <summary>
    /// The models currently laid out. They are recycled at the start of the next
    /// SetShowChapterModel.
    /// </summary>
    public List<GameObject> m_FBModelList = new List<GameObject>();

    /// <summary>
    /// True from a triggered drag until a model's tween finishes. Update ignores input while it is
    /// set.
    /// </summary>
    public bool stopMove;
    bool m_currentFlag;
    float m_currentPositon;

    /// <summary>
    /// Drag threshold as a fraction of screen width. On a 1000-pixel-wide screen, 10 pixels of
    /// travel triggers a move.
    /// </summary>
    float setDragValue = 0.01f;
    float lerpValue;

    /// <summary>
    /// Set by the drag direction and read by BgUVController to scroll the background.
    /// HallModelController clears them when its tween ends.
    /// </summary>
    public bool m_TurnLef = false;
    public bool m_TurnRiight = false;

    void OnEnable()
    {
        // Drops any half-tracked press left over from before the view was disabled.
        m_currentFlag = false;
        if (HallView.instance != null && HallView.instance.BackBtn != null)
        {
            HallView.instance.BackBtn.SetActive(true);
        }
    }
    void Awake()
    {
        instrance = this;
    }

    public override void InitPage()
    {
        SetShowChapterModel();
    }

    void Update()
    {
        if (UICamera.isOverUI || stopMove)
        {
            return;
        }

        DragSelectChapter();
    }

    void DragSelectChapter()
    {
        // A press starts tracking from the pointer's x, taken as a fraction of screen width.
        if (Input.GetMouseButtonDown(0) && m_currentFlag == false)
        {
            m_currentPositon = Input.mousePosition.x / Screen.width;
            m_currentFlag = true;
        }

        if (m_currentFlag && !stopMove)
        {
            // Positive when the pointer has moved left of the start point, negative when it has
            // moved right.
            lerpValue = m_currentPositon - Input.mousePosition.x / Screen.width;
            // Dragging right past the threshold moves every model one slot toward the last slot,
            // and dragging left does the reverse. Each trigger ends tracking, so one drag moves
            // the carousel only one slot.
            if (lerpValue < -setDragValue)
            {
                m_setChapMode = ChapterModel.middle;
                PlaySelectAction(1);
                m_currentFlag = false;
                m_currentPositon = 0;
                stopMove = true;
                m_TurnRiight = true;

            }
            if (lerpValue > setDragValue)
            {
                m_setChapMode = ChapterModel.middle;
                PlaySelectAction(0);
                m_currentFlag = false;
                m_currentPositon = 0;
                stopMove = true;
                m_TurnLef = true;
            }
        }

        // Releasing before the threshold is passed discards the press.
        if (Input.GetMouseButtonUp(0))
        {
            m_currentFlag = false;
            m_currentPositon = 0;
        }
    }

    void PlaySelectAction(int mType)
    {
        // Every child is collected, not only chapter models. The GetComponent check below skips
        // the others.
        foreach (Transform tf in transform)
        {
            if (tf != null)
            {
                modelList.Add(tf.gameObject);
            }
        }

        for (int i = 0; i < modelList.Count; i++)
        {
            if (modelList[i].GetComponent<HallModelController>() != null)
            {
                modelList[i].GetComponent<HallModelController>().SetTweenAtturbie(m_setChapMode, mType);
            }
        }
        modelList.Clear();

        m_FBModelList.Clear();

        // The list is rebuilt from the children afterwards, because models pushed past an end
        // spawn their replacements under this transform.
        foreach (Transform tf in transform)
        {
            if ((tf != null) && tf.name.Contains("chapterModel"))
            {
                m_FBModelList.Add(tf.gameObject);
            }
        }
    }

    public void SetShowChapterModel()
    {
        // Returns the previous layout to the pool before building a new one.
        m_FBModelList.ForEach((p) =>
        {
            PoolManager.instrance.RecycleResource(p);
        });
        m_FBModelList.Clear();

        int chapterNum = 0;
        int setNum = 0;
        int mCurrentChapter = 1;

        if (GameManager.instrance.isMapBack == false)
        {
            //当isMapBack = false是由继续挑战进入，需要打开当前账号打开的最大关卡
            int getNum = 0;
            foreach (KeyValuePair<int, InstacneInfo> inst_iter in GameManager.instanceDic)
            {
                if (inst_iter.Value.id > getNum)
                {
                    getNum = inst_iter.Value.id;
                }
            }

            // Uses the first chapter entry in the template of the highest instance id found.
            mCurrentChapter = XMLManager.GetbaseInstanceDSTplt(getNum).chapter[0];
        }
        else
        {
            //isMapBack == true ,从世界地图回来，要打开选择的章节
            if (GameManager.instrance.curChapterMapId > 0)
            {
                mCurrentChapter = GameManager.instrance.curChapterMapId;
            }
        }

        // Map ids group three per chapter model: maps 1 to 3 give 1, map 4 gives 2, and map 7
        // gives 3.
        setNum = ((mCurrentChapter - 1) / 3 + 1);

        // Cleared so that a later InitPage, without a world-map return, uses the highest instance
        // again.
        GameManager.instrance.isMapBack = false;

        // Slot i shows chapter setNum - 2 + i, wrapped within 1 to 7, so setNum sits in slot 2.
        // For setNum 3 to 5 no wrap is needed, giving chapters 1 to 5, 2 to 6, or 3 to 7.
        if (setNum >= 3 && setNum <= 5)
        {
            for (int i = 0; i < 5; i++)
            {
                chapterNum = setNum - 2 + i;

                obj = PoolManager.instrance.GetResource("chapterModel_" + chapterNum, transform, 0);
                if (obj != null && obj.GetComponent<HallModelController>() != null)
                {
                    obj.GetComponent<HallModelController>().InitData(chapterNum, i);
                    m_FBModelList.Add(obj);
                }
            }
        }
        else if (setNum < 3)
        {
            // Near the start the left slots wrap to the last chapters: setNum 1 gives 6, 7, 1, 2,
            // 3 and setNum 2 gives 7, 1, 2, 3, 4.
            for (int i = 0; i < 5; i++)
            {
                if (setNum == 1)
                {
                    if (i == 0 || i == 1)
                    {
                        // Chapters 7 and 6 are fetched in that order but placed in slots 1 and 0.
                        obj = PoolManager.instrance.GetResource("chapterModel_" + (maxChatpNum - i), transform, 0);
                        if (obj != null && obj.GetComponent<HallModelController>() != null)
                        {
                            if (i == 0)
                            {
                                obj.GetComponent<HallModelController>().InitData(maxChatpNum, 1);
                            }
                            else
                            {
                                obj.GetComponent<HallModelController>().InitData((maxChatpNum - i), 0);
                            }
                            m_FBModelList.Add(obj);
                        }
                    }
                    else
                    {
                        chapterNum = setNum + i - 2;
                        obj = PoolManager.instrance.GetResource("chapterModel_" + chapterNum, transform, 0);
                        if (obj != null && obj.GetComponent<HallModelController>() != null)
                        {
                            obj.GetComponent<HallModelController>().InitData(chapterNum, i);
                            m_FBModelList.Add(obj);
                        }
                    }
                }
                else if (setNum == 2)
                {
                    if (i == 0)
                    {
                        obj = PoolManager.instrance.GetResource("chapterModel_" + maxChatpNum, transform, 0);
                        if (obj != null && obj.GetComponent<HallModelController>() != null)
                        {
                            obj.GetComponent<HallModelController>().InitData(maxChatpNum, i);
                            m_FBModelList.Add(obj);
                        }
                    }
                    else
                    {
                        obj = PoolManager.instrance.GetResource("chapterModel_" + i, transform, 0);
                        if (obj != null && obj.GetComponent<HallModelController>() != null)
                        {
                            obj.GetComponent<HallModelController>().InitData(i, i);
                            m_FBModelList.Add(obj);
                        }
                    }
                }
            }
        }
        else if (setNum > 5)
        {
            // Near the end the right slots wrap to the first chapters: setNum 6 gives 4, 5, 6, 7,
            // 1 and setNum 7 gives 5, 6, 7, 1, 2.
            for (int i = 0; i < 5; i++)
            {
                if (setNum == 7)
                {
                    if (i == 3 || i == 4)
                    {
                        obj = PoolManager.instrance.GetResource("chapterModel_" + (i - 2), transform, 0);
                        if (obj != null && obj.GetComponent<HallModelController>() != null)
                        {
                            obj.GetComponent<HallModelController>().InitData((i - 2), i);
                            m_FBModelList.Add(obj);
                        }
                    }
                    else
                    {
                        chapterNum = setNum - 2 + i;

                        obj = PoolManager.instrance.GetResource("chapterModel_" + chapterNum, transform, 0);
                        if (obj != null && obj.GetComponent<HallModelController>() != null)
                        {
                            obj.GetComponent<HallModelController>().InitData(chapterNum, i);
                            m_FBModelList.Add(obj);
                        }
                    }
                }
                else if (setNum == 6)
                {
                    if (i == 4)
                    {
                        obj = PoolManager.instrance.GetResource("chapterModel_1", transform, 0);

                        if (obj != null && obj.GetComponent<HallModelController>() != null)
                        {
                            obj.GetComponent<HallModelController>().InitData(1, i);
                            m_FBModelList.Add(obj);
                        }
                    }
                    else
                    {
                        chapterNum = setNum - 2 + i;

                        obj = PoolManager.instrance.GetResource("chapterModel_" + chapterNum, transform, 0);

                        if (obj != null && obj.GetComponent<HallModelController>() != null)
                        {
                            obj.GetComponent<HallModelController>().InitData(chapterNum, i);
                            m_FBModelList.Add(obj);
                        }
                    }
                }
            }
        }
    }
}
