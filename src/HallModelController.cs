/*
 * Moves one chapter model among five fixed slots of the hall carousel and opens its chapter when
 * it is clicked. InitData places the model in a slot. SetTweenAtturbie, called by HallModelView on
 * a drag, tweens the model one slot along. A model pushed past an end slot is recycled, and the
 * pooled chapter that wraps around is spawned at the opposite end. When a tween finishes, the
 * collider is re-enabled and HallModelView's stopMove and turn flags are cleared. This lets the
 * view accept the next drag and stops the background scroll.
 */
using UnityEngine;

public class HallModelController : MonoBehaviour
{
    /// <summary>
    /// The slot this model occupies. Its integer value is used as the index into modelPosition.
    /// </summary>
    public ChapterModel m_currentChapModel;

    private Vector3 mChangeSclae = new Vector3(1.25f, 1.25f, 1.25f);
    private Vector3 mScale = new Vector3(1f, 1f, 1f);
    /// <summary>
    /// World positions of the five slots, with x running from -20 down to -144. A model's slot
    /// value indexes this array.
    /// </summary>
    private Vector3[] modelPosition = new Vector3[5] { new Vector3(-20f, 0f, -20f), new Vector3(-50f, 0f, -20f), new Vector3(-78.5f, 0f, -20f), new Vector3(-106f, 0f, -20f), new Vector3(-144f, 0f, -20f) };

    /// <summary>
    /// The largest pointer travel, as a fraction of screen width, for a press and release to count
    /// as a click. On a 1000-pixel-wide screen, 0.01 is 10 pixels.
    /// </summary>
    float setOnClickValue = 0.01f;
    float m_prePosX;

    private TweenPosition twPP;
    private MeshCollider mMeshCollider;

    public int m_ChapterNum;

    void Awake()
    {
        twPP = gameObject.GetComponent<TweenPosition>();
        mMeshCollider = gameObject.GetComponent<MeshCollider>();
        // Every finished position tween runs OnFinishTweenPosEvent, which readies the next move.
        EventDelegate.Add(twPP.onFinished, new EventDelegate.Callback(OnFinishTweenPosEvent));
    }

    //初始化数据 1~7
    public void InitData(int chapterNum, int index)
    {
        // index is cast straight to ChapterModel, so it must be 0 to 4 to pick an existing entry
        // of modelPosition.
        m_currentChapModel = (ChapterModel)index;
        m_ChapterNum = chapterNum;

        if (m_currentChapModel == ChapterModel.middle)
        {
            transform.localScale = mChangeSclae;
        }
        else
        {
            transform.localScale = mScale;
        }

        transform.position = modelPosition[index];

        transform.localEulerAngles = new Vector3(270, 0, 0);

        transform.localScale = new Vector3(1f, 1f, 1f);
        // The tween starts from the resting position, so the next move begins here.
        twPP.from = transform.localPosition;
    }

    /// <summary>
    /// The model is placed at an end slot only for rightSide or leftSide. Any other mode just
    /// stores the chapter number.
    /// </summary>
    public void InitData(ChapterModel chapMode, int num)
    {
        if (chapMode == ChapterModel.rightSide)
        {
            m_currentChapModel = ChapterModel.rightSide;
            transform.position = modelPosition[modelPosition.Length - 1];

            twPP.from = transform.localPosition;

            transform.localEulerAngles = new Vector3(270, 0, 0);
        }
        else if (chapMode == ChapterModel.leftSide)
        {
            m_currentChapModel = ChapterModel.leftSide;
            transform.localPosition = modelPosition[0];

            twPP.from = transform.localPosition;

            transform.localEulerAngles = new Vector3(270, 0, 0);
        }

        m_ChapterNum = num;
    }

    void OnMouseDown()
    {
        // Pointer x is kept as a fraction of screen width, so the click test on release doesn't
        // depend on screen resolution.
        m_prePosX = Input.mousePosition.x / Screen.width;
    }

