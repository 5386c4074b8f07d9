/*
 * One node of the abyss exploration map. It draws the floor, the content icon, a label and a fog
 * overlay for an ExploreNodeInfo, and turns clicks into server requests or popup events. Init sets
 * the look from type and state and returns flags the caller can add up. MapRespond then updates
 * the node as the player's position changes, and ShowOutDoor turns the node into the exit tile.
 * Type 1 is labelled "BOSS" and type 3 is a box with a timer. State 0 shows as fogged; MapRespond
 * and OpenMapContent raise it to 1, and opening a box raises 1 to 2. Box nodes run BoxTimeCount,
 * which sets isOpen once the time in source1 runs out, and ClickMapItem reads isOpen to decide
 * between requesting the box and showing the box popup.
 */
using UnityEngine;
using System.Collections;
using selvavel.proto.message;
using System;

public class RemaneMapItem : MonoBehaviour {

    /// <summary>
    /// Duration in seconds of each fog fade this node starts.
    /// </summary>
    private float frogFadeTime = 0.5f;
    private UISprite mfloor;
    public UISprite item;
    private UILabel tip;
    private TweenAlpha frog;
    public ExploreNodeInfo mInfol;
    public int idType;
    public int idState;

    private bool canClick;
    private string boxSpriteName;
    private bool isOutSite;
    /// <summary>
    /// Set when the box countdown starts; ClickMapItem subtracts the time elapsed since then from
    /// source1 to get the seconds still left.
    /// </summary>
    private float startTime;
    /// <summary>
    /// True only after BoxTimeCount has finished; each new countdown resets it to false.
    /// </summary>
    private bool isOpen;

    void Awake() {
        mfloor = transform.FindChild("floor").GetComponent<UISprite>();
        item = transform.FindChild("Item").GetComponent<UISprite>();
        tip = transform.FindChild("Item/Label").GetComponent<UILabel>();
        frog = transform.FindChild("frog").GetComponent<TweenAlpha>();
    }

    void Start() {
        UIEventListener.Get(mfloor.gameObject).onClick = ClickMapItem;
    }

    /// <summary>
    /// Returns three flags. Index 0 is 1 for a type 3 node with state below 1, index 1 for a type 1
    /// node with state below 1, and index 2 for a type 3 node with state exactly 1. A box with
    /// state 1 therefore returns {0,0,1}.
    /// </summary>
    public int[] Init(ExploreNodeInfo info, int currId) {
        mInfol = info;
        int[] abc = new int[3];
        idType = info.type;
        idState = info.state;
        // Everything is hidden and clicking is disabled first, so a node given different info
        // starts from a clean look.
        item.gameObject.SetActive(false);
        mfloor.gameObject.SetActive(false);
        tip.gameObject.SetActive(false);
        frog.gameObject.SetActive(false);
        isOutSite = false;
        canClick = false;
        switch (info.type) {
            case 1:
                // The icon shows only for state 1 nodes other than the current one (id equal to
                // currId).
                item.gameObject.SetActive(info.state == 1 && info.id != currId);
                item.spriteName = "chasm_type_" + info.type;
                tip.gameObject.SetActive((info.state < 2));
                tip.text = "BOSS";
                break;
            case 2:
                item.gameObject.SetActive(info.state == 1 && info.id != currId);
                item.spriteName = "chasm_type_" + info.type;
                break;
            case 3:
                item.gameObject.SetActive(info.state == 1 && info.id != currId);
                boxSpriteName = XMLManager.GetExploreBos(mInfol.configid).icon;
                item.spriteName = boxSpriteName;
                if (info.state == 1) {
                    tip.gameObject.SetActive(true);
                    StartCoroutine(BoxTimeCount());
                }
                break;
        }
        // State 0 nodes get floor_3. Other states get floor_2 on the current node and floor_1
        // elsewhere.
        if (info.state == 0) {
            mfloor.gameObject.SetActive(true);
            mfloor.spriteName = "chasm_floor_3";
        } else {
            mfloor.gameObject.SetActive(true);
            if (info.id == currId) {
				UnityEngine.Debug.LogWarning("curr name " + gameObject.name + "   currid == " + currId);
                mfloor.spriteName = "chasm_floor_2";
            } else {
                mfloor.spriteName = info.state == 0 ? "chasm_floor_3" : "chasm_floor_1";
            }
        }

        item.MakePixelPerfect();

        if (info.type == 3 && info.state < 1) {
            abc[0] = 1;
        }
        if (info.type == 1 && info.state < 1) {
            abc[1] = 1;
        }
        if (info.type == 3 && info.state == 1) {
            abc[2] = 1;
        }

        return abc;
    }

