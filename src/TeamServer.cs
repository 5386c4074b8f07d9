/*
 * Handles the server's team-dungeon responses on the client. The constructor binds each team
 * command id to a handler. Each handler deserializes the stream into its message type with the
 * supplied RuntimeTypeModel, copies the result into static GameManager state (team counts, room,
 * members, map, invites, chat), and then refreshes or switches panels according to
 * UIManager.instance.uiState. The private get* helpers turn protobuf messages into the client's
 * info objects and are shared by several handlers. Every handler except the synthesis one calls
 * WaitServier(false), which releases the client's wait state.
 */
using UnityEngine;

using System.Collections.Generic;
using System.IO;
using ProtoBuf;
using ProtoBuf.Meta;
using selvavel.proto.message;
using System;

public class TeamServer : TcpServer
{
		
		/// <summary>
		/// Each command id is bound to one handler here, and every handler takes the serializer
		/// model and the raw message stream.
		/// </summary>
		public TeamServer()
		{
				AddCommandHandler(Cmd.C_TEAM_ROOM_ENTER, OnReceiveTeamRoomEnter);
				AddCommandHandler(Cmd.C_TEAM_ROOM_NUM, OnReceiveTeamRoomNum);
				AddCommandHandler(Cmd.C_TEAM_BUY, OnReceiveTeamBuyMap);
				AddCommandHandler(Cmd.C_TEAM_ROOM_CREATE, OnReceiveTeamRoomCreate);
				AddCommandHandler(Cmd.C_TEAM_ROOM_LIST, OnReceiveTeamRoomList);
				AddCommandHandler(Cmd.C_TEAM_ROOM_JOIN, OnReceiveTeamRoomJoin);
				AddCommandHandler(Cmd.C_TEAM_ROOM_INFO, OnReceiveTeamRoomInfo);
				AddCommandHandler(Cmd.C_TEAM_ROOM_STATE, OnReceiveTeamRoomState);
				AddCommandHandler(Cmd.C_TEAM_MAP_INFO, OnReceiveTeamMapInfo);
				AddCommandHandler(Cmd.C_TEAM_MAP_MONSTER_INFO, OnReceiveTeamMonsterInfo);
				AddCommandHandler(Cmd.C_TEAM_BATTLE, OnReceiveTeamBattle);
				AddCommandHandler(Cmd.C_TEAM_SETTLE, OnReceiveTeamSettle);
				AddCommandHandler(Cmd.C_TEAM_ROOM_INVITE_LIST, OnReceiveTeamRoomInviteList);
				AddCommandHandler(Cmd.C_TEAM_ROOM_INVITE, OnReceiveTeamRoomInvite);
                AddCommandHandler(Cmd.C_TEAM_SYNTHESIS, OnReceiveComposeMap);
                AddCommandHandler(Cmd.C_TEAM_ERROR, OnReceiveTeamErrorCode);
                AddCommandHandler(Cmd.C_GET_TEAM_CHAT_INFO, OnReceiveTeamChatInfo);
		}
		#region 团队副本入口

