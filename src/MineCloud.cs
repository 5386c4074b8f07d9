/*
 * Plays the "Cloud" animation each time this pooled object is enabled. One second later it either
 * switches the mine panel to the fight panel or requests the mine list. It plays "Cloud2" a second
 * after that and returns itself to the pool 0.7 seconds later.
 */
using UnityEngine;


public class MineCloud : MonoBehaviour
{

    private Animation m_anima;

    void Awake()
    {

        m_anima = this.GetComponent<Animation>();
    }

    void OnEnable()
    {
        m_anima.Play("Cloud");

        Invoke("EnterMineFight", 1.0f);
	}

    /// <summary>
    /// 进入小地鼠出现界面
    /// </summary>
    public void EnterMineFight()
    {
        if (UIManager.instance.uiState == UIState.UI_MinePanel)
        {
            UIManager.instance.SetState(UIState.UI_MineFightPanel, false);
        }
        else
        {
            TcpSend.ReqGodeMineShow();
        }

        Invoke("OpenCloud", 1.0f);
    }

    private void OpenCloud()
    {
        m_anima.Play("Cloud2");
        Invoke("Recycle", 0.7f);
    }

    /// <summary>
    /// 关闭界面
    /// </summary>
    private void Recycle()
    {
        PoolManager.instrance.RecycleResource(this.gameObject);
    }
}
