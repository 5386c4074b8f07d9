/*
 * Fills the free and VIP head-icon slots from the head image table, and closes by returning the
 * panel to the pool.
 */
using UnityEngine;

//修改头像面板
public class ChangeHeadIconPanel : MonoBehaviour
{
    public HallHeadIcon[] freeHead;
    public HallHeadIcon[] vipHead;

    public GameObject CloseBtn;


    void Start()
    {
        InitPage();
    }

    public void InitPage()
    {
        int freeIndex = 0;
        int vipIndex = 0;
        foreach (T_base_head_img_Template item in XMLManager.baseHeadImg.DataSet.Values)
        {
            // Templates with vip 0 take the next free slot and all others take the next VIP slot,
            // in table enumeration order, so each array needs at least as many slots as there are
            // templates of its kind.
            if (item.vip == 0)
            {
                freeHead[freeIndex].gameObject.SetActive(true);
                freeHead[freeIndex].Init(item, gameObject);
                freeIndex++;
            }
            else
            {
                vipHead[vipIndex].gameObject.SetActive(true);
                vipHead[vipIndex].Init(item, gameObject);
                vipIndex++;
            }
        }

        UIEventListener.Get(CloseBtn).onClick = Close;
    }

    private void Close(GameObject obj)
    {
        PoolManager.instrance.RecycleResource(gameObject, false);
    }
}
