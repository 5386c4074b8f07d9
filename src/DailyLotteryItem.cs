/*
 * Shows one reward cell in a daily draw grid. Awake caches the child widgets and hooks up the icon
 * click. Init then fills the icon, the quality frame, the count and any hero, level or VIP
 * overlays from a reward id and type. A click either raises a selection event or shows a refusal
 * message, depending on m_isCan. Holding the icon for 0.15 seconds opens a tip built from the name
 * and quality that Init stored, so Init must run before the tip can show real data.
 */
using System;
using System.Collections;
using UnityEngine;
public class DailyLotteryItem : ItemBase
{
	private GameObject m_Select;

	private UISprite m_quality;

	private UILabel m_itenNumLab;

	private UISprite m_heroIcon;

	private UILabel m_levelLab;

	private UISprite m_VipOne;

	private UISprite m_VipTwo;

	private UISprite m_VipThree;

	private BoxCollider m_box;

	public bool m_isCan;

	public bool m_isDailylottery;

	private string m_Name;

	private int m_qualityNum;

	/// <summary>
	/// The HeroIcon, Level and vip children are optional, so their fields stay null when the child
	/// is missing, and Init checks each one before use. m_icon is not assigned in this class, yet
	/// the click hookup below dereferences it.
	/// </summary>
	private void Awake()
	{
		this.m_isDailylottery = true;
		base.DoAwake();
		this.m_Select = base.transform.FindChild("Select").gameObject;
		this.m_box = base.transform.FindChild("Icon").GetComponent<BoxCollider>();
		this.m_quality = base.transform.FindChild("Quality").GetComponent<UISprite>();
		this.m_itenNumLab = base.transform.FindChild("Num").GetComponent<UILabel>();
		Transform transform = base.transform.FindChild("HeroIcon");
		if (null != transform)
		{
			this.m_heroIcon = transform.GetComponent<UISprite>();
		}
		transform = base.transform.FindChild("Level");
		if (null != transform)
		{
			this.m_levelLab = transform.GetComponent<UILabel>();
		}
		transform = base.transform.FindChild("vipOne");
		if (null != transform)
		{
			this.m_VipOne = transform.GetComponent<UISprite>();
		}
		transform = base.transform.FindChild("vipTwo");
		if (null != transform)
		{
			this.m_VipTwo = transform.GetComponent<UISprite>();
		}
		transform = base.transform.FindChild("vipThree");
		if (null != transform)
		{
			this.m_VipThree = transform.GetComponent<UISprite>();
		}
		UIEventListener.Get(this.m_icon.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClick);
		this.m_isCan = true;
	}

