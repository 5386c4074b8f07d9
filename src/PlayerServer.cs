/*
 * Applies server replies about the player's resources, bag items, equipment, skills, halos and
 * soul marks to the client's shared state, then refreshes whichever screen is open. The
 * constructor binds each command id to one handler through AddCommandHandler. Each handler reads
 * its message from the MemoryStream with the protobuf-net RuntimeTypeModel, writes the values into
 * static GameManager collections and UIManager fields, picks refresh calls and NotifyManager
 * events from UIManager.instance.uiState, and most then call WaitServier(false). Bag items are
 * kept in two views, bagItemDic by uId and m_bagItemTypeDic by page type. Equipment is kept in
 * three: equipList by uId, m_equipTypeEquipDic by template type and EnEquipList by position. The
 * handlers keep each set of views in step.
 */
using UnityEngine; 
using System;
using System.Collections.Generic;
using ProtoBuf.Meta;
using System.Security;
using System.IO;
using selvavel.proto.message;

/// <summary>
/// Gets its command dispatch from TcpServer and adds handlers that all share the signature
/// (RuntimeTypeModel, MemoryStream).
/// </summary>
public class PlayerServer : TcpServer
{
	/// <summary>
	/// Registers every handler in this class against its command id. Some ids are literal numbers
	/// and others come from TcpConstant or Cmd, so a handler can only be matched to its reply
	/// through this table.
	/// </summary>
	public PlayerServer()
	{				
		AddCommandHandler (TcpConstant.CMD_BACK_REFRESH_ITEM, OnReceiveUpdateBagItem);
		AddCommandHandler (9, OnReceiveUpdatePlayerMoney);
		AddCommandHandler (10, OnReceiveUpdatePlayerEnargy);
		AddCommandHandler (11, OnReceiveAddDiamond);
		AddCommandHandler (28, OnReceiveMagicStone);
		AddCommandHandler (12, OnReceiveAddExp);
		AddCommandHandler (TcpConstant.CMD_BACK_EQUIP_UPDATE, OnReceiveEquipListMsg);
		AddCommandHandler (TcpConstant.CMD_BACK_EQUIP_STONE, OnReceiveEquipStone);
		AddCommandHandler (TcpConstant.CMD_BACK_EQUIP_STRONG, OnReceiveEquipStrong);
		AddCommandHandler (25, OnReceiveUpdatePlayerBattlePow);
		AddCommandHandler (TcpConstant.CMD_BACK_EQUIP_UNLOAD, OnReceiveUnloadEquip);
		AddCommandHandler (26, OnReceiveUpdateHeadIcon);
		AddCommandHandler (TcpConstant.CMD_BACK_OTC_SKILL, OnReceiveOtcSkillResult);
		AddCommandHandler (TcpConstant.CMD_BACK_SHOW_iTEM, OnReceiveShowRandomItem);
		AddCommandHandler (TcpConstant.CMD_BACK_GAME_STONE_INLAY, OnResStoneInlay);
		AddCommandHandler (TcpConstant.CMD_BACK_GAME_STONE_DOWN, OnResStoneDown);
		AddCommandHandler (TcpConstant.CMD_BACK_GAME_STONE_SYNTHESIS, OnResStoneSynthesis);
		AddCommandHandler (TcpConstant.CMD_BACK_GAME_STONE_SWAP, OnResStoneSwap);
		AddCommandHandler (TcpConstant.CMD_BACK_INBORN_SKILL_ACTIVITE, OnResInbornSkillActivite);
		AddCommandHandler (TcpConstant.CMD_BACK_INBORN_SKILL_FORGET, OnResInbornSkillForget);
		AddCommandHandler (TcpConstant.CMD_BACK_GAME_HERO_HALOS, OnResHeroHalos);
		AddCommandHandler (Cmd.C_ITEM_SYNTHITIC, OnResItemSynthitic);
		AddCommandHandler (Cmd.C_GODEQUIP_STAR, OnResGodEquipStar);
		AddCommandHandler (Cmd.C_GODEQUIP_STAGE, OnResGodEquipStage);
		AddCommandHandler (Cmd.C_GODEQUIP_RESOLVE, OnResGodEquipResolve);
		AddCommandHandler (36, OnResGodEssenceAdd);
		AddCommandHandler (Cmd.BACK_SHOW_EMBATTLE, OnResShowEmbattle);
		AddCommandHandler (Cmd.C_GAME_ONE_KEY_STONE_SYNTHESIS, OnResOneKeyStoneSynthesis);
		AddCommandHandler (Cmd.C_ITEM_SKILL_BOOK_RECAST, OnReceiveSkillBookRecast);
		AddCommandHandler (Cmd.C_GET_SOUL_POINT, OnReceiveSoulPoint);
		AddCommandHandler (Cmd.C_SOUL_POINT_ADD, OnReceiveSoulPointAdd);
		AddCommandHandler (Cmd.C_SOUL_MARK_RESULT, OnReceiveSoulMarkReult);
		AddCommandHandler(Cmd.C_SYN_PLAYER_QUALITY_MAX, OnReceiveSynQualityMax);
		AddCommandHandler(Cmd.C_EVALUATION_AWARD, OnReceiveEvaluation);
	}
	
