/*
 * Builds one spinning digit column of a wheel: ten items showing the digits, stacked 150 apart,
 * moved down each frame by the column's speed and wrapped at the bottom. The controller sets the
 * target digit and the state, NextState and Stop flags. The item carrying the target then slows
 * the column near the landing point, stops it and raises NextLuckDraw.
 */
using UnityEngine;
using System.Collections.Generic;

public class UILuckDrawLine
{
    private List<LuckDrawItem> itemList = new List<LuckDrawItem>();

    public UILuckDrawLine(GameObject go, GameObject item)
    {
        mObj = go;
        prefabItem = item;
        InitLine();
    }

    private GameObject mObj { get; set; }

    private GameObject prefabItem { get; set; }

    public bool state { get; set; }

    public bool NextState { get; set; }

    public bool Stop { get; set; }

    public float Speed { get; set; }

    public float NextSpeed { get; set; }

    public bool CanMove { get; set; }

    /// <summary>
    /// Items sit at y -150 to 1200. GetNum offsets the digits by three, so the item at y 300 starts
    /// as 0.
    /// </summary>
    private void InitLine()
    {
        Vector3 pos = Vector3.zero;
        int i = 0;
        while (i <= 9)
        {
            GameObject _obj = Object.Instantiate(prefabItem) as GameObject;
            _obj.SetActive(true);
            _obj.transform.SetParent(mObj.transform, false);
            LuckDrawItem _item = new LuckDrawItem(_obj, this, GetNum(i));
            pos.y = i * 150 - 150;
            _item.SetPos(pos);
            itemList.Add(_item);
            i++;
        }
    }
    private int GetNum(int index)
    {
        // The digit is the index minus three, wrapped: index 0 gives 7, index 3 gives 0 and index
        // 9 gives 6.
        int tempNum = index - 3;
        if (tempNum < 0)
        {
            tempNum = tempNum + 10;
        }
        return tempNum;
    }

    /// <summary>
    /// Puts every item back at its building position, so y 300 holds digit 0 again. This relies on
    /// itemList keeping the InitLine order.
    /// </summary>
    public void ResetLinePos()
    {
        Vector3 pos = Vector3.zero;
        int i = 0;
        while (i <= 9)
        {
            pos.y = i * 150 - 150;
            itemList[i].SetPos(pos);
            i++;
        }
    }
    /// <summary>
    /// Flags only the item whose digit equals num as the target, and restores the starting speed of
    /// 15 per frame.
    /// </summary>
    public void SetData(int num)
    {
        int i = 0;
        while (i < 10)
        {
            itemList[i].SetFinishIndex(num);
            i++;
        }
        Speed = 15;
        NextSpeed = 15;
    }

    public void Update()
    {
        if (state)
        {
            // Items move at the current Speed. A NextSpeed or NextState written by an item during
            // this pass is applied afterwards, so a stop takes effect once all items have moved
            // this frame.
            int i = itemList.Count;
            while (i-- > 0)
            {
                itemList[i].Update();
            }
            if (Speed != NextSpeed)
            {
                Speed = NextSpeed;
            }
            if (state != NextState)
            {
                state = NextState;
            }
        }

    }
}

public class LuckDrawItem
{
    public bool isFlagFinish = false;//是否选中最终值 DrawLine.Stop开启之后有效
    Vector3 pos = Vector3.zero;//自身坐标

    /// <summary>
    /// The digit names both the object and its sprite, so the sprite set needs one sprite named for
    /// each digit.
    /// </summary>
    public LuckDrawItem(GameObject go, UILuckDrawLine line, int index)
    {
        mLine = line;
        item = go;
        item.name = index.ToString();
        item.GetComponent<UISprite>().spriteName = index.ToString();
        mIndex = index;
    }

    private UILuckDrawLine mLine { get; set; }

    private GameObject item { get; set; }

    private int mIndex { get; set; }

    private int round { get; set; }

    public void SetFinishIndex(int num)
    {
        isFlagFinish = (num == mIndex);
    }

    public void SetPos(Vector3 Pos)
    {
        pos = Pos;
        item.transform.localPosition = pos;
    }

    public void Update()
    {
        // Moves down by the column's speed on each frame that the column runs.
        pos.y -= mLine.Speed;
        // Below -150 the item wraps up by 1500, keeping all ten on a 1500-unit loop.
        if (pos.y < -150)
        {
            pos.y += 10 * 150;
        }
        item.transform.localPosition = pos;
        // Target slows to 10 above 605 and 5 from 605 down to 595 (ends included, as the wrap keeps
        // each item's offset), then lands in the window around 300; round starts at 0, so the
        // first pass through stops it.
        if (isFlagFinish && mLine.Stop)
        {
            if (pos.y > 295 && pos.y < 305)
            {
                if (round >= 0)
                {
                    round = 0;
                    // Clearing NextState stops the column at the end of its Update. Clearing Stop
                    // and the target flag keeps this item from triggering again until a new Stop
                    // and SetData.
                    mLine.NextState = false;
                    mLine.Stop = false;
                    isFlagFinish = false;
                    NotifyManager.RaiseEventHandle(System.Enum.GetName(typeof(FunctionAction), FunctionAction.Action_NextLuckDraw));
                }
                else
                {
                    round++;
                }
            }
            else if (pos.y > 605)
            {
                mLine.NextSpeed = 10;
            }
            else if (pos.y >= 595 && pos.y <= 605)
            {
                mLine.NextSpeed = 5f;
            }

        }
    }
}
