/*
 * Drives the guild search screen: a paged, scrollable list of GangItem rows, a filter toggle, a
 * name search and a create-guild dialog. List replies arrive through InitPage(args), which stores
 * the entry count in currentGangCount and rebuilds the rows. Requests go out through
 * TcpSend.ReqGangList with a mode flag taken from isFilter. cancelApplyId is shared with the rows:
 * a row's click writes its gang id there, and RefreshPage later updates the button of the row with
 * that id.
 */
using UnityEngine;
using System.Collections.Generic;
using selvavel.proto.message;
public class GangSearchPanel : View
{
    UIScrollView          scrollView;
    UILabel               createNeedmoney;
    UITable               tTable;
    UISprite              createbtn;
    UISprite              filterBtn;
	UISprite 			  createBg;
    UIInput               searchPut;
    UIInput               namePut;
    public   bool            isFilter;
	[HideInInspector]
	public  int cancelApplyId;
    GameObject            createPanel;
    GameObject            closebtn;
    GameObject            searchBtn;
	int needGold;
    List<GangItem>        gangsList = new List<GangItem>();
	public int currentGangCount;

    void Awake()
    {
        scrollView = transform.FindChild("Anchor_Top/Top/Gang/GangList").GetComponent<UIScrollView>();
        tTable = transform.FindChild("Anchor_Top/Top/Gang/GangList/Table").GetComponent<UITable>();
        createbtn = transform.FindChild("Anchor_Botton/Botton/Create").GetComponent<UISprite>();
        filterBtn = transform.FindChild("Anchor_Top/Top/Gang/FilterBtn").GetComponent<UISprite>();
        searchPut = transform.FindChild("Anchor_Botton/Botton/Input").GetComponent<UIInput>();
        namePut = transform.FindChild("Anchor_Top/Top/Gang/CreatePanel/Account/AccountInput").GetComponent<UIInput>();
        createPanel = transform.FindChild("Anchor_Top/Top/Gang/CreatePanel").gameObject;
        // The creation cost is the first value of the gangCreateCost base config entry; it is read
        // once and gates both the button colouring and ClickCreate.
        needGold = XMLManager.GetBaseConfigDSTplt("gangCreateCost").config_value[0];
        createNeedmoney = transform.FindChild("Anchor_Top/Top/Gang/CreatePanel/Create/Label").GetComponent<UILabel>();
        createNeedmoney.text = needGold.ToString();
		closebtn = transform.FindChild("Anchor_Top/Top/Gang/CreatePanel/CloseBtn").gameObject;
		searchBtn = transform.FindChild("Anchor_Botton/Botton/Search").gameObject;
		createBg = transform.FindChild("Anchor_Top/Top/Gang/CreatePanel/Create").GetComponent<UISprite>();

        UIEventListener.Get(filterBtn.transform.GetChild(0).gameObject).onClick = ClickFilter;
        UIEventListener.Get(closebtn).onClick = CloseCreate;
        UIEventListener.Get(createbtn.gameObject).onClick = ClickBang;
        // The price label's parent is the Create object whose sprite is createBg, so clicking the
        // priced button runs ClickCreate.
        UIEventListener.Get(createNeedmoney.transform.parent.gameObject).onClick = ClickCreate;
		UIEventListener.Get(searchBtn.gameObject).onClick = SearchByName;
    }

    /// <summary>
    /// Hiding the panel closes the create dialog, empties the name field and clears the UIManager
    /// flag that SearchByName sets.
    /// </summary>
    private void OnDisable()
    {
        createPanel.SetActive(false);
        namePut.value = string.Empty;
        namePut.text = string.Empty;
        UIManager.instance.isUnionSearch = false;
    }

