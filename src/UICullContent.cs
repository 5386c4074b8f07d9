/*
 * Culls the children of this transform along the parent scroll view's axis: a child whose local
 * position falls outside the panel's clip area, widened by itemSize * itemScale on each side, is
 * deactivated, and the others are activated. Awake caches the panel and scroll view, takes a
 * snapshot of the active children, and hooks culling to the panel's onClipMove. CollectChild must
 * run again after children change, since only that snapshot is culled.
 */
using UnityEngine;

/// <summary>
/// 以UITable下子物体在ScrollView的位置来剔除超出区域的对象。
/// </summary>
public class UICullContent : MonoBehaviour
{
    Transform mTrans;
    UIPanel mPanel;
    UIScrollView mScroll;

    bool mHorizontal;

    public bool init = false;
    /// <summary>
    /// With the defaults the margin is 100 * 3 = 300 local units past each edge.
    /// </summary>
    public int itemSize = 100;
    public float itemScale = 3.0f;
    BetterList<Transform> mChildren = new BetterList<Transform>();
    public bool working = true;


    protected virtual void Awake()
    {
        init = true;
        
        if (CacheScrollView())
        {
            CollectChild();
        }

        CullContent();

        if(mScroll != null)
        {
            mScroll.GetComponent<UIPanel>().onClipMove = OnMove;
        }
        
    }

    protected bool CacheScrollView()
    {
        mTrans = transform;
        mPanel = NGUITools.FindInParents<UIPanel>(gameObject);
        mScroll = mPanel.GetComponent<UIScrollView>();

        // Returns false with no scroll view or when movement is neither horizontal nor vertical;
        // Awake then collects no children, so culling touches nothing.
        if (mScroll == null) return false;

        if (mScroll.movement == UIScrollView.Movement.Horizontal)
        {
            mHorizontal = true;
        }
        else if (mScroll.movement == UIScrollView.Movement.Vertical)
        {
            mHorizontal = false;
        }
        else
        {
            return false;
        }
        return true;
    }

    public void CollectChild()
    {
        if (init && null != mTrans)
        {
            mChildren.Clear();
            for (int i = 0; i < mTrans.childCount; i++)
            {
                // Children inactive at this moment stay untouched until a later CollectChild finds
                // them active.
                if (mTrans.GetChild(i).gameObject.activeSelf)
                    mChildren.Add(mTrans.GetChild(i));
            }
            CullContent();
        }
    }

    protected virtual void OnMove(UIPanel panel)
    {
        if (working)
            CullContent();
    }

    public void CullContent()
    {
        Vector3[] corners = mPanel.worldCorners;
        for (int i = 0; i < 4; i++)
        {
            Vector3 v = corners[i];
            // Corners are moved into this transform's local space so they compare directly with
            // the children's localPosition; corners 0 and 2 give the low and high edge.
            v = mTrans.InverseTransformPoint(v);
            corners[i] = v;
        }

        if (mHorizontal)
        {
            float minX = corners[0].x - itemSize * itemScale;
            float maxX = corners[2].x + itemSize * itemScale;
            for (int i = 0; i < mChildren.size; i++)
            {
                Transform t = mChildren[i];
                // Pressed children are skipped so an item under the pointer is not switched off
                // mid-press.
                if (!UICamera.IsPressed(t.gameObject))
                    NGUITools.SetActive(t.gameObject, t.localPosition.x > minX && t.localPosition.x < maxX);
            }
        }
        else
        {
            float minY = corners[0].y - itemSize * itemScale;
            float maxY = corners[2].y + itemSize * itemScale;
            for (int i = 0; i < mChildren.size; i++)
            {
                Transform t = mChildren[i];
                if (!UICamera.IsPressed(t.gameObject))
                    NGUITools.SetActive(t.gameObject, t.localPosition.y > minY && t.localPosition.y < maxY);
            }
        }
    }

    public void RemoveItem(GameObject obj)
    {
        if (mChildren.Contains(obj.transform))
        {
            mChildren.Remove(obj.transform);
        }
    }
}
