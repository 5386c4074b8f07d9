/*
 * Shows one army in the army list as an icon. SetItemInfo and SetPracticeItemInfo fill it either
 * from an explored ArmyInfo, giving full colour, the out-of-battle flag and a break-up tip, or
 * from a bare template, giving a black icon and a tip when enough activation cards are held. The
 * parent ArmyDetailView is passed in on each fill, receives clicks and is told whether practice
 * mode is on. Later calls to SelectMyself, ChangeBattleFlag and ShowUpCd toggle the choose frame
 * and the flag. ShowUpCd can also hand this item's cooldown sprite to ArmyDetailView.instance so a
 * level-up countdown drives its fill.
 */
using UnityEngine;

public class ArmyDetailIconItem : MonoBehaviour {
	UISprite mIcon;
	[HideInInspector]
	public UISprite cdSp;
	UILabel mUseDiamond;
	UISprite mType;
	GameObject outFlag;
	GameObject chooseFrame;
	UISprite tipsPoint;

	public int armyId = 0;					//兵种id
	ArmyDetailView armyDetailView;			//管理界面
	ArmyInfo mArmyInfo = null;				//已探索的兵种信息
	int iconIndex;							//不需要

	T_base_army_Template armyTemplate;
	
	/// <summary>
	/// Set by Awake. It lets the fill methods run Awake themselves when they are called before
	/// Unity has woken the object, so the child references exist before they are used.
	/// </summary>
	bool isAwake = false;

	/// <summary>
	/// Set by whichever fill method ran last. ClickIcon reads it to send a practice request instead
	/// of opening the detail view.
	/// </summary>
	bool isPractice = false;

	void Awake () {
		isAwake = true;
		mIcon = transform.GetComponent<UISprite> ();
		cdSp = transform.FindChild ("RollCd").GetComponent<UISprite> ();
		mUseDiamond = transform.FindChild ("usediamond").GetComponent<UILabel> ();
		mType = transform.FindChild ("type").GetComponent<UISprite> ();
		outFlag = transform.FindChild ("outBattle").gameObject;
		tipsPoint = transform.FindChild ("TipsPoint").GetComponent<UISprite> ();
		chooseFrame = transform.FindChild ("Choose").gameObject;
	}

	void Start () {
		UIEventListener.Get (mIcon.gameObject).onClick = ClickIcon;
	}

	public void SetItemInfo (ArmyInfo aInfo, T_base_army_Template aArmyInfo, ArmyDetailView detailView) {
		isPractice = false;
		detailView.isPractice = false;
		armyDetailView = detailView;
		// Awake only finds children, so running it early just caches the same references it would
		// find later.
		if (!isAwake) {
			Awake ();
			isAwake = true;
		}

		chooseFrame.SetActive (false);

		if (aInfo != null) { //已探索
			mArmyInfo = aInfo;
			armyId = aInfo.armyId;
			mIcon.color = new Color (1, 1, 1);

			armyTemplate = XMLManager.GetArmyTplt (aInfo.armyId);
			// This must come after mArmyInfo is assigned, because CheckIfCanBreakUp reads
			// mArmyInfo.
			tipsPoint.gameObject.SetActive(CheckIfCanBreakUp());
			if(aInfo.inLine == 1) {
				outFlag.SetActive(true);
			}else {
				outFlag.SetActive(false);
			}
			// The GameObject is renamed to the army id, for example "1005" for id 1005.
			name = armyId.ToString();
		} else {
			mArmyInfo = null;
			// Below the configured unlock level no activation tip shows. Otherwise the tip shows
			// once the bag holds at least MAX_ARMY_NEED_CARD_NUM of the template's need_item, and
			// a missing bag entry counts as zero.
			int limitLv = XMLManager.GetBaseConfigDSTplt("openActivateSoldier").config_value[0];
			if(GameManager.uInfo.level < limitLv){
				tipsPoint.gameObject.SetActive(false);
			}
			else {
				BagItemInfo aBagInfo 	= UIManager.instance.FindNumFromBag(aArmyInfo.need_item);
				int nCardNum 	= (aBagInfo == null) ? 0 : aBagInfo.num;
				tipsPoint.gameObject.SetActive(nCardNum >= GlobelManager.MAX_ARMY_NEED_CARD_NUM ? true : false);
			}
			
			armyId = aArmyInfo.id;
			armyTemplate = aArmyInfo;
			outFlag.SetActive(false);
			// A black tint marks an army that has not been explored yet.
			mIcon.color = new Color (0f, 0f, 0f);
			name = armyId.ToString();
		}

		// Both branches meet here with armyTemplate set, either from the config lookup or from the
		// passed template, so the shared visuals below can use it.
		cdSp.fillAmount = 0f;
		mIcon.spriteName = armyTemplate.head_pic;
		mUseDiamond.text = armyTemplate.consume.ToString();
		mType.spriteName = UIManager.instance.GetAttackTypeIcon (armyTemplate.attact_type);
		mType.MakePixelPerfect ();
	}
	//训练场界面不能筛选
	public void SetPracticeItemInfo(ArmyInfo aInfo, T_base_army_Template aArmyInfo, ArmyDetailView detailView) {
		// Does the same fill as SetItemInfo, but switches this item and the view into practice
		// mode, so a click sends a practice request instead.
		armyDetailView = detailView;
		isPractice = true;
		detailView.isPractice = true;

		if (!isAwake) {
			Awake ();
			isAwake = true;
		}
		
		chooseFrame.SetActive (false);
		
		if (aInfo != null) { //已探索
			mArmyInfo = aInfo;
			armyId = aInfo.armyId;
			mIcon.color = new Color (1, 1, 1);
			
			armyTemplate = XMLManager.GetArmyTplt (aInfo.armyId);
			tipsPoint.gameObject.SetActive(CheckIfCanBreakUp());
			if(aInfo.inLine == 1) {
				outFlag.SetActive(true);
			}else {
				outFlag.SetActive(false);
			}
			name = armyId.ToString();
		} else {
			mArmyInfo = null;
			int limitLv = XMLManager.GetBaseConfigDSTplt("openActivateSoldier").config_value[0];
			if(GameManager.uInfo.level < limitLv){
				tipsPoint.gameObject.SetActive(false);
			}
			else {
				BagItemInfo aBagInfo 	= UIManager.instance.FindNumFromBag(aArmyInfo.need_item);
				int nCardNum 	= (aBagInfo == null) ? 0 : aBagInfo.num;
				tipsPoint.gameObject.SetActive(nCardNum >= GlobelManager.MAX_ARMY_NEED_CARD_NUM ? true : false);
			}
			
			armyId = aArmyInfo.id;
			armyTemplate = aArmyInfo;
			outFlag.SetActive(false);
			mIcon.color = new Color (0f, 0f, 0f);
			name = armyId.ToString();
		}
		
		cdSp.fillAmount = 0f;
		mIcon.spriteName = armyTemplate.head_pic;
		mUseDiamond.text = armyTemplate.consume.ToString();
		mType.spriteName = UIManager.instance.GetAttackTypeIcon (armyTemplate.attact_type);
		mType.MakePixelPerfect ();
	}