    void OnMouseUp()
    {
        if (UICamera.isOverUI)
        {
            return;
        }

        if (m_currentChapModel == ChapterModel.middle)
        {
            float tmpPreValue = m_prePosX;
            // Only the middle model reacts, and only when the pointer moved less than
            // setOnClickValue between press and release, so a drag is not taken as a click.
            if (Mathf.Abs(tmpPreValue - Input.mousePosition.x / Screen.width) < setOnClickValue)
            {

                // Each chapter model covers three map ids. Chapter 1 opens map 1, chapter 2 opens
                // map 4, and chapter 3 opens map 7.
                int mChapID = (m_ChapterNum - 1) * 3 + 1;

                if (GameManager.instrance.IsChapterOpen(mChapID))
                {
                    GameManager.instrance.curChapterMapId = mChapID;
                    Debugger.Log(string.Format("进入章节{0}", GameManager.instrance.curChapterMapId), "#00ff00");
                    GameManager.instrance.mapEnterState = MapEnterState.Hall;

                    int index = 0;

                    // Without remote download the map panel opens at once. With it, the panel
                    // waits for the three loads below.
                    if (!GameManager.instrance.isOpenWWWDownload)
                    {
                        UIManager.instance.SetState(UIState.UI_MapPanel);
                    }

                    for (int i = 0; i < 3; i++)
                    {
                        if (GameManager.instrance.isOpenWWWDownload)
                        {
                            // Fetches the display model of instance (mChapID + i) * 100 + 10 for
                            // each of the three maps; for map 4 these are 410, 510 and 610. Each
                            // callback preloads its model, and the third callback to complete
                            // opens the map panel.
                            StartCoroutine(LoadResourceFromWWW.DownModel(XMLManager.GetbaseInstanceDSTplt((mChapID + i) * 100 + 10).display_model, (p) =>
                            {
                                PoolManager.instrance.PreloadResource(p);
                                ++index;

                                if (index == 3)
                                {
                                    UIManager.instance.SetState(UIState.UI_MapPanel);
                                }
                            }));
                        }
                    }
                }

                // The button sound plays on any click on the middle model, whether or not the
                // chapter is open.
                if (GameManager.instrance.isOpenSound)
                {
                    GameManager.instrance.PlaySound("Anniu");
                }
            }
        }
    }

    void OnMouseDrag()
    {
    }

    public void SetTweenAtturbie(ChapterModel mChapterModel, int midelTyp)
    {
        // The collider stays off until the tween finishes, so the model can't be clicked while it
        // moves.
        mMeshCollider.enabled = false;

        if (mChapterModel == ChapterModel.left)
        {
            MoveRightSide();
        }
        else if (mChapterModel == ChapterModel.right)
        {
            MoveLeftSide();
        }
        else if (mChapterModel == ChapterModel.middle)
        {
            // HallModelView's drag handler passes middle here, with 0 for a leftward drag and 1
            // for a rightward drag.
            switch (midelTyp)
            {
                case 0:
                    MoveLeftSide();
                    break;
                case 1:
                    MoveRightSide();
                    break;
                default:
                    break;
            }
        }
    }

    /// <summary>
    /// Steps one slot toward index 0. A model already at leftSide is recycled instead, and the
    /// chapter from SetRightChapterNum takes the last slot.
    /// </summary>
    void MoveLeftSide()
    {
        if ((int)m_currentChapModel > 0)
        {
            twPP.from = gameObject.transform.position;
            twPP.to = modelPosition[(int)m_currentChapModel - 1];

            m_currentChapModel = m_currentChapModel - 1;
            PlayMove();

        }
        else if (m_currentChapModel == ChapterModel.leftSide)
        {
            // If the leftmost chapter is 3, the new last-slot model is chapter 1, so slots holding
            // 3, 4, 5, 6, 7 end up holding 4, 5, 6, 7, 1.
            int chapterNum = SetRightChapterNum(m_ChapterNum);
            GameObject bg = PoolManager.instrance.GetResource("chapterModel_" + chapterNum, transform.parent);
            if (bg != null)
            {
                bg.transform.position = modelPosition[modelPosition.Length - 1];
                bg.GetComponent<HallModelController>().InitData(ChapterModel.rightSide, chapterNum);
            }

            twPP.from = gameObject.transform.position;
            // The tween is reset rather than played, so the recycled model makes no move of its
            // own.
            twPP.ResetToBeginning();

            PoolManager.instrance.RecycleResource(gameObject);
        }
    }