	/// <summary>
	/// Every overlay is reset first, so a reused cell keeps no hero portrait, level or VIP digits
	/// from an earlier reward. The count label's object is made active, but the label is only
	/// enabled for num &gt; 0.
	/// </summary>
	public void Init(int id, int num, RewardType type)
	{
		UIEventListener.Get(this.m_icon.gameObject).onPress = new UIEventListener.BoolDelegate(this.ShowMsgTips2);
		this.m_showId = id;
		base.SetShowNum(num);
		if (null != this.m_itenNumLab)
		{
			this.m_itenNumLab.gameObject.SetActive(true);
			this.m_itenNumLab.text = num.ToString();
			this.m_itenNumLab.enabled = (num > 0);
		}
		if (null != this.m_heroIcon)
		{
			this.m_heroIcon.enabled = false;
		}
		if (null != this.m_levelLab)
		{
			this.m_levelLab.enabled = false;
		}
		if (null != this.m_VipOne)
		{
			this.m_VipOne.gameObject.SetActive(false);
		}
		if (null != this.m_VipTwo)
		{
			this.m_VipTwo.gameObject.SetActive(false);
		}
		if (null != this.m_VipThree)
		{
			this.m_VipThree.gameObject.SetActive(false);
		}
		// Only the Item and Equip branches set m_Name and m_qualityNum, which the long-press tip
		// reads. The other types leave those fields unchanged.
		switch (type)
		{
		case RewardType.Item:
		{
			T_base_item_Template baseItemSDTplt = XMLManager.GetBaseItemSDTplt(id);
			this.m_Name = baseItemSDTplt.name;
			this.m_qualityNum = (int)baseItemSDTplt.quality;
			if (null != this.m_icon)
			{
				this.m_icon.atlas = GameManager.AtlasDictionary["Atlas_IconAtlas"];
			}
			if (null != this.m_quality)
			{
				this.m_quality.spriteName = "quality" + (int)baseItemSDTplt.quality;
			}
			if (null != this.m_icon)
			{
				this.m_icon.spriteName = baseItemSDTplt.pic_id;
			}
			// Page type 7 shows a hero portrait named effect_num plus "_h". Page type 6 shows the
			// last two digits of the id as the level, so id 30512 gives "lv 12".
			if (baseItemSDTplt.page_type == 7 && null != this.m_heroIcon)
			{
				this.m_heroIcon.enabled = true;
				this.m_heroIcon.spriteName = baseItemSDTplt.effect_num + "_h";
			}
			else if (baseItemSDTplt.page_type == 6 && null != this.m_levelLab)
			{
				this.m_levelLab.enabled = true;
				this.m_levelLab.text = "lv " + baseItemSDTplt.id % 100;
			}
			// These range checks run after the page-type branch and can overwrite its level text.
			// In each class range the level is 1-based, so ZHANSHI_INIT_ID + 4 gives "lv 5". The
			// team map range includes both of its ends and fills content text 5405 with the item
			// quality.
			if (null != this.m_levelLab)
			{
				int zhanshi_INIT_ID = GlobelManager.ZHANSHI_INIT_ID;
				int fashi_INIT_ID = GlobelManager.FASHI_INIT_ID;
				int mAX_ID_NUM = GlobelManager.MAX_ID_NUM;
				if (zhanshi_INIT_ID <= baseItemSDTplt.id && baseItemSDTplt.id < zhanshi_INIT_ID + mAX_ID_NUM)
				{
					this.m_levelLab.enabled = true;
					this.m_levelLab.text = "lv " + (baseItemSDTplt.id - zhanshi_INIT_ID + 1);
					this.m_levelLab.color = new Color(0.8784314f, 0.8784314f, 0.007843138f);
				}
				if (fashi_INIT_ID <= baseItemSDTplt.id && baseItemSDTplt.id < fashi_INIT_ID + mAX_ID_NUM)
				{
					this.m_levelLab.enabled = true;
					this.m_levelLab.text = "lv " + (baseItemSDTplt.id - fashi_INIT_ID + 1);
					this.m_levelLab.color = new Color(0.8784314f, 0.8784314f, 0.007843138f);
				}
				if (GlobelManager.TEAM_MAP_INIT_ID <= baseItemSDTplt.id && baseItemSDTplt.id <= GlobelManager.TEAM_MAP_END_ID)
				{
					this.m_levelLab.enabled = true;
					ComTool.SetReplaceLabel(this.m_levelLab, 5405, new object[]
					{
						baseItemSDTplt.quality
					});
				}
			}
			return;
		}
		case RewardType.Equip:
		{
			// An id that is missing from the base equip table but present in the god equip table
			// is mapped to that entry's equip_type. The lookup below then reads the base equip
			// template for that mapped id.
			int equipId = id;
			if (!XMLManager.baseEquipDS.HasTemplate(id) && XMLManager.baseGodequip.HasTemplate(id))
			{
				equipId = XMLManager.GetGodequip(id).equip_type;
			}
			T_base_equip_Template baseEquipDSTplt = XMLManager.GetBaseEquipDSTplt(equipId);
			this.m_Name = baseEquipDSTplt.name;
			this.m_qualityNum = (int)baseEquipDSTplt.quality;
			if (null != this.m_icon)
			{
				this.m_icon.atlas = GameManager.AtlasDictionary["Atlas_EquipAtlas"];
			}
			if (null != this.m_quality)
			{
				// Equip type 7 uses the "s_quality" frame set instead of the plain "quality"
				// frames.
				if (baseEquipDSTplt.type == 7)
				{
					this.m_quality.spriteName = "s_quality" + (int)baseEquipDSTplt.quality;
				}
				else
				{
					this.m_quality.spriteName = "quality" + (int)baseEquipDSTplt.quality;
				}
			}
			if (null != this.m_icon)
			{
				this.m_icon.spriteName = baseEquipDSTplt.pic;
			}
			return;
		}
		// The currency-like types use fixed sprites from the common atlas and fixed frames. The id
		// is not read for these types.
		case RewardType.Honor:
			this.m_icon.atlas = GameManager.AtlasDictionary["Atlas_Common"];
			this.m_quality.spriteName = "quality2";
			this.m_icon.spriteName = "common_honor2";
			return;
		case RewardType.Gold:
			this.m_icon.atlas = GameManager.AtlasDictionary["Atlas_Common"];
			this.m_quality.spriteName = "quality2";
			this.m_icon.spriteName = "common_gold2";
			return;
		case RewardType.Diamond:
			this.m_icon.atlas = GameManager.AtlasDictionary["Atlas_Common"];
			this.m_quality.spriteName = "quality2";
			this.m_icon.spriteName = "common_diamond2";
			return;
		case RewardType.MagicStone:
			this.m_icon.atlas = GameManager.AtlasDictionary["Atlas_Common"];
			this.m_quality.spriteName = "quality2";
			this.m_icon.spriteName = "common_moshi";
			return;
		case RewardType.Exp:
			this.m_icon.atlas = GameManager.AtlasDictionary["Atlas_Common"];
			this.m_quality.spriteName = "quality2";
			this.m_icon.spriteName = "common_exp";
			return;
		case RewardType.Essence:
			this.m_icon.atlas = GameManager.AtlasDictionary["Atlas_Common"];
			this.m_quality.spriteName = "quality4";
			this.m_icon.spriteName = "common_jinghua";
			return;
		case RewardType.Vitality:
			this.m_icon.atlas = GameManager.AtlasDictionary["Atlas_Common"];
			this.m_quality.spriteName = "quality2";
			this.m_icon.spriteName = "common_vitality";
			return;
		case RewardType.SoulMark:
			this.m_icon.atlas = GameManager.AtlasDictionary["Atlas_Common"];
			this.m_quality.spriteName = "quality4";
			this.m_icon.spriteName = "common_soulmark";
			return;
		case RewardType.Vip:
			this.m_icon.atlas = GameManager.AtlasDictionary["Atlas_Common"];
			this.m_quality.spriteName = "quality4";
			this.m_icon.spriteName = "common_vip_icon";
			this.m_itenNumLab.gameObject.SetActive(false);
			// The VIP level is drawn with digit sprites. Below 10, one digit goes in vipThree.
			// From 10 up, vipOne gets num / 10 and vipTwo gets num % 10, so 12 gives "1" and "2",
			// and 123 gives "12" and "3".
			if (num < 10)
			{
				this.m_VipThree.gameObject.SetActive(true);
				this.m_VipThree.spriteName = num.ToString();
			}
			else
			{
				this.m_VipOne.gameObject.SetActive(true);
				this.m_VipTwo.gameObject.SetActive(true);
				this.m_VipOne.spriteName = (num / 10).ToString();
				this.m_VipTwo.spriteName = (num % 10).ToString();
			}
			return;
		default:
			return;
		}
	}