		/// <summary>
		/// msg.type chooses what the message carries: 0 brings entry and buy counts, 1 brings a
		/// full room snapshot with its members, and any other value brings map info.
		/// </summary>
		void OnReceiveTeamRoomEnter (RuntimeTypeModel ser, MemoryStream m)
		{
				Debugger.Log ("团队战入口进入返回","#00ff00");
				ResTeamRoomEnterMsg msg = new ResTeamRoomEnterMsg();
				ser.Deserialize (m, msg, msg.GetType());
				if (msg.type == 0) {
                    // Only the type 0 branch clears the team chat history before it stores the
                    // counts and map difficulty.
                    GameManager.instrance.ChatTeamList.Clear();
						GameManager.teamInfo.enterNum = msg.num.num;
						GameManager.teamInfo.buyNum = msg.num.buyNum;
						GameManager.teamInfo.mapDiff = msg.mapDiff;

						// On the map panel, the room state goes back to NONE and the page is
						// rebuilt. On the room panel, with a HallView present, the creator flag is
						// cleared and the UI steps back. From any other panel the team type panel
						// opens.
						if (UIManager.instance.uiState == UIState.UI_TeamMapPanel) {
								GameManager.TeamRoomState = (int)TeamRoomState.ROOM_STATE_NONE;
								UIManager.instance.m_lastPanel.transform.GetComponent<View> ().InitPage ();
						}else if (UIManager.instance.uiState == UIState.UI_TeamRoomPanel && null != HallView.instance) {
								GameManager.isTeamCreator = false;
                UIManager.instance.DoBack();
						} else {
								UIManager.instance.SetState (UIState.UI_TeamTypePanel);
						}
				} else if (msg.type == 1) {
						GameManager.teamRoomInfo = getRoomInfo (msg.teamRoomInfo.roomInfo);
						int num = msg.teamRoomInfo.menbers.Count;
						// The member list is emptied and rebuilt so it matches the server's list
						// exactly; the create, join and room-info handlers use the same pattern.
						GameManager.teamMenberInfo.Clear ();
						for (int i=0; i<num; ++i) {
								GameManager.teamMenberInfo.Add (getMenberInfo (msg.teamRoomInfo.menbers [i]));
						}
						// If the map panel is already showing, the room data is stored but the
						// panel is not switched.
						if (UIManager.instance.uiState != UIState.UI_TeamMapPanel) {
								UIManager.instance.SetState (UIState.UI_TeamRoomPanel);
						}
				} else {
						GameManager.teamMapInfo = getMapInfo (msg.teamMapInfo);
						if (UIManager.instance.uiState == UIState.UI_TeamMapPanel) {
								UIManager.instance.m_lastPanel.transform.GetComponent<View> ().InitPage ();
						} else {
								UIManager.instance.SetState (UIState.UI_TeamMapPanel);
						}
				}
				// Reached on all three branches, so the wait state is released whatever the type
				// was.
				GameManager.instrance.WaitServier (false);
				// These assignments only clear the local references.
				msg = null;
				m = null;
		}

