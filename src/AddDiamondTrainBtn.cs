/*
 * A diamond-cost button that shows a price, a tip text and an optional count label, and turns the
 * price red whenever the player's diamonds fall below it. SetInfo fills the texts for item ids 0,
 * 1 and 2, with or without a VIP requirement. OnlyShowExtra switches to a count-only mode marked
 * by item id 10. Update does deferred work driven by isSetTipParent: state 1 moves the labels up
 * to the button's parent once and then becomes 2, and state 3 refreshes the count every frame.
 * SetActive treats mode 10 differently so the detached labels can stay visible.
 */
using UnityEngine;
public class AddDiamondTrainBtn : MonoBehaviour {
    private UILabel diamondNum;
    private UILabel tip;
    private UILabel extraTip;
    private UISprite bg;
    private float needDia;
    private bool isInit;
    /// <summary>
    /// Small state machine: 0 is initial, 1 means the labels are waiting to be reparented, 2 means
    /// they have been reparented, and 3 is count-only mode with a live refresh.
    /// </summary>
    private int isSetTipParent;

    private int needExp;
    private int mItemId;

    void Awake() {
        diamondNum = transform.FindChild("num").GetComponent<UILabel>();
        tip = transform.FindChild("tip").GetComponent<UILabel>();
        bg = GetComponent<UISprite>();
        // The currNum child is optional, so extraTip may be null. The itemId 1 branches of SetInfo
        // check it before writing.
        if (transform.FindChild("currNum")) {
            extraTip = transform.FindChild("currNum").GetComponent<UILabel>();
        }
        isInit = true;
    }

    public void SetInfo(float needDiamon, int itemId, int needVipLevel, int currNum = 0, int needNum = 0) {
        // Awake is run by hand when SetInfo is called before Unity has awakened the object, so the
        // label fields are filled in before use.
        if (!isInit) {
            Awake();
        }
        needDia = needDiamon;
        // Negative costs show as "0" and fractions round up, so 2.1 shows 3. needDia keeps the raw
        // value for the red-price check in Update.
        diamondNum.text = needDiamon < 0 ? "0" : Mathf.CeilToInt(needDiamon).ToString();
        mItemId = itemId;
        if (needVipLevel == 0) {
            if (itemId == 0) {
                ComTool.SetReplaceLabel(tip, 1753);
            } else if (itemId == 1) {
                ComTool.SetReplaceLabel(tip, 1753);
                if (extraTip) {
                    extraTip.text = "[ff0000]" + currNum.ToString() + "[-]/" + needNum.ToString();
                }
            } else if (itemId == 2) {
                ComTool.SetReplaceLabel(tip, 1753);
            }
            // The state only moves from 0 to 1, so reparenting is requested once; after Update
            // sets it to 2, or OnlyShowExtra sets it to 3, later calls leave it unchanged.
            if (isSetTipParent == 0) {
                isSetTipParent = 1;
            }
        } else {
            if (itemId == 0) {
                ComTool.SetReplaceLabel(tip, 1745, needVipLevel);
            } else if (itemId == 1) {
                tip.text = string.Format(XMLManager.GetContentDSTplt(1746), needVipLevel.ToString()).Replace("\\n", "\n");
                if (extraTip) {
                    extraTip.text = "[ff0000]" + currNum.ToString() + "[-]/" + needNum.ToString();
                }
            } else if (itemId == 2) {
                tip.text = string.Format(XMLManager.GetContentDSTplt(1747), needVipLevel.ToString());
            }
            if (isSetTipParent == 0) {
                isSetTipParent = 1;
            }
        }
    }

    public void SetColor(Color mColor) {
        GetComponent<UISprite>().color = mColor;
        // The collider, and with it clicking, is enabled only for pure white; any other tint
        // disables it.
        GetComponent<BoxCollider>().enabled = mColor == Color.white ? true : false;
    }

    public void SetActive(bool isActive, bool isMax = false, bool isHide = false, bool isCloseAll = false) {
        // In count-only mode (id 10), the button object itself is switched only when isHide or
        // isCloseAll is set.
        if (mItemId != 10) {
            gameObject.SetActive(isActive);
        } else {
            if (isHide || isCloseAll) {
                gameObject.SetActive(isActive);
            }
        }
        if (isActive) {
            diamondNum.gameObject.SetActive(true);
            tip.gameObject.SetActive(true);
            if (extraTip) {
                extraTip.gameObject.SetActive(true);
            }
            bg.gameObject.SetActive(true);
        } else if (isMax) {
            gameObject.SetActive(isActive);
        }
        // This runs after the isActive block and applies isActive to the tip again. A deactivate
        // therefore hides the tip even though it has been reparented away from this object.
        if (tip) {
            tip.gameObject.SetActive(isActive);
        }
        if (extraTip) {
            if (mItemId != 10) {
                extraTip.gameObject.SetActive(isActive);
            } else {
                if (isCloseAll) {
                    extraTip.gameObject.SetActive(isActive);
                }
            }
        }
    }

    public void OnlyShowExtra(int tneedExp) {
        if (!isInit) {
            Awake();
        }
        needExp = tneedExp;
        if (extraTip) {
            mItemId = 10;
            gameObject.SetActive(true);
            diamondNum.gameObject.SetActive(false);
            tip.gameObject.SetActive(false);
            extraTip.gameObject.SetActive(true);
            // Moving the count label to the parent lets it stay visible when the button object is
            // hidden.
            extraTip.transform.parent = transform.parent;
            isSetTipParent = 3;
        }
    }

    void Update() {
        diamondNum.color = GameManager.uInfo.diamond < needDia ? Color.red : Color.white;
        if (isSetTipParent == 1) {
            tip.transform.parent = transform.parent;
            isSetTipParent = 2;
            if (extraTip) {
                extraTip.transform.parent = transform.parent;
            }
        }
        if (isSetTipParent == 3) {
            // The stock of item 284 is compared with needExp. For example, 3 against 5 shows
            // "[ff0000]3[-]/5" in red markup, while 5 or more shows plain "5/5".
            int num = GameManager.instrance.GetItemNum(284);
            if (num >= needExp) {
                extraTip.text = num.ToString() + "/" + needExp.ToString();
            } else {
                extraTip.text = "[ff0000]" + num.ToString() + "[-]/" + needExp.ToString();
            }
        }
    }
}