	/// <summary>
	/// This keeps a second UIDragScrollView on the icon bound to scroll_view and leaves the first
	/// component untouched. With fewer than two, one is added. If the icon had none, the added one
	/// becomes the only component.
	/// </summary>
	public void AddSecondDrag(UIScrollView scroll_view)
	{
		if (this.m_icon.GetComponents<UIDragScrollView>().Length < 2)
		{
			UIDragScrollView uIDragScrollView = this.m_icon.gameObject.AddComponent<UIDragScrollView>();
			uIDragScrollView.scrollView = scroll_view;
		}
		else
		{
			this.m_icon.GetComponents<UIDragScrollView>()[1].scrollView = scroll_view;
		}
	}

	public int GetItemId()
	{
		return this.m_showId;
	}

	/// <summary>
	/// The collider follows isActive, but the icon is always replaced by the common map sprite,
	/// whatever the argument is.
	/// </summary>
	public void SetTips(bool isActive)
	{
		this.m_box.enabled = isActive;
		this.m_icon.atlas = GameManager.AtlasDictionary["Atlas_Common"];
		this.m_icon.spriteName = "commonMapIcon";
	}

	public void setSelect(bool isSelect)
	{
		this.m_Select.SetActive(isSelect);
	}

	/// <summary>
	/// The black tint is the visual cue that goes with m_isCan = false, which OnClick checks to
	/// refuse the selection.
	/// </summary>
	public void SetUnAble(bool isCan)
	{
		this.m_isCan = isCan;
		if (!isCan)
		{
			this.m_icon.color = Color.black;
		}
		else
		{
			this.m_icon.color = Color.white;
		}
	}

	/// <summary>
	/// The event is keyed by the enum member's name string. It carries the shown id and this cell's
	/// GameObject, so the listener can tell which cell was picked.
	/// </summary>
	private void OnClick(GameObject obj)
	{
		if (this.m_isCan)
		{
			NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_DailyDrawSelectItem), new object[]
			{
				this.m_showId,
				base.gameObject
			});
		}
		else
		{
			UIManager.instance.CreateFlyText(string.Format(XMLManager.GetContentDSTplt(2624), new object[0]));
		}
	}

	/// <summary>
	/// The coroutine is started by its string name, which lets StopCoroutine with the same name
	/// cancel it when the press ends before 0.15 seconds. The release also hides any tip that is
	/// open.
	/// </summary>
	public void ShowMsgTips2(GameObject go, bool ispress)
	{
		if (ispress)
		{
			this.m_isLongPress = false;
			base.StartCoroutine("CheckLongPress1");
		}
		else
		{
			base.StopCoroutine("CheckLongPress1");
            GameManager.instrance.HideTip(ref UIManager.msgTipsObj);
		}
	}

	/// <summary>
	/// If the wait is not cancelled, the press counts as long and the tip opens with the id, name,
	/// quality and count stored on this cell.
	/// </summary>
	private IEnumerator CheckLongPress1()
	{
		yield return new WaitForSeconds(0.15f);
		int id = this.m_showId;
		this.m_isLongPress = true;
		UIManager.instance.ShowMsgTips(id, false, 0, false, 0, this.m_Name, this.m_qualityNum, this.m_num, this.m_isDailylottery);
		yield break;
	}
}