		/// <summary>
		/// Stores the entry and buy counts; only when the team type panel is open is it rebuilt and
		/// a fly text shown.
		/// </summary>
		void OnReceiveTeamRoomNum (RuntimeTypeModel ser, MemoryStream m)
		{
				Debugger.Log ("同步团队参加次数","#00ff00");
				TeamRoomNumMsg msg = new TeamRoomNumMsg();
				ser.Deserialize (m, msg, msg.GetType());
				GameManager.teamInfo.enterNum = msg.num;
				GameManager.teamInfo.buyNum = msg.buyNum;
				if (UIManager.instance.uiState == UIState.UI_TeamTypePanel) {
						UIManager.instance.m_lastPanel.transform.GetComponent<View> ().InitPage ();
            UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(972));
				}
				GameManager.instrance.WaitServier (false);
				msg = null;
				m = null;
		}

		/// <summary>
		/// The reward display appears only while the team info panel is open. Each returned item
		/// becomes an ArenRewardItem of type Item that carries its id and count.
		/// </summary>
		void OnReceiveTeamBuyMap (RuntimeTypeModel ser, MemoryStream m)
		{
				Debugger.Log ("图纸购买返回","#00ff00");
				ResTeamBuyMsg msg = new ResTeamBuyMsg();
				ser.Deserialize (m, msg, msg.GetType());
				if (UIManager.instance.uiState == UIState.UI_TeamInfoPanel) {
						//赠送道具展示
						List<ArenRewardItem> getItems = new List<ArenRewardItem> ();
						for (int i=0; i<msg.items.Count; ++i) {
								ArenRewardItem item = new ArenRewardItem ();
								item.id = msg.items [i].id;
								item.itemNum = msg.items [i].num;
								item.type = RewardType.Item;
								getItems.Add (item);
						}
						GameManager.instrance.GetShowRewardUI (UIManager.instance.m_lastPanel.transform, getItems, null, null, String.Empty);
						getItems = null;
				}
				GameManager.instrance.WaitServier (false);
				msg = null;
				m = null;
		}

		/// <summary>
		/// A result of 0 stores the new room and its members and marks this player as creator. Any
		/// other result shows the configured team time windows in a tip.
		/// </summary>
		void OnReceiveTeamRoomCreate (RuntimeTypeModel ser, MemoryStream m)
		{
				Debugger.Log ("创建房间请求返回","#00ff00");
				ResTeamRoomCreateMsg msg = new ResTeamRoomCreateMsg();
				ser.Deserialize (m, msg, msg.GetType());
				if (msg.result == 0) {
						GameManager.teamRoomInfo = getRoomInfo (msg.teamRoomInfo.roomInfo);
						int num = msg.teamRoomInfo.menbers.Count;
						GameManager.teamMenberInfo.Clear ();
						for (int i=0; i<num; ++i) {
								GameManager.teamMenberInfo.Add (getMenberInfo (msg.teamRoomInfo.menbers [i]));
						}
						// Set only here; the join and enter handlers and leftRoom reset it to
						// false, and leftRoom reads it to decide whether to show text.
						GameManager.isTeamCreator = true;
						UIManager.instance.SetState (UIState.UI_TeamRoomPanel);
				}else {
						List<string> timers = MyTool.GetXmlChildToString(GameManager.ReceivedConfig["TeamOptionTime"]);
						string _timers = string.Empty;
						int _count = timers.Count;
						// Joins the configured entries, putting "-" after an even index and "/"
						// after an odd index, with nothing after the last. For ["a","b","c","d"]
						// the result is "a-b/c-d". An empty list gives an empty string.
						for(int i = 0 ; i < _count; ++ i ){
								_timers += timers[i];
								if( i + 1 < _count ){
										if( i % 2 == 1 ){
												_timers += "/";
										} else {
												_timers += "-";
										}
								}
						}
						string desc = XMLManager.GetContentDSTplt(2119) + _timers;
            UIManager.instance.ShowButtonTips(desc, null, XMLManager.GetContentDSTplt(206), XMLManager.GetContentDSTplt(5425), string.Empty);
				}
				GameManager.instrance.WaitServier (false);
				msg = null;
				m = null;
		}

		/// <summary>
		/// The cached room list is replaced wholesale by the server's rooms. The page of whichever
		/// panel is m_lastPanel is then refreshed, with no uiState check.
		/// </summary>
		void OnReceiveTeamRoomList (RuntimeTypeModel ser, MemoryStream m)
		{
				Debugger.Log ("请求房间列表返回","#00ff00");
				ResTeamRoomListMsg msg = new ResTeamRoomListMsg ();
				ser.Deserialize (m, msg, msg.GetType());
				GameManager.teamRoomInfoList.Clear ();
				foreach(TeamRoomMsg roomMsg in msg.room){
						GameManager.teamRoomInfoList.Add (getRoomInfo	(roomMsg));
				}
				GameManager.instrance.WaitServier (false);
				UIManager.instance.m_lastPanel.transform.GetComponent<View> ().RefreshPage ();
				msg = null;
				m = null;
		}

		/// <summary>
		/// Mirrors the create handler. On success the player joins as a non-creator; on failure the
		/// same time-window tip is built.
		/// </summary>
		void OnReceiveTeamRoomJoin (RuntimeTypeModel ser, MemoryStream m)
		{
				Debugger.Log ("请求加入房间返回","#00ff00");
				ResTeamRoomJoinMsg msg = new ResTeamRoomJoinMsg();
				ser.Deserialize (m, msg, msg.GetType());
				if (msg.result == 0) {
						GameManager.teamRoomInfo = getRoomInfo (msg.room.roomInfo);
						int num = msg.room.menbers.Count;
						GameManager.teamMenberInfo.Clear ();
						for (int i=0; i<num; ++i) {
								GameManager.teamMenberInfo.Add (getMenberInfo (msg.room.menbers [i]));
						}
						GameManager.isTeamCreator = false;
						UIManager.instance.SetState (UIState.UI_TeamRoomPanel);
				}else {
						List<string> timers = MyTool.GetXmlChildToString(GameManager.ReceivedConfig["TeamOptionTime"]);
						string _timers = string.Empty;
						int _count = timers.Count;
						for(int i = 0 ; i < _count; ++ i ){
								_timers += timers[i];
								if( i + 1 < _count ){
										if( i % 2 == 1 ){
												_timers += "/";
										} else {
												_timers += "-";
										}
								}
						}
						string desc = XMLManager.GetContentDSTplt(2119) + _timers;
            UIManager.instance.ShowButtonTips(desc, null, XMLManager.GetContentDSTplt(206), XMLManager.GetContentDSTplt(5425), string.Empty);
				}
				GameManager.instrance.WaitServier (false);
				msg = null;
				m = null;
		}


		/// <summary>
		/// Server push of the room and members before the battle starts. The page is rebuilt only
		/// if the room panel is showing.
		/// </summary>
		void OnReceiveTeamRoomInfo (RuntimeTypeModel ser, MemoryStream m)
		{
				Debugger.Log ("同步团队战开启前信息","#00ff00");
				TeamRoomInfoMsg msg = new TeamRoomInfoMsg();
				ser.Deserialize (m, msg, msg.GetType());
				GameManager.teamRoomInfo = getRoomInfo (msg.roomInfo);
				int num = msg.menbers.Count;
				GameManager.teamMenberInfo.Clear ();
				for (int i=0; i<num; ++i) {
						GameManager.teamMenberInfo.Add (getMenberInfo (msg.menbers [i]));
				}
				if (UIManager.instance.uiState == UIState.UI_TeamRoomPanel) {
						UIManager.instance.m_lastPanel.transform.GetComponent<View> ().InitPage ();
				}
				GameManager.instrance.WaitServier (false);
				msg = null;
				m = null;
		}

		/// <summary>
		/// The four active states store the state and round and rebuild the map panel if it is
		/// open. The no-room and no-fighter states leave the room with a message id, army error
		/// leaves the room without text, and being kicked returns from the room panel.
		/// </summary>
		void OnReceiveTeamRoomState (RuntimeTypeModel ser, MemoryStream m)
		{
				Debugger.Log ("同步团队战房间状态","#00ff00");
				TeamRoomStateMsg msg = new TeamRoomStateMsg();
				ser.Deserialize (m, msg, msg.GetType());
				switch (msg.state) {
				case (int)TeamRoomState.ROOM_STATE_APLLY:
				case (int)TeamRoomState.ROOM_STATE_READY:
				case (int)TeamRoomState.ROOM_STATE_BATTLE:
				case (int)TeamRoomState.ROOM_STATE_SETTLE:
						GameManager.TeamRoomState = msg.state;
						// Writes round into the existing teamMapInfo object rather than replacing
						// it.
						GameManager.teamMapInfo.round = msg.round;					
						if (null != UIManager.instance && UIManager.instance.uiState == UIState.UI_TeamMapPanel) {
								UIManager.instance.m_lastPanel.transform.GetComponent<View> ().InitPage ();
						}	
						break;
				case (int)TeamRoomState.ROOM_STATE_NOEXIST:
						// The argument is a text template id shown by leftRoom; 0 means no text.
						leftRoom (2090);				
						break;
				case (int)TeamRoomState.ROOM_STATE_NOFIGHTER:
						leftRoom (2089);
						break;
                case (int)TeamRoomState.ROOM_STATE_ARMYERROR:
						leftRoom (0);
                        break;
                // Steps back through HallView only when the room panel is showing; the kicked
                // notice is shown from any panel.
                case (int)TeamRoomState.ROOM_STATE_NOBODY://被踢出
						if (UIManager.instance.uiState == UIState.UI_TeamRoomPanel) {
								HallView.instance.DoBack(null);
						}
						UIManager.instance.CreateFlyText (XMLManager.GetContentDSTplt (2120));//您已被踢出队伍
						break;
				default:
						break;
				}
				// Runs after the switch for every state. While the city panel and its tip object
				// exist, the tip is shown only for the apply state and hidden for all others.
				if (null != UIManager.instance && UIManager.instance.uiState == UIState.UI_Citypanel && null != CityView.instance && null != CityView.instance.m_teamRoomTips) {
						if (msg.state != (int)TeamRoomState.ROOM_STATE_APLLY) {
								CityView.instance.m_teamRoomTips.gameObject.SetActive(false);
						} else {
						   CityView.instance.m_teamRoomTips.gameObject.SetActive(true);
					    }
				}
				GameManager.instrance.WaitServier (false);
				msg = null;
				m = null;
		}

		void OnReceiveTeamMapInfo (RuntimeTypeModel ser, MemoryStream m)
		{
				Debugger.Log ("同步地图信息","#00ff00");
				// A room state of -1 is promoted to the apply state before the new map data is
				// stored.
				if (GameManager.TeamRoomState == -1) {
						GameManager.TeamRoomState = (int)TeamRoomState.ROOM_STATE_APLLY;
				}
				TeamMapInfoMsg msg = new TeamMapInfoMsg();
				ser.Deserialize (m, msg, msg.GetType());
				GameManager.teamMapInfo = getMapInfo(msg);
                // From the room panel the map panel opens, and on the map panel the page is
                // rebuilt. From any other non-none state only the data is updated.
                if (UIManager.instance.uiState == UIState.UI_TeamRoomPanel)
                { 
						UIManager.instance.SetState (UIState.UI_TeamMapPanel);
				} else if (UIManager.instance.uiState == UIState.UI_TeamMapPanel) { 
						UIManager.instance.m_lastPanel.transform.GetComponent<View> ().InitPage ();
                }
                else if (UIManager.instance.uiState == UIState.none)
                {
						// uiState is none after OnReceiveTeamBattle starts a battle load. In that
						// case the city panel is recorded as the previous state before the map
						// panel opens.
						UIManager.instance.SetLastStateList(UIState.UI_Citypanel);
						UIManager.instance.SetState (UIState.UI_TeamMapPanel);
				} 
				GameManager.instrance.WaitServier (false);
				msg = null;
				m = null;
		}
		/// <summary>
		/// Converts one monster update. If it carries a hurt entry, that entry replaces the cached
		/// one with the same player_id.
		/// </summary>
		void OnReceiveTeamMonsterInfo (RuntimeTypeModel ser, MemoryStream m)
		{
				Debugger.Log ("同步怪物信息","#00ff00");
				TeamMonsterInfoMsg msg = new TeamMonsterInfoMsg();
				ser.Deserialize (m, msg, msg.GetType());
				TeamMonsterInfo info = getMonsterInfo (msg);
				if(info.hurt!=null && GameManager.teamMapInfo.hurts !=null){
						for(int i=0;i<GameManager.teamMapInfo.hurts.Count;++i){
								// Only the first match is replaced. A player with no existing
								// entry is not added to the hurts list.
								if(info.hurt.player_id == GameManager.teamMapInfo.hurts[i].player_id){
										GameManager.teamMapInfo.hurts[i] = info.hurt;
										break;
								} 
						}
				}
				if (UIManager.instance.uiState == UIState.UI_TeamMapPanel) {
						// The converted monster is passed to the map panel's RefreshPage only
						// while that panel is showing.
						UIManager.instance.m_lastPanel.transform.GetComponent<View> ().RefreshPage (info);
				}
				GameManager.instrance.WaitServier (false);
				msg = null;
				m = null;
		}

		/// <summary>
		/// Only a BATTLE_PLAY result sets up and loads a battle; other types just release the wait
		/// state.
		/// </summary>
		void OnReceiveTeamBattle (RuntimeTypeModel ser, MemoryStream m)
		{
				Debugger.Log ("打怪返回","#00ff00");
				ResTeamBattleMsg msg = new ResTeamBattleMsg();
				ser.Deserialize (m, msg, msg.GetType());
				if(msg.battleInfo.type == (int)battleType.BATTLE_PLAY){
						// The current panel goes back to the pool before the battle scene is
						// loaded.
						PoolManager.instrance.RecycleResource(UIManager.instance.m_lastPanel,false);
						GameManager.myself = (int)instanceWho.player_attacker;
						GameManager.otcSkillList.Clear();
                        // The comparator returns -1 when p.site is lower and 1 otherwise, equal
                        // sites included. Skills are therefore copied in ascending site order.
                        msg.battleInfo.otcSkillList.Sort(delegate(SkillInfoMsg p, SkillInfoMsg q)
                        {
                            if (p.site < q.site)
                            {
                                return -1;
                            }
                            else { return 1; }
                        });
						int _skillCount = msg.battleInfo.otcSkillList.Count;
						for(int k=0;k<_skillCount;++k){
								GameManager.otcSkillList.Add(new OtcSkillInfo(){skillId = msg.battleInfo.otcSkillList[k].skillId , site = msg.battleInfo.otcSkillList[k].site , initSkillId = msg.battleInfo.otcSkillList[k].initSkillId, heroId = msg.battleInfo.otcSkillList[k].heroId});
						} 

						// Heroes are keyed by uId; Dictionary.Add throws if two heroes share a
						// uId.
						GameManager.fightHeroDic.Clear ();
						_skillCount = msg.battleInfo.heroList.Count;
						for (int i=0; i<_skillCount; ++i) {
								GameManager.fightHeroDic.Add(msg.battleInfo.heroList[i].fightInfo.uId,GetHeroAttribute(msg.battleInfo.heroList[i].fightInfo));
						}
						
						GameManager.fightArmyDic.Clear ();
                        // Armies are ordered by ascending consume from their army templates before
                        // they are added by uId.
                        msg.battleInfo.armyList.Sort(delegate(ArmyFightInfoMsg p, ArmyFightInfoMsg q)
                        {
                            if (XMLManager.GetArmyTplt(p.fightInfo.Id).consume < XMLManager.GetArmyTplt(q.fightInfo.Id).consume)
                            {
                                return -1;
                            }
                            else { return 1; }
                        });
						_skillCount = msg.battleInfo.armyList.Count;
						for (int i=0; i<_skillCount; ++i) {
								GameManager.fightArmyDic.Add(msg.battleInfo.armyList[i].fightInfo.uId,GetArmyAttribute(msg.battleInfo.armyList[i]));
						}
						
						// Only the first three posList entries are read, so the list must hold at
						// least three. Each coordinate is scaled by 0.001, and the message's y
						// becomes z: x=1500, y=-2000 gives (1.5, 0, -2).
						float x = 0;
						float z = 0;
						for (int i=0; i<3; ++i) {
								x = msg.battleInfo.posList[i].x * 0.001f;
								z = msg.battleInfo.posList[i].y * 0.001f;
								GameManager.leftPos[i]= new Vector3 (x, 0, z);
						}

						T_base_team_monster_Template monsterInfo = XMLManager.GetTeamMonster(msg.monsterInfo.mId);
						GameManager.instrance.TeamMonsterId = monsterInfo.monster_id;
						GameManager.instrance.instanceType = InstanceType.instance_pve;
						GameManager.instrance.instanceId = (int)GuidId.etid_petrift_monster;
						GameManager.instrance.PreInstanceId = GameManager.instrance.instanceId;
                        // A life of 0 leaves TeamMonsterHp at its previous value.
                        if (msg.monsterInfo.life != 0)
                        {
                            GameManager.instrance.TeamMonsterHp = msg.monsterInfo.life;
                        }
						// Clearing uiState and setting the game state to Hall before jumping to
						// Loading is what the map-info handler's none branch depends on later.
						UIManager.instance.uiState = UIState.none;
						GameManager.instrance.state = GameState.Hall;
						GameManager.instrance.JumpScene (GameState.Loading);
				}
				GameManager.instrance.WaitServier (false);
				msg = null;
				m = null;
		}

		/// <summary>
		/// The settlement goes to BattleControl only if an instance exists; otherwise it is
		/// dropped, apart from releasing the wait state.
		/// </summary>
		void OnReceiveTeamSettle (RuntimeTypeModel ser, MemoryStream m)
		{
				Debugger.Log ("结算返回","#00ff00");
				ResTeamSettleMsg msg = new ResTeamSettleMsg();
				ser.Deserialize (m, msg, msg.GetType());
				if (null != BattleControl.instrance) {
						BattleControl.instrance.DoTeamWarOver (msg);
				}
				GameManager.instrance.WaitServier (false);
				msg = null;
				m = null;
        }

		/// <summary>
		/// Replaces the cached invite list and refreshes the current panel's page.
		/// </summary>
		void OnReceiveTeamRoomInviteList (RuntimeTypeModel ser, MemoryStream m)
		{
				Debugger.Log ("请求被邀请列表返回","#00ff00");
				ResTeamRoomInviteListMsg msg = new ResTeamRoomInviteListMsg();
				ser.Deserialize (m, msg, msg.GetType());
				int num = msg.invite.Count;
				GameManager.teamInviteInfoList.Clear ();
				for (int i=0; i<num; ++i) {
						GameManager.teamInviteInfoList.Add (getInviteInfo (msg.invite [i]));
				}
				UIManager.instance.m_lastPanel.transform.GetComponent<View> ().RefreshPage ();
				GameManager.instrance.WaitServier (false);
				msg = null;
				m = null;
		}

		/// <summary>
		/// Builds an invite text from the room name, the map type name and the map level. The
		/// prompt is skipped on the map and end panels.
		/// </summary>
		void OnReceiveTeamRoomInvite (RuntimeTypeModel ser, MemoryStream m)
		{
				Debugger.Log ("同步团队副本邀请","#00ff00");
				TeamRoomInviteMsg msg = new TeamRoomInviteMsg();
				ser.Deserialize (m, msg, msg.GetType());
				T_base_team_map_type_Template mapType = XMLManager.GetTeamInstance (msg.roomInfo.mapTypeId);
				string tipstr = string.Format (XMLManager.GetContentDSTplt (2110), msg.roomInfo.name, mapType.type_name, msg.roomInfo.mapLevel);
				if (null != UIManager.instance && UIManager.instance.uiState != UIState.UI_TeamMapPanel && UIManager.instance.uiState != UIState.UI_TeamEndPanel) {
                    // The confirm callback sends a join request for the invited room. Because the
                    // closure still needs msg, it is cleared only inside the callback, after
                    // sending.
                    UIManager.instance.ShowButtonTips(tipstr, delegate
                    {
                        TcpSend.ReqTeamRoomJoin(msg.roomInfo.roomId); msg = null; m = null;
                    }, XMLManager.GetContentDSTplt(2112), XMLManager.GetContentDSTplt(C_GET_WORLD_CHAT_INFO), XMLManager.GetContentDSTplt(2111), true);
				}
				GameManager.instrance.WaitServier (false);
		}
		//错误码
		void OnReceiveTeamErrorCode(RuntimeTypeModel ser,MemoryStream m){
            Debugger.Log("接收团队副本错误码", "#00f0ff");
				ErrorCodeMsg code = new ErrorCodeMsg();
				ser.Deserialize (m, code, code.GetType());
				GameManager.instrance.WaitServier (false);
				if(UIManager.instance.uiState == UIState.UI_TeamMapPanel){
						string str ;
						if(code.context.Equals(string.Empty)){
								str = XMLManager.GetBaseErrorCodeDSTplt(code.errorCode).desc;
						}else{
								str = code.context;
						}
						if(null != UIManager.instance){
								UIManager.instance.CreateFlyText(str);
						}
				}
		}
    #endregion

		/// <summary>
		/// Passes the synthesized items to listeners of the event named after
		/// Action_TeamComposeMapBack; this class does no other UI work.
		/// </summary>
		void OnReceiveComposeMap (RuntimeTypeModel ser, MemoryStream m) {
				Debugger.Log ("图纸合成返回","#00ff00");
				ResTeamSynthesisMsg msg = new ResTeamSynthesisMsg ();
				ser.Deserialize (m, msg, msg.GetType ());
				NotifyManager.RaiseEventHandle (Enum.GetName(typeof(FunctionAction),FunctionAction.Action_TeamComposeMapBack), msg.items);
		}

        #region 组队副本聊天
        /// <summary>
        /// Replaces the team chat history with the server's records, shifting each chatTime by
        /// CHAT_TIMER.
        /// </summary>
        void OnReceiveTeamChatInfo(RuntimeTypeModel ser, MemoryStream m)
        {
            resChatInfosMsg chatInfo = new resChatInfosMsg();
            ser.Deserialize(m, chatInfo, typeof(resChatInfosMsg));

            GameManager.instrance.ChatTeamList.Clear();
            for (int i = 0; i < chatInfo.chatInfos.Count; i++)
            {
                ChatInfo info = new ChatInfo();
                info.playerId = chatInfo.chatInfos[i].playerId;
                info.playerName = chatInfo.chatInfos[i].playerName;
                info.vip = chatInfo.chatInfos[i].vip;
                info.type = chatInfo.chatInfos[i].type;
                info.msg = chatInfo.chatInfos[i].msg;
                info.chatTime = chatInfo.chatInfos[i].chatTime + GlobelManager.CHAT_TIMER;
                info.num = chatInfo.chatInfos[i].num;
                info.endTime = chatInfo.chatInfos[i].endTime;
                info.gangLogType = chatInfo.chatInfos[i].gangLogType;
                GameManager.instrance.ChatTeamList.Add(info);
                // Drops the oldest entry once the list goes past CHAT_MAX_NUM. With a cap of 3 and
                // five records, adding the fourth removes the first, adding the fifth removes the
                // second, and records 3 to 5 remain.
                if (GameManager.instrance.ChatTeamList.Count > GlobelManager.CHAT_MAX_NUM)
                {
                    GameManager.instrance.ChatTeamList.RemoveAt(0);
                }
            }
            Debugger.Log("获取团队战房间聊天记录返回", "#00f0ff");
            GameManager.instrance.WaitServier(false);
            chatInfo = null;
            m = null;
        }

        #endregion

		/// <summary>
		/// Shows the given text only when the id is non-zero and the player is not the creator. It
		/// always clears the creator flag, steps back only from the room panel while HallView
		/// exists, and releases the wait state.
		/// </summary>
		void leftRoom(int id){
				if(id != 0 && !GameManager.isTeamCreator){
						UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(id));
				}
				GameManager.isTeamCreator = false;
				if (UIManager.instance.uiState == UIState.UI_TeamRoomPanel && null != HallView.instance) {
						UIManager.instance.DoBack();
				}
				GameManager.instrance.WaitServier (false);
		}

		/// <summary>
		/// Plain field copy of a room message; used for the room list and for every room snapshot.
		/// </summary>
		TeamRoomInfo getRoomInfo(TeamRoomMsg msg){
				return new TeamRoomInfo(){
						roomId = msg.roomId ,
						name  = msg.name ,
						mapTypeId = msg.mapTypeId,
						mapLevel = msg.mapLevel,
						mapDiffId = msg.mapDiffId,
						menberNum = msg.menberNum,
						fight = msg.fight 
				};
		}
		TeamMenberInfo getMenberInfo(TeamMenberMsg msg){
				return new TeamMenberInfo(){
						playerId = msg.playerId ,
						name  = msg.name,
						job  = msg.job,
						gangName  = msg.gangName,
						level = msg.level,
						vip = msg.vip,
						fight  = msg.fight,
						online  = msg.online
				};
		}
		/// <summary>
		/// Builds fresh monster and hurt lists. Null hurt entries are skipped, so the hurt list can
		/// be shorter than the message's.
		/// </summary>
		TeamMapInfo getMapInfo(TeamMapInfoMsg msg){
				TeamMapInfo info = new TeamMapInfo ();
				info.roomId  = msg.roomId;
				info.mapTypeId  = msg.mapTypeId;
				info.mapLevel  = msg.mapLevel;
				info.mapDiffId  = msg.mapDiffId;
				info.menberNum = msg.menberNum;
				info.round = msg.round;
				info.overTime = msg.overTime;
				info.runNum = msg.runNum;
				info.monster = new List<TeamMonsterInfo>();
				for(int i=0;i<msg.monster.Count;++i){
						info.monster.Add(getMonsterInfo(msg.monster[i]));
				}
				info.hurts = new List<TeamHurt>();
				for(int i=0;i<msg.hurts.Count;++i){
						if(msg.hurts[i] != null){
								info.hurts.Add(getTeamHurt(msg.hurts[i]));
						}
				}
				return info;
		}
		/// <summary>
		/// maxTime comes from the monster template's run_time, so every mId must have a template.
		/// hurt stays unset when the message has none.
		/// </summary>
		TeamMonsterInfo getMonsterInfo(TeamMonsterInfoMsg msg){
				TeamMonsterInfo info = new TeamMonsterInfo ();
				info.mUid = msg.mUid;
				info.mId = msg.mId;
				info.state = msg.state;
				info.life = msg.life;
				info.runTime = msg.runTime;
				info.joinPlayers = msg.joinPlayers;
                info.pos = msg.pos;
				if(msg.hurt != null){
						info.hurt = getTeamHurt(msg.hurt);
				}
				T_base_team_monster_Template monsterInfo = XMLManager.GetTeamMonster(msg.mId);
				info.maxTime = monsterInfo.run_time;
				return info;
		}

		TeamInviteInfo getInviteInfo(InviteInfoMsg msg){
				return new TeamInviteInfo(){
						playerId = msg.playerId ,
						name  = msg.name ,
						level  = msg.level ,
						fight  = msg.fight ,
						type  = msg.type 
				};
		}
		/// <summary>
		/// Returns null for a null message, so callers can pass optional hurt fields directly.
		/// </summary>
		TeamHurt getTeamHurt(TeamHurtMsg msg){
				if (msg != null) {
						return new TeamHurt (){
								player_id = msg.player_id,
						  		name = msg.name,
				  				hurt = msg.hurt
						};
				} else {
		  		  		return null;
				}
		}
}
