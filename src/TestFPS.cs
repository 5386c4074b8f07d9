/*
 * Optionally caps the frame rate, then averages the per-frame rate over updateInterval windows. It
 * shows the FPS and the frame time as colored GUI labels. Awake seeds the window and keeps the
 * object across scene loads. Update accumulates frames and publishes m_fps and m_format once per
 * window, and OnGUI only reads them.
 */
using UnityEngine;

public class TestFPS : MonoBehaviour {

    public int FPS;

    // Use this for initialization
    void Awake () {
        // FPS of 0 or less leaves Application.targetFrameRate as it was.
        if(FPS>0)
        {
            Application.targetFrameRate = FPS;
        }

        timeleft = updateInterval;
        DontDestroyOnLoad(gameObject);
    }

    void OnGUI()
    {
        string m_fpsFormat;
        // Picks one of three color tags for the FPS text: below 10, below 30, or 30 and above.
        if (m_fps < 10)
        {
            m_fpsFormat = ("<color=#ff0030><b>" + m_format + "</b></color>");
        }
        else if (m_fps < 30)
        {
            m_fpsFormat = ("<color=#f6ff01><b>" + m_format + "</b></color>");
        }
        else
        {
            m_fpsFormat = ("<color=#18ff00><b>" + m_format + "</b></color>");
        }
        GUILayout.Label(m_fpsFormat);
        // The millisecond line always uses the third color tag, whatever the rate.
        m_fpsFormat = ("<color=#18ff00><b>" + m_ms + "</b></color>");
        GUILayout.Label(m_fpsFormat);
    }

    /// <summary>用来统计帧数的变量</summary>
    public float updateInterval = 0.5f;
    /// <summary>用来记录是否加载完成</summary>
    private bool isLoad = true;

    public string strVersions = "V1.0.0.01";

    public string xmlUrl;

    /// <summary>用来运算的临时变量</summary>
    private float accum;
    private int frames;
    private float timeleft;
    /// <summary>用来表示格式化后的FPS字符串</summary>
    private string m_format;
    /// <summary>用来保存FPS的数值</summary>
    private float m_fps;
    /// <summary>用来表示毫秒的变量</summary>
    private float m_ms;

	// Update is called once per frame
	void Update () {
        timeleft -= Time.deltaTime;
        // Adds this frame's rate scaled by timeScale. Example: deltaTime 0.02 with timeScale 1
        // adds 50.
        accum += Time.timeScale/Time.deltaTime;
        ++frames;

        if (timeleft <= 0.0)
        {
            // Mean of the window: 25 frames summing 1250 give 50 FPS, and the counters then
            // restart.
            m_fps = accum / (float)frames;
            m_format = System.String.Format("{0:F2} FPS", m_fps);
            timeleft = updateInterval;
            accum = 0.0f;
            frames = 0;
        }
        // Example: 50 FPS gives 20 ms. The floor keeps the divisor above zero before the first
        // window ends, when m_fps is still 0.
        m_ms = 1000 / Mathf.Max(m_fps, 0.00001f);
	}
}