	/// <summary>
	/// 返回背包物品信息 
	/// </summary>
	/// <param name="ser">Ser.</param>
	/// <param name="m">M.</param>
	private void OnReceiveUpdateBagItem(RuntimeTypeModel ser, MemoryStream m)
	{
		// Deserialize fills the instance passed to it from the stream, so the fresh message object
		// ends up holding the decoded reply.
		ResUdpateBagItemMsg ResMsg = new ResUdpateBagItemMsg();
		ser.Deserialize( m, ResMsg, ResMsg.GetType() );
		// The one-key stone flag is copied before any item is processed, so it is set even when
		// the item list is empty.
		GameManager.uInfo.isCanOneKeyCompStone = ResMsg.canOneKey;

		// The page-grouped view is built lazily, the first time it is found empty. It gets keys 1
		// to MAX_ITEM_NUM, so with a limit of 5 the keys are 1 through 5. Existing bag items are
		// then placed by their template's page_type.
		if(UIManager.instance.m_bagItemTypeDic.Count == 0)
		{
			for(int bagIndex=0;bagIndex<GlobelManager.MAX_ITEM_NUM;bagIndex++)
			{
				List<BagItemInfo> infoList = new List<BagItemInfo>();
				UIManager.instance.m_bagItemTypeDic.Add(bagIndex+1,infoList);
			}
			
			foreach(KeyValuePair<int,BagItemInfo> item in GameManager.bagItemDic)
			{
				T_base_item_Template tplt = XMLManager.GetBaseItemSDTplt(item.Value.id);
				// An item whose page_type has no key stays in bagItemDic but is left out of the
				// grouped view.
				if(UIManager.instance.m_bagItemTypeDic.ContainsKey(tplt.page_type))
				{
					UIManager.instance.m_bagItemTypeDic[tplt.page_type].Add(item.Value);
				}	
			}
			
			foreach(KeyValuePair<int,List<BagItemInfo>> item in UIManager.instance.m_bagItemTypeDic)
			{
				// Each page list is sorted once here. Later additions re-sort only the one list
				// they touch.
				item.Value.Sort();
			}
		}

		// The three flags collect facts across the whole item list. They are read after the loop,
		// or on later passes through it.
		int itemList = ResMsg.bagItemList.Count;
		bool isShowRedPoint = false;
		bool isGetKendoStone = false;
		bool isGetSkillBook = false;

		BagItemInfo tempInfo = new BagItemInfo ();
		for (int i = 0; i < itemList; i++) 
		{		
			// GetBagItemInfo returns a new object each time. The old entry is therefore still a
			// separate object that IndexOf and Remove below can find.
			tempInfo = GetBagItemInfo (ResMsg.bagItemList [i]);

			// Ids 1 to 4 inclusive set the flag. An id of 3 sets it and an id of 5 does not. The
			// flag only starts the check after the loop.
			if(isGetKendoStone == false && tempInfo.id > 0 && tempInfo.id < 5)
			{
				isGetKendoStone = true;
			}
			
			T_base_item_Template tplt = XMLManager.GetBaseItemSDTplt(tempInfo.id);
			// A positive count adds or updates the item. A count of zero or less removes it, so
			// num 0 for a known uId deletes it from both views.
			if(tempInfo.num>0)
			{
				if(GameManager.bagItemDic.ContainsKey(tempInfo.uId))
				{
					if(UIManager.instance.m_bagItemTypeDic.ContainsKey(tplt.page_type))
					{
						// The old object is located through the dictionary entry before that entry
						// is replaced at the next step. Moving the dictionary assignment above
						// this line would make the lookup search for the new object instead.
						int index = UIManager.instance.m_bagItemTypeDic[tplt.page_type].IndexOf(GameManager.bagItemDic[tempInfo.uId]);
						// The old object is swapped in place, so the page keeps its order without
						// another sort.
						UIManager.instance.m_bagItemTypeDic[tplt.page_type][index] = tempInfo;
						// A rise in count marks the red point: old 3 and new 5 sets it, old 5 and
						// new 3 does not.
						if(GameManager.bagItemDic[tempInfo.uId].num < tempInfo.num)
						{
							isShowRedPoint = true;
						}
					}
					GameManager.bagItemDic[tempInfo.uId] = tempInfo;
				}
				else
				{
					// An unseen uId is added to the dictionary, appended to its page and the page
					// is re-sorted. It sets the red point only when its page exists.
					GameManager.bagItemDic.Add(tempInfo.uId,tempInfo);
					if(UIManager.instance.m_bagItemTypeDic.ContainsKey(tplt.page_type))
					{
						UIManager.instance.m_bagItemTypeDic[tplt.page_type].Add(tempInfo);
						UIManager.instance.m_bagItemTypeDic[tplt.page_type].Sort();
						isShowRedPoint = true;
					}
				}

                // Only an item id of 283 with a positive count sets this flag.
                if (isGetSkillBook == false && tempInfo.id == 283)
                {
                    isGetSkillBook = true;
                }
				
				// isShowRedPoint is never reset inside the loop. Once any item sets it, each later
				// item with page_type 5 also reaches the check.
				if(isShowRedPoint)
				{
					if(tplt.page_type == 5)
					{
						// 红点
						if(null != UIManager.instance && UIManager.instance.uiState != UIState.UI_Bag)
						{
							GameManager.instrance.redPointState[BtnTipStyle.BtnEnerBg] = true;
							NotifyManager.RaiseEventHandle( Enum.GetName(typeof(FunctionAction), FunctionAction.Action_ButtonTip), BtnTipStyle.BtnEnerBg, GameManager.instrance.redPointState[BtnTipStyle.BtnEnerBg]);
						}
					}					
				}				
			}
			else
			{
				// Removal happens in this order: first from the page list, using the object still
				// held in the dictionary, then from the dictionary itself.
				if(GameManager.bagItemDic.ContainsKey(tempInfo.uId))
				{
					if(UIManager.instance.m_bagItemTypeDic.ContainsKey(tplt.page_type))
					{
						UIManager.instance.m_bagItemTypeDic[tplt.page_type].Remove(GameManager.bagItemDic[tempInfo.uId]);
					}
					
					GameManager.bagItemDic.Remove(tempInfo.uId);
				}
			}
		}

        // When the message gave a book with id 283 and one of these three panels is open, the
        // god-equip refresh event is raised with argument 3. The star and stage handlers use 1 and
        // 2.
        if (isGetSkillBook && null != UIManager.instance)
        {
            if (UIManager.instance.uiState == UIState.UI_EquipPanel || UIManager.instance.uiState == UIState.UI_SquadPanel || UIManager.instance.uiState == UIState.UI_RelicShopPanel)
            {
                NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_RefreshGodEuqip), 3);
            }
        }

		Debugger.Log ("背包数据更新", "#00f0ff");
		// No panel is refreshed while any of these states is current.
		if(null != UIManager.instance && UIManager.instance.uiState != UIState.UI_CopterPanel &&
		   UIManager.instance.uiState != UIState.UI_HeroDetailPanel && UIManager.instance.uiState != UIState.UI_ShopPanel &&
		   UIManager.instance.uiState != UIState.UI_ShopDiamondPanel && UIManager.instance.uiState != UIState.UI_ShopLotteryPanel &&
		   UIManager.instance.uiState != UIState.UI_ShopReputationPanel && UIManager.instance.uiState != UIState.UI_ArmyDetailPanel
		   && UIManager.instance.uiState != UIState.UI_TaskPanel && UIManager.instance.uiState != UIState.UI_RechargePanel
		   && UIManager.instance.uiState != UIState.UI_ActivePanel && UIManager.instance.uiState != UIState.UI_GemHangupPanel)
		{
			// The bag and team info panels receive the message itself through RefreshPage. Other
			// panels not in the second exclusion list are fully re-initialised with InitPage.
			if(UIManager.instance.uiState == UIState.UI_Bag || UIManager.instance.uiState == UIState.UI_TeamInfoPanel)
			{
				UIManager.instance.m_lastPanel.GetComponent<View>().RefreshPage(ResMsg);
			}
			else if(UIManager.instance.uiState != UIState.UI_ElitePlane && UIManager.instance.uiState != UIState.UI_MineShopPanel &&
			        UIManager.instance.uiState != UIState.UI_CampShopPanel && UIManager.instance.uiState != UIState.UI_CasinoPanel && UIManager.instance.uiState != UIState.UI_SurprisePanel)
			{
				UIManager.instance.m_lastPanel.GetComponent<View>().InitPage();
			}
		}

		tempInfo = null;
		// The wait state is cleared after the data and UI updates above, whichever branch ran.
		GameManager.instrance.WaitServier(false);
		if(UIManager.instance.uiState == UIState.UI_Citypanel)
		{
            NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_ButtonTip), BtnTipStyle.BtnHeroBg, true);
		}
		else if(UIManager.instance.uiState == UIState.UI_GemHangupPanel)
		{
			// Only the first entry of bagItemList is checked. A use_type of 10 or 13 clears the
			// hang-up request type and asks for the hang-up view again.
			if(XMLManager.GetBaseItemSDTplt(ResMsg.bagItemList[0].id).use_type == 10 || XMLManager.GetBaseItemSDTplt(ResMsg.bagItemList[0].id).use_type == 13)
			{
                UIManager.instance.m_gemHangUpReqType = ActivityRequestType.None;
				TcpSend.ReqGameHangUpShow(true);
			}
		}
        //-------------------------------------强化石引导--------------------------
        if (isGetKendoStone && GuideManager.instance.starStrength == 0 && GuideManager.instance.m_OpenGuide == false)
        {
            int count = 0;
            // Counts how many of the ids 1 to 4 exist anywhere in the bag. The inner break counts
            // each id at most once. A bag holding ids 1, 2, 2 and 4 gives a count of 3, and the
            // guide does not start.
            for (int i = 1; i <= 4; i++)
            {
                foreach (var iteminfo in GameManager.bagItemDic)
                {
                    if (iteminfo.Value.id == i)
                    {
                        count++;
                        break;
                    }
                }
            }

            if (count >= 4)
            {
                bool canStart = true;
                // Any hero with a star value other than 0 blocks the guide. An empty heroDic
                // leaves canStart true.
                foreach (var hero in GameManager.heroDic)
                {
                    if (hero.Value.star != 0)
                    {
                        canStart = false;
                        break;
                    }
                }
                
                if (canStart)
                {
                    GuideManager.instance.CheckStarStrength();
                }
            }
        }

		// OpenSpecialGuideAction is called after every bag update while no guide is open, whatever
		// items arrived.
		if (GuideManager.instance.m_OpenGuide == false)
		{
			GuideManager.instance.OpenSpecialGuideAction();
		}

        ResMsg = null;
        m = null;
	}

	private void OnReceiveSkillBookRecast(RuntimeTypeModel ser, MemoryStream m)
	{
		Debugger.Log ("技能书重铸", "#00f0ff");

		ResSkillBookRecastMsg msg = new ResSkillBookRecastMsg();
		ser.Deserialize(m, msg, msg.GetType());

		// The skill book points are stored whatever the result.
		GameManager.uInfo.skillBookPoint = msg.skillBookPoint;
		// Result 1 shows the recast book as one item through the reward popup, but only when
		// hallView exists. Any other result shows content text 1731 instead.
		if (msg.result == 1)
		{
			List<ArenRewardItem> itemlist = new List<ArenRewardItem>();
			ArenRewardItem arenaBonusInfo = new ArenRewardItem();
			arenaBonusInfo.id = msg.skillBookId;
			arenaBonusInfo.itemNum = 1;
			arenaBonusInfo.type = RewardType.Item;
			itemlist.Add(arenaBonusInfo);
			if(UIManager.instance.hallView != null)
			{
				GameManager.instrance.GetShowRewardUI(UIManager.instance.hallView.transform, itemlist);
			}

		}
		else
		{
			UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(1731));
		}

		// The bag panel's recast panel is reset after either outcome.
		if (UIManager.instance.uiState == UIState.UI_Bag)
		{
			UIManager.instance.m_lastPanel.GetComponent<BagView>().ResetRecoinPanel();
		}

		GameManager.instrance.WaitServier(false);
		
		msg = null;
		m = null;
	}

    /// <summary>
    /// 返回随机物品弹框
    /// </summary>
    /// <param name="ser"></param>
    /// <param name="m"></param>
	private void OnReceiveShowRandomItem(RuntimeTypeModel ser, MemoryStream m)
	{
		Debugger.Log ("返回随机物品弹框", "#00f0ff");
		ResRandomItemGiftMsg msg = new ResRandomItemGiftMsg();
		ser.Deserialize (m, msg, msg.GetType ());
		List<ArenRewardItem> getItemList = new List<ArenRewardItem> ();
		getItemList.Clear ();
		int num = msg.addItems.Count;
		for(int i=0;i<num;i++)
		{
			// Entries are sorted by their numeric type. Types 1 to 6, 13 and 15 are collected and
			// shown together in one popup after the loop. Types 8, 7 and 10 act at once, and any
			// other type is ignored. For example, types [2, 8, 7] show the type 8 popup, then the
			// fly text for type 7, then one popup holding the type 2 item.
			if(msg.addItems[i].type == 1 || msg.addItems [i].type == 2 || msg.addItems [i].type == 3 || msg.addItems [i].type == 4 ||
			   msg.addItems [i].type == 5 || msg.addItems [i].type == 6 || msg.addItems [i].type == 13 || msg.addItems [i].type == 15)
			{
				ArenRewardItem iteminfo = new ArenRewardItem ();
				iteminfo.id = msg.addItems [i].itemId;
				// The numeric type is cast straight to RewardType, so the numbering of these types
				// has to line up with that enum.
				iteminfo.type = (RewardType)msg.addItems [i].type;
				iteminfo.itemNum = msg.addItems [i].num;
				getItemList.Add (iteminfo);
				iteminfo = null;
			}
			else if(msg.addItems [i].type == 8)
			{
				List<ArenRewardItem> Itemlist = new List<ArenRewardItem>();

				ArenRewardItem arenaBonusInfo = new ArenRewardItem();
				// Type 8 gets its own popup right away, with a fixed id of 100000 and the Energy
				// reward type. It is never merged into the combined list.
				arenaBonusInfo.id = 100000;
				arenaBonusInfo.itemNum = msg.addItems[i].num;
				arenaBonusInfo.type = RewardType.Energy;
				Itemlist.Add(arenaBonusInfo);
				GameManager.instrance.GetShowRewardUI(UIManager.instance.hallView.transform, Itemlist);
			}
			else if(msg.addItems[i].type == 7)
			{
				// Type 7 formats content text 1143 with the entry's num.
				UIManager.instance.CreateFlyText(string.Format(XMLManager.GetContentDSTplt(1143),msg.addItems[i].num));
			}
			else if(msg.addItems[i].type == 10)
			{
				UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(1198));
			}
		}

		// The combined popup needs HallView.instance to exist and at least one collected entry.
		// The popup itself is attached under UIManager.instance.hallView.
		if (null != HallView.instance && getItemList.Count != 0) {
			GameManager.instrance.GetShowRewardUI (UIManager.instance.hallView.transform, getItemList);
		}

		GameManager.instrance.WaitServier (false);
		
		msg = null;
		m = null;
	}
	/// <summary>
	/// 返回玩家金币
	/// </summary>
	/// <param name="ser">Ser.</param>
	/// <param name="m">M.</param>
	private void OnReceiveUpdatePlayerMoney(RuntimeTypeModel ser, MemoryStream m)
	{
		ResAddMoney backInfo = new ResAddMoney ();
		ser.Deserialize (m, backInfo, backInfo.GetType ());

		// curNum is the new total, not a change. The gold animation runs from the stored value to
		// the new one, so it has to happen before the next line overwrites the stored gold. Going
		// from 1000 to 1500 animates a gain of 500.
		if(GameManager.uInfo.gold != backInfo.curNum && null != UIManager.instance && null != UIManager.instance.hallView)
		{
			UIManager.instance.hallView.ShowGoldEffect(GameManager.uInfo.gold,backInfo.curNum);
		}

		GameManager.uInfo.gold = backInfo.curNum;

		if(UIManager.instance)
		{
			// The first two checks are independent ifs. The shop lottery check below starts a
			// separate if/else chain, so only one of its branches runs.
			if(UIManager.instance.uiState == UIState.UI_ArmyDetailPanel)
			{
				NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_GoldUpdate));
			}

			if(UIManager.instance.uiState == UIState.UI_HeroDetailPanel)
			{
				NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_HeroGoldUpdate));
                NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_HeroRefreshHalos));

				// In the hero detail state the request type is set to GetData before the hero
				// collection is requested again.
				UIManager.instance.m_reqHeroColType = HeroColReqType.GetData;
				TcpSend.ReqHeroCollection();
			}

			if(UIManager.instance.uiState == UIState.UI_ShopLotteryPanel)
			{
				NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_ShopLotteryGoldUpdate));
			}
			else if(UIManager.instance.uiState == UIState.UI_GangListPanel || UIManager.instance.uiState == UIState.UI_ShopReputationPanel)
			{
				UIManager.instance.m_lastPanel.GetComponent<View>().InitPage();
			}
			else if(UIManager.instance.uiState == UIState.UI_UnionPanel)
			{
				//判断是否是装备商店
				if(UIManager.instance.m_lastPanel.GetComponent<UnionPanel>().type == OpenGangSecondUIType.Shop)
					UIManager.instance.m_lastPanel.GetComponent<UnionPanel>().DoShop(null);
			}
			else if(UIManager.instance.uiState == UIState.UI_HeroCollectionPanel)
			{
				NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_HeroColUpdateGold));
			}
		}

		Debugger.Log("更新金币"+GameManager.uInfo.gold.ToString(),"#00f0ff");
		GameManager.instrance.WaitServier(false);
		
		backInfo = null;
		m = null;
	}
	
	/// <summary>
	/// 返回玩家体力
	/// </summary>
	/// <param name="ser">Ser.</param>
	/// <param name="m">M.</param>
	private void OnReceiveUpdatePlayerEnargy(RuntimeTypeModel ser, MemoryStream m)
	{
		ResSyncEnargy backInfo = new ResSyncEnargy ();
		ser.Deserialize (m, backInfo, backInfo.GetType ());

		// The old and new energy are kept in preEnergy and upEnergy before the stored value is
		// overwritten, so later code can compare them.
		GameManager.instrance.preEnergy = GameManager.uInfo.enargy;
		GameManager.instrance.upEnergy = backInfo.curNum;

		GameManager.uInfo.enargy = backInfo.curNum;

		// Sets the regen timer. With startTime 0 and energy below the cap for the current level,
		// the timer is set to MAX_PLAYER_ENARGY_TIME. With startTime 0 at or above the cap, it
		// gets 0. A nonzero startTime is copied as is. With a cap of 100, energy 80 and startTime
		// 0, the timer gets the maximum.
		if(backInfo.startTime == 0)
		{
			if(GameManager.uInfo.enargy < XMLManager.GetBaseHeroexpDSTplt(GameManager.uInfo.level).player_max_energy)
			{
				GameManager.uInfo.enargyTime = GlobelManager.MAX_PLAYER_ENARGY_TIME;
			}
			else
			{
				GameManager.uInfo.enargyTime = backInfo.startTime;
			}
		}
		else
		{
			GameManager.uInfo.enargyTime = backInfo.startTime;
		}

		
		if(null != UIManager.instance)
		{
			if(UIManager.instance.uiState == UIState.UI_Bag)
			{
				UIManager.instance.m_lastPanel.GetComponent<View>().RefreshPage();
			}
			
			// The hall view is re-initialised whenever UIManager.instance exists, not only in the
			// bag state.
			UIManager.instance.hallView.InitPage ();
		}
		
		// The soul stone panel is refreshed only while its GameObject is active.
		if(null != UIManager.SoulStonePanel && UIManager.SoulStonePanel.gameObject.activeSelf)
		{
			UIManager.SoulStonePanel.GetComponent<SoulStoneView>().RefreshPanel();
		}
		
		NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_UpdateLevelUpEnergy));
		
		Debugger.Log("更新体力"+GameManager.uInfo.enargy.ToString(),"#00f0ff");
		GameManager.instrance.WaitServier(false);
		
		backInfo = null;
		m = null;
	}

	/// <summary>
	/// 返回玩家战力 
	/// </summary>
	/// <param name="ser">Ser.</param>
	/// <param name="m">M.</param>
	private void OnReceiveUpdatePlayerBattlePow(RuntimeTypeModel ser, MemoryStream m)
	{
		UpdateBattleMsg backInfo = new UpdateBattleMsg ();
		ser.Deserialize (m, backInfo, backInfo.GetType ());

        // The change is new minus old: 5000 to 5300 gives +300. A difference of 0 skips the whole
        // block below.
        int differPow = backInfo.battlePow - GameManager.uInfo.fightCapacity;
		// fightCapacity is written only inside this block. When UIManager.instance is null, the
		// stored value is left as it was.
		if (null != UIManager.instance && differPow != 0) 
		{
			if(UIManager.instance.uiState == UIState.UI_SquadPanel)
			{
                // On the squad panel the stored value is updated first. UpdateCapacity then shows
                // the difference, unless shallBossView is set and funcState is Back.
                GameManager.uInfo.fightCapacity = backInfo.battlePow;

                if (!GameManager.instrance.shallBossView || (GameManager.instrance.shallBossView && UIManager.funcState != UIFunction.Back))
                {
                    SquadView.Instance.UpdateCapacity(false, differPow);
                }
			}			
			else
			{
				// ShowPowerChange gets the old capacity, because the stored value is only
				// overwritten afterwards. A false m_showPowerChange skips one popup and is then
				// set back to true, so the next change is shown.
				if(UIManager.instance.m_showPowerChange && GameManager.instrance.state != GameState.Loading)
				{
					GameManager.instrance.ShowPowerChange(GameManager.uInfo.fightCapacity,differPow);
				}
				else
				{
					UIManager.instance.m_showPowerChange = true;
				}

                GameManager.uInfo.fightCapacity = backInfo.battlePow;
			}
		}
		
		Debugger.Log ("更新战斗力" + GameManager.uInfo.fightCapacity.ToString(), "#00f0ff");
		// The hall info is refreshed whether or not anything changed. This handler does not call
		// WaitServier.
		if (null != HallView.instance) {
			HallView.instance.UpdateInfo ();		
		}

		backInfo = null;
		m = null;
	}	

	/// <summary>
	/// 返回玩家钻石加成
	/// </summary>
	/// <param name="ser">Ser.</param>
	/// <param name="m">M.</param>
	private void OnReceiveAddDiamond(RuntimeTypeModel ser, MemoryStream m)
	{
		ResAddDiamond backInfo = new ResAddDiamond ();
		ser.Deserialize (m, backInfo, backInfo.GetType ());

		GameManager.uInfo.activityConsume = backInfo.consume;

		if(GameManager.uInfo.diamond != backInfo.curNum && null != UIManager.instance && null != UIManager.instance.hallView)
		{
			// The diamond animation is delayed by 2.5 only on the active panel with the Cornucopia
			// tag. Elsewhere the delay is 0.
			float inter = UIManager.instance.uiState == UIState.UI_ActivePanel && UIManager.instance.m_newCarnivalTag == NewCarnivalTag.Cornucopia ? 2.5f : 0f;
			UIManager.instance.hallView.ShowDiamondffect(GameManager.uInfo.diamond,backInfo.curNum,inter);
		}
		
		GameManager.uInfo.diamond = backInfo.curNum;
		
		if(null != UIManager.instance && UIManager.instance.uiState == UIState.UI_ShopLotteryPanel)
		{
			NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_ShopLotteryDiamondUpdate));
		}
		
		// A num of zero or more is reported through Presented unless getType is AtcDiamond. A
		// negative num is reported through Consume as a positive amount unless getType is GM: num
		// -50 records 50. A num of 0 takes the first branch.
		if(backInfo.num >= 0&&backInfo.getType!=(int)AddDiamondType.AtcDiamond)
		{
			TalkingDataManager.instance.Presented(backInfo.num, (AddDiamondType)backInfo.getType);
		}
		
		if(backInfo.num < 0&&backInfo.getType != (int)AddDiamondType.GM)
		{
			TalkingDataManager.instance.Consume(((AddDiamondType)backInfo.getType).ToString(),1,(-backInfo.num));
		}
		
		Debugger.Log ("钻石数量同步成功", "#00f0ff");
		// The wait state is left in place on the shop and active panels, and also when
		// UIManager.instance is null.
		if(null != UIManager.instance && UIManager.instance.uiState != UIState.UI_ShopPanel && UIManager.instance.uiState != UIState.UI_ActivePanel)
		{
			GameManager.instrance.WaitServier(false);
		}
		
		backInfo = null;
		m = null;
	}
	
	private void OnReceiveMagicStone(RuntimeTypeModel ser, MemoryStream m)
	{
		resChangeMagicStone backInfo = new resChangeMagicStone ();
		ser.Deserialize (m, backInfo, backInfo.GetType ());

		// curNum replaces the stored magic stone amount outright.
		GameManager.uInfo.magicStone = backInfo.curNum;
		
		Debugger.Log ("钻石数量同步成功", "#00f0ff");
		GameManager.instrance.WaitServier(false);
		
		backInfo = null;
		m = null;

        // The guide check runs after the new amount has been stored.
        GuideManager.instance.CheckUpOtcGuide();
	}

	/// <summary>
	/// 返回玩家升级 
	/// </summary>
	/// <param name="ser">Ser.</param>
	/// <param name="m">M.</param>
	private void OnReceiveAddExp(RuntimeTypeModel ser, MemoryStream m)
	{
		ResAddExp backInfo = new ResAddExp ();
		ser.Deserialize (m, backInfo, backInfo.GetType ());

		// Everything up to the cityOpen check runs only when the new level is higher. A message
		// with the same level only updates level and exp below.
		if (GameManager.uInfo.level < backInfo.level) 
		{
			GameManager.instrance.preLevel = GameManager.uInfo.level;
			GameManager.instrance.upLevel = backInfo.level;
			
			TalkingDataManager.instance.SetLevel(backInfo.level);

            if (GameManager.instrance.channelNumber == ChannelType.songshu_yinhu)
            {
                NewSDKManager.Instance.SendMsg("levelUp", GameManager.uInfo.siteId.ToString(), GameManager.instrance.selectSiteName, GameManager.uInfo.playerId.ToString(),
                    GameManager.uInfo.name, backInfo.level.ToString(), GameManager.uInfo.gold.ToString(), GameManager.uInfo.vipLv.ToString());
            }

            if (GameManager.instrance.channelNumber == ChannelType.new185)
            {
                // The value sent is the milliseconds between DateTime.Parse("1970-1-1") and the
                // local current time, written as text.
                TimeSpan ts = DateTime.Now - DateTime.Parse("1970-1-1");
                NewSDKManager.Instance.SendMsg("submitExtraData", NewSDKManager.Instance.encodeGameData("2", GameManager.uInfo.playerId.ToString(), GameManager.uInfo.name, backInfo.level.ToString(),
                                  GameManager.instrance.selectSiteId.ToString(), GameManager.instrance.selectSiteName, GameManager.uInfo.gold.ToString(), GameManager.uInfo.createTime.ToString(), ts.TotalMilliseconds.ToString()));

            }

            if (GameManager.instrance.channelNumber == ChannelType.haodong_yinhu)  
            {
                using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                {
                    using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
                    {
                        Debug.LogWarning("UpGradeReport "+backInfo.level.ToString());
                        NewSDKManager.Instance.SendMsg("UpGradeReport", GameManager.uInfo.playerId.ToString(),GameManager.instrance.selectSiteId.ToString(), backInfo.level.ToString());
                    }
                }           
            }

            if (GameManager.instrance.channelNumber == ChannelType.quick)
            {
                NewSDKManager.Instance.QuiUpdateRole(backInfo.level);
            }

			if(GameManager.instrance.channelNumber == ChannelType.tanwan)
			{
				// uInfo.level has not been overwritten yet at this point, so this call sends the
				// level before the update. backInfo.level holds the new one.
				NewSDKManager.Instance.SendMsg("twEventSubmit",4,GameManager.uInfo.siteId.ToString(), Loginmanager.Instance.GetServiceInfo().site_name,
				                               GameManager.uInfo.playerId.ToString(),GameManager.uInfo.name,GameManager.uInfo.level.ToString(),GameManager.uInfo.gold);
			}

			// With a UI present, the level-up display runs now and m_hitSpecialGuideType is
			// cleared. Without a UI, isShowLevelUp is set instead and the guide is checked for
			// upLevel.
			if(null != UIManager.instance)
			{
				GuideManager.instance.m_hitSpecialGuideType = 0;
				GameManager.instrance.ShowLevelUp();
			}
			else
			{
				GameManager.instrance.isShowLevelUp = true;
				
				if(null != GuideManager.instance)
				{
					GuideManager.instance.CheckToOpenGuide(GameManager.instrance.upLevel);
				}
			}
			
			// CheckLevel gets the new level and the previous one, which preLevel stored above.
			GameManager.instrance.cityOpen.CheckLevel(backInfo.level,GameManager.instrance.preLevel);
		}

		// Level and exp are written for every message, after the level-up branch has read the old
		// level. exp is cast to int.
		GameManager.uInfo.level = backInfo.level;
		GameManager.uInfo.exp = (int)backInfo.exp;

		Debugger.Log ("等级经验同步成功", "#00f0ff");

		if(UIManager.instance)
		{
			UIManager.instance.hallView.InitPage ();
			// The last panel is re-initialised after each exp update whenever UIManager.instance
			// exists.
			UIManager.instance.m_lastPanel.GetComponent<View> ().InitPage ();
		}
		
		GameManager.instrance.WaitServier(false);
		
		backInfo = null;
		m = null;
		
		if(null != UIManager.instance)
		{
			GuideManager.instance.OpenSpecialGuideAction();
		}

		// Role data is submitted for every exp message, whether or not the level rose. One channel
		// value goes through YiJieSDK and every other value goes through NewSDKManager.
		if (GameManager.instrance.channelNumber == ChannelType.yijie)
		{
			YiJieSDK.instance.SubmitRoleData("levelup");
		}
		else
		{
			NewSDKManager.Instance.SubmitRoleData();
		}
	}

	/// <summary>
	/// 返回玩家修改头像的情况
	/// </summary>
	/// <param name="ser">Ser.</param>
	/// <param name="m">M.</param>
	private void OnReceiveUpdateHeadIcon(RuntimeTypeModel ser, MemoryStream m)
	{
		ResResultMsg backInfo = new ResResultMsg ();
		ser.Deserialize (m, backInfo, backInfo.GetType ());
		
		// The result is passed on unchanged as the event argument. Nothing is stored here.
		NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_UpdateHeadIcon),backInfo.result);
		
		Debugger.Log ("返回更换头像结果", "#00f0ff");
				
		GameManager.instrance.WaitServier(false);
		backInfo = null;
		m = null;
	}

	/// <summary>
	/// 返回装备穿戴信息
	/// </summary>
	/// <param name="ser">Ser.</param>
	/// <param name="m">M.</param>
	private void OnReceiveEquipListMsg(RuntimeTypeModel ser, MemoryStream m)
	{
		ResPlayerEquipListMsg equipMsg = new ResPlayerEquipListMsg ();
		ser.Deserialize (m, equipMsg, equipMsg.GetType ());

		// Closes the guide tip only at path 6, step 3.
		if (GuideManager.instance.pathIndex == 6 && GuideManager.instance.stepIndex == 3) {
			GuideManager.instance.CloseTipObj(null);		
		}

		int equipList = equipMsg.info.Count;
		// Nothing below runs for an empty list, including WaitServier, but CheckGetmInlay at the
		// end still runs.
		if (equipList > 0) 
		{
			for (int i = 0; i < equipList; i++) 
			{
				EquipInfo tempInfo = GetEquipInfo (equipMsg.info [i]);
				if(null != UIManager.instance)
				{
					if(UIManager.instance.uiState == UIState.UI_EquipPanel || UIManager.instance.uiState == UIState.UI_SquadPanel)
					{
						// A fly text is shown only when a known uId with negative strengthenLv
						// changes id while the equip or squad panel is open. A higher equip_star
						// gives text 959. Otherwise a higher equip_stage gives text 1423. An old
						// star of 2 and a new star of 3 picks text 959 even if the stage also
						// rose.
						if(GameManager.equipList.ContainsKey(tempInfo.uId) && tempInfo.strengthenLv < 0 
						   && tempInfo.id != GameManager.equipList[tempInfo.uId].id )					
						{
							if(XMLManager.GetGodequip(tempInfo.id).equip_star > XMLManager.GetGodequip(GameManager.equipList[tempInfo.uId].id).equip_star)
							{
								UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(959));
								UIManager.instance.godEquipUpstarOrStage = true;								
							}
							else if( XMLManager.GetGodequip(tempInfo.id).equip_stage > XMLManager.GetGodequip(GameManager.equipList[tempInfo.uId].id).equip_stage)
							{
								UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(1423));
								UIManager.instance.godEquipUpstarOrStage = true;								
							}
						}
					}
				}

				// A negative strengthenLv sends the id through the god-equip table. Its equip_type
				// then picks the base template. A non-negative strengthenLv uses the id as the
				// base template directly. The template's type is the key into m_equipTypeEquipDic.
				int typeIndx = tempInfo.strengthenLv >= 0?tempInfo.id:XMLManager.GetGodequip(tempInfo.id).equip_type;
				T_base_equip_Template tempTplt = XMLManager.GetBaseEquipDSTplt(typeIndx);
				int index = -1;
				// Finds the uId's slot in its type list, leaving -1 when it is absent. i1 caches
				// the count at the start of the loop.
				for(int i1 = GameManager.m_equipTypeEquipDic[tempTplt.type].Count,i2 = 0;i2 < i1;i2++)
				{
					if(GameManager.m_equipTypeEquipDic[tempTplt.type][i2].uId == tempInfo.uId)
					{
						index = i2;
						break;
					}
				}

				if(GameManager.equipList.ContainsKey(tempInfo.uId))
				{
					// A type of -1 for a known uId means removal. The item is taken out of
					// equipList, the selection, its type list and the first position list holding
					// it. The scan stops after the first match.
					if(tempInfo.type == -1)
					{
						GameManager.equipList.Remove(tempInfo.uId);

						if(UIManager.instance.selectEquipInfo != null && UIManager.instance.selectEquipInfo.uId == tempInfo.uId)
						{
							UIManager.instance.selectEquipInfo = null;
						}

						GameManager.m_equipTypeEquipDic[tempTplt.type].RemoveAt(index);

						bool isContain = false;
						foreach(var list1 in GameManager.EnEquipList)
						{
							for(int i1 = list1.Value.Count,i2=0;i2 < i1;i2++)
							{
								if(list1.Value[i2].uId == tempInfo.uId)
								{
									list1.Value.RemoveAt(i2);
									isContain = true;
									break;
								}
							}
							
							if(isContain)
								break;
						}
					}
					else
					{
						// An update replaces the entry in place in both views, then re-sorts the
						// type list because sort keys such as strength may have changed.
						GameManager.equipList[tempInfo.uId] = tempInfo;
						GameManager.m_equipTypeEquipDic[tempTplt.type][index] = tempInfo;
						GameManager.m_equipTypeEquipDic[tempTplt.type].Sort();

						// A position of -1 means unequipped, so the item is taken out of whichever
						// position list holds it.
						if(tempInfo.position == -1)
						{
							bool isContain = false;
							foreach(var list1 in GameManager.EnEquipList)
							{
								for(int i1 = list1.Value.Count,i2=0;i2 < i1;i2++)
								{
									if(list1.Value[i2].uId == tempInfo.uId)
									{
										list1.Value.RemoveAt(i2);
										isContain = true;
										break;
									}
								}
								
								if(isContain)
									break;
							}
						}
						else
						{
							// For an equipped item, a copy found under a different position is
							// removed. A copy under the same position is left, and the scan still
							// stops at it.
							bool isContain = false;
							foreach(var list1 in GameManager.EnEquipList)
							{
								for(int i1 = list1.Value.Count,i2=0;i2 < i1;i2++)
								{
									if(list1.Value[i2].uId == tempInfo.uId)
									{
										if(list1.Value[i2].position != tempInfo.position)
										{
											list1.Value.RemoveAt(i2);
										}
										
										isContain = true;
										break;
									}
								}
								
								if(isContain)
									break;
							}

							// The item is then placed under its position. An existing copy is
							// swapped at the same index, otherwise the item is appended, and a
							// missing list is created. Moving from position 2 to 4 removes it from
							// list 2 and appends it to list 4. Staying at 3 swaps it in place in
							// list 3.
							if(GameManager.EnEquipList.ContainsKey(tempInfo.position))
							{
								int count = GameManager.EnEquipList[tempInfo.position].Count;
								bool isEquipChange = false;
								int index1 = -1;
								for(int k = 0;k < count;k++)
								{
									if(GameManager.EnEquipList[tempInfo.position][k].uId == tempInfo.uId)
									{
										isEquipChange = true;
										index1 = k;
										break;

									}
								}

								if(isEquipChange)
								{
									GameManager.EnEquipList[tempInfo.position].RemoveAt(index1);
									GameManager.EnEquipList[tempInfo.position].Insert(index1,tempInfo);
								}
								else
								{
									GameManager.EnEquipList[tempInfo.position].Add(tempInfo);
								}
							}
							else
							{
								List<EquipInfo> infoList = new List<EquipInfo>();
								infoList.Add(tempInfo);
								GameManager.EnEquipList.Add(tempInfo.position,infoList);
							}
						}

						// The selected equipment reference is pointed at the new object, so the UI
						// does not keep showing the replaced one.
						if(UIManager.instance.selectEquipInfo != null && UIManager.instance.selectEquipInfo.uId == tempInfo.uId)
						{
							UIManager.instance.selectEquipInfo = tempInfo;
						}
					}
				}
				else
				{
					// An unknown uId is added to all views only when its type is not -1. A removal
					// for an unknown uId is ignored.
					if(tempInfo.type != -1)
					{
						GameManager.m_equipTypeEquipDic[tempTplt.type].Add(tempInfo);
						GameManager.m_equipTypeEquipDic[tempTplt.type].Sort();
						GameManager.equipList.Add(tempInfo.uId,tempInfo);

						// Only a position above -1 files the new item under a position list.
						if(tempInfo.position > -1)
						{
							if(GameManager.EnEquipList.ContainsKey(tempInfo.position))
							{
								GameManager.EnEquipList[tempInfo.position].Add(tempInfo);
							}
							else
							{
								List<EquipInfo> infoList = new List<EquipInfo>();
								infoList.Add(tempInfo);
								GameManager.EnEquipList.Add(tempInfo.position,infoList);
							}
						}
					}
				}

				tempInfo = null;
			}
			
			Debugger.Log ("装备数据更新", "#00f0ff");
			if(null != UIManager.instance && UIManager.instance.uiState != UIState.UI_CopterPanel
				&& UIManager.instance.uiState != UIState.UI_ShopPanel && UIManager.instance.uiState != UIState.UI_RechargePanel &&
				UIManager.instance.uiState != UIState.UI_RelicShopPanel)
			{
				// The bag panel gets RefreshPage. The mine shop gets no refresh. Every other state
				// not excluded above gets InitPage.
				if(UIManager.instance.uiState == UIState.UI_Bag)
				{
					UIManager.instance.m_lastPanel.GetComponent<View>().RefreshPage();
				}
				else if(UIManager.instance.uiState != UIState.UI_MineShopPanel)
				{
					UIManager.instance.m_lastPanel.GetComponent<View>().InitPage();
				}
			}

			// With the ruin shop list open on the shop panel, the relic sub-panel inside the shop
			// view is re-initialised.
			if(null != UIManager.instance && UIManager.instance.uiState == UIState.UI_ShopPanel && GameManager.instrance.m_ShopEnums == ShopList.ShopRuin)
			{
				UIManager.instance.m_lastPanel.GetComponent<ShopView>().m_RelicShopPanel.GetComponent<View>().InitPage();
			}
			GameManager.instrance.WaitServier (false);
		}

		equipMsg = null;
		m = null;
        // The inlay guide check runs for every message, even an empty one.
        GuideManager.instance.CheckGetmInlay();
	}

	/// <summary>
	/// 返回装备存储
	/// </summary>
	/// <param name="ser">Ser.</param>
	/// <param name="m">M.</param>
	private void OnReceiveEquipStone(RuntimeTypeModel ser, MemoryStream m)
	{
		ResAddStore equipStoneMsg = new ResAddStore ();
		ser.Deserialize(m,equipStoneMsg,equipStoneMsg.GetType());

		// num is added as a change, unlike the curNum handlers that replace totals. A store of 100
		// with num -20 becomes 80.
		GameManager.uInfo.store += equipStoneMsg.num;

		Debugger.Log ("更新精炼石" + GameManager.uInfo.store.ToString(), "#00f0ff");
		GameManager.instrance.WaitServier (false);
		
		equipStoneMsg = null;
		m = null;
	}

	/// <summary>
	/// 返回装备强化
	/// </summary>
	/// <param name="ser">Ser.</param>
	/// <param name="m">M.</param>
	private void OnReceiveEquipStrong(RuntimeTypeModel ser, MemoryStream m)
	{
		Debugger.Log ("返回装备强化", "#00f0ff");

		ResStrEquipMsg resInfo = new ResStrEquipMsg ();
		ser.Deserialize (m, resInfo, resInfo.GetType ());

        bool isSuccess = false;
        // A result list holding exactly one value, 2, only shows text 709 and changes no equipment
        // data.
        if (resInfo.result.Count == 1 && resInfo.result[0] == 2)
        {
            UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(709));
        }
        else if (GameManager.equipList.ContainsKey(resInfo.uId))
        {
            // The template is looked up with the stored equipment's id used directly as a base
            // equip id, without the god-equip branch used elsewhere.
            T_base_equip_Template tempTplt = XMLManager.GetBaseEquipDSTplt(GameManager.equipList[resInfo.uId].id);

            if (GameManager.m_equipTypeEquipDic[tempTplt.type].Contains(GameManager.equipList[resInfo.uId]))
            {
                int index = GameManager.m_equipTypeEquipDic[tempTplt.type].IndexOf(GameManager.equipList[resInfo.uId]);
                // Success means the strength level rose, for example from 4 to 5. The check has to
                // read the old level before the next line overwrites it. If the type list does not
                // contain the item, isSuccess stays false.
                isSuccess = GameManager.m_equipTypeEquipDic[tempTplt.type][index].strengthenLv < resInfo.strLv;
                GameManager.m_equipTypeEquipDic[tempTplt.type][index].strengthenLv = resInfo.strLv;
                GameManager.m_equipTypeEquipDic[tempTplt.type][index].combatPower = resInfo.power;
                GameManager.m_equipTypeEquipDic[tempTplt.type][index].exp = resInfo.exp;
                GameManager.m_equipTypeEquipDic[tempTplt.type].Sort();
            }

            // The same three fields are also written on the equipList entry, and that entry
            // becomes the selected equipment.
            GameManager.equipList[resInfo.uId].strengthenLv = resInfo.strLv;
            GameManager.equipList[resInfo.uId].combatPower = resInfo.power;
            GameManager.equipList[resInfo.uId].exp = resInfo.exp;
            UIManager.instance.selectEquipInfo = GameManager.equipList[resInfo.uId];

            // Any outcome that is not a level rise, including an unchanged level, shows text 733.
            if (!isSuccess)
            {
                UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(733));
            }
        }

		if(null != UIManager.instance)
		{
			// The last panel is re-initialised after every strengthen reply while a UI exists. The
			// sound and success event follow only on a level rise.
			UIManager.instance.m_lastPanel.GetComponent<View>().InitPage();

			if(isSuccess)
            {
				GameManager.instrance.PlaySound("Zhuangbeiqianghua");
				NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_EquipStrengthenSuccess));
			}
		}

		if(GameManager.instrance.isWaitReceive)
		{
			GameManager.instrance.isWaitReceive = false;
		}
		
		GameManager.instrance.WaitServier (false);

		resInfo = null;
		m = null;
	}

	private void OnReceiveUnloadEquip(RuntimeTypeModel ser, MemoryStream m)
	{
		Debugger.Log ("返回装备卸载", "#00f0ff");
		
		selvavel.proto.message.ReqUnloadEquip resInfo = new selvavel.proto.message.ReqUnloadEquip ();
		ser.Deserialize (m, resInfo, resInfo.GetType ());
	}
	
	private void OnReceiveOtcSkillResult(RuntimeTypeModel ser, MemoryStream m)
	{
		OtcSkillListMsg resInfo = new OtcSkillListMsg ();
		ser.Deserialize (m, resInfo, resInfo.GetType ());

		// The displayed skill list is cleared first and rebuilt only from lineup entries that the
		// reply touches.
		GameManager.otcSkillList.Clear ();
		int count = resInfo.skillList.Count;
		for (int i = 0; i < count; i++)
		{
			OtcSkillInfo tempInfo = new OtcSkillInfo();
			tempInfo.site = resInfo.skillList[i].site;
			tempInfo.skillId = resInfo.skillList[i].skillId;
			tempInfo.initSkillId = resInfo.skillList[i].initSkillId;
			tempInfo.heroId = resInfo.skillList[i].heroId;

			int count1 = GameManager.lineUpOtcHeroList.Count;
			for (int j = 0; j < count1; j++)
			{
				// Skill ids are grouped by integer division by 100, so 12301 and 12305 both fall
				// in group 123. A lineup entry is replaced only when the group and heroId both
				// match.
				if(GameManager.lineUpOtcHeroList[j].skillId/100 == tempInfo.skillId/100 && tempInfo.heroId == GameManager.lineUpOtcHeroList[j].heroId)
				{
					GameManager.lineUpOtcHeroList[j] = tempInfo;
					
					// Only entries with a site above 0 are shown. An entry is skipped when the
					// rebuilt list already has the same hero or the same skill group, so each hero
					// and each group appears at most once.
					if(GameManager.lineUpOtcHeroList[j].site > 0)
					{
						bool isShow = false;
						for(int i1 = 0;i1 < GameManager.otcSkillList.Count;i1++)
						{
							if(GameManager.otcSkillList[i1].heroId == GameManager.lineUpOtcHeroList[j].heroId || tempInfo.skillId/100 == GameManager.otcSkillList[i1].skillId/100)
							{
								isShow = true;
								break;
							}
						}

						if(!isShow)
							GameManager.otcSkillList.Add(GameManager.lineUpOtcHeroList[j]);
					}
				}
			}

			tempInfo = null;
		}

        // After the update the screen moves on. The squad panel in Back mode goes back. ChooseHero
        // requests skill points with argument 1. Otherwise a pending army switch, isSwitch 1, is
        // reset to 0 and opens the army detail panel.
        if (UIManager.instance.uiState == UIState.UI_SquadPanel && UIManager.funcState == UIFunction.Back)
        {
            UIManager.instance.DoBack();
        }
		else if(UIManager.funcState == UIFunction.ChooseHero)
		{
			TcpSend.ReqPlayerSkillPointMsg(1);
		}
        else if (null != SquadView.Instance.squadArmyView && SquadView.Instance.squadArmyView.isSwitch == 1)
        {
            SquadView.Instance.squadArmyView.isSwitch = 0;
            UIManager.instance.SetState(UIState.UI_ArmyDetailPanel);
        }

		Debugger.Log ("场外技能上阵结果", "#00f0ff");
		GameManager.instrance.WaitServier(false);
		
		resInfo = null;
		m = null;
	}

	public void OnResStoneInlay(RuntimeTypeModel ser, MemoryStream m)
	{
		ResInlayStoneMsg resInfo = new ResInlayStoneMsg ();
		ser.Deserialize (m, resInfo, resInfo.GetType ());

		Debugger.Log ("镶嵌宝石返回", "#00f0ff");
		GameManager.instrance.WaitServier(false);
		
		resInfo = null;
		m = null;
	}

	public void OnResStoneDown(RuntimeTypeModel ser, MemoryStream m)
	{
        ResInlayStoneMsg resInfo = new ResInlayStoneMsg();
        ser.Deserialize(m, resInfo, resInfo.GetType());

		Debugger.Log ("取下宝石返回", "#00f0ff");
		GameManager.instrance.WaitServier(false);
		
        resInfo = null;
		m = null;
	}

	public void OnResStoneSynthesis(RuntimeTypeModel ser, MemoryStream m)
	{
		ResSynthesisStoneMsg resInfo = new ResSynthesisStoneMsg ();
		ser.Deserialize (m, resInfo, resInfo.GetType ());
					
		Debugger.Log ("宝石合成", "#00f0ff");

		// Only result 1 opens the display panel, with the target id and count.
		if (resInfo.result == 1) {
			UIManager.instance.OpenDisplayPanel (resInfo.targetId, resInfo.num);
		}
		
		if(GameManager.instrance.isWaitReceive)
		{
			GameManager.instrance.isWaitReceive = false;
		}

		GameManager.instrance.WaitServier(false);
		
		resInfo = null;
		m = null;
	}

	public void OnResStoneSwap(RuntimeTypeModel ser, MemoryStream m)
	{
		ResSwapStoneMsg resInfo = new ResSwapStoneMsg ();
		ser.Deserialize (m, resInfo, resInfo.GetType ());
			
		Debugger.Log ("宝石置换返回", "#00f0ff");

		if(null != UIManager.instance)
		{
			List<ArenRewardItem> Itemlist = new List<ArenRewardItem>();
			// Each swapped stone becomes an item reward. The popup is attached to
			// UIManager.instance.transform and appears only if at least one stone came back.
			int count = resInfo.swapStones.Count;
			for(int i=0; i<count; i++)
			{
				ArenRewardItem arenaBonusInfo = new ArenRewardItem();
				arenaBonusInfo.id = resInfo.swapStones[i].id;
				arenaBonusInfo.itemNum = resInfo.swapStones[i].num;
				arenaBonusInfo.type = RewardType.Item;
				Itemlist.Add(arenaBonusInfo);
			}
			if(null != UIManager.instance && count>0)
				GameManager.instrance.GetShowRewardUI(UIManager.instance.transform,Itemlist);
		}
		
		GameManager.instrance.WaitServier (false);
		
		resInfo = null;
		m = null;
	}

	public void OnResOneKeyStoneSynthesis(RuntimeTypeModel ser, MemoryStream m)
	{
		ResOneKeySynthesisStoneMsg resInfo = new ResOneKeySynthesisStoneMsg ();
		ser.Deserialize (m, resInfo, resInfo.GetType ());
		Debugger.Log ("一键合成", "#00f0ff");

        int gold = resInfo.gold;
		// gold 0 means the one-key merge went ahead. getStone is parsed into pairs of [id, count],
		// and [[5,2],[6,1]] gives two rewards. A null pair is skipped.
		if (null != UIManager.instance && gold == 0)
		{
			List<ArenRewardItem> Itemlist = new List<ArenRewardItem>();
			
			List <List<int>> successIds = new List<List<int>>();
			successIds = MyTool.GetXmlSecondaryChild(resInfo.getStone);
			for(int i=0; i<successIds.Count; i++)
			{
				if(successIds[i] != null)
				{
					ArenRewardItem arenaBonusInfo = new ArenRewardItem();
					arenaBonusInfo.id = successIds[i][0];
					arenaBonusInfo.itemNum = successIds[i][1];
					arenaBonusInfo.type = RewardType.Item;
					Itemlist.Add(arenaBonusInfo);
				}
			}
			
			if(null != UIManager.instance && Itemlist.Count>0)
				GameManager.instrance.GetShowRewardUI(UIManager.instance.transform,Itemlist);
		}
		else if(gold != 0 && null == UIManager.showTip)
		{
			UIManager.showTip = PoolManager.instrance.GetResource("UI_StoneCompareTips",GuideManager.instance.transform,LayerMask.NameToLayer("Guide"));
			UIManager.showTip.GetComponent<BagOnkeyHandle>().SetShowHandleData(gold);
		}

		resInfo = null;
		m = null;
		GameManager.instrance.WaitServier (false);
	}

	public void OnResInbornSkillActivite(RuntimeTypeModel ser, MemoryStream m)
	{
		ReqInbornSkillMsg resInfo = new ReqInbornSkillMsg ();
		ser.Deserialize (m, resInfo, resInfo.GetType ());

		// The reply is read as ReqInbornSkillMsg. For a known hero, one SkillInfo with the skill
		// id is appended to its inborn list with no duplicate check, and the event carries it as a
		// one-element list.
		if (GameManager.heroDic.ContainsKey (resInfo.heroUid)) 
		{
			SkillInfo tempInfo = new SkillInfo ();
			tempInfo.skillId = resInfo.skillId;
			GameManager.heroDic [resInfo.heroUid].heroInbornSkillInfo.Add (tempInfo);
			
			if(null != UIManager.instance)
			{
				UIManager.instance.m_lastPanel.GetComponent<View>().InitPage ();
			}

			List<SkillInfo> temInfoList = new List<SkillInfo>();
			temInfoList.Add(tempInfo);
			NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_HeroTalentActive) , temInfoList);
			
			tempInfo = null;
		}

		if(GameManager.instrance.isWaitReceive)
		{
			GameManager.instrance.isWaitReceive = false;
		}

		GameManager.instrance.WaitServier(false);

		resInfo = null;
		m = null;
	}

	public void OnResInbornSkillForget(RuntimeTypeModel ser, MemoryStream m)
	{
		ReqInbornSkillMsg resInfo = new ReqInbornSkillMsg ();
		ser.Deserialize (m, resInfo, resInfo.GetType ());

		int magicStone = resInfo.magicStone;
		int otcCount = GameManager.lineUpOtcHeroList.Count;
		List<OtcSkillInfo> otcInfo = new List<OtcSkillInfo> ();
		// Rebuilds the lineup without the forgotten skill's entries. An entry is dropped when its
		// skill group (skillId/100) matches and its heroId, written as text, appears inside
		// heroUid's text. For a heroUid of 1002345 and a heroId of 234 the entry is dropped.
		// heroId 23 also matches, because this is a substring test.
		for (int i = 0; i < otcCount; i++) {
			if (GameManager.lineUpOtcHeroList [i].skillId / 100 == resInfo.skillId / 100) 
			{
				if(GameManager.lineUpOtcHeroList [i].skillId/100 != resInfo.skillId/100)
				{
					continue;
				}

				//伪好友
				if(resInfo.heroUid.ToString().Contains(GameManager.lineUpOtcHeroList [i].heroId.ToString()))
				{
					continue;
				}
			}
			otcInfo.Add (GameManager.lineUpOtcHeroList [i]);
		}

		// The list is cleared and refilled, so the same list object is kept for code that holds a
		// reference to it.
		GameManager.lineUpOtcHeroList.Clear ();
		for (int i = 0; i < otcInfo.Count; i++) {
			GameManager.lineUpOtcHeroList.Add (otcInfo [i]);
		}

		otcInfo.Clear ();
		if (GameManager.heroDic.ContainsKey (resInfo.heroUid)) 
		{

			// Only the first inborn skill with the matching id is removed. The loop stops right
			// after the panel refresh.
			for (int i = 0,j = GameManager.heroDic [resInfo.heroUid].heroInbornSkillInfo.Count;i < j ;i++) {
				if (GameManager.heroDic [resInfo.heroUid].heroInbornSkillInfo [i].skillId == resInfo.skillId) {
					GameManager.heroDic [resInfo.heroUid].heroInbornSkillInfo.RemoveAt (i);
					
					if(null != UIManager.instance)
					{
						UIManager.instance.m_lastPanel.GetComponent<View>().InitPage ();
					}
					break;
				}
			}
		}
        // A positive magicStone refund formats text 1249 with the amount. Zero or less shows text
        // 1250.
        if (magicStone > 0) 
        {
			UIManager.instance.CreateFlyText (string.Format(XMLManager.GetContentDSTplt(1249),magicStone));
		} 
        else 
        {
			UIManager.instance.CreateFlyText (XMLManager.GetContentDSTplt(1250));
		}

		GameManager.instrance.WaitServier(false);

		resInfo = null;
		m = null;
	}

	public void OnResHeroHalos(RuntimeTypeModel ser, MemoryStream m)
	{
		ResHeroHalosMsg resInfo = new ResHeroHalosMsg ();
		ser.Deserialize (m, resInfo, resInfo.GetType ());

		int halosId = resInfo.halosId;
		int type = resInfo.type;
		
		// The hero is found from UIManager.instance.selectId, not from the message, so the reply
		// is applied to whichever hero is selected when it arrives.
		HeroInfo temp = GameManager.instrance.IsContain (UIManager.instance.selectId, GameManager.heroDic);
		if (temp != null) 
		{
			GameManager.heroDic[temp.uId].halosId = halosId;

			NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_HeroHalosChange),type);
			// Every change raises HeroHalosChange with the type. Type 2 also raises
			// HeroRefreshHalo with the new halo id.
			if(type == 2)
			{
				NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_HeroRefreshHalo),halosId);
			}
		}
		
		GameManager.instrance.WaitServier(false);

		resInfo = null;
		m = null;
	}

	public void OnResItemSynthitic(RuntimeTypeModel ser, MemoryStream m)
	{
		AddItemMsg resInfo = new AddItemMsg();
		ser.Deserialize (m, resInfo, resInfo.GetType ());

		UIManager.instance.OpenDisplayPanel2(resInfo.itemId,resInfo.num,resInfo.type);
        GameManager.instrance.WaitServier(false);

        resInfo = null;
		m = null;
	}

	public void OnResGodEquipStar(RuntimeTypeModel ser, MemoryStream m)
	{	
		EquipMsg resInfo =  new EquipMsg();
		ser.Deserialize (m, resInfo, resInfo.GetType ());
		// The argument 1 tells the god-equip listeners that this is a star result. The stage
		// handler uses 2 and the bag handler uses 3.
		NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_RefreshGodEuqip),1,resInfo);
        if (GameManager.instrance.isWaitReceive)
        {
            GameManager.instrance.isWaitReceive = false;
        }
        GameManager.instrance.WaitServier(false);

        // The novice record (0, 0, 23) is sent only on the first star result. godEquipTrian is set
        // to 1 before the send, so later results do not send it again.
        if (GuideManager.instance.godEquipTrian == 0)
        {
            GuideManager.instance.godEquipTrian = 1;
            TcpSend.RequestRecordNoviceProcess(0, 0, 23);
        }

        resInfo = null;
		m = null;
	}

	public void OnResGodEquipStage(RuntimeTypeModel ser, MemoryStream m)
	{
		EquipMsg resInfo =  new EquipMsg();
		ser.Deserialize (m, resInfo, resInfo.GetType ());
		NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_RefreshGodEuqip),2,resInfo);

		GameManager.instrance.WaitServier(false);
		resInfo = null;
		m = null;
	}

	public void OnResGodEquipResolve(RuntimeTypeModel ser, MemoryStream m)
	{
		Debugger.Log ("神器分解", "#00f0ff");
		
		selvavel.proto.message.ResResolveGodEquip resInfo = new selvavel.proto.message.ResResolveGodEquip();
		ser.Deserialize (m, resInfo, resInfo.GetType ());
		// The resolve result goes to the relic sub-panel when the ruin shop is open, and to the
		// last panel otherwise. Both calls use mode 1.
		if(UIManager.instance.uiState == UIState.UI_ShopPanel && GameManager.instrance.m_ShopEnums == ShopList.ShopRuin)
		{
			UIManager.instance.m_lastPanel.GetComponent<ShopView>().m_RelicShopPanel.GetComponent<View>().RefreshPage(1,resInfo);
		}
		else
		{
			UIManager.instance.m_lastPanel.GetComponent<View>().RefreshPage(1,resInfo);
		}
		
		GameManager.instrance.WaitServier(false);				
		resInfo = null;
		m = null;
	}
	
	public void OnResGodEssenceAdd(RuntimeTypeModel ser, MemoryStream m)
	{		
		selvavel.proto.message.ResAddEssence resInfo =  new selvavel.proto.message.ResAddEssence();
		ser.Deserialize (m, resInfo, resInfo.GetType ());
		
		// curNum replaces the essence total. The relic shop panel is refreshed with mode 0 only
		// while it is the current state.
		GameManager.uInfo.essence = resInfo.curNum;
		if(null != UIManager.instance && UIManager.instance.uiState == UIState.UI_RelicShopPanel)
		{
			UIManager.instance.m_lastPanel.GetComponent<View>().RefreshPage(0);
			Debug.LogError("Test!!!");
		}
					
		GameManager.instrance.WaitServier(false);		
		resInfo = null;
		m = null;
	}

	public void OnResShowEmbattle(RuntimeTypeModel ser, MemoryStream m)
	{
		resShowInfoMsg resInfo = new resShowInfoMsg ();
		ser.Deserialize (m, resInfo, resInfo.GetType ());
		
		// The player info panel is taken from the pool under the hall view and filled straight
		// from the message.
		GameObject temp = PoolManager.instrance.GetResource ("UI_PlayerMsgPanel", UIManager.instance.hallView.transform, -1);
		temp.GetComponent<PlayerMsgPanel>().SetInfo(resInfo);
		GameManager.instrance.WaitServier (false);
		resInfo = null;
		m = null;
	}

	#region 灵魂之力
	private void OnReceiveSoulPoint(RuntimeTypeModel ser, MemoryStream m)
	{
		Debugger.Log ("获取灵魂之力返回", "#00f0ff");
		
		// isGetSoul is set to 1 only while the soul mark panel is the current state. In any other
		// state only the wait is cleared.
		if (null != UIManager.instance && UIManager.instance.uiState == UIState.UI_SoulMarkPanle) 
		{
			GameManager.uInfo.isGetSoul = 1;
			UIManager.instance.m_lastPanel.GetComponent<View>().InitPage();
		}

		GameManager.instrance.WaitServier(false);
		
		m = null;
	}

	private void OnReceiveSoulPointAdd(RuntimeTypeModel ser, MemoryStream m)
	{
		Debugger.Log ("获取灵魂之力增加返回", "#00f0ff");
		ResAddSoulPoint resInfo = new ResAddSoulPoint ();
		ser.Deserialize (m, resInfo, resInfo.GetType ());
		// curNum is stored in every state. The refresh event and the reward popup follow only on
		// the soul mark panel.
		GameManager.uInfo.soulPoint = resInfo.curNum;

		if( null != UIManager.instance && UIManager.instance.uiState == UIState.UI_SoulMarkPanle )
		{
			NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_RefreshSoulPoint),resInfo.curNum);
			// A positive num is shown as a SoulMark reward with the fixed id 80000.
			if(resInfo.num>0)
			{
				List<ArenRewardItem> Itemlist = new List<ArenRewardItem>();
				ArenRewardItem arenaBonusInfo = new ArenRewardItem();
				arenaBonusInfo.id = 80000;
				arenaBonusInfo.type = RewardType.SoulMark;
				arenaBonusInfo.itemNum = resInfo.num;
				Itemlist.Add(arenaBonusInfo);
				arenaBonusInfo = null;
				if(Itemlist.Count != 0)
				{
					GameManager.instrance.GetShowRewardUI (UIManager.instance.hallView.transform, Itemlist);
				}
				Itemlist = null;
			}
		}

		GameManager.instrance.WaitServier(false);
		
		resInfo = null;
		m = null;
	}

	private void OnReceiveSoulMarkReult(RuntimeTypeModel ser, MemoryStream m)
	{
		Debugger.Log ("获取灵魂之力增加返回", "#00f0ff");
		resSoulMarkResultMsg resInfo = new resSoulMarkResultMsg ();
		ser.Deserialize (m, resInfo, resInfo.GetType ());

		// Result 1 formats text 5450 with differValue and raises the active and effect events.
		// Result 3 raises the upgrade event and an effect with 0. Results -1 and -2 show texts
		// 5454 and 5453. Any other value does nothing. This handler does not call WaitServier.
		if(resInfo.result == 1)
		{
			Debug.Log("激活");
			UIManager.instance.CreateFlyText(string.Format(XMLManager.GetContentDSTplt(5450),resInfo.differValue));
			NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_RefreshSoulActive));
			NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_SoulMarkEffectEvent),resInfo.differValue,resInfo.result);

		}
		else if(resInfo.result == 2)
		{
			// For result 2 the text depends on the sign of differValue: positive uses 5451, zero
			// uses 5456 and negative uses 2584. The effect event fires only for zero or more, so
			// -3 shows text 2584 without an effect.
			if(resInfo.differValue > 0)
			{
				UIManager.instance.CreateFlyText(string.Format(XMLManager.GetContentDSTplt(5451),resInfo.differValue));
			}
			else if(resInfo.differValue == 0)
			{
				UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(5456));
			}
			else
			{
				UIManager.instance.CreateFlyText(string.Format(XMLManager.GetContentDSTplt(2584),resInfo.differValue));
			}

			if(resInfo.differValue >= 0)
			{
				NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_SoulMarkEffectEvent),resInfo.differValue,resInfo.result);
			}
			Debug.Log("未升级");
		}
		else if(resInfo.result == 3)
		{
			Debug.Log("升级");
			NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_SoulMarkUpEvent));
			NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_SoulMarkEffectEvent),0,resInfo.result);
		}
		else if(resInfo.result == -1)
		{
			Debug.Log("失败");
			UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(5454));
		}
		else if(resInfo.result == -2)
		{
			Debug.Log("失败");
			UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(5453));
		}
		
		resInfo = null;
		m = null;
	}
	#endregion

	#region 品质最大值
	private void OnReceiveSynQualityMax(RuntimeTypeModel ser, MemoryStream m)
	{
		Debugger.Log ("同步最高品质", "#00f0ff");
		ResSynQualityMax resInfo = new ResSynQualityMax ();
		ser.Deserialize (m, resInfo, resInfo.GetType ());
		// A zero field leaves its stored maximum alone. A message with equip 0 and godEquip 5
		// changes only godEquipQualityMax. No maximum can be set back to 0 through this message.
		if(resInfo.equip != 0)
		{
			GameManager.uInfo.equipQualityMax = resInfo.equip;
		}

		if(resInfo.godEquip != 0)
		{
			GameManager.uInfo.godEquipQualityMax = resInfo.godEquip;
		}

		if(resInfo.stone != 0)
		{
			GameManager.uInfo.stoneQualityMax = resInfo.stone;
		}

		if(resInfo.hero != 0)
		{
			GameManager.uInfo.heroQualityMax = resInfo.hero;
		}

		resInfo = null;
		m = null;
	}
	#endregion

	#region 评价奖励领取
	private void OnReceiveEvaluation(RuntimeTypeModel ser, MemoryStream m)
	{
		// The stream is not read. Receiving the command marks the evaluation reward as taken and
		// raises the reward event.
		GameManager.instrance.isEvaluation = 1;
		GameManager.instrance.WaitServier(false);

		NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_GetEvaluateReward));
	}
	#endregion

	/// <summary>
	/// Copies the four message fields into a new BagItemInfo. The bag handler depends on the result
	/// being a separate object from the one already stored.
	/// </summary>
	private BagItemInfo GetBagItemInfo(BagItemMsg msg)
	{
		BagItemInfo info = new BagItemInfo ();
		info.uId = msg.uId;
		info.id = msg.id;
		info.num = msg.num;
		info.type = msg.type;

		return info;
	}

	private EquipInfo GetEquipInfo(EquipMsg msg)
	{
		EquipInfo info = new EquipInfo ();
		info.id = msg.id;
		info.uId = msg.uId;
		info.strengthenLv = msg.strengthenLv;
		info.type = msg.type;
		info.position = msg.position;
		info.combatPower = msg.combatPower;
		info.exp = msg.exp;
		// Quality comes from the base template when the id is there. Otherwise, when the id is in
		// the god-equip table, it comes from the base template of that god-equip's equip_type.
		// Otherwise it keeps the default value of EquipInfo.quality.
		if (XMLManager.baseEquipDS.HasTemplate(info.id))
		{
			info.quality = XMLManager.GetBaseEquipDSTplt(info.id).quality;
		}
		else if(XMLManager.baseGodequip.HasTemplate(info.id))
		{
			info.quality = XMLManager.GetBaseEquipDSTplt(XMLManager.GetGodequip(info.id).equip_type).quality;
		}

		// The stone list is always a new list of id and position copies, empty when the message
		// has none, so callers never receive null here.
		info.equipStones = new List<EquipStoneInfo>();
		int count = msg.equipStones.Count;
		for(int i=0;i<count;i++)
		{
			EquipStoneInfo temp = new EquipStoneInfo();
			temp.id = msg.equipStones[i].id;
			temp.pos = msg.equipStones[i].pos;
			info.equipStones.Add(temp);
		}

		return info;
	}
}