    /// <summary>
    /// Mirrors MoveLeftSide: it steps toward index 4, and a model at rightSide is recycled while
    /// the chapter from SetLeftChapterNum appears at slot 0. A rightmost 7 brings in chapter 2.
    /// </summary>
    void MoveRightSide()
    {
        if ((int)m_currentChapModel < 4)
        {
            twPP.from = gameObject.transform.position;
            twPP.to = modelPosition[(int)m_currentChapModel + 1];

            m_currentChapModel = m_currentChapModel + 1;
            PlayMove();
        }
        else if (m_currentChapModel == ChapterModel.rightSide)
        {
            int chapterNum = SetLeftChapterNum(m_ChapterNum);

            GameObject bg = PoolManager.instrance.GetResource("chapterModel_" + chapterNum, transform.parent);
            if (bg != null)
            {
                bg.transform.position = modelPosition[0];
                bg.GetComponent<HallModelController>().InitData(ChapterModel.leftSide, chapterNum);
            }
            twPP.from = gameObject.transform.position;
            twPP.ResetToBeginning();

            PoolManager.instrance.RecycleResource(gameObject);
        }
    }

    void PlayMove()
    {
        // Resetting first makes the tween restart from the from value just set, instead of
        // resuming.
        twPP.ResetToBeginning();
        twPP.PlayForward();
    }

    void OnFinishTweenPosEvent()
    {
        // Carrying to into from lets the next move start where this one ended.
        twPP.from = twPP.to;
        twPP.ResetToBeginning();
        mMeshCollider.enabled = true;

        // Clearing these flags re-enables dragging in HallModelView.Update and stops
        // BgUVController's scrolling. Any model whose tween finishes clears them.
        if (HallModelView.instrance.stopMove)
        {
            HallModelView.instrance.stopMove = false;
        }
        if (HallModelView.instrance.m_TurnLef)
        {
            HallModelView.instrance.m_TurnLef = false;
        }
        if (HallModelView.instrance.m_TurnRiight)
        {
            HallModelView.instrance.m_TurnRiight = false;
        }
    }

    void OnFinishTweenScaleEvent()
    {
    }

    /// <summary>
    /// Returns the chapter two below getNum, wrapping within 1 to 7: 1 gives 6 and 3 gives 1. Any
    /// other input gives 0.
    /// </summary>
    public int SetRightChapterNum(int getNum)
    {
        int mStuetchapter = 0;
        switch (getNum)
        {
            case 1:
                mStuetchapter = 6;
                break;
            case 2:
                mStuetchapter = 7;
                break;
            case 3:
                mStuetchapter = 1;
                break;
            case 4:
                mStuetchapter = 2;
                break;
            case 5:
                mStuetchapter = 3;
                break;
            case 6:
                mStuetchapter = 4;
                break;
            case 7:
                mStuetchapter = 5;
                break;
            default:
                break;
        }
        return mStuetchapter;
    }

    /// <summary>
    /// Returns the chapter two above getNum, wrapping within 1 to 7: 5 gives 7 and 6 gives 1. Any
    /// other input gives 0.
    /// </summary>
    public int SetLeftChapterNum(int getNum)
    {
        int mStuetchapter = 0;
        switch (getNum)
        {
            case 1:
                mStuetchapter = 3;
                break;
            case 2:
                mStuetchapter = 4;
                break;
            case 3:
                mStuetchapter = 5;
                break;
            case 4:
                mStuetchapter = 6;
                break;
            case 5:
                mStuetchapter = 7;
                break;
            case 6:
                mStuetchapter = 1;
                break;
            case 7:
                mStuetchapter = 2;
                break;
            default:
                break;
        }
        return mStuetchapter;
    }
}