    public override void InitPage(params object[] args)
    {
        // args[0] must be a ResGangListMsg; its entry count becomes currentGangCount, which
        // GangItem tests to request more and GetNextGang sends as the offset.
        ResGangListMsg msg = (ResGangListMsg)args[0];
		currentGangCount = msg.gangInfos.Count;
        RefreshTable(msg.gangInfos);
        filterBtn.enabled = isFilter ? true : false;
		createbtn.color = Color.white;
		if (msg.gangInfos.Count == 0)
		{
            UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(1506));
		}
    }

	/// <summary>
	/// Colours the create button by affordability: white when the player's gold reaches needGold,
	/// otherwise a black sprite with a red price, the same test ClickBang uses.
	/// </summary>
	public override void InitPage()
	{
		if (GameManager.uInfo.gold >= needGold)
		{
			createBg.color = Color.white;
			createNeedmoney.color = Color.white;
		}
		else
		{
			createBg.color = Color.black;
			createNeedmoney.color = Color.red;
		}
	}

	public override void RefreshPage (params object[] args)
	{
		// Type 1 marks the row whose gangId equals cancelApplyId as applied, and type 2 clears
		// that mark; other types change nothing.
		int refreshType = (int)args[0];
		switch (refreshType) 
		{
			case 2:
				for (int i = 0; i < gangsList.Count; i++)
				{
					if (gangsList[i].gangId == cancelApplyId)
					{
						gangsList[i].RefreshApplyBtn(false);
					}
				}
				break;
			case 1:
				for (int i = 0; i < gangsList.Count; i++)
				{
					if (gangsList[i].gangId == cancelApplyId)
					{
						gangsList[i].RefreshApplyBtn(true);
					}
				}
				break;
			default:break;
		}

	}

    /// <summary>
    /// Reuses existing rows by index and takes new ones from the pool only for entries beyond them,
    /// then hides the rest. With 5 rows and 8 entries, rows 0 to 4 are re-initialised and 3 pooled
    /// rows are added; with 8 rows and 3 entries, rows 0 to 2 are re-initialised and rows 3 to 7
    /// are hidden but stay in gangsList.
    /// </summary>
    void RefreshTable(List<GangSimpleInfoMsg> gangInfos)
    {
        int newReqCount = gangInfos.Count;
        int localCount = gangsList.Count;
        for (int i = 0; i < newReqCount; i++)
        {
            if (i < localCount && localCount != 0)
            {
                gangsList[i].Init(gangInfos[i], i,this);
            }
            else
            {
                GameObject obj = PoolManager.instrance.GetResource("UI_gangInfoItem", tTable.transform, LayerMask.NameToLayer("UI"));
                obj.GetComponent<GangItem>().Init(gangInfos[i], i, this);
                gangsList.Add(obj.GetComponent<GangItem>());
            }
        }
        if (localCount > newReqCount)
        {
            for (int i = newReqCount; i < localCount; i++)
            {
                gangsList[i].gameObject.SetActive(false);
            }
        }
        // Invoke finds DelayTableRepositin by its name string after 0.31 seconds, so the string
        // must match the method name.
        Invoke("DelayTableRepositin",0.31f);
    }

    void DelayTableRepositin()
    {
        tTable.repositionNow = true;
        scrollView.ResetPosition();
    }

    void ClickFilter(GameObject obj)
    {
        // The request carries the mode being switched to: turning filtering on sends 1 and 0, and
        // turning it off sends 0 and 1, each with the current search text.
        if (!isFilter)
        {
            TcpSend.ReqGangList(1, 0,searchPut.value);
            isFilter = !isFilter;
        }
        else
        {
            TcpSend.ReqGangList(0, 1,searchPut.value);
            isFilter = !isFilter;
        }
        filterBtn.enabled = isFilter;
    }

    void ClickBang(GameObject obj)
    {
        createPanel.SetActive(true);
		if (GameManager.uInfo.gold >= needGold)
		{
			createBg.color = Color.white;
			createNeedmoney.color = Color.white;
		}
		else
		{
			createBg.color = Color.black;
			createNeedmoney.color = Color.red;
		}
    }

    void CloseCreate(GameObject obj)
    {
        createPanel.SetActive(false);
    }

    void ClickCreate(GameObject obj)
    {
        // The checks run in order and stop at the first failure: empty name, gold, each word in
        // the baseError table, spaces, then weighted length.
        if (string.IsNullOrEmpty(namePut.text))
		{
            UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(1074));
			return ;
		}
        if (GameManager.uInfo.gold >= needGold)
        {
            foreach (var info in XMLManager.baseError.DataSet)
            {
                // Any substring match rejects the name and quotes the matched word into message
                // 977.
                if (namePut.text.IndexOf(info.Value.word) > -1)
                {
                    UIManager.instance.CreateFlyText(string.Format(XMLManager.GetContentDSTplt(977), "\"" + info.Value.word + "\""));
                    return;
                }
            }

            if (namePut.text.IndexOf(" ") > -1)
            {
                UIManager.instance.CreateFlyText(string.Format(XMLManager.GetContentDSTplt(977),"\" \""));
                return;
            }

            // CJK ideographs weigh 2 and every other UTF-16 unit weighs 1, so "ab中" weighs 1 + 1 +
            // 2 = 4, which must not exceed MAX_UNION_NAME_LENGTH.
            int chineseLength = 0;
            int letterLength = 0;
            for (int j = 0; j < namePut.text.Length; j++)
            {
                if (IsChineseLetter(namePut.text, j))
                {
                    chineseLength++;
                }
                else
                {
                    letterLength++;
                }
            }
            bool condition = false;
            if (chineseLength + letterLength >= 1
                && chineseLength * 2 + letterLength <= GlobelManager.MAX_UNION_NAME_LENGTH)
            {
                condition = true;
            }
            if (!condition)
            {
                UIManager.instance.CreateFlyText(string.Format(XMLManager.GetContentDSTplt(978), GlobelManager.MAX_UNION_NAME_LENGTH, GlobelManager.MAX_UNION_NAME_CHINESE_LENGTH));
                return;
            }

            TcpSend.ReqGangCreate(namePut.value);
        }
        else
        {
            UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(635));
        }
    }

    void SearchByName(GameObject obj)
    {
		string filter = searchPut.value;
		if (string.IsNullOrEmpty(filter))
		{
			UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(828));
			return ;
		}
		// Marks a search as under way in UIManager until OnDisable clears it; the request uses the
		// same flag and offset pairs as ClickFilter without toggling the mode.
		UIManager.instance.isUnionSearch = true;
		if (isFilter)
		{
			TcpSend.ReqGangList(1, 0,filter);
		}
		else
		{
			TcpSend.ReqGangList(0, 1,filter);
		}
    }

    /// <summary>
    /// True only for code points in U+4E00 to U+9FFF, the CJK Unified Ideographs block; each half
    /// of a surrogate pair is read alone, as another letter.
    /// </summary>
    bool IsChineseLetter(string input, int index)
    {
        int code = 0;
        int chineseBegin = System.Convert.ToInt32("4e00", 16);
        int chineseEnd = System.Convert.ToInt32("9fff", 16);

        code = input[index];

        if (code >= chineseBegin && code <= chineseEnd)
        {
            return true;//是中文
        }
        return false;//不是中文

    }

	/// <summary>
	/// Asks for the page starting at the current count in the list's current mode, as SearchByName
	/// does.
	/// </summary>
	public void GetNextGang()
	{
        // currentGangCount is not advanced here; InitPage sets it from the entry count of the
        // reply.
        if (isFilter)
        {
            TcpSend.ReqGangList(1, currentGangCount, searchPut.value);
        }
        else
        {
            TcpSend.ReqGangList(0, currentGangCount, searchPut.value);
        }
	}

}
