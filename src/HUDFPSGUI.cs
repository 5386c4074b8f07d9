/*
 * Provides a debug overlay and a one-time startup step. Once XMLReady reports content loaded,
 * LateUpdate resolves the stored version string, marks the launch in PlayerPrefs, logs an
 * analytics event and starts the XML and hall resource load. When IsOpenFPS is set, LateUpdate
 * averages the frame rate over each interval. OnGUI then prints it colour-coded, along with
 * milliseconds per frame and guideTipe.
 */
using UnityEngine;

public class HUDFPSGUI : MonoBehaviour
{

    #region 用来显示帧率

    //界面数据 测试
    public static HUDFPSGUI instance;
    public bool IsOpenFPS = false;
    public bool IsOpenHeat = false;
    public int FPS = 0;

    public string strVersions = "V1.0.0.43";
    public string strReadyVersion;
    public int oldState;

    public string xmlUrl;

    //0.1秒刷新
    public float updateInterval = 0.1f;

    float accum = 0;

    int frames = 0;

    float timeleft;


    float m_fps;//帧率
    float m_ms;//跑一帧用的时间

    string m_format;
    public string strcont = string.Empty;
    public int CGTime;
    public string guideTipe = "none";

    #endregion

    bool isLoad = true;
    void Awake()
    {
        instance = this;
        if (FPS > 0)
        {
            //控制FPS
            Application.targetFrameRate = FPS;
        }
       
        timeleft = updateInterval;
    }

    void OnGUI()
    {
        if (!IsOpenFPS)
        {
            return;
        }
        string fpsStr = "";
        // Red below 10 FPS, yellow below 30, green otherwise.
        if (m_fps < 10)
        {
            fpsStr = "<color=#ff0030><b>" + m_format + "</b></color>";
        }
        else if (m_fps < 30)
        {
            fpsStr = "<color=#f6ff01><b>" + m_format + "</b></color>";
        }
        else
        {
            fpsStr = "<color=#18ff00><b>" + m_format + "</b></color>";
        }
        GUILayout.Label(fpsStr);

        fpsStr = "<color=#18ff00><b>" + m_ms + "</b></color>";
        GUILayout.Label(fpsStr);

        fpsStr = "<color=#18ff00><b>" + guideTipe + "</b></color>";
        GUILayout.Label(fpsStr);

    }

    void LateUpdate()
    {
        if (isLoad && XMLReady.instance.contentLoadEnd)
        {
			//获取上次的版本号
			strVersions = PlayerPrefs.GetString ("Version");

			// The first-launch flag is stored under the key GAMEVERSION itself, so a changed
			// GAMEVERSION reads 0 and counts as a first launch.
			oldState = PlayerPrefs.GetInt(GlobelManager.GAMEVERSION);

			//判断是否开启GM
			if (!IsOpenHeat)
			{
				// With IsOpenHeat off, every launch is treated as the first, so the stored version
				// is overwritten with GAMEVERSION.
				oldState = 0;
			}
			
			//第一个进游戏读取版本号。
			if (oldState == 0)
			{
				strVersions = GlobelManager.GAMEVERSION;
				PlayerPrefs.SetString("Version",strVersions);
			}
			
			strReadyVersion = strVersions;
			
			//保持当前状态，表示第二次
			PlayerPrefs.SetInt(GlobelManager.GAMEVERSION, 1);
			
			
			TalkingDataManager.instance.CustomEvent("开始加载资源");
			
			XMLReady.instance.LoadXMLAndHallResource2 ();
	
            // Cleared so the loading step runs only once.
            isLoad = false;
        }

		

        //=======================================显示帧率 start================================
        if (!IsOpenFPS)
        {
            return;
        }
        timeleft -= Time.deltaTime;
        // Sums per-frame rates scaled by timeScale. At timeScale 1 and 0.04 s per frame, three
        // frames use up the 0.1 s interval and average to 25 FPS, which is 40 ms.
        accum += Time.timeScale / Time.deltaTime;
        ++frames;
        if (timeleft <= 0.0)
        {
            m_fps = accum / frames;
            m_format = string.Format("{0:F2} FPS", m_fps);
            timeleft = updateInterval;
            accum = 0;
            frames = 0;
        }

        m_ms = 1000 / Mathf.Max(m_fps, 0.00001f); //在android机器上有不知道为什么m_fps为无穷小的数，导致这里报错
    }
    //============================================显示帧率 end============================
}
