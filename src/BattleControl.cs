/*
 * Runs the end of a battle and some in-battle UI effects. Awake publishes this component through
 * the static instrance field, loads the battle panel for the local side, and resumes a ladder
 * fight after a reconnect. Each end method for a mode (DoOver, PVPOver, CopterOver, and the team,
 * relic, boss and ladder variants) first checks m_uiSettlement. Most of them then run
 * InitBattleOver to freeze units and recycle shared objects, load a result panel from the pool,
 * and pass it the outcome. CastSkill, OverSkill and RemoveBlack move a hero's layer objects
 * between the Default and Hero layers to highlight a skill.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BattleControl : MonoBehaviour {

	public static BattleControl instrance;
	public BattleView battleView;
	public LadderBattleView ladderBaattleView;

	public GameObject m_uiSettlement;
	GameObject PVPSettlement;
	bool m_isOverPending = false;
    public UICamera m_cameraUI;
	void Awake(){
		instrance = this;
        // A child named Camera2D with a UICamera must exist, or GetComponent is called on null and
        // Awake throws before the panels load.
        m_cameraUI = transform.FindChild("Camera2D").GetComponent<UICamera>();
        // When AIRun is true, the left-hand panel is used whatever the side is. Otherwise a myself
        // of 0 gets UI_BattlePanel and any other value gets UI_BattlePanel_R.
        if (GameManager.instrance.AIRun())
        {
            PoolManager.instrance.GetResource("UI_BattlePanel", transform, LayerMask.NameToLayer("UI"));
        }
        else
        {
            if (GameManager.myself == 0)
            {
                PoolManager.instrance.GetResource("UI_BattlePanel", transform, LayerMask.NameToLayer("UI"));
            }
            else
            {
                PoolManager.instrance.GetResource("UI_BattlePanel_R", transform, LayerMask.NameToLayer("UI"));
            }
        }
        if (XMLReady.instance.isOpenVirtual)
            PoolManager.instrance.GetResource("VirtualPanel", transform, LayerMask.NameToLayer("UI"));

        if (GameManager.instrance.m_isPvpConnectAgain)
        {
            // The flag is cleared before the request goes out, so each reconnect sends only one
            // RequestRelineLadderFight.
            GameManager.instrance.m_isPvpConnectAgain = false;
            TcpSend.RequestRelineLadderFight();
        }

        if (GameManager.instrance.instanceId == 999999)
        {
            // A disabled NGUI UICamera stops handing input events to the UI seen through it. This
            // happens only when instanceId equals 999999.
            instrance.m_cameraUI.enabled = false;
        }
	}

    public void SetBattle2DCamEffect(bool flag)
    {
    }



	/// <summary>
	/// Shared cleanup before a result panel opens. It stops morale and auto play, idles heroes and
	/// their navmesh obstacles, idles only enemies whose life is above 0, clears every game
	/// delegate, recycles the static battle objects and turns off control.
	/// </summary>
	public void InitBattleOver(){

		MyBattleTool.RemoveGameDelegate(CameraControl.instrance.OnControlCam);

        battleView.StopAddMorale();

		battleView.DoAutoSprite(false);

		BattleManager.instrance.WaitToAutoTime = 0;


        // Heroes are idled whatever their life is, while enemies are also filtered on life > 0.
        // Entries without a Controller are skipped.
        for (int i = 0; i < BattleManager.instrance.heros.Count; i++)
        {
            Controller ctrl = BattleManager.instrance.heros[i].GetComponent<Controller>();
            if (null != ctrl)
            {
                ctrl.DoAction(RState.idle);
                ctrl.SetNavMeshObstacle(true, Vector3.zero);
            }
        }

        for (int i = 0; i < BattleManager.instrance.enemys.Count; i++)
        {
            Controller ctrl = BattleManager.instrance.enemys[i].GetComponent<Controller>();
            if (null != ctrl && ctrl.status.statusCal.life > 0)
            {
                ctrl.DoAction(RState.idle);
                ctrl.SetNavMeshObstacle(true, Vector3.zero);
            }
        }
        MyBattleTool.ClearAllGameDelegate();

        

		if(null!=BattleManager.outSide_Choose_Obj){//特写
			// Each static object is set to null after it is recycled, so a second cleanup call
			// skips it and does not recycle it twice.
			PoolManager.instrance.RecycleResource(BattleManager.outSide_Choose_Obj,false);
			BattleManager.outSide_Choose_Obj = null;			
		}
		if(null!=BattleManager.soliderFool_Obj){//士兵-miss
			PoolManager.instrance.RecycleResource(BattleManager.soliderFool_Obj,false);
			BattleManager.soliderFool_Obj = null;					
		}
        if (null != BattleManager.solider_Obj)
        {//士兵-user
            PoolManager.instrance.RecycleResource(BattleManager.solider_Obj, false);
            BattleManager.solider_Obj = null;
        }

        if (BattleManager.m_armyAreaObj != null)
        {
            BattleManager.m_armyAreaObj.GetComponent<SpawnerAreaControl>().SetRecyclemArmyArea();
        }
		BattleManager.instrance.canController = false;  //战斗结束时禁止控制
	}


	public void DoOver (){

        if (BattleManager.instrance == null)
        {
            return;
        }

		// m_uiSettlement being set, or a win animation still pending, marks that a result panel is
		// already open or opening, so repeated end calls do nothing; every mode below keeps this rule.
		if(null == m_uiSettlement && !m_isOverPending){			
			// The flag is raised before the win animation starts, so calls made while PlayWinAnim
			// runs are ignored until the action below has created the panel.
			m_isOverPending = true;
			InitBattleOver();
			Debug.Log("打开结束面板");

            // Runs when PlayWinAnim calls it. It picks one panel in this order: an instanceId
            // whose remainder by 100 is 11 (for example 1011 % 100 = 11) gets
            // UI_CopterResultPanel, then a nonzero abyssMonsterId gets the abyss view, and
            // anything else gets the general settlement panel.
            System.Action action = delegate {
                if (GameManager.instrance.instanceId % 100 == 11) {
					m_uiSettlement = PoolManager.instrance.GetResource("UI_CopterResultPanel", instrance.transform,LayerMask.NameToLayer("UI"));
                }else if (GameManager.instrance.abyssMonsterId != 0) {
					m_uiSettlement = PoolManager.instrance.GetResource("UI_AbyssSettlementView", GuideManager.instance.transform,LayerMask.NameToLayer("BlurTip"));
                }else {
					if(GuideManager.instance.m_OpenGuide)
					{
						if(GuideManager.instance.pathIndex==10||GuideManager.instance.pathIndex==21)
							GuideManager.instance.SetMaskSwitch(true);
					}
					m_uiSettlement = PoolManager.instrance.GetResource("UI_BattleSettlementPanel", GuideManager.instance.transform,LayerMask.NameToLayer("BlurTip"));
                }				
                // The pending flag is cleared only after m_uiSettlement is set, so the guard in
                // DoOver stays closed the whole time.
                m_isOverPending = false;
                m_uiSettlement.GetComponent<View>().InitPage();
            };

		    StartCoroutine (BattleManager.instrance.PlayWinAnim(action));
		}
	}

    public void DoUnionBossOver(int resoult)
    {
        if (null == this.m_uiSettlement) {
            // Results 2 and 3 set Win and every other value sets Lose; for example, 1 gives Lose.
            if (resoult == 2 || resoult == 3) {
                BattleManager.instrance.state = BattleState.Win;
            }else {
                BattleManager.instrance.state = BattleState.Lose;
            }            
            m_uiSettlement = PoolManager.instrance.GetResource("UI_BattleBosSettlementPanel", GuideManager.instance.transform,LayerMask.NameToLayer("BlurTip"));
            m_uiSettlement.GetComponent<UnionBossBattleEnd>().SetBattleEndUI(resoult);
            battleView.StopAddMorale();
        }
    }

    public void AbyssBossOver(int resoult,int rewardNum)
    {
        if (null == this.m_uiSettlement) {
            // Here only a result of 1 counts as Win.
            if (resoult == 1) {
                BattleManager.instrance.state = BattleState.Win;
            }else {
                BattleManager.instrance.state = BattleState.Lose;
            }            
            m_uiSettlement = PoolManager.instrance.GetResource("UI_AbyssSettlementView", GuideManager.instance.transform,LayerMask.NameToLayer("BlurTip"));
            m_uiSettlement.GetComponent<AbyssSettlementView>().SetBattleEndUI(resoult,rewardNum);
            battleView.StopAddMorale();
        }
    }
    public void DoRelicWarOver(selvavel.proto.message.ResRelicwarBattleEndMsg battleEndMsg)
    {
        if (null == this.m_uiSettlement)
        {
            InitBattleOver();
            // Only types 0 and 1 open a panel. For any other type, m_uiSettlement stays null, so a
            // later end call can still open one.
            if (battleEndMsg.type == 0)   //闯关
            {
                m_uiSettlement = PoolManager.instrance.GetResource("UI_RelicWarBatteleEnd", GuideManager.instance.transform, LayerMask.NameToLayer("BlurTip"));
                m_uiSettlement.GetComponent<BattleRelicWarSettlement>().ShowBattleEndInfo(battleEndMsg);
            }else if (battleEndMsg.type == 1)  //PVP
            {
                m_uiSettlement = PoolManager.instrance.GetResource("UI_RelicWarPVPResultPanel", GuideManager.instance.transform, LayerMask.NameToLayer("BlurTip"));
                m_uiSettlement.GetComponent<BattleRelicPVPWarSettlement>().RelicWarPVPResultShow(battleEndMsg);
            }
            battleView.StopAddMorale();
        }
    }


	public void DoTeamWarOver(selvavel.proto.message.ResTeamSettleMsg battleEndMsg)
	{
		if (null == this.m_uiSettlement)
		{
			InitBattleOver();

			// TeamRoomState changes to 2 only on a win in round 3. Result 5 sets 3, result 6 sets
			// 4, and other results leave it unchanged, while the panel opens for every result.
			if(battleEndMsg.result == 2 || battleEndMsg.result == 3) 
			{
				if(GameManager.teamMapInfo.round == 3)
				{
					GameManager.TeamRoomState = 2;
				}
			}else if(battleEndMsg.result == 5)
			{
				GameManager.TeamRoomState = 3;
			}else if(battleEndMsg.result == 6)
			{
				GameManager.TeamRoomState = 4;
			}
			m_uiSettlement = PoolManager.instrance.GetResource("UI_TeamBatteleEnd", GuideManager.instance.transform, LayerMask.NameToLayer("BlurTip"));
			m_uiSettlement.GetComponent<TeamBattleResultView>().ShowBattleEndInfo(battleEndMsg);
			
			battleView.StopAddMorale();
		}
	}

	public void PVPOver(){
		if(null==this.m_uiSettlement){			
			// Started by name, so StopCoroutine with the same string can cancel it.
			StartCoroutine("SetPlayBattlePVPOver");
		}
	}

    public void NewLadderBattleOver(selvavel.proto.message.resSettleBattleMsg settleBattleMsg)
    {
        if (null == this.m_uiSettlement)
        {
            InitBattleOver();
            Debug.Log("打开天梯结束面板");
            m_uiSettlement = PoolManager.instrance.GetResource("UI_BattleNewLadderResult", transform, LayerMask.NameToLayer("UI"));
            m_uiSettlement.GetComponent<BattleNewLadderResult>().SetRsult(settleBattleMsg.score,settleBattleMsg.rank);
        }
    }
	IEnumerator SetPlayBattlePVPOver(){
		// WaitForSeconds uses scaled time, so a slowed Time.timeScale makes this delay longer.
		yield return new WaitForSeconds(1.3f);

		InitBattleOver();

		//胜利就设置一下数据
        if (BattleManager.instrance.state == BattleState.Win)
        {
            // On a win, the arena entry at ArenaView.selectHeroIndex is marked with result 1
            // before the PVP panel reads the data in InitPage.
            GameManager.instrance.ArenaEnemy[ArenaView.selectHeroIndex].result = 1;
        }		
		Debug.Log("打开PVP结束面板");
		m_uiSettlement = PoolManager.instrance.GetResource("UI_PVPResultPanel", transform,LayerMask.NameToLayer("UI"));
		m_uiSettlement.GetComponent<View>().InitPage();

		yield return null;
	}

	public void CopterOver(){
		if(null==this.m_uiSettlement){

			// The battle manager cleans itself up before the delayed panel coroutine starts.
			BattleManager.instrance.CleanUpSelf();
			
			StartCoroutine("SetPlayBattleOver");
		}
	}
	
	IEnumerator SetPlayBattleOver(){
		InitBattleOver();
        
		// The end camera animation plays during the 1.3 s wait, and the panel opens after it.
		CameraControl.instrance.PlayEndAnim();
		yield return new WaitForSeconds(1.3f);
		Debug.Log("打开闯关结束面板");
		m_uiSettlement = PoolManager.instrance.GetResource("UI_CopterResultPanel", GuideManager.instance.transform,LayerMask.NameToLayer("BlurTip"));
		m_uiSettlement.GetComponent<View>().InitPage();
	}

    public void LootMineOver()
    {
        // Only freezes the battle; no panel is created and m_uiSettlement is left as it is.
        InitBattleOver();
    }

	public void SentArmy(int armyId,List<HelperInfo> uid,int lor,int siteId,int playerId,List<Vector3> posList){
		armyCreate _armyCreate = new armyCreate();
		_armyCreate.id = armyId;
		_armyCreate.uidList = uid;
		_armyCreate.lor = lor;
		_armyCreate.siteId = siteId;
		_armyCreate.playerId = playerId;
		_armyCreate.posList = posList;
		
		// The coroutine keeps its own reference to the armyCreate, so setting the local variable
		// to null below does not affect the army being built.
		StartCoroutine(BattleManager.instrance.CreateArmy(_armyCreate));
		_armyCreate = null;
		
	}
    //提示“战斗派出“
    public void CreateFlyTextInBattle(string name)
    {
        // The tip is kept in the shared GameManager.m_flyTextObj field, and RecycleBattleTip hides
        // it after 1.2 s.
        GameManager.m_flyTextObj = PoolManager.instrance.GetResource("UI_BagFlyText", GuideManager.instance.transform, LayerMask.NameToLayer("BlurTip"));
        GameManager.m_flyTextObj.transform.FindChild("Text").GetComponent<UILabel>().text = name;
        Invoke("RecycleBattleTip", 1.2f);
    }

    void RecycleBattleTip()
    {
        // The field is passed by ref so that HideTip can update the shared field itself.
        GameManager.instrance.HideTip(ref GameManager.m_flyTextObj);
    }

    /// <summary>
    /// 保存剧情节点信息（第一次播放结束，战斗前）
    /// </summary>
    public void SaveDialogInfo()
    {
        // The guide flag is recorded on the server and set to 1 locally in the same call, without
        // waiting for a reply.
        TcpSend.RequestRecordInstanceGuide(GameManager.instrance.instanceId);
        GameManager.instanceDic[GameManager.instrance.instanceId].guideFlag = 1;
    }

    public void CastSkill(Controller obj)
    {
        // Only acts when the mask is open and the object is a Player-tagged unit still on the
        // Default layer. This guard keeps an already highlighted unit from being counted twice.
        if (!GameManager.instrance.isOpenMask)
        {
            return;
        }
        if (obj.gameObject.layer != LayerMask.NameToLayer("Default"))
        {
            return;
        }
        if(!obj.CompareTag("Player")){
            return;
        }

        GameManager.instrance.SetLayer(obj.GetComponent<Controller>().m_LayerObjects, LayerMask.NameToLayer("Hero"));      
        skillCount++;
        obj.isBlcak = true;
        // Invoke runs on scaled time, so at a timeScale of 0.3 the 0.1 s delay lasts about 0.33
        // real seconds before ReturnTimescale sets it back to 1.
        Time.timeScale = 0.3f;
        Invoke("ReturnTimescale", 0.1f);
    }

    public void OverSkill(Controller obj){ 
        if(!GameManager.instrance.isOpenMask){
            return;
        }
        // Only objects that CastSkill moved to the Hero layer are reverted, and the attack-target
        // delegate is called afterwards, if it is set.
        if(obj.gameObject.layer != LayerMask.NameToLayer("Hero")){
            return;
        }
        skillCount--;
        GameManager.instrance.SetLayer(obj.GetComponent<Controller>().m_LayerObjects, LayerMask.NameToLayer("Default"));

        if (obj.GetComponent<Controller>().m_AttackTargetDeleg != null)
        {
            obj.GetComponent<Controller>().m_AttackTargetDeleg();
        }
    }

	int skillCount = 0;
    public void ReturnTimescale()
    {
		Time.timeScale = 1f;
    }

    public void RemoveBlack(Controller obj)
    {
        // Does the same revert as OverSkill but without its mask and layer checks.
        skillCount--;
        GameManager.instrance.SetLayer(obj.GetComponent<Controller>().m_LayerObjects, LayerMask.NameToLayer("Default"));
        if (obj.GetComponent<Controller>().m_AttackTargetDeleg != null)
        {
            obj.GetComponent<Controller>().m_AttackTargetDeleg();
        }
    }
    void OnDestroy()
    {
        // A tip that is still showing when this component is destroyed is hidden as well.
        RecycleBattleTip();
    }
}