	public ArmyInfo GetInfo () {
		return mArmyInfo;
	}
	public T_base_army_Template GetTempInfo () {
		return armyTemplate;
	}

	public void SelectMyself (int selectId) { //选中本身
		if(selectId == armyId){
			chooseFrame.SetActive(true);
		}else { //未选中
			chooseFrame.SetActive(false);
		}
	}

	public void ChangeBattleFlag (bool flag) {
		if (flag) { //出战标识
			outFlag.SetActive(true);
		} else {
			outFlag.SetActive(false);
		}
	}

	public void ShowUpCd (int upId) {
		// Matches upId first against the explored army id, then against the template id, which for
		// unexplored items is the passed template's id. The matching item's sprite becomes the one
		// the level-up countdown fills, and every other item is cleared.
		if (mArmyInfo != null && mArmyInfo.armyId == upId) {
			ArmyDetailView.instance.armyUpCd = cdSp;
		} else if(armyTemplate.id == upId) {
			ArmyDetailView.instance.armyUpCd = cdSp;
		} else {
			cdSp.fillAmount = 0f;
		}
	}

	public void ClickIcon (GameObject obj) {
		if (isPractice) {
			// Practice requests are built entirely from mArmyInfo, so they depend on the item
			// having been filled with an explored army.
			TcpSend.RequestArmyPractice(mArmyInfo.armyId, mArmyInfo.inLine, mArmyInfo.inLine, 1, null);
		} else {
			// An explored army opens with its live info. Otherwise the template is shown and any
			// open guide tip is closed.
			if (mArmyInfo != null && mArmyInfo.armyId == armyId) {
				armyDetailView.ShowIcon (mArmyInfo, true);
			} else {
				armyDetailView.ShowIcon (armyTemplate, true);
				if(GuideManager.instance != null) {
					GuideManager.instance.CloseTipObj(null);
				}
			}
		}
	}

	bool CheckIfCanBreakUp () {  //检查是否可以突破
		// Requires mArmyInfo to be set. Returns true only when the army is below
		// MAX_ARMY_BREAK_LV, the bag holds the template's need_item, that count reaches the next
		// break level's need_item_num, and the player level reaches that level's need_player_lv.
		// For example, breakNum 2 checks the break-3 template.
		T_base_army_Template aTemplate = XMLManager.GetArmyTplt (mArmyInfo.armyId);
		BagItemInfo aBagInfo = UIManager.instance.FindNumFromBag (aTemplate.need_item);
		if (mArmyInfo.breakNum < GlobelManager.MAX_ARMY_BREAK_LV && aBagInfo != null) { 
			if (aBagInfo.num >= XMLManager.GetBaseArmyBreakDSTplt (mArmyInfo.breakNum + 1).need_item_num) {
				if (GameManager.uInfo.level >= XMLManager.GetBaseArmyBreakDSTplt (mArmyInfo.breakNum + 1).need_player_lv) {
					return true;
				}
			}
		}
		return false;
	}
}