    public void ShowOutDoor() {
        frog.gameObject.SetActive(false);
        mfloor.gameObject.SetActive(true);
        mfloor.spriteName = "chasm_type_0";
        item.gameObject.SetActive(false);
        tip.gameObject.SetActive(false);
        isOutSite = true;
        item.MakePixelPerfect();
    }

    public void MapRespond(CrossType crossType, AbyssExploreView abView = null) {
        // The exit tile keeps its look and becomes clickable only when it is a neighbour.
        if (isOutSite) {
            canClick = crossType == CrossType.BeNeighbour;
            return;
        }
        switch (crossType) {
            case CrossType.BeNeighbour:
                // Each fade replaces frog with the tween that Begin returns, which sits on the
                // same object, so later calls keep fading the same overlay.
                frog = TweenAlpha.Begin(frog.gameObject, frogFadeTime, 0);
                // A neighbour shows its icon only when it is in state 1 and is not an event node
                // (type 0).
                item.gameObject.SetActive(mInfol.state == 1 && mInfol.type != 0);
                mfloor.gameObject.SetActive(true);
                mfloor.spriteName = mInfol.state == 0 ? "chasm_floor_3" : "chasm_floor_1";
                canClick = true;
                break;
            case CrossType.MoveToPoint:
                frog = TweenAlpha.Begin(frog.gameObject, frogFadeTime, 0);
                mfloor.gameObject.SetActive(true);
                mfloor.spriteName = "chasm_floor_2";
                canClick = false;
                break;
            case CrossType.NotNeighbour:
                frog.gameObject.SetActive(mInfol.state == 0);
                if (mInfol.state == 0) {
                    frog = TweenAlpha.Begin(frog.gameObject, frogFadeTime, 0.9f);
                } else {
                    frog = TweenAlpha.Begin(frog.gameObject, frogFadeTime, 0);
                }
                mfloor.gameObject.SetActive(true);
                mfloor.spriteName = mInfol.state == 0 ? "chasm_floor_3" : "chasm_floor_1";
                canClick = false;
                break;
            case CrossType.NotStandBy:
                mfloor.gameObject.SetActive(true);
                mfloor.spriteName = "chasm_floor_1";
                item.gameObject.SetActive(false);
                // Standing on a node raises it from 0 to 1, so the next NotNeighbour pass no
                // longer fogs it.
                if (mInfol.state == 0) {
                    mInfol.state = 1;
                }
                break;
            case CrossType.OpenMap:
                mfloor.gameObject.SetActive(true);
                mfloor.spriteName = "chasm_floor_1";
                // abView must be non-null in this case. OpenMapContent is handed to the view as a
                // callback that reveals the content.
                abView.OpenMapEffect(item.spriteName, item.transform.position, OpenMapContent);
                break;
            case CrossType.OpenBox:
                item.gameObject.SetActive(false);
                // Stopping coroutines ends the box countdown, so it stops writing to the hidden
                // label.
                StopAllCoroutines();
                if (mInfol.state == 1) {
                    mInfol.state = 2;
                }
                break;
        }
        item.MakePixelPerfect();
    }

    private void OpenMapContent() {
        item.gameObject.SetActive(true);
        if (mInfol.state == 0) {
            mInfol.state = 1;
        }
        if (mInfol.type == 3) {
            tip.gameObject.SetActive(true);
            StartCoroutine(BoxTimeCount());
        }
    }

    public void ShowFrog() {
        frog.gameObject.SetActive(mInfol.state == 0);
        if (mInfol.state == 0) {
            frog = TweenAlpha.Begin(frog.gameObject, frogFadeTime, 0.9f);
        } else {
			frog = TweenAlpha.Begin(frog.gameObject, frogFadeTime, 0);
        }
    }

    public Vector3 GetCurrPos() {
        // Hides the icon before returning its world position.
        item.gameObject.SetActive(false);
        return  item.transform.position;
    }

    public Vector3 GetTargetPos(Transform trans) {
        // Converts the icon's world position into the local space of trans's parent.
        return trans.parent.InverseTransformPoint(item.transform.position);
    }

