/*
 * Runs the startup loading screen. Awake first loads the t_content text table.
 * LoadXMLAndHallResource2 then totals the update size and either reads the packaged config bundles
 * or goes through CheckNew, which updates and reads local copies. After the configs, LoadAudio
 * reloads all sound clips and LoadModel fetches model bundles before the Login scene, or the
 * Virtual scene, is loaded. Each stage is a chain of coroutine callbacks that share count,
 * addRate, allNum, XMLManager.bundleNum and the progress bar. Each stage ends by clearing its
 * holder and starting the next stage.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Update XML config.
/// </summary>
public class XMLReady : MonoBehaviour
{
    public static XMLReady instance;

    /// <summary>
    /// UI
    /// </summary>
    public GameObject PerLoadUI;
    /// <summary>
    /// UICam
    /// </summary>
    public GameObject Cam;

    /// <summary>
    /// Run in virtual
    /// </summary>
    public bool isOpenVirtual = false;

    /// <summary>
    /// The total progress in percent, split evenly across files: 20 files give 5 per file.
    /// </summary>
    private float xmlProgress = 100;
    private UILabel m_label;
    private UISlider uislider;
    private float slider;
    /// <summary>
    /// Progress in percent; the setter maps it onto the 0–1 bar, so 50 becomes 0.5.
    /// </summary>
    public float Slider
    {
        get
        {
            return slider;
        }
        set
        {
            slider = value;
            uislider.value = slider / 100;
        }
    }
    private List<ModelHolder.ModelInfo> m_needLoadModel = new List<ModelHolder.ModelInfo>();
    /// <summary>
    /// Never changed here, so the model chain always starts from the first model name.
    /// </summary>
    private int Modelindex = 0;

    private int allNum;
    private string newVersion = string.Empty;
    /// <summary>
    /// Scratch storage for getNextVersion, overwritten on each call.
    /// </summary>
    private string[] nums = new string[4];
    private int[] num = new int[4];
    private float addRate = 0;
    private int count = 0;
    /// <summary>
    /// The first update check only shows the confirmation tip; the download starts when UpDateXML
    /// runs again from DoSubmit.
    /// </summary>
    private bool m_isFirstCheck = false;
    private GameObject m_tip;
    private GameObject m_Submit;
    private GameObject m_Cancel;
    private UILabel m_desc;
    /// <summary>
    /// Holds the continuation of the first update check until DoSubmit runs it.
    /// </summary>
    private System.Action m_action = null;
    /// <summary>
    /// Sum of the sizes reported by GetXMLSize; ChangeFileSize treats it as bytes.
    /// </summary>
    private int fileSize = 0;
    private UITexture m_LogoText;
    private UITexture m_bg;

    /// <summary>
    /// Number of read chains run side by side; each chain moves forward by this step.
    /// </summary>
    private int syncReadCfgNum = 4;
    public List<Texture2D> texs;

    private void Awake()
    {
        // Clears the delayed-config string before anything loads in this mode.
        if (isOpenVirtual)
        {
            XMLManager.delayLoadCfgStr = string.Empty;
        }
        instance = this;
        uislider = transform.FindChild("PerLoadUI/Panel/Anchor_bottom/ProgressBar").GetComponent<UISlider>();
        m_label = uislider.transform.FindChild("Label").GetComponent<UILabel>();
        m_tip = transform.FindChild("PerLoadUI/Panel/TopAnchor/Tip").gameObject;
        m_Submit = m_tip.transform.FindChild("TweenScale/Btn").gameObject;
        m_Cancel = m_tip.transform.FindChild("TweenScale/Btn2").gameObject;
        m_desc = m_tip.transform.FindChild("TweenScale/Desc").GetComponent<UILabel>();
        m_LogoText = transform.FindChild("PerLoadUI/Panel/BackGround/Logo").GetComponent<UITexture>();
        m_bg = transform.FindChild("PerLoadUI/Panel/BackGround").GetComponent<UITexture>();

        UIEventListener.Get(m_Submit).onClick = DoSubmit;
        UIEventListener.Get(m_Cancel).onClick = DoCancel;

        // Started by name, so it could also be stopped with StopCoroutine using the same string.
        StartCoroutine("GetTcontenXml");
    }

    private void Start()
    {
        // The int overload of Random.Range excludes the upper bound, so the index is always a
        // valid position in texs; it is stored in GameManager.loadingIndex.
        GameManager.loadingIndex = Random.Range(0, texs.Count);
        m_bg.mainTexture = texs[GameManager.loadingIndex];
        GameManager.instrance.ChoosePlatformLogo(GameManager.instrance.channelNumber, ref m_LogoText);
    }

    public bool contentLoadEnd = false;
    AssetBundle contentBundle;
    IEnumerator GetTcontenXml()
    {
        string xmlPath = "xml/";
        string realPath = XMLManager.GetUrl(xmlPath + "t_content", 2);
        string pathTemp = realPath.Replace("file://", string.Empty);
        if (System.IO.File.Exists(realPath) || System.IO.File.Exists(pathTemp))
        {
            using (WWW www = new WWW(realPath))
            {
                yield return www;
                // On an error the message is logged and contentLoadEnd stays false.
                if (www.error != null)
                {
                    Debugger.LogError("加载资源异常信息1：" + www.error);
                }
                else
                {
                    XMLManager.SaveSingleXML("t_content", ((TextAsset)www.assetBundle.mainAsset).text);
                    contentLoadEnd = true;
                    // Unload(false) frees the bundle but keeps the text already read from it.
                    www.assetBundle.Unload(false);
                    Debug.Log(XMLManager.GetContentDSTplt(5333));
                }
            }
        }
        else
        {
            realPath = XMLManager.GetUrl("xml/t_content", 1);
            using (WWW www = new WWW(realPath))
            {
                yield return www;
                if (www.error != null)
                {
                    Debugger.LogError("加载资源异常信息2：" + www.error);
                }
                else
                {
                    contentBundle = www.assetBundle;
                    XMLManager.contentDS.Load(((TextAsset)contentBundle.mainAsset).text);
                    contentLoadEnd = true;
                    contentBundle.Unload(false);
                    Debug.Log(XMLManager.GetContentDSTplt(5333));
                }
            }
        }
    }

    private void FixedUpdate()
    {
    }
    /// <summary>
    /// Update XML
    /// </summary>
    private void UpDateXML(System.Action action)
    {
        StartCoroutine(XMLManager.LoadUpdateXMLHolder(HUDFPSGUI.instance.strVersions, delegate
        {
            // With no update holder there is nothing to update, so the bar is filled and the
            // continuation runs at once.
            if (null == XMLManager.xmlHolder)
            {
                XMLManager.xmlHolder = null;
                Slider = 100;
                action();
                return;
            }
            count = XMLManager.xmlHolder.content.Count;
            // addRate is set only while it is 0, so a later call does not change the per-file step
            // set by an earlier one.
            if (addRate == 0)
            {
                addRate = xmlProgress / count;
            }
            // On the first check nothing is downloaded. If Wi-Fi or mobile data is up, the tip is
            // shown and the action is stored for DoSubmit. In either case the method returns here.
            if (m_isFirstCheck == false)
            {
                m_label.text = XMLManager.GetContentDSTplt(5331);
                m_isFirstCheck = true;
                if (GameManager.instrance.IsConnectWifiNet() || GameManager.instrance.IsConnectMobileNet())
                {
                    m_tip.SetActive(true);
                    m_action = action;
                }
                return;
            }
            else
            {
                m_label.text = XMLManager.GetContentDSTplt(5333);
            }
            if (0 < count)
            {
                Slider = 0;
                allNum = 0;
                XMLManager.needUpdateNum = 0;
                // All files start downloading at once; each completion adds one to allNum and one
                // share to the bar.
                for (int i = 0; i < count; i++)
                {
                    StartCoroutine(XMLManager.DownLoadAndSaveXML(HUDFPSGUI.instance.strVersions, XMLManager.xmlHolder.content[i].name, delegate
                    {
                        allNum += 1;
                        Slider += addRate;
                        // When the whole batch has finished and at least one file needed updating,
                        // the version is moved up one step and saved under "Version". UpDateXML
                        // then runs again for the next version, and the chain continues until a
                        // batch needs no updates.
                        if (allNum == count && XMLManager.needUpdateNum > 0)
                        {
                            XMLManager.needUpdateNum = 0;
                            XMLManager.xmlHolder = null;
                            allNum = 0;
                            HUDFPSGUI.instance.strVersions = getNextVersion(HUDFPSGUI.instance.strVersions);
                            PlayerPrefs.SetString("Version", HUDFPSGUI.instance.strVersions);
                            UpDateXML(delegate
                            {
                                Slider = 100;
                                action();
                            });
                        }
                        else if (allNum == count)
                        {
                            XMLManager.xmlHolder = null;
                            Slider = 100;
                            action();
                        }
                    }));
                }
            }
            else
            {
                XMLManager.xmlHolder = null;
                Slider = 100;
                action();
            }
        }));
    }

    /// <summary>
    /// Get Next Version Number
    /// </summary>
    /// <param name="version">Version</param>
    /// <returns>New Version</returns>
    public string getNextVersion(string version)
    {
        // Expects at least four dot-separated integers; int.Parse throws on fewer parts or a part
        // that is not a number, and any parts after the fourth are dropped.
        nums = version.Split('.');
        num[0] = int.Parse(nums[0]);
        num[1] = int.Parse(nums[1]);
        num[2] = int.Parse(nums[2]);
        num[3] = int.Parse(nums[3]);
        num[3]++;
        if (num[3] > 99)
        {
            num[3] = 0;
            num[2]++;
            if (num[2] > 99)
            {
                num[2] = 0;
                num[1]++;
                if (num[1] > 99)
                {
                    num[1] = 0;
                    num[0]++;
                    if (num[0] > 99)
                    {
                        num[0] = 0;
                    }
                }
            }
        }
        newVersion = num[0] + "." + num[1] + "." + num[2] + "." + num[3];
        nums = null;
        return newVersion;
    }

    /// <summary>
    /// Get XML size
    /// </summary>
    /// <param name="action"></param>
    private void GetXMLSize(System.Action action)
    {
        StartCoroutine(XMLManager.LoadUpdateXMLHolderSize(HUDFPSGUI.instance.strReadyVersion, delegate(int p)
        {
            // The size is added before p may be zeroed, so the first version's size is still
            // counted when IsOpenHeat is off.
            fileSize += p;
            if (!HUDFPSGUI.instance.IsOpenHeat)
            {
                p = 0;
            }
            // A zero size ends the walk; otherwise the ready version moves up one step and the
            // size of the next version is requested.
            if (0 == p)
            {
                action();
                XMLManager.readyxmlHolder = null;
            }
            else
            {
                HUDFPSGUI.instance.strReadyVersion = getNextVersion(HUDFPSGUI.instance.strReadyVersion);
                GetXMLSize(delegate
                {
                    action();
                });
            }
        }));
    }

    /// <summary>
    /// Convert file size
    /// </summary>
    /// <param name="fileSize"></param>
    /// <returns></returns>
    private float ChangeFileSize(int fileSize)
    {
        // Converts bytes to MiB: 1572864 gives 1.5.
        return fileSize / (float)(1024 * 1024);
    }

    /// <summary>
    /// Read config.
    /// </summary>
    /// <param name="i"></param>
    void ReadXML(int i)
    {
        // Each completion starts entry i plus syncReadCfgNum. With 10 configs and a step of 4, the
        // chains read 0→4→8, 1→5→9, 2→6 and 3→7, which covers every index once.
        StartCoroutine(XMLManager.DownLoadAndSaveXMLFromPacket(XMLManager.xmlHolder.content[i].name, delegate
        {
            Slider += addRate;
            XMLManager.bundleNum++;
            // bundleNum counts completions across all chains, so whichever chain finishes the last
            // file continues the loading.
            if (XMLManager.bundleNum == XMLManager.xmlCount)
            {
                XMLManager.xmlHolder = null;
                m_label.text = XMLManager.GetContentDSTplt(5334);
                Slider = 100;
                // With IsOpenHeat off, the delayed configs are loaded and audio follows; otherwise
                // CheckNew runs the update path after the packaged read.
                if (!HUDFPSGUI.instance.IsOpenHeat)
                {
                    XMLManager.DelayLoadCfg();
                    LoadAudio();
                }
                else
                {
                    CheckNew();
                }
            }
            else if (i < XMLManager.xmlCount - syncReadCfgNum)//异步读取
            {
                ReadXML(i + syncReadCfgNum);
            }
        }));
    }

    void ReadXMLInLocal(int i)
    {
        StartCoroutine(XMLManager.DownLoadXML(XMLManager.xmlHolder.content[i].name, delegate
        {
            Slider += addRate;
            XMLManager.bundleNum++;
            if (XMLManager.bundleNum == XMLManager.xmlCount)
            {
                // Unlike ReadXML, this path always loads the delayed configs and moves on to
                // audio.
                XMLManager.DelayLoadCfg();
                XMLManager.xmlHolder = null;
                m_label.text = XMLManager.GetContentDSTplt(5334);
                Slider = 100;
                LoadAudio();
            }
            else if (i < XMLManager.xmlCount - syncReadCfgNum)//异步读取
            {
                ReadXMLInLocal(i + syncReadCfgNum);
            }
        }));
    }

    /// <summary>
    /// Load config first.
    /// </summary>
    public void LoadXMLAndHallResource2()
    {
        Debugger.Log("加载配置表和大厅资源", "#fffff");

        GetXMLSize(delegate
        {
            // m_desc.text serves as its own format string, so its placeholder is replaced by the
            // size in MiB with three decimals.
            m_desc.text = string.Format(m_desc.text, ChangeFileSize(fileSize).ToString("f3"));
            string vision = GlobelManager.GAMEVERSION;
            Debug.Log(" vision = " + vision);
            // When the stored version equals the game version, the packaged configs are read; any
            // other version goes through CheckNew.
            if (HUDFPSGUI.instance.strVersions == vision)
            {
                StartCoroutine(XMLManager.LoadXMLHolder(delegate
                {
                    count = XMLManager.xmlHolder.content.Count;
                    if (addRate == 0)
                    {
                        addRate = xmlProgress / count;
                    }
                    m_label.text = XMLManager.GetContentDSTplt(5332);
                    // Starts the first syncReadCfgNum chains; each chain then starts its own later
                    // indices.
                    for (int i = 0; i < syncReadCfgNum; i++)
                    {
                        ReadXML(i);
                    }
                }));
            }
            else
            {
                CheckNew();
            }
        });
    }

    /// <summary>
    /// Check if config need update.
    /// </summary>
    void CheckNew()
    {
        UpDateXML(delegate
        {
            // Progress restarts at 10 before the per-file steps; addRate is recomputed here every
            // time because count comes from the newly loaded holder.
            Slider = 0;
            StartCoroutine(XMLManager.LoadXMLHolder(delegate
            {
                count = XMLManager.xmlHolder.content.Count;
                m_label.text = XMLManager.GetContentDSTplt(5335);
                Slider += 10;
                addRate = xmlProgress / count;
                for (int i = 0; i < syncReadCfgNum; i++)
                {
                    ReadXMLInLocal(i);
                }
            }));
        });
    }

    /// <summary>
    /// Load UIAtlas
    /// </summary>
    private void LoadUIAtlas()
    {
        // Does no loading of its own and only passes control on to LoadAudio.
        LoadUIEf();
    }

    /// <summary>
    /// Load UI effect
    /// </summary>
    private void LoadUIEf()
    {
        LoadAudio();
    }

    /// <summary>
    /// Load audio
    /// </summary>
    public void LoadAudio()
    {
        m_label.text = XMLManager.GetContentDSTplt(5336);
        Slider = 0;
        // The existing clips are destroyed and the dictionary is cleared before reloading, so no
        // old clip stays referenced.
        foreach (KeyValuePair<string, AudioClip> p in GameManager.Audios)
        {
            DestroyImmediate(p.Value);
        }
        GameManager.Audios.Clear();
        StartCoroutine(LoadResourceFromWWW.LoadAudioHolder(delegate
        {
            // Each clip gets an equal share of 100: 40 clips give 2.5 each.
            addRate = (1f / LoadResourceFromWWW.audioCount) * 100;
            for (int i = 0; i < LoadResourceFromWWW.audioCount; i++)
            {
                StartCoroutine(LoadResourceFromWWW.DownLoadAudioAsset(LoadResourceFromWWW.audioHolder.content[i].name, delegate(AudioClip q)
                {
                    // Null clips and names already present are skipped, but the bar still advances
                    // for them.
                    if (null != q && !GameManager.Audios.ContainsKey(q.name))
                    {
                        GameManager.Audios.Add(q.name, q);
                    }
                    Slider += addRate;
                    // The loading ends when the audio counter kept by LoadResourceFromWWW reaches
                    // audioCount; LoadModel starts from that callback.
                    if (LoadResourceFromWWW.audioNum == LoadResourceFromWWW.audioCount)
                    {
                        LoadResourceFromWWW.audioHolder = null;
                        Debugger.Log("音效加载完成", "#ffffff");
                        m_label.text = XMLManager.GetContentDSTplt(5336);
                        Slider = 100;
                        LoadModel();
                    }
                }));
            }
        }));
    }

    /// <summary>
    /// Load model
    /// </summary>
    private void LoadModel()
    {
        StartCoroutine(LoadResourceFromWWW.DownLoadModelHolder(delegate
        {
            LoadResourceFromWWW.RelyonDic.Clear();
            // The dependency table is cleared and unused assets are freed before any model is
            // fetched.
            Resources.UnloadUnusedAssets();
            HUDFPSGUI.instance.CGTime += 1;
            // With WWW download off, models are skipped and the Login scene, or the Virtual scene
            // in virtual mode, is loaded straight away.
            if (!GameManager.instrance.isOpenWWWDownload)
            {
                LoadResourceFromWWW.modelHolder = null;
                TalkingDataManager.instance.CustomEvent("加载完成,进入登录界面");
                if (!isOpenVirtual)
                {
                    Application.LoadLevelAsync(GameState.Login.ToString());
                }
                else
                {
                    Application.LoadLevelAsync(GameState.Virtual.ToString());
                }
                return;
            }
            Slider = 0;
            m_label.text = XMLManager.GetContentDSTplt(5338);
            m_needLoadModel = LoadResourceFromWWW.NeedLoadList();
            // Only the first entry of the need-load list is processed: its dependency bundle comes
            // first, then its models one at a time. With nothing to load, only the first holder
            // entry's dependency is fetched before Login.
            if (m_needLoadModel.Count > 0)
            {
                StartCoroutine(LoadResourceFromWWW.DownLoadRelyonAsset(m_needLoadModel[0].Name, 1, delegate(string q)
                {
                    Debug.Log("依赖包" + q + "加载完成");
                    LoadModel(Modelindex);
                }));
            }
            else
            {
                StartCoroutine(LoadResourceFromWWW.DownLoadRelyonAsset(LoadResourceFromWWW.modelHolder.content[0].Name, 0, delegate(string q)
                {
                    LoadResourceFromWWW.modelHolder = null;
                    Debug.Log("依赖包" + q + "加载完成");
                    Application.LoadLevelAsync(GameState.Login.ToString());
                }));
            }
        }));
    }

    /// <summary>
    /// Load Model
    /// </summary>
    /// <param name="index"></param>
    private void LoadModel(int index)
    {
        // Models download one after another: each completion starts the next index, and the last
        // one ends the chain.
        string modelName = m_needLoadModel[0].ModelName[index];
        StartCoroutine(LoadResourceFromWWW.DownLoadModelAsset(modelName, delegate(string q)
        {
            Debugger.Log(q + "加载保存完成", "#ffffff");
            if (index < m_needLoadModel[0].ModelName.Count - 1)
            {
                index += 1;
                LoadModel(index);
                // Each finished model adds an equal share of 100, so 4 models add 25 each.
                Slider += (1f / m_needLoadModel[0].ModelName.Count) * 100;
            }
            else
            {
                // The entry's modify time is saved under its name, and the Login scene load starts
                // before the list is cleared.
                PlayerPrefs.SetString(m_needLoadModel[0].Name, m_needLoadModel[0].ModifyTime);
                Application.LoadLevelAsync(GameState.Login.ToString());
                for (int i = 0; i < m_needLoadModel.Count; i++)
                {
                    m_needLoadModel[i] = null;
                }
                m_needLoadModel.Clear();
            }
        }));
    }

    /// <summary>
    /// Close loading UI and camera
    /// </summary>
    public void CloseCam()
    {
        // Hides the loading UI and camera, then deactivates this object as well.
        PerLoadUI.SetActive(false);
        Cam.SetActive(false);
        gameObject.SetActive(false);
    }
    /// <summary>
    /// Do Submit
    /// </summary>
    /// <param name="go"></param>
    void DoSubmit(GameObject go)
    {
        Debug.Log("进行更新");
        // m_isFirstCheck is already set, so this call goes on to download. When it ends, the
        // stored action runs and is then cleared. The tip is hidden at once, before the download
        // completes.
        UpDateXML(delegate
        {
            m_label.text = XMLManager.GetContentDSTplt(5339);
            Slider = 100;
            m_action();
            m_action = null;
        });
        m_tip.SetActive(false);
    }

    /// <summary>
    /// Do Cancel
    /// </summary>
    /// <param name="go"></param>
    void DoCancel(GameObject go)
    {
        Debug.Log("退出游戏");
        // The analytics session is closed, and the exit message is sent for the one channel that
        // needs it, before the application quits.
        TalkingDataManager.instance.Close();
        if(GameManager.instrance.channelNumber==ChannelType.sy39_android)
            NewSDKManager.Instance.SendMsg("RecordExit");
        Application.Quit();
        m_tip.SetActive(false);
    }
}
