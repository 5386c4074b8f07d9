/*
 * Runs a repeating mask animation. Do places the mask at a target transform, dims the background
 * and starts shrinking the mask toward a given scale. Update eases the scale each frame; on
 * arrival it snaps to the target, disables the background collider and schedules Loop one second
 * later, which resets the mask to 4000×4000×10 so the shrink replays. Init stops the cycle and
 * hides everything.
 */
using UnityEngine;

public class CartoonManager : MonoBehaviour {
    public static CartoonManager instance;

    void Awake() {
        // bg must be assigned before Awake runs, because its collider is cached here for Update
        // and SetBoxAble to use.
        instance = this;
        bgCollider = bg.GetComponent<BoxCollider>();
    }

    public GameObject maskCartoon;
    public GameObject bg;

    private bool m_isOpen;//出现开关
    private Vector3 m_aimScale;

    private BoxCollider bgCollider;

    void Update() {
        if (m_isOpen == true && null != maskCartoon) {
            // Slerp moves Time.deltaTime*6 of the remaining distance each frame, so at 60 fps it
            // covers about a tenth per frame and slows as it nears the target.
            maskCartoon.transform.localScale = Vector3.Slerp(maskCartoon.transform.localScale, m_aimScale, Time.deltaTime * 6f);
            if (Vector3.Distance(maskCartoon.transform.localScale, m_aimScale) < 13) {//当达到小于值时   
                maskCartoon.transform.localScale = m_aimScale;//放大过程
                m_isOpen = false;
                bgCollider.enabled = false;
                Invoke("Loop", 1);
                maskCartoon.transform.position = m_tipTran.position;
            }
        }
    }

    private Transform m_tipTran;
    private void Loop() {
        m_isOpen = true;
        maskCartoon.transform.localScale = new Vector3(4000, 4000, 10);
    }

    public void DoReady() {
        bg.SetActive(true);
        bg.GetComponent<UISprite>().alpha = 0.01f;
    }

    public void Do(Transform m_tip, Vector3 m_scale) {
        this.m_tipTran = m_tip;
        maskCartoon.transform.position = m_tip.position;
        maskCartoon.SetActive(true);

        bg.GetComponent<UISprite>().alpha = 0.4f;
        m_isOpen = true;
        m_aimScale = m_scale;
    }

    public void Init() {
        Debugger.Log("　Mask动画　-------   初始化  ","00FF00");
        maskCartoon.transform.localPosition = Vector3.zero;
        maskCartoon.SetActive(false);
        bg.SetActive(false);
        maskCartoon.transform.localScale = new Vector3(4000, 4000, 10);
        m_isOpen = false;
        m_aimScale = Vector3.zero;
        CancelInvoke("Loop");
    }

    //生成盒子碰撞器关闭
    public void SetBoxAble() {
        if (bgCollider.enabled == true) {
            bgCollider.enabled = false;
        }
    }
}