    public void ClickMapItem(GameObject obj) {
        // The click sound plays for the exit tile, or for a revealed node of type 1, 2 or 3
        // clicked with a non-null obj. It also needs the clip to be loaded and sound to be on.
        if (isOutSite || ((null != obj) && ((mInfol.type == 1) || (mInfol.type == 2) || mInfol.type == 3) && (mInfol.state == 1))) {
            string soundName = "Anniu";
            if (GameManager.Audios.ContainsKey(soundName)) {
                AudioClip clip = GameManager.Audios[soundName];
                if (GameManager.instrance.isOpenSound) {
                    NGUITools.PlaySound(clip, 1f, 1f);
                }
            }
        }
        if (isOutSite && canClick) {
            NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_AbyssSecondView), AbyssShowType.outSideView);
            return;
        }
        // A node that is not clickable still opens the boss view for a revealed type 1 or 2 (with
        // the last flag false), and a revealed box goes on to the box logic below. Every other
        // case shows fly text 1732.
        if (!canClick && !(mInfol.type == 3 && mInfol.state == 1)) {
            if ((mInfol.type == 1 || mInfol.type == 2) && mInfol.state == 1) { 
                NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_AbyssSecondView), AbyssShowType.bossView, mInfol.configid, mInfol.source2, mInfol.id, mInfol.source1, false, mInfol.type);
            }  else {
				UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(1732));
            }
            return;
        }

        // Opening a node needs at least everyStepCost action points; otherwise the buy popup is
        // raised. The request passes 1 for a state 0 node and 2 for any other state.
        if (mInfol.type == 0) {
            //事件节点
            if (GameManager.uInfo.action < AbyssExploreView.everyStepCost) {
                NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_AbyssSecondView), AbyssShowType.buyActionView);
            } else {
                if (mInfol.state == 0) {
                    TcpSend.ReqExploreNodeOpen(mInfol.id, 1);
                } else {
                    TcpSend.ReqExploreNodeOpen(mInfol.id, 2);
                }
            }

        } else {
            if (mInfol.state == 0) {
                if (GameManager.uInfo.action < AbyssExploreView.everyStepCost) {
                    NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_AbyssSecondView), AbyssShowType.buyActionView);
                } else {
                    TcpSend.ReqExploreNodeOpen(mInfol.id, 1);
                }
            } else {
                if (mInfol.type == 1 || mInfol.type == 2) {
                    if (mInfol.state == 1) {
                        NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_AbyssSecondView), AbyssShowType.bossView, mInfol.configid, mInfol.source2, mInfol.id, mInfol.source1, true,mInfol.type);
                    } else {
                        if (GameManager.uInfo.action < AbyssExploreView.everyStepCost) {
                            NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_AbyssSecondView), AbyssShowType.buyActionView);
                        } else {
                            TcpSend.ReqExploreNodeOpen(mInfol.id, 2);
                        }
                    }
                } else if (mInfol.type == 3) {
                    if (mInfol.state == 1) {
                        // Once the countdown has run out, the box is requested directly with 0.
                        // Before that, the node's open_cost must be covered, and the popup gets
                        // the seconds still left: a source1 of 60 with 20 s elapsed gives 40.
                        if (isOpen) {
                            TcpSend.ReqExploreBoxOpen(mInfol.id, 0);
                        } else {
                            int needAction = XMLManager.GetExploreBos(mInfol.configid).open_cost;
                            if (GameManager.uInfo.action < needAction) {
                                NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_AbyssSecondView), AbyssShowType.buyActionView);
                            } else {
                                NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_AbyssSecondView), AbyssShowType.getBoxView, mInfol.configid, mInfol.source1 - (Time.realtimeSinceStartup - startTime), mInfol.id);
                            }
                        }
                    } else if (mInfol.state == 2) {
                        if (GameManager.uInfo.action < AbyssExploreView.everyStepCost) {
                            NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_AbyssSecondView), AbyssShowType.buyActionView);
                        } else {
                            TcpSend.ReqExploreNodeOpen(mInfol.id, 2);
                        }
                    } else {
                        TcpSend.ReqExploreNodeOpen(mInfol.id, 2);
                    }
                }
            }
        }
    }

    IEnumerator BoxTimeCount() {
        isOpen = false;
        startTime = Time.realtimeSinceStartup;
        // source1 is the countdown length in seconds, and the label shows whole seconds left: 60
        // with 12.5 s elapsed gives 60 - 12 = 48.
        while (mInfol.source1 > Time.realtimeSinceStartup - startTime) {
            //运行当前的秒  
            tip.text = MyTool.TimeFormat((int)mInfol.source1 - (int)(Time.realtimeSinceStartup - startTime), 3).ToString();
            yield return new WaitForSeconds(1f);
        }
        isOpen = true;
        tip.text = "00:00:00";
    }
}
