using System;
using System.Collections.Generic;
using UnityEngine;
using ProtoBuf;
using ProtoBuf.Meta;
using System.Security.Cryptography;

using selvavel.proto.message;

public static class TcpSend {
	private static void Send (object MsgTips, int sendCmd, int sendHead = 0) {
		byte[] bytes = MessageParse.Parse (MsgTips, sendCmd, sendHead, 1002, 1003);

		if (bytes.Length >= 32767) {
			return;
		} else {
			MessageParse.Encrypt (bytes);
			NetMgr.GetInstance ().Send (bytes);
		}
	}

	public static void RequestGMOrder (string order) {
		Debugger.Log (string.Format ("请求GM指令 "), "#00ff00");
		ReqOrderMsg reqMsgData = new ReqOrderMsg ();
		reqMsgData.order = order;

		Send (reqMsgData, 9999);
	}

	public static void RequestVisitorBind (string deviceCode,string account,string password) {
		ReqBindUserMsg reqMsg = new ReqBindUserMsg ();
		reqMsg.oldName = deviceCode;
		reqMsg.newName = account;
		reqMsg.password = password;

		Debugger.Log (string.Format ("请求游客账户绑定成正式账户 "), "#00ff00");
		Send (reqMsg, 15002);
	}

	public static void RequestLogin (LoginSendInfo loginsendinfo) {
		GameManager.instrance.WaitServier (true);

		ReqCreateLoginMsg reqCreateLoginMsg = new ReqCreateLoginMsg ();
		reqCreateLoginMsg.userName = loginsendinfo.user;
		reqCreateLoginMsg.password = loginsendinfo.password;
		reqCreateLoginMsg.sign = loginsendinfo.sign;

		reqCreateLoginMsg.time = loginsendinfo.time;
		reqCreateLoginMsg.uuid = loginsendinfo.uuid;
		if (GameManager.instrance.channelNumber == ChannelType.quick) {
			loginsendinfo.channel = quicksdk.QuickSDK.getInstance ().channelType ().ToString () +
				quicksdk.QuickSDK.getInstance ().channelName ();
		}
		reqCreateLoginMsg.channel = loginsendinfo.channel;
		reqCreateLoginMsg.phone = loginsendinfo.phone;
		reqCreateLoginMsg.os = loginsendinfo.os;
		string mac = string.Empty;
		#if UNITY_ANDROID
		AndroidJavaObject jo = new AndroidJavaObject ("com.garbenix.msgl.AndroidState");
		Debug.Log ("android call GetMACAddress");
		mac = jo.Call<string> ("GetMACAddress");
		#endif

		if (GameManager.instrance.channelNumber == ChannelType.haodong_yinhu) {
			reqCreateLoginMsg.site = NewSDKManager.Instance.yinhuChannelId + "_" + loginsendinfo.site;
		} else if (GameManager.instrance.channelNumber == ChannelType.songshu_yinhu) {
			reqCreateLoginMsg.site = "songshu_" + loginsendinfo.site;
		} else if (GameManager.instrance.channelNumber == ChannelType.sy39_android) {
			reqCreateLoginMsg.site = "android39_" + loginsendinfo.site;
		} else {
			reqCreateLoginMsg.site = GameManager.instrance.channelNumber.ToString () + "_" + loginsendinfo.site;
		}
		
		reqCreateLoginMsg.mac = mac;
		Debug.LogWarning ("GetMACAddress" + "   " + reqCreateLoginMsg.mac);
		#if UNITY_ANDROID && !UNITY_EDITOR
		AndroidJavaObject jo1 = new AndroidJavaObject ("com.garbenix.msgl.AndroidState");
		Debug.Log ("android call  GetNetworkType");
		loginsendinfo.netType = jo1.Call<string> ("GetNetworkType");
		#endif
		reqCreateLoginMsg.netType = loginsendinfo.netType;
		Debugger.Log (string.Format ("请求登陆请求 "), "#00ff00");
		Send (reqCreateLoginMsg, 15001, 1001);
	}
	/// <summary>
	/// 登录tcp协议
	/// </summary>
	public static void RequestPlayerLogin (int userId) {
		Debugger.Log (string.Format ("请求玩家登陆 "), "#00ff00");
		if (GameManager.instrance.loginType == 2 || GameManager.instrance.lastState == GameState.Login ||
			GameManager.instrance.instanceId == 999999 && GuideManager.instance.pathIndex == 2 &&
			GuideManager.instance.stepIndex == 1) {
			GameManager.instrance.WaitServier ();
		}

		ReqLoginMsg reqLoginMsg = new ReqLoginMsg ();
		if (GameManager.arenaData.OriPlayerId != 0 && GameManager.arenaData.OriPlayerId != userId) {
			userId = GameManager.arenaData.OriPlayerId;
			GameManager.uInfo.playerId = GameManager.arenaData.OriPlayerId;
		}

		reqLoginMsg.userId = userId;

		reqLoginMsg.loginType = GameManager.instrance.loginType;
		reqLoginMsg.chargeType = 0;
		reqLoginMsg.channel = (int)GameManager.instrance.channelNumber;
		reqLoginMsg.codeId = GameManager.instrance.GetCodeId ();

		Send (reqLoginMsg, 15003);
		if (GameManager.instrance.loginType == 1) {
			GameManager.instrance.StartInvoke ();
		}
	}

	public static void RequestUpdateNickName (string newName) {
		Debugger.Log (string.Format ("请求修改玩家昵称 "), "#00ff00");
		reqUpdateNickNameMsg reqMsg = new reqUpdateNickNameMsg ();
		reqMsg.playerId = GameManager.uInfo.playerId;
		reqMsg.newNickName = newName;
		Send (reqMsg, 5018);
	}

	public static void RequestInputNickName (string newName) {
		Debugger.Log (string.Format ("请求修改玩家名字 "), "#00ff00");
		reqInputNickNameMsg reqMsg = new reqInputNickNameMsg ();
		reqMsg.userId = GameManager.uInfo.playerId;
		reqMsg.nickName = newName;
		Send (reqMsg, 5024);
	}

	public static void RequestBindPhone (int tType, string phone, string userName, string password) {
		Debugger.Log (string.Format ("请求手机绑定 "), "#00ff00");
		ReqBingHopneMsg reqCreateLoginMsg = new ReqBingHopneMsg ();
		reqCreateLoginMsg.type = tType;
		reqCreateLoginMsg.phone = phone;
		reqCreateLoginMsg.userName = userName;
		reqCreateLoginMsg.password = password;

		Send (reqCreateLoginMsg, 5026);
	}

	public static void ReqBindIdentity (int tType, string name, string idCard, string phoneNum, string userName) {
		Debugger.Log (string.Format ("请求绑定身份证 "), "#00ff00");
		ReqBingHopneMsg reqCreateLoginMsg = new ReqBingHopneMsg ();
		reqCreateLoginMsg.type = tType;
		reqCreateLoginMsg.name = name;
		reqCreateLoginMsg.icid = idCard;
		reqCreateLoginMsg.phone = phoneNum;
		reqCreateLoginMsg.userName = userName;
		Send (reqCreateLoginMsg, 5026);

		GameManager.instrance.WaitServier ();
	}

	public static void RequestBattleEnd (int result, int instanceId, int star, RecordNoviceProcess novList = null) { 
		GameManager.instrance.isWaitReceive = false;
		if (result != 0) {
			GameManager.instrance.WaitServier ();
		}
		Debugger.Log (string.Format ("请求战斗结束 "), "#00ff00");
		ReqBattleEndMsg reqMsg = new ReqBattleEndMsg ();
		reqMsg.playerId = GameManager.uInfo.playerId;
		reqMsg.result = EncryptionManager.DataEncrypt (result.ToString (), GameManager.uInfo.sysCurrentTime);
		reqMsg.sysTime = GameManager.uInfo.sysCurrentTime;
		reqMsg.instanceId = instanceId;
		if (GameManager.instanceDic.ContainsKey (GameManager.instrance.instanceId)) {
			int lastStar = GameManager.instanceDic [GameManager.instrance.instanceId].scoreStar;
			if (lastStar < star || (lastStar == Convert.ToInt32 ("101", 2) && star == Convert.ToInt32 ("11", 2))) {
				GameManager.instanceDic [GameManager.instrance.instanceId].scoreStar = star;
				}
			GameManager.instrance.instanceStar = star;
			reqMsg.instanceStar = star;
		} else {
			GameManager.instrance.instanceStar = star;
			reqMsg.instanceStar = star;
		}

		if (novList != null) {
			reqMsg.noviceProcess = new reqRecordNoviceProcessMsg ();
			reqMsg.noviceProcess.pathIndex = novList.pathIndex;
			reqMsg.noviceProcess.stepIndex = novList.stepIndex;
			reqMsg.noviceProcess.type = novList.type;
		}

		Send (reqMsg, 6001);
		GameManager.instrance.isWaitReceive = true;
	}

	public static void RequestEnterPVE (int instanceId) { 
		Debugger.Log (string.Format ("请求进入PVE "), "#00ff00");
		GameManager.instrance.WaitServier ();
		
		ReqParamMsg reqMsg = new ReqParamMsg ();
		reqMsg.playerId = GameManager.uInfo.playerId;
		reqMsg.instanceId = instanceId;
		
		Send (reqMsg, 6000);
	}

	public static void RequestInstanceSweepMsg () { 
		Debugger.Log (string.Format ("请求副本扫荡信息 "), "#00ff00");
		GameManager.instrance.WaitServier ();
		
		ReqInstanceSweepMsg reqMsg = new ReqInstanceSweepMsg ();
		reqMsg.playerId = GameManager.uInfo.playerId;
		reqMsg.instanceId = GameManager.instrance.instanceId;

		Send (reqMsg, 5008);
	}

	public static void RequestSingleInstanceSweepMsg (int type)
	{ 
		Debugger.Log (string.Format ("请求玩家请求副本扫荡 "), "#00ff00");
		GameManager.instrance.WaitServier ();
		
		ReqInstanceSweepMsg reqMsg = new ReqInstanceSweepMsg ();
		reqMsg.playerId = GameManager.uInfo.playerId;
		reqMsg.instanceId = GameManager.instrance.instanceId;
		reqMsg.type = type;
		Send (reqMsg, 6006);
	}

	/// <summary>
	/// 请求精英副本扫荡
	/// </summary>
	/// <param name="instance_id">Instance identifier.</param>
	public static void RequestEliteInstanceSweepMsg (int instance_id = 0)
	{ 
		Debugger.Log (string.Format ("玩家请求精英副本扫荡 "), "#00ff00");
		GameManager.instrance.WaitServier ();
		
		ReqEliteInstanceSweepMsg reqMsg = new ReqEliteInstanceSweepMsg ();
		reqMsg.playerId = GameManager.uInfo.playerId;
		if (instance_id == 0) {
			int len = GameManager.instrance.eliteFightlist.Count;
			for (int i = 0; i < len; i++) {
				reqMsg.instanceId.Add (GameManager.instrance.eliteFightlist [i]);
			}
		} else {
			if (GameManager.instanceEliteDic.ContainsKey (instance_id)) {
				reqMsg.instanceId.Add (instance_id);
			}
		}

		Send (reqMsg, 6012);
	}

	public static void RequestChapterStarMsg (int chapterId, int starNum)
	{ 
		Debugger.Log (string.Format ("请求玩家请求获取宝箱 "), "#00ff00");
		GameManager.instrance.WaitServier ();
		
		ReqChapterStarReceiveMsg reqMsg = new ReqChapterStarReceiveMsg ();
		reqMsg.playerId = GameManager.uInfo.playerId;
		reqMsg.chapterId = chapterId;
		reqMsg.receiveStar = starNum;
		Send (reqMsg, 6011);
	}

	public static void RequestAllChapterSweepMsg (int chapterId)
	{ 
		Debugger.Log (string.Format ("请求整个章节扫荡 "), "#00ff00");
		GameManager.instrance.WaitServier ();
		
		ReqSweepChapter reqMsg = new ReqSweepChapter ();
		reqMsg.instanceId = chapterId;
		Send (reqMsg, 6013);
	}

	public static void RequesEnterChapter ()
	{ 
		Debugger.Log (string.Format ("请求进入副本章节 "), "#00ff00");
		 
		ReqEnterChapterMsg reqMsg = new ReqEnterChapterMsg ();
		reqMsg.id = GameManager.instrance.curChapterMapId;
		Send (reqMsg, Cmd.G_ENTER_CHAPTER);
	}

	public static void RequestArmyShow (int armyUid)
	{ 
		Debugger.Log (string.Format ("请求小兵已经展示过 "), "#00ff00");

		ReqArmyBreakMsg reqMsg = new ReqArmyBreakMsg ();

		reqMsg.playerId = GameManager.uInfo.playerId;
		reqMsg.armyId = armyUid;

		Send (reqMsg, 6208);
	}

	public static void RequestHeroEmbattle (long upUid, long downUId, int site, RecordNoviceProcess novice = null) { 
		Debugger.Log (string.Format ("请求英雄布阵 "), "#00ff00");
		GameManager.instrance.WaitServier ();
		
		ReqHeroEmbattleMsg reqMsg = new ReqHeroEmbattleMsg ();
		reqMsg.playerId = GameManager.uInfo.playerId;
		reqMsg.UpUId = upUid;
		reqMsg.DoUId = downUId;
		reqMsg.site = site;
		if (novice != null) {
			reqMsg.noviceProcess = new reqRecordNoviceProcessMsg ();
			reqMsg.noviceProcess.pathIndex = novice.pathIndex;
			reqMsg.noviceProcess.stepIndex = novice.stepIndex;
			reqMsg.noviceProcess.type = novice.type;
		}
		Send (reqMsg, 6002);
	}

	public static void RequestArmyEmbattle (List<ArmyInfo> armymsg, RecordNoviceProcess novice = null) {
		Debugger.Log (string.Format ("请求小兵布阵 "), "#00ff00");
		GameManager.instrance.WaitServier ();
		
		ReqArmyEmbattleMsg reqMsg = new ReqArmyEmbattleMsg ();
		reqMsg.playerId = GameManager.uInfo.playerId;
		int num = armymsg.Count;
		for (int i = 0; i < num; i++) {
			EmbattleArmyMsg argMsg = new EmbattleArmyMsg ();
			argMsg.id = armymsg [i].uId;
			argMsg.site = armymsg [i].siteId;
			reqMsg.armylist.Add (argMsg);
		}
		if (novice != null) {
			reqMsg.noviceProcess = new reqRecordNoviceProcessMsg ();
			reqMsg.noviceProcess.pathIndex = novice.pathIndex;
			reqMsg.noviceProcess.stepIndex = novice.stepIndex;
			reqMsg.noviceProcess.type = novice.type;
		}

		Send (reqMsg, 6003);
	}

	public static void RequestPartnerEmbattle (List<HeroInfo> partnermsg) {
		Debugger.Log (string.Format ("请求伙伴布阵 "), "#00ff00");
		GameManager.instrance.WaitServier ();
		
		ReqPartnerEmbattleMsg reqMsg = new ReqPartnerEmbattleMsg ();
		reqMsg.playerId = GameManager.uInfo.playerId;
		int num = partnermsg.Count;
		for (int i = 0; i < num; i++) {
			EmbattlePartnerMsg prtMsg = new EmbattlePartnerMsg ();
			prtMsg.id = partnermsg [i].uId;
			prtMsg.site = partnermsg [i].siteId;
			reqMsg.partnerlist.Add (prtMsg);
		}
		
		Send (reqMsg, 6004);
	}

	public static void RequestSetCaptain (int upId, int downId) { 
		Debugger.Log (string.Format ("请求设置队长 "), "#00ff00");
		GameManager.instrance.WaitServier ();
		
		ReqEmbattleCaptainMsg reqMsg = new ReqEmbattleCaptainMsg ();
		reqMsg.upId = upId;
		reqMsg.downId = downId;
		reqMsg.playerId = GameManager.uInfo.playerId;
		Send (reqMsg, 6005);
	}

	public static void RequestArmyActivate (int id, RecordNoviceProcess novList = null) { 
		if (null == GameManager.instrance.m_waitObj) {
			Debugger.Log (string.Format ("请求激活玩家兵种 "), "#00ff00");
			GameManager.instrance.WaitServier ();
			
			ReqArmyActivateMsg reqMsg = new ReqArmyActivateMsg ();
			reqMsg.playerId = GameManager.uInfo.playerId;
			reqMsg.armyId = id;
			if (novList != null) {
				reqMsg.noviceProcess = new reqRecordNoviceProcessMsg ();
				reqMsg.noviceProcess.pathIndex = novList.pathIndex;
				reqMsg.noviceProcess.stepIndex = novList.stepIndex;
				reqMsg.noviceProcess.type = novList.type;
			}
			Send (reqMsg, 6201);
		}
	}

	public static void RequestArmyBreak (int type) { 
		Debugger.Log (string.Format ("请求突破玩家兵种 "), "#00ff00");
		GameManager.instrance.WaitServier ();
		
		ReqArmyBreakMsg reqMsg = new ReqArmyBreakMsg ();
		reqMsg.playerId = GameManager.uInfo.playerId;
		reqMsg.armyId = type;
		
		Send (reqMsg, 6202);
	}

	public static void RequestHeroUpQuality (long id) { 
		Debugger.Log (string.Format ("请求英雄品质提升 "), "#00ff00");
		GameManager.instrance.WaitServier ();
		
		ReqHeroUpQualityMsg reqMsg = new ReqHeroUpQualityMsg ();
		reqMsg.playerId = GameManager.uInfo.playerId;
		reqMsg.heroId = id;
		
		Send (reqMsg, 6101);
	}

	public static void RequestHeroUpStar (long id) { 
		Debugger.Log (string.Format ("请求英雄星级提升 "), "#00ff00");
		GameManager.instrance.WaitServier ();
		
		ReqHeroUpStarMsg reqMsg = new ReqHeroUpStarMsg ();
		reqMsg.playerId = GameManager.uInfo.playerId;
		reqMsg.heroId = id;
		
		Send (reqMsg, 6102);
	}

	public static void RequestCallHero (int id, RecordNoviceProcess novList = null) {
		if (null == GameManager.instrance.m_waitObj) {
			Debugger.Log (string.Format ("请求召唤玩家英雄 "), "#00ff00");
			GameManager.instrance.WaitServier ();
			
			ReqCallHeroMsg reqMsg = new ReqCallHeroMsg ();
			reqMsg.playerId = GameManager.uInfo.playerId;
			reqMsg.heroId = id;
			if (novList != null) {
				reqMsg.noviceProcess = new reqRecordNoviceProcessMsg ();
				reqMsg.noviceProcess.pathIndex = novList.pathIndex;
				reqMsg.noviceProcess.stepIndex = novList.stepIndex;
				reqMsg.noviceProcess.type = novList.type;
			}
			Send (reqMsg, 6103);
		}
	}

	public static void RequestHeroSkillActive (long herouId, int skillId, RecordNoviceProcess novice = null) {
		Debugger.Log (string.Format ("英雄天赋技能激活 "), "#00ff00");
		GameManager.instrance.WaitServier ();

		ReqInbornSkillMsg reqMsg = new ReqInbornSkillMsg ();
		reqMsg.heroUid = herouId;
		reqMsg.skillId = skillId;
		if (novice != null) {
			reqMsg.noviceProcess = new reqRecordNoviceProcessMsg ();
			reqMsg.noviceProcess.pathIndex = novice.pathIndex;
			reqMsg.noviceProcess.stepIndex = novice.stepIndex;
			reqMsg.noviceProcess.type = novice.type;
		}
		Send (reqMsg, 6111);
	}

	public static void RequestHeroSkillForget (long herouId, int skillId) { 
		Debugger.Log (string.Format ("请求英雄技能遗忘 "), "#00ff00");
		GameManager.instrance.WaitServier ();
		
		ReqInbornSkillMsg reqMsg = new ReqInbornSkillMsg ();
		reqMsg.heroUid = herouId;
		reqMsg.skillId = skillId;
		
		Send (reqMsg, 6112);
	}

	public static void RequestHeroSkillUp (long herouId, int skillId, int skillType = 0, int isOneKey = 0) {
		Debugger.Log (string.Format ("请求英雄技能升级 "), "#00ff00");
		GameManager.instrance.WaitServier ();

		ReqHeroSkillUpMsg reqMsg = new ReqHeroSkillUpMsg ();
		reqMsg.playerId = GameManager.uInfo.playerId;
		reqMsg.herouId = herouId;
		reqMsg.skillId = skillId;
		reqMsg.skillType = skillType;
		reqMsg.isOnekey = isOneKey;
		Send (reqMsg, 6106);
	}

	public static void ReqPlayerSkillPointMsg (int tType = 1) {
		Debugger.Log (string.Format ("请求英雄技能点信息 "), "#00ff00");
		GameManager.instrance.WaitServier ();

		ReqPlayerSkillPointMsg reqMsg = new ReqPlayerSkillPointMsg ();
		reqMsg.playerId = GameManager.uInfo.playerId;
		reqMsg.type = tType;
		Send (reqMsg, 5007);
	}

    public static void ReqSkillBookRecast(ReqSkillBookRecastMsg reqList)
    {
        Debugger.Log(string.Format("技能书重铸 "), "#00ff00");
        GameManager.instrance.WaitServier();
        ReqSkillBookRecastMsg reqMsg = reqList;
         Send(reqMsg,Cmd.G_SKILL_BOOK_RECAST);
    }

	public static void RequestHeroLevelUp (long herouId, int itemuId, int num, int isOneKey = 0) {
		if (null == GameManager.instrance.m_waitObj) {
			Debugger.Log (string.Format ("请求英雄升级 "), "#00ff00");
			GameManager.instrance.WaitServier ();
			
			ReqHeroLevelUp reqMsg = new ReqHeroLevelUp ();
			reqMsg.herouId = herouId;
			reqMsg.uId = itemuId;
			reqMsg.num = num;
			reqMsg.isOnekey = isOneKey;
			Send (reqMsg, 6107);
		}
	}

	public static void RequestHeroNextStarAttribute (long uId) { 
		Debugger.Log (string.Format ("请求英雄下一星级属性 "), "#00ff00");
		GameManager.instrance.WaitServier ();
		
		ReqHeroNextAttributeMsg reqMsg = new ReqHeroNextAttributeMsg ();
		reqMsg.herouId = uId;
		Send (reqMsg, 6108);
	}

	public static void RequestHeroNextQualityAttribute (long uId) { 
		Debugger.Log (string.Format ("请求英雄下一品质属性 "), "#00ff00");
		GameManager.instrance.WaitServier ();
		
		ReqHeroNextQualityMsg reqMsg = new ReqHeroNextQualityMsg ();
		reqMsg.herouId = uId;
		Send (reqMsg, 6109);
	}

	public static void RequestBuySkillPoint () { 
		Debugger.Log (string.Format ("请求购买技能点数 "), "#00ff00");
		GameManager.instrance.WaitServier ();
		
		ReqBuySkillPoint reqMsg = new ReqBuySkillPoint ();
		reqMsg.playerId = GameManager.uInfo.playerId;

		Send (reqMsg, 5016);
	}

	public static void RequestHeroDown (long heroId) { 
		Debugger.Log (string.Format ("请求下阵英雄 "), "#00ff00");
		
		ReqEmbattleDownHeroMsg reqMsg = new ReqEmbattleDownHeroMsg ();
		reqMsg.downId = heroId;
		
		Send (reqMsg, 6009);
	}

	public static void RequestArmyPractice (int armyId, int upInLine, int armyPos, int type, RecordNoviceProcess novice = null) { 
		Debugger.Log (string.Format ("请求小兵训练 "), "#00ff00");
		GameManager.instrance.WaitServier ();
		
		ReqArmyPracticeMsg reqMsg = new ReqArmyPracticeMsg ();
		reqMsg.playerId = GameManager.uInfo.playerId;
		reqMsg.armyId = armyId;
		reqMsg.armyInterrupt = upInLine;
		reqMsg.armyOtherInterrupt = armyPos;
		reqMsg.type = type;
		if (novice != null) {
			reqMsg.noviceProcess = new reqRecordNoviceProcessMsg ();
			reqMsg.noviceProcess.pathIndex = novice.pathIndex;
			reqMsg.noviceProcess.stepIndex = novice.stepIndex;
			reqMsg.noviceProcess.type = novice.type;
		}
		Send (reqMsg, 6203);
	}

	public static void RequestArmyPracticeQuicken (int armyId, int armyInterrupt, int armyQuicken) { 
		Debugger.Log (string.Format ("请求小兵训练加速 "), "#00ff00");
		GameManager.instrance.WaitServier ();
		
		ReqArmyPracticeMsg reqMsg = new ReqArmyPracticeMsg ();
		reqMsg.playerId = GameManager.uInfo.playerId;
		reqMsg.armyId = armyId;
		reqMsg.armyQuicken = armyQuicken;
		reqMsg.armyInterrupt = armyInterrupt;
		
		Send (reqMsg, 6204);
	}

	public static void RequestArmyPracticeInterrupt (int armyId, int armyInterrupt, int armyInterruptPos) { 
		Debugger.Log (string.Format ("请求小兵训练中断 "), "#00ff00");
		GameManager.instrance.WaitServier ();
		
		ReqArmyPracticeMsg reqMsg = new ReqArmyPracticeMsg ();
		reqMsg.playerId = GameManager.uInfo.playerId;
		reqMsg.armyId = armyId;
		reqMsg.armyInterrupt = armyInterrupt;
		reqMsg.armyInterruptPos = armyInterruptPos;
		
		Send (reqMsg, 6205);
	}

	public static void RequestArmyPracticeInfo () { 
		Debugger.Log (string.Format ("请求小兵训练情况信息 "), "#00ff00");
		GameManager.instrance.WaitServier ();
		
		ReqArmyPracticeInfoMsg reqMsg = new ReqArmyPracticeInfoMsg ();
		reqMsg.playerId = GameManager.uInfo.playerId;
		
		Send (reqMsg, 6206);
	}

	public static void RequestArmyTrainAttribute (int trainId, int mLv) { 
		Debugger.Log (string.Format ("请求兵种训练 "), "#00ff00");
		GameManager.instrance.WaitServier ();
		
		ArmyTrainInfoMsg reqMsg = new ArmyTrainInfoMsg ();
		reqMsg.trainId = trainId;
		reqMsg.lv = mLv;
		
		Send (reqMsg, 6207);
	}

	public static void RequestArmyNextBreakInfo (int armyId) { 
		Debugger.Log (string.Format ("小兵突破下一级预览 "), "#00ff00");
		GameManager.instrance.WaitServier ();
		
		ReqArmyBreakMsg reqMsg = new ReqArmyBreakMsg ();
		reqMsg.playerId = GameManager.uInfo.playerId;
		reqMsg.armyId = armyId;
		
		Send (reqMsg, 6209);
	}

	public static void RequestUseItem (int itemuId, int num) {
		Debugger.Log (string.Format ("请求使用道具 "), "#00ff00");
		GameManager.instrance.WaitServier ();
		
		ReqUseItemMsg reqMsg = new ReqUseItemMsg ();
		reqMsg.uId = itemuId;
		reqMsg.num = num;
		
		Send (reqMsg, 6300);
	}

	public static void RequestSellItem (int itemuId, int num) {
		Debugger.Log (string.Format ("请求出售道具 "), "#00ff00");
		GameManager.instrance.WaitServier ();
		
		ReqSellItemMsg reqMsg = new ReqSellItemMsg ();
		reqMsg.uId = itemuId;
		reqMsg.num = num;
		
		Send (reqMsg, 6302);
	}

	/// <summary>
	/// 请求一键合成宝石
	/// </summary>
	public static void ResOneKeyCompoundStoneMsg (int type)
	{ 
		Debugger.Log (string.Format ("请求一键合成宝石 "), "#00ff00");
		GameManager.instrance.WaitServier ();
		
		ReqOneKeySynthesisStoneMsg reqMsg = new ReqOneKeySynthesisStoneMsg ();
		reqMsg.type = type;

		Send (reqMsg, Cmd.G_GAME_STONE_ONE_KEY_SYNTHESIintS);
	}

	public static void RequestBuyStoreItem (int storeType, int id, int num = 1) { 
		Debugger.Log (string.Format ("请求购买商品 "), "#00ff00");
		GameManager.instrance.WaitServier ();
		
		ReqBuyMsg reqMsg = new ReqBuyMsg ();
		reqMsg.storeType = storeType;
		reqMsg.id = id;
		reqMsg.num = num;
		
		Send (reqMsg, 8000);
	}

	public static void RequestStoreFreeTime (int type) { 
		Debugger.Log (string.Format ("请求商城免费刷新时间 "), "#00ff00");
		
		ReqFreeTimeMsg reqMsg = new ReqFreeTimeMsg ();
		reqMsg.type = type;
		
		Send (reqMsg, 8001);
	}

	public static void RequestNormalLottery (int lotteryType, bool isFree, RecordNoviceProcess novice) {
		Debugger.Log (string.Format ("请求正常抽奖 "), "#00ff00");
		GameManager.instrance.WaitServier ();
		
		ReqNormalLotteryMsg reqMsg = new ReqNormalLotteryMsg ();
		reqMsg.lotteryType = lotteryType;
		reqMsg.isFree = isFree;
		
		if (novice != null) {
			reqMsg.noviceProcess = new reqRecordNoviceProcessMsg ();
			reqMsg.noviceProcess.pathIndex = novice.pathIndex;
			reqMsg.noviceProcess.stepIndex = novice.stepIndex;
			reqMsg.noviceProcess.type = novice.type;
		}
		
		Send (reqMsg, 8002);
	}

	public static void RequestTenLottery (int lotteryType) { 
		Debugger.Log (string.Format ("请求十连抽 "), "#00ff00");
		GameManager.instrance.WaitServier ();
		
		ReqTenLotteryMsg reqMsg = new ReqTenLotteryMsg ();
		reqMsg.lotteryType = lotteryType + 2;
		
		Send (reqMsg, 8003);
	}

	public static void RequestStoreMsg () {
		Debugger.Log (string.Format ("请求商城数据 "), "#00ff00");
		GameManager.instrance.WaitServier ();
		
		ReqStoreMsg reqMsg = new ReqStoreMsg ();
		reqMsg.playerId = GameManager.uInfo.playerId;
		
		Send (reqMsg, 8004);
	}

	public static void RequestVipStoreMsg (int giftId) { 
		Debugger.Log (string.Format (" VIP商品购买 "), "#00ff00");
		GameManager.instrance.WaitServier ();
		
		ReqBuyVipGift reqMsg = new ReqBuyVipGift ();
		reqMsg.playerId = GameManager.uInfo.playerId;
		reqMsg.giftId = giftId;
		
		Send (reqMsg, 8005);
	}

	public static void RequestVipStoreMsg () { 
		Debugger.Log (string.Format (" VIP抽奖 "), "#00ff00");
		GameManager.instrance.WaitServier ();
		
		ReqBuyVipGift reqMsg = new ReqBuyVipGift ();
		reqMsg.playerId = GameManager.uInfo.playerId;
		reqMsg.giftId = 1;
		
		Send (reqMsg, 8006);
	}

	public static void RequestBuyChallgeTime (int id) { 
		Debugger.Log (string.Format ("请求购买挑战次数 "), "#00ff00");
		GameManager.instrance.WaitServier ();
		
		ReqChallengeTimesMsg reqMsg = new ReqChallengeTimesMsg ();
		reqMsg.instanceID = id;
		
		Send (reqMsg, 6007);
	}

	public static void RequestBuySweepTime (int playId) {
		Debugger.Log (string.Format ("请求购买扫荡次数 "), "#00ff00");
		GameManager.instrance.WaitServier ();
		
		ReqBuySweepTimesMsg reqMsg = new ReqBuySweepTimesMsg ();
		reqMsg.PlayerId = playId;
		
		Send (reqMsg, 5015);
	}

	public static void RequestBuyVipGift (int playId, int giftId) {
		Debugger.Log (string.Format ("请求购买特权礼包 "), "#00ff00");
		GameManager.instrance.WaitServier ();
		
		ReqBuyVipGift reqMsg = new ReqBuyVipGift ();
		reqMsg.playerId = playId;
		reqMsg.giftId = giftId;
		Send (reqMsg, 5017);
	}

	public static void RequestBuyEnergy () { 
		Debugger.Log (string.Format ("请求购买体力 "), "#00ff00");
		GameManager.instrance.WaitServier ();
		
		ReqBuyEnergy reqMsg = new ReqBuyEnergy ();
		reqMsg.playerId = GameManager.uInfo.playerId;
		
		Send (reqMsg, 5010);
	}

	public static void RequestExchangeGold (int type) { 
		Debugger.Log (string.Format ("请求金币兑换 "), "#00ff00");
		GameManager.instrance.WaitServier ();
		
		ReqExchangeGold reqMsg = new ReqExchangeGold ();
		reqMsg.playerId = GameManager.uInfo.playerId;
		reqMsg.type = type;
		
		Send (reqMsg, 5009);
	}

	public static void RequestFiveChangeGold (int type) { 
		Debugger.Log (string.Format ("请求金币兑换五连抽 "), "#00ff00");
		GameManager.instrance.WaitServier ();
		
		ReqContExchangeGold reqMsg = new ReqContExchangeGold ();
		reqMsg.playerId = GameManager.uInfo.playerId;
		reqMsg.type = type;
		
		Send (reqMsg, 5013);
	}

	public static void RequestUpdateHeadIcon (int vipLv, string name) { 
		Debugger.Log (string.Format ("请求更新头像 "), "#00ff00");
		GameManager.instrance.WaitServier ();
		
		reqUpdateHeadImg reqMsg = new reqUpdateHeadImg ();
		reqMsg.vipLevel = vipLv;
		reqMsg.headImg = name;
		
		Send (reqMsg, 5105);
	}

	public static void RequestApplyLadder () { 
		Debugger.Log (string.Format ("请求天梯报名 "), "#00ff00");
		GameManager.instrance.WaitServier ();
		
		ReqApplyLadderMsg reqMsg = new ReqApplyLadderMsg ();
		reqMsg.playerId = GameManager.uInfo.playerId;

		Send (reqMsg, 6500);
	}

	public static void RequestLadderReady () {
		Debugger.Log (string.Format ("请求准备进入天梯（ 阶段1 ） "), "#00ff00");
		Debug.LogWarning ("请求准备");
		
		ReqLadderReadyMsg reqMsg = new ReqLadderReadyMsg ();
		reqMsg.playerId = GameManager.uInfo.playerId;
		reqMsg.siteId = GameManager.uInfo.siteId;

		Send (reqMsg, 11002);
	}

	public static void RequestLadderReadyFight () { 
		Debugger.Log (string.Format ("天梯进副本后战斗准备 ( 阶段2 ) "), "#00ff00");
		
		ReqLadderReadyMsg reqMsg = new ReqLadderReadyMsg ();
		reqMsg.playerId = GameManager.uInfo.playerId;
		reqMsg.siteId = GameManager.uInfo.siteId;

		Send (reqMsg, 11007);
	}

	public static void RequestLadderInfo () { 
		Debugger.Log (string.Format ("请求天梯数据(进入天梯界面) "), "#00ff00");
		GameManager.instrance.WaitServier ();
		
		ReqLadderMsg reqMsg = new ReqLadderMsg ();
		reqMsg.playerId = GameManager.uInfo.playerId;
		
		Send (reqMsg, 6501);
	}

	public static void RequestCancelApply () { 
		Debugger.Log (string.Format ("请求取消匹配 "), "#00ff00");
		GameManager.instrance.WaitServier ();
		
		ReqCancelApplyLadderMsg reqMsg = new ReqCancelApplyLadderMsg ();
		reqMsg.playerId = GameManager.uInfo.playerId;

		Send (reqMsg, 6502);
	}

	public static void RequestLadderRank (string mType) { 
		Debugger.Log (string.Format ("请求获取天梯排行 "), "#00ff00");
		GameManager.instrance.WaitServier ();
		
		ReqLadderRankMsg reqMsg = new ReqLadderRankMsg ();
		reqMsg.type = mType;

		Send (reqMsg, 6508);
	}

	public static void RequestLadderClickMove (long uId, int x, int y, long aimId, int increase) { 
		Debugger.Log (string.Format ("请求天梯移动同步 "), "#00ff00");
		
		MoveMsg reqMsg = new MoveMsg ();
		reqMsg.uId = uId;
		reqMsg.X = x;
		reqMsg.Y = y;
		reqMsg.increase = increase;
		reqMsg.aimId = aimId;
		reqMsg.mySiteId = GameManager.uInfo.siteId;
		reqMsg.aimPlayerId = GameManager.ladderInfo.playerId;
		reqMsg.aimSiteId = GameManager.ladderInfo.siteId;

		Send (reqMsg, 11101);
	}

	public static void RequestQuitLadderBattle () { 
		Debugger.Log (string.Format ("请求天梯认输 "), "#00ff00");
		
		ReqCancelApplyLadderMsg reqMsg = new ReqCancelApplyLadderMsg ();
		reqMsg.playerId = GameManager.uInfo.playerId;
		reqMsg.siteId = GameManager.uInfo.siteId;

		Send (reqMsg, 11004);
	}

	public static void RequestSummonHelper (int helperId, int position, List<SummonHelperPosInfo> pList) { 
		Debugger.Log (string.Format ("请求召唤小兵 "), "#00ff00");
		
		ReqSummonHelperFightMsg reqMsg = new ReqSummonHelperFightMsg ();
		reqMsg.helperId = helperId;
		reqMsg.helperPosition = position;
		reqMsg.siteId = GameManager.uInfo.siteId;
		int num = pList.Count;
		for (int i = 0; i < num; i++) {
			SummonHelperPosMsg msg = new SummonHelperPosMsg ();
			msg.armyX = pList [i].armyX;
			msg.armyY = pList [i].armyY;
			reqMsg.posList.Add (msg);
		}
		
		Send (reqMsg, 11104);
	}

	public static void RequestRelineLadder () {
		Debugger.Log (string.Format ("请求重新进入天梯战场 "), "#00ff00");
		
		RelinkFightMsg reqMsg = new RelinkFightMsg ();
		reqMsg.playerId = GameManager.uInfo.playerId;
		reqMsg.siteId = GameManager.uInfo.siteId;

		Send (reqMsg, 11005);
	}

	public static void RequestRelineLadderFight () {
		Debugger.Log (string.Format ("请求重新进入天梯战场开始战斗 "), "#00ff00");
		
		RelinkFightMsg reqMsg = new RelinkFightMsg ();
		reqMsg.playerId = GameManager.uInfo.playerId;
		reqMsg.siteId = GameManager.uInfo.siteId;

		Send (reqMsg, 11006);
	}

	public static void RequestConfirmCallArmy (List<long> uidList, int playerId, int siteid) { 
		Debugger.Log (string.Format ("请求天梯确认招募小兵 "), "#00ff00");
		
		reqConfirmCallArmyMsg reqMsg = new reqConfirmCallArmyMsg ();
		reqMsg.callPlayerId = playerId;
		reqMsg.siteId = siteid;
		int num = uidList.Count;
		for (int i = 0; i < num; i++) {
			reqMsg.uIdList.Add (uidList [i]);
		}
		
		Send (reqMsg, 11106);
	}

	public static void RequestCallReplication (long atcId, int skillId, int siteId, List<SummonHelperPosInfo> posList) { 
		Debugger.Log (string.Format ("请求天梯天梯召唤分身"), "#00ff00");

		ReqCallReplicationMsg reqMsg = new ReqCallReplicationMsg ();
		reqMsg.atcId = atcId;
		reqMsg.skillId = skillId;
		reqMsg.siteId = siteId;
		int num = posList.Count;
		for (int i = 0; i < num; i++) {
			SummonHelperPosMsg msg = new SummonHelperPosMsg ();
			msg.armyX = posList [i].armyX;
			msg.armyY = posList [i].armyY;
			reqMsg.posList.Add (msg);
		}

		Send (reqMsg, 11107);
	}

	public static void RequestSyncMove (long uId, int x, int y, long aimId, int increase) { 
		Debugger.Log (string.Format ("请求移动同步 "), "#00ff00");
		
		MoveMsg reqMsg = new MoveMsg ();
		reqMsg.uId = uId;
		reqMsg.X = x;
		reqMsg.Y = y;
		reqMsg.increase = increase;
		reqMsg.aimId = aimId;
		reqMsg.mySiteId = GameManager.uInfo.siteId;
		reqMsg.aimSiteId = GameManager.ladderInfo.siteId;
		reqMsg.aimPlayerId = GameManager.ladderInfo.playerId;

		Send (reqMsg, 11100);
	}

	public static void RequestSyncAtt (long myUId, int x, int y, List<long> targetUId, int skillId, int type, int increase) { 
		Debugger.Log (string.Format ("请求攻击同步 "), "#00ff00");
		if (GameManager.instrance.TypeRealTimeBattle ()) {
			ReqLadderAttackMsg reqMsg = new ReqLadderAttackMsg ();
			reqMsg.atcId = myUId;
			int num = targetUId.Count;
			for (int i = 0; i < num; i++) {
				reqMsg.defId.Add (targetUId [i]);
			}
			reqMsg.skillId = skillId;
			reqMsg.atcType = type;
			reqMsg.atcX = x;
			reqMsg.atcY = y;
			reqMsg.increase = increase;
			reqMsg.mySiteId = GameManager.uInfo.siteId;
			reqMsg.aimSiteId = GameManager.ladderInfo.siteId;
			reqMsg.aimPlayerId = GameManager.ladderInfo.playerId;

			Send (reqMsg, 11102);
		}
	}

	public static void RequestLackObjInfo (List<PlayerFightObjectInfoIdMsg> mList) {
		Debugger.Log (string.Format ("请求缺少的战斗单位信息"), "#00ff00");
		Debug.LogWarning ("请求数据  " + mList.Count);
		int num = mList.Count;
		for (int i = 0; i < num; i++) {
			Debug.LogWarning ("请求  " + mList [i].actIds);
		}

		Send (mList, 11108);
	}

	public static void RequestSignInfo () { 
		Debugger.Log (string.Format ("请求签到数据列表 "), "#00ff00");
		GameManager.instrance.WaitServier ();
		
		ReqSignListMsg reqMsg = new ReqSignListMsg ();
		reqMsg.playerId = GameManager.uInfo.playerId;
		
		Send (reqMsg, 5011);
	}

	public static void RequestSign (int signPos, int signType) {
		Debugger.Log (string.Format ("请求签到 "), "#00ff00");
		GameManager.instrance.WaitServier ();
		
		ReqSignMsg reqMsg = new ReqSignMsg ();
		reqMsg.playerId = GameManager.uInfo.playerId;
		reqMsg.signPosition = signPos;
		reqMsg.signType = signType;
		
		Send (reqMsg, 5012);
	}

	public static void RequestEquipSell (List<int> uid, int position = 0) { 
		Debugger.Log (string.Format ("请求出售装备 "), "#00ff00");
		GameManager.instrance.WaitServier ();
		
		ReqSellEquipMsg reqMsg = new ReqSellEquipMsg ();
		int num = uid.Count;
		for (int i = 0; i < num; i++) {
			reqMsg.uId.Add (uid [i]);
		}
		reqMsg.position = position;
		
		Send (reqMsg, 8100);
	}

	public static void RequestEquipStr (int uid, List<int> uidList, int tType = 0) {
		Debugger.Log (string.Format ("请求强化装备 "), "#00ff00");
		GameManager.instrance.WaitServier ();

		ReqStrEquipMsg reqMsg = new ReqStrEquipMsg ();
		reqMsg.uId = uid;
		reqMsg.type = tType;
		int num = uidList.Count;
		for (int i = 0; i < num; i++) {
			reqMsg.costUIds.Add (uidList [i]);
		}
		Send (reqMsg, 8101);
	}

	public static void RequestEquipWear (int uid, int position, int type) { 
		Debugger.Log (string.Format ("请求装装备 "), "#00ff00");
		GameManager.instrance.WaitServier ();
		
		ReqWearEquip reqMsg = new ReqWearEquip ();
		reqMsg.uId = uid;
		reqMsg.position = position;
		reqMsg.type = type;
		
		Send (reqMsg, 8102);
	}

	public static void RequestOneKeyWear (List<int> uids, int position, RecordNoviceProcess novList, int godUid = 0) {
		Debugger.Log (string.Format ("请求一键装装备 "), "#00ff00");

		ReqOnekeyEquip reqMsg = new ReqOnekeyEquip ();
		for (int i = 0; i < uids.Count; i++) {
			reqMsg.uId.Add (uids [i]);
		}
		reqMsg.position = position;
		if (novList != null) {
			reqMsg.noviceProcess = new reqRecordNoviceProcessMsg ();
			reqMsg.noviceProcess.pathIndex = novList.pathIndex;
			reqMsg.noviceProcess.stepIndex = novList.stepIndex;
			reqMsg.noviceProcess.type = novList.type;
		}
		reqMsg.gid = godUid;
		Send (reqMsg, 8104);
	}

	public static void RequestOneKeyUnload (List<int> uids, int position, int godUid = 0) {
		Debugger.Log (string.Format ("请求一键卸载装备 "), "#00ff00");
		GameManager.instrance.WaitServier ();

		ReqOnekeyEquip reqMsg = new ReqOnekeyEquip ();
		for (int i = 0; i < uids.Count; i++) {
			reqMsg.uId.Add (uids [i]);
		}
		reqMsg.position = position;
		reqMsg.gid = godUid;
		Send (reqMsg, 8105);
	}

	public static void RequestEquipUnload (int uid, int position, int type) { 
		Debugger.Log (string.Format ("请求卸载装备 "), "#00ff00");
		GameManager.instrance.WaitServier ();
		
		ReqUnloadEquip reqMsg = new ReqUnloadEquip ();
		reqMsg.uId = uid;
		reqMsg.position = position;
		reqMsg.type = type;
		
		Send (reqMsg, 8103);
	}

	public static void RequestGodequipOperate (int uid, int type) { 
		Debugger.Log (string.Format ("神器装备操作  升星，进阶，分解 "), "#00ff00");
		GameManager.instrance.WaitServier ();
		
		ReqGodEquipMsg reqMsg = new ReqGodEquipMsg ();
		reqMsg.uId = uid;
		reqMsg.type = type;
		
		Send (reqMsg, 8106);
	}

	public static void RequestReadMail (int playerId, int mailId, int tType = 0) { 
		Debugger.Log (string.Format ("请求阅读邮件 "), "#00ff00");
		GameManager.instrance.WaitServier ();
		
		ReqReadMailMsg reqMsg = new ReqReadMailMsg ();
		reqMsg.playerId = playerId;
		reqMsg.mailId = mailId;
		reqMsg.type = tType;

		Send (reqMsg, 8200);
	}

	public static void RequestReceiveAttachment (int playerId, int mailId, int tType = 0) { 
		Debugger.Log (string.Format ("请求领取附件 "), "#00ff00");
		
		ReqReceiveAttachmentMsg reqMsg = new ReqReceiveAttachmentMsg ();
		reqMsg.playerId = playerId;
		reqMsg.mailId = mailId;
		reqMsg.type = tType;

		Send (reqMsg, 8201);
	}

	public static void RequestDeleteMail (List<int> mailIds, List<int> sysMailIds) { 
		Debugger.Log (string.Format ("请求删除邮件 "), "#00ff00");
		GameManager.instrance.WaitServier ();
		
		ReqDeleteMailMsg reqMsg = new ReqDeleteMailMsg ();
		int num = mailIds.Count;
		for (int i = 0; i < num; i++) {
			reqMsg.mailIds.Add (mailIds [i]);
		}
		
		num = sysMailIds.Count;
		for (int i = 0; i < num; i++) {
			reqMsg.sysMailIds.Add (sysMailIds [i]);
		}
		
		Send (reqMsg, 8202);
	}

	public static void RequestReadAllMail () { 
		Debugger.Log (string.Format ("请求一键阅读所有邮箱 "), "#00ff00");
		GameManager.instrance.WaitServier ();
		
		ReqReceiveAttachmentMsg reqMsg = new ReqReceiveAttachmentMsg ();
		reqMsg.playerId = GameManager.uInfo.playerId;
		
		Send (reqMsg, 8203);
	}

	public static void RequestOtcSkill (List<OtcSkillInfo> skillList, RecordNoviceProcess novList = null) { 
		Debugger.Log (string.Format ("请求场外技能 "), "#00ff00");
		
		ReqEmbattleOtcSkillMsg reqMsg = new ReqEmbattleOtcSkillMsg ();
		reqMsg.playerId = GameManager.uInfo.playerId;
		int num = skillList.Count;
		for (int i = 0; i < num; i++) {
			EmbattleOtcSkillMsg msg = new EmbattleOtcSkillMsg ();
			msg.id = skillList [i].initSkillId;
			msg.site = skillList [i].site;
			msg.heroId = skillList [i].heroId;
			reqMsg.otcSkillList.Add (msg);
		}
		if (novList != null) {
			reqMsg.noviceProcess = new reqRecordNoviceProcessMsg ();
			reqMsg.noviceProcess.pathIndex = novList.pathIndex;
			reqMsg.noviceProcess.stepIndex = novList.stepIndex;
			reqMsg.noviceProcess.type = novList.type;
		}

		GameManager.instrance.WaitServier ();
		Send (reqMsg, 6008);
	}

	public static void RequestLaddyOtcSkill (OtcSkillAttackInfo otcSkill, List<long> defList, List<long> moveIdList) { 
		Debugger.Log (string.Format ("请求天梯场外技能攻击请求 "), "#00ff00");

		ReqOtcSkillAttackMsg reqOtc = new ReqOtcSkillAttackMsg ();
		reqOtc.otcSkillAttack = new OtcSkillAttackMsg ();
		reqOtc.otcSkillAttack.otcSkillId = otcSkill.otcSkillId;
		reqOtc.otcSkillAttack.posX = otcSkill.posX;
		reqOtc.otcSkillAttack.posY = otcSkill.posY;
		reqOtc.otcSkillAttack.mySiteId = otcSkill.mySiteId;
		reqOtc.otcSkillAttack.myPlayerId = otcSkill.myPlayerId;
		reqOtc.otcSkillAttack.defSiteId = otcSkill.defSiteId;
		reqOtc.otcSkillAttack.defPlayerId = otcSkill.defPlayerId;
		int num = defList.Count;
		for (int i = 0; i < num; i++) {
			reqOtc.defIdList.Add (defList [i]);
		}
		num = moveIdList.Count;
		for (int i = 0; i < num; i++) {
			reqOtc.moveIdList.Add (moveIdList [i]);
		}
		Send (reqOtc, 11105);
	}

	public static void RequestUpOtcSkill (int skill_type) { 
		Debugger.Log (string.Format ("请求升级场外技能 "), "#00ff00");
		GameManager.instrance.WaitServier ();
		reqUpOtcSkillMsg reqMsg = new reqUpOtcSkillMsg ();
		reqMsg.skillType = skill_type;
		
		Send (reqMsg, 6110);
	}

	public static void ReqHeartBeat () { 

		ReqHeartBeatMsg reqMsg = new ReqHeartBeatMsg ();
		reqMsg.playerID = GameManager.uInfo.playerId;

		Send (reqMsg, 16001);

		Debug.Log (DateTime.Now.ToLongTimeString () + "   send Heart ");
	}

	public static void ReqMyArenaInfo () { 
		Debugger.Log (string.Format ("请求自身竞技场信息 "), "#00ff00");
		GameManager.instrance.WaitServier ();

		ReqPlayerArenaMsg reqMsg = new ReqPlayerArenaMsg ();
		reqMsg.playerId = GameManager.uInfo.playerId;

		Send (reqMsg, 6600);
	}

	public static void ReqArenaEnemy (int type) { 
		Debugger.Log (string.Format ("请求竞技场对手列表 "), "#00ff00");
		GameManager.instrance.WaitServier ();

		ReqArenaEnemyMsg reqMsg = new ReqArenaEnemyMsg ();
		reqMsg.playerId = GameManager.uInfo.playerId;
		reqMsg.type = type;

		Send (reqMsg, 6601);
	}

	public static void ReqArenaRank (int type) { 
		Debugger.Log (string.Format ("请求竞技场对手列表重置 "), "#00ff00");
		GameManager.instrance.WaitServier ();

		ReqArenaEnemyMsg reqMsg = new ReqArenaEnemyMsg ();
		reqMsg.playerId = GameManager.uInfo.playerId;
		reqMsg.type = type;

		Send (reqMsg, 6602);
	}
	// 挑战某个玩家
	public static void ReqChallengePlayer (int site) { 
		Debugger.Log (string.Format ("请求挑战某个玩家 "), "#00ff00");
		GameManager.instrance.WaitServier ();

		ReqChallengePlayer reqMsg = new ReqChallengePlayer ();
		reqMsg.playerId = GameManager.uInfo.playerId;
		reqMsg.site = site;

		GameManager.instrance.WaitServier ();
		Send (reqMsg, 6603);
	}

	public static void ReqArenaResult (int site, int result, int isSweep = 0) { 
		Debugger.Log (string.Format ("请求挑战结算结果 "), "#00ff00");
		if (result != 0) {
			GameManager.instrance.WaitServier ();
		}
		ReqArenaAccount reqMsg = new ReqArenaAccount ();
		reqMsg.site = site;
		reqMsg.playerId = GameManager.uInfo.playerId;
		reqMsg.result = EncryptionManager.DataEncrypt (result.ToString (), GameManager.uInfo.sysCurrentTime);
		reqMsg.isSweep = isSweep;
		reqMsg.sysTime = GameManager.uInfo.sysCurrentTime;
		Send (reqMsg, 6604);
	}

	public static void ReqArenaBuyTimes () { 
		Debugger.Log (string.Format ("请求挑战购买挑战次数 "), "#00ff00");
		GameManager.instrance.WaitServier ();

		ReqArenaRankMsg reqMsg = new ReqArenaRankMsg ();
		reqMsg.playerId = GameManager.uInfo.playerId;

		Send (reqMsg, 6605);
	}

	public static void ReqArenaEmbattle (List<int> heros, List<int> armys, List<string> skills, int embattletype = 0, int type = 1) {
		Debugger.Log (string.Format ("请求竞技场防守布阵"), "#00ff00");
		GameManager.instrance.WaitServier ();
		
		ReqDefEmbattleMsg reqMsg = new ReqDefEmbattleMsg ();
		reqMsg.embattletype = embattletype;
		reqMsg.type = type;
		int num = heros.Count;
		for (int i = 0; i < num; i++) {
			reqMsg.heroids.Add (heros [i]);
		}
		num = armys.Count;
		for (int i = 0; i < num; i++) {
			reqMsg.armyids.Add (armys [i]);
		}
		num = skills.Count;
		for (int i = 0; i < num; i++) {
			reqMsg.skillids.Add (skills [i]);
		}
		
		Send (reqMsg, 5028);
	}

	public static void ReqTaskInfo (int taskId, RecordNoviceProcess novice = null) {
		Debugger.Log (string.Format ("领取任务奖励 "), "#00ff00");
		GameManager.instrance.WaitServier ();

		ReqTaskAwardMsg reqMsg = new ReqTaskAwardMsg ();
		reqMsg.playerId = GameManager.uInfo.playerId;
		reqMsg.taskId = taskId;
		if (novice != null) {
			reqMsg.noviceProcess = new reqRecordNoviceProcessMsg ();
			reqMsg.noviceProcess.pathIndex = novice.pathIndex;
			reqMsg.noviceProcess.stepIndex = novice.stepIndex;
			reqMsg.noviceProcess.type = novice.type;
		}
		
		Send (reqMsg, 7000);
	}

	public static void ReqChat (int type, string content, int toPlayId = 0) {
		Debugger.Log (string.Format ("请求聊天 "), "#00ff00");

		reqChatMsg reqMsg = new reqChatMsg ();
		reqMsg.type = type;
		reqMsg.msg = content;
		reqMsg.toPlayerId = toPlayId;
		Send (reqMsg, 7101);
	}

	public static void ReqChatPlayerInfo (int chatPlayerId) { 
		Debugger.Log (string.Format ("请求聊天玩家信息 "), "#00ff00");
		
		reqChatPlayerInfoMsg reqMsg = new reqChatPlayerInfoMsg ();
		reqMsg.chatPlayerId = chatPlayerId;
		Send (reqMsg, 7102);
	}

	public static void ReqChatPlayerContent (int playerId) {
		GameManager.instrance.WaitServier ();
		Debugger.Log (string.Format ("请求获取好友聊天内容 "), "#00ff00");
		
		reqChatPlayerInfoMsg reqMsg = new reqChatPlayerInfoMsg ();
		reqMsg.chatPlayerId = playerId;
		Send (reqMsg, 7103);
	}

	public static void ReqChatPlayerReadContent (int friendId) {
		GameManager.instrance.WaitServier ();
		Debugger.Log (string.Format ("请求已读取聊天内容 "), "#00ff00");
		
		reqChatPlayerInfoMsg reqMsg = new reqChatPlayerInfoMsg ();
		reqMsg.chatPlayerId = friendId;
		Send (reqMsg, 7104);
	}

	public static void ReqWorldChatInfo () { 
		Debugger.Log (string.Format ("请求已读取聊天内容 "), "#00ff00");
		
		reqChatPlayerInfoMsg reqMsg = new reqChatPlayerInfoMsg ();
		reqMsg.chatPlayerId = GameManager.uInfo.playerId;
		Send (reqMsg, 7106);
	}

	public static void ReqCopterInfo () { 
		Debugger.Log (string.Format ("请求闯关信息 "), "#00ff00");
		GameManager.instrance.WaitServier ();
		
		ReqCopterMsg reqMsg = new ReqCopterMsg ();
		reqMsg.playerId = GameManager.uInfo.playerId;
		
		Send (reqMsg, 6650);
	}

	public static void ReqCopterUnassignAttributes () { 
		Debugger.Log (string.Format ("请求重新分配属性 "), "#00ff00");
		GameManager.instrance.WaitServier ();
		
		ReqCopterMopupMsg reqMsg = new ReqCopterMopupMsg ();
		reqMsg.playerid = GameManager.uInfo.playerId;
		
		Send (reqMsg, 6651);
	}

	public static void ReqCopterMopUp () { 
		Debugger.Log (string.Format ("请求扫荡 "), "#00ff00");
		GameManager.instrance.WaitServier ();
		
		ReqCopterMsg reqMsg = new ReqCopterMsg ();
		reqMsg.playerId = GameManager.uInfo.playerId;
		
		Send (reqMsg, 6652);
	}

	public static void ReqCopterRank () { 
		Debugger.Log (string.Format ("请求闯关排行榜 "), "#00ff00");
		GameManager.instrance.WaitServier ();
		
		ReqCopterMsg reqMsg = new ReqCopterMsg ();
		reqMsg.playerId = GameManager.uInfo.playerId;
		
		Send (reqMsg, 6655);
	}

	public static void ReqCopterChallenge () { 
		Debugger.Log (string.Format ("请求闯关挑战 "), "#00ff00");
		GameManager.instrance.WaitServier ();
		
		ReqCopterMsg reqMsg = new ReqCopterMsg ();
		reqMsg.playerId = GameManager.uInfo.playerId;
		
		Send (reqMsg, 6653);
	}

	public static void ReqCopterAddAttribute () { 
		Debugger.Log (string.Format ("请求闯关排行榜额外奖励属性显示 "), "#00ff00");
		GameManager.instrance.WaitServier ();
		
		ReqCopterMsg reqMsg = new ReqCopterMsg ();
		reqMsg.playerId = GameManager.uInfo.playerId;
		
		Send (reqMsg, 6655);
	}
	/// <summary>
	/// 请求闯关结算
	/// </summary>
	public static void ReqSettleCopter (int result) { 
		Debugger.Log (string.Format ("请求闯关结算"), "#00ff00");

		if (result == 1) {
			GameManager.instrance.WaitServier ();
		}

		ReqSettleCopterMsg reqMsg = new ReqSettleCopterMsg ();
		reqMsg.result = EncryptionManager.DataEncrypt (result.ToString (), GameManager.uInfo.sysCurrentTime);
		reqMsg.sysTime = GameManager.uInfo.sysCurrentTime;
		
		Send (reqMsg, 6654);
	}
	/// <summary>
	/// 请求闯关重置扫荡
	/// </summary>
	public static void ReqCopterReset () { 
		Debugger.Log (string.Format ("重置闯关扫荡"), "#00ff00");
		ReqSettleCopterMsg reqMsg = new ReqSettleCopterMsg ();
		reqMsg.result = "1";
		reqMsg.sysTime = 1;
		
		Send (reqMsg, 6656);
	}

	public static void ReqApplyFriend (int targetId) { 
		Debugger.Log (string.Format ("请求添加好友信息 "), "#00ff00");
		GameManager.instrance.WaitServier ();
		
		reqApplyFriendMsg reqMsg = new reqApplyFriendMsg ();
		reqMsg.targetId = targetId;
		
		Send (reqMsg, 7150);
	}

	public static void ReqAgreeFriendApply (List<int> ids, int isAgree) { 
		Debugger.Log (string.Format ("请求同意好友申请 "), "#00ff00");
		GameManager.instrance.WaitServier ();
		
		reqAgreeApplyMsg reqMsg = new reqAgreeApplyMsg ();
		int num = ids.Count;
		for (int i = 0; i < num; i++) {
			reqMsg.ids.Add (ids [i]);
		}
		reqMsg.isAgree = isAgree;
		
		Send (reqMsg, 7151);
	}

	public static void ReqPresentEnergy (List<int> ids) { 
		Debugger.Log (string.Format ("请求赠送好友体力 "), "#00ff00");
		GameManager.instrance.WaitServier ();
		
		reqPresentMsg reqMsg = new reqPresentMsg ();
		int num = ids.Count;
		for (int i = 0; i < num; i++) {
			reqMsg.ids.Add (ids [i]);
		}
		
		Send (reqMsg, 7152);
	}

	public static void ReqGetPresentEnergy (List<int> ids) { 
		Debugger.Log (string.Format ("请求领取赠送体力 "), "#00ff00");
		GameManager.instrance.WaitServier ();
		
		reqGetPresentMsg reqMsg = new reqGetPresentMsg ();
		int num = ids.Count;
		for (int i = 0; i < num; i++) {
			reqMsg.ids.Add (ids [i]);
		}
		
		Send (reqMsg, 7153);
	}

	public static void ReqSearchFriend (string uuid, int functionType) { 
		Debugger.Log (string.Format ("请求查询好友 "), "#00ff00");
		GameManager.instrance.WaitServier ();
		
		reqSearchFriendMsg reqMsg = new reqSearchFriendMsg ();
		reqMsg.uuId = uuid;
		int result = 0;
		int.TryParse (uuid, out result);
		if (result > 0) {
			reqMsg.type = 0;
		} else {
			reqMsg.type = 1;
		}
		reqMsg.functionType = functionType;
		
		Send (reqMsg, 7154);
	}

	public static void ReqDeleteFriend (int id) { 
		Debugger.Log (string.Format ("请求删除好友 "), "#00ff00");
		GameManager.instrance.WaitServier ();
		
		reqDeleteFriendMsg reqMsg = new reqDeleteFriendMsg ();
		reqMsg.id = id;
		
		Send (reqMsg, 7155);
	}

	public static void ReqSendFriendMail (int receiverId, string content) { 
		Debugger.Log (string.Format ("请求发送好友邮件 "), "#00ff00");
		
		reqSendFriendMaillMsg reqMsg = new reqSendFriendMaillMsg ();
		reqMsg.receiverId = receiverId;
		reqMsg.content = content;
		
		Send (reqMsg, 7156);
	}

	public static void ReqSendRecruitFriend (int targetId) { 
		Debugger.Log (string.Format ("请求发送招募好友 "), "#00ff00");
		GameManager.instrance.WaitServier ();
		
		reqRecruitFriendMsg reqMsg = new reqRecruitFriendMsg ();
		reqMsg.targetId = targetId;
		
		Send (reqMsg, 7157);
	}

	public static void ReqRecruitAward (int num, int awardId) { 
		Debugger.Log (string.Format ("请求领取招募奖励 "), "#00ff00");
		GameManager.instrance.WaitServier ();
		
		reqGetRecruitAwardMsg reqMsg = new reqGetRecruitAwardMsg ();
		reqMsg.peopleNum = num;
		reqMsg.awardId = awardId;
		
		Send (reqMsg, 7158);
	}

	public static void ReqShowFriendInfo () { 
		Debugger.Log (string.Format ("请求显示好友信息 "), "#00ff00");
		GameManager.instrance.WaitServier ();
		
		reqGetPresentMsg reqMsg = new reqGetPresentMsg ();
		reqMsg.ids.Add (GameManager.uInfo.playerId);
		
		Send (reqMsg, 7160);
	}

	public static void ReqRecommendFriend (int isChange) { 
		Debugger.Log (string.Format ("请求推荐好友 "), "#00ff00");
		GameManager.instrance.WaitServier ();
		
		reqRecommendFriendMsg reqMsg = new reqRecommendFriendMsg ();
		reqMsg.isChange = isChange;

		Send (reqMsg, 7159);
	}

	public static void RequestNoticeInfo () { 
		Debugger.Log (string.Format ("请求获取活动信息 "), "#00ff00");
		GameManager.instrance.WaitServier ();
		
		ReqNoticeMsg reqMsg = new ReqNoticeMsg ();
		reqMsg.playerId = GameManager.uInfo.playerId;
		
		Send (reqMsg, 5103);
	}

	public static void RequestActivityNotice () { 
		Debugger.Log (string.Format ("请求获取挑战信息 "), "#00ff00");
		GameManager.instrance.WaitServier ();
		
		ReqNoticeMsg reqMsg = new ReqNoticeMsg ();
		reqMsg.playerId = GameManager.uInfo.playerId;
		
		Send (reqMsg, 5106);
	}

	public static void RequestRestoreEnegy () { 
		Debugger.Log (string.Format ("请求体力恢复 "), "#00ff00");
		GameManager.instrance.WaitServier ();
		
		ReqEnergyRestoreMsg reqMsg = new ReqEnergyRestoreMsg ();
		reqMsg.playerId = GameManager.uInfo.playerId;
		
		Send (reqMsg, 5104);
	}

	public static void RequestSevenActivityInfo () { 
		Debugger.Log (string.Format ("请求获取开服七天狂欢活动信息 "), "#00ff00");
		GameManager.instrance.WaitServier ();
		
		ReqNoticeMsg reqMsg = new ReqNoticeMsg ();
		reqMsg.playerId = GameManager.uInfo.playerId;

		Send (reqMsg, 5107);
	}

	public static void RequestSevenRechargeActivityInfo (int id) { 
		Debugger.Log (string.Format ("请求获取七日充值活动信息 "), "#00ff00");
		GameManager.instrance.WaitServier ();
		
		ReqSevenRechargeMsg reqMsg = new ReqSevenRechargeMsg ();
		reqMsg.id = id;

		Send (reqMsg, 5130);
	}

	public static void RequestHalfActivityInfo (int index) {
		Debugger.Log (string.Format ("天天半价领取奖励 "), "#00ff00");
		GameManager.instrance.WaitServier ();
		
		ReqDailyHalfMsg reqMsg = new ReqDailyHalfMsg ();
		reqMsg.index = index;

		Send (reqMsg, 5131);
	}

	public static void RequestSevenActivityGift (int receiveType, int num) { 
		Debugger.Log (string.Format ("请求游客账户绑定成正式账户 "), "#00ff00");
		GameManager.instrance.WaitServier ();
		
		ReqReceiveAwardMsg reqMsg = new ReqReceiveAwardMsg ();
		reqMsg.receiveType = receiveType;
		reqMsg.loginNum = num;

		Send (reqMsg, 5108);
	}

	public static void RequestOnlineActivityInfo (int receiveType) {
		Debugger.Log (string.Format ("请求在线奖励页面显示 "), "#00ff00");
		GameManager.instrance.WaitServier ();
		
		ReqRebateMsg reqMsg = new ReqRebateMsg ();
		reqMsg.playerId = GameManager.uInfo.playerId;
		reqMsg.type = receiveType;
		Send (reqMsg, 5109);
	}

	public static void RequestRouletteActivityInfo () {
		Debugger.Log (string.Format ("请求时来运转页面显 "), "#00ff00");
		ReqNoticeMsg reqMsg = new ReqNoticeMsg ();
		reqMsg.playerId = GameManager.uInfo.playerId;
		Send (reqMsg, 5110);
	}

	public static void RequestRouletteActivityResult () {
		Debugger.Log (string.Format ("请求时来运转结果 "), "#00ff00");
		GameManager.instrance.WaitServier ();
		
		ReqNoticeMsg reqMsg = new ReqNoticeMsg ();
		reqMsg.playerId = GameManager.uInfo.playerId;
		Send (reqMsg, 5111);
	}

	public static void RequestRebateActivityInfo (int receiveType) { 
		Debugger.Log (string.Format ("请求聚宝盆页面 "), "#00ff00");
		GameManager.instrance.WaitServier ();
		
		ReqRebateMsg reqMsg = new ReqRebateMsg ();
		reqMsg.playerId = GameManager.uInfo.playerId;
		reqMsg.type = receiveType;

		Send (reqMsg, 5117);
	}

	public static void RequestSuperRebateActivityInfo (int receiveType) { 
		Debugger.Log (string.Format ("请求聚宝盆页面 "), "#00ff00");
		GameManager.instrance.WaitServier ();
		
		ReqRebateMsg reqMsg = new ReqRebateMsg ();
		reqMsg.playerId = GameManager.uInfo.playerId;
		reqMsg.type = receiveType;
		Send (reqMsg, Cmd.CMD_PUSH_SUPER_REBATE_ACTIVITY);
	}

	public static void RequestMysteriousStore (int type) { 
		Debugger.Log (string.Format ("请求神秘商店 "), "#00ff00");
		GameManager.instrance.WaitServier ();
		
		ReqSaveMsg reqMsg = new ReqSaveMsg ();
		reqMsg.playerId = GameManager.uInfo.playerId;
		reqMsg.type = type;

		Send (reqMsg, 5112);
	}

	public static void RequestBuyMysteriousStore (int playId, int id) { 
		Debugger.Log (string.Format ("请求神秘商店购买 "), "#00ff00");
		GameManager.instrance.WaitServier ();
		
		ReqBuySaveMsg reqMsg = new ReqBuySaveMsg ();
		reqMsg.playerId = playId;
		reqMsg.id = id;

		Send (reqMsg, 5113);
	}

	public static void RequestFundGetInfo () { 
		Debugger.Log (string.Format ("请求成长计划玩家数据 "), "#00ff00");
		GameManager.instrance.WaitServier ();
		
		ReqFundDataMsg reqMsg = new ReqFundDataMsg ();
		reqMsg.playerId = GameManager.uInfo.playerId;

		Send (reqMsg, 5114);
	}

	public static void RequestBuyFund (int playId) { 
		Debugger.Log (string.Format ("请求购买成长计划 "), "#00ff00");
		GameManager.instrance.WaitServier ();
		
		ReqFundBuyMsg reqMsg = new ReqFundBuyMsg ();
		reqMsg.playerId = playId;

		Send (reqMsg, 5115);
	}

	public static void RequestFundReward (int playId, int lv) { 
		Debugger.Log (string.Format ("请求领取成长计划 "), "#00ff00");
		GameManager.instrance.WaitServier ();
		
		ReqFundRewardMsg reqMsg = new ReqFundRewardMsg ();
		reqMsg.playerId = playId;
		reqMsg.lv = lv;

		Send (reqMsg, 5116);
	}

	public static void RequestActiveOver () { 
		Debugger.Log (string.Format ("请求活动是否结束请求"), "#00ff00");
		GameManager.instrance.WaitServier ();
		
		ReqFundRewardMsg reqMsg = new ReqFundRewardMsg ();
		reqMsg.playerId = GameManager.uInfo.playerId;
		reqMsg.lv = 0;

		Send (reqMsg, 5118);
	}

	public static void ReqActiveCirculation (int activityId) { 
		Debugger.Log (string.Format ("请求物品兑换"), "#00ff00");
		GameManager.instrance.WaitServier ();
		
		reqGetActivityAwardMsg reqMsg = new reqGetActivityAwardMsg ();
		reqMsg.activityId = activityId;

		Send (reqMsg, 5123);
	}

	public static void ReqActiveSoulStone (int activityId) { 
		Debugger.Log (string.Format ("请求灵魂石兑换兑换"), "#00ff00");
		GameManager.instrance.WaitServier ();
		
		reqGetActivityAwardMsg reqMsg = new reqGetActivityAwardMsg ();
		reqMsg.activityId = activityId;

		Send (reqMsg, 5124);
	}

	public static void ReqActiveCirculation () { 
		Debugger.Log (string.Format ("每日充值页面显示"), "#00ff00");
		GameManager.instrance.WaitServier ();
		
		ReqFundDataMsg reqMsg = new ReqFundDataMsg ();
		reqMsg.playerId = GameManager.uInfo.playerId;

		Send (reqMsg, 5119);
	}

	public static void ReqDailyRecharge (int dayNum, int type) { 
		Debugger.Log (string.Format ("每日充值奖励领取"), "#00ff00");
		GameManager.instrance.WaitServier ();
		
		ReqReceiveAwardMsg reqMsg = new ReqReceiveAwardMsg ();
		reqMsg.receiveType = type;
		reqMsg.loginNum = dayNum;
		reqMsg.playerId = GameManager.uInfo.playerId;

		Send (reqMsg, 5120);
	}

	public static void ReqSevenChallengeReward (int active_id) { 
		Debugger.Log (string.Format ("每日充值奖励领取"), "#00ff00");
		GameManager.instrance.WaitServier ();
		
		ReqReceiveAwardMsg reqMsg = new ReqReceiveAwardMsg ();
		reqMsg.receiveType = 0;
		reqMsg.loginNum = active_id;

		Send (reqMsg, 5121);
	}

	public static void ReqSevenChallengeGoods (int id) { 
		Debugger.Log (string.Format ("每日充值奖励领取"), "#00ff00");
		GameManager.instrance.WaitServier ();
		
		ReqBuySaveMsg reqMsg = new ReqBuySaveMsg ();
		reqMsg.playerId = GameManager.uInfo.playerId;
		reqMsg.id = id;

		Send (reqMsg, 5125);
	}

	public static void ReqActiveLevelUpGift (int id) {
		Debugger.Log (string.Format ("升级活动奖励领取"), "#00ff00");
		GameManager.instrance.WaitServier ();
		
		ReqFundRewardMsg reqMsg = new ReqFundRewardMsg ();
		reqMsg.playerId = GameManager.uInfo.playerId;
		reqMsg.lv = id;

		Send (reqMsg, 5126);
	}

	public static void ReqActiveGetOpenMask () { 
		Debugger.Log (string.Format ("获取已开放的活动标识"), "#00ff00");
		GameManager.instrance.WaitServier ();
		ReqNoticeMsg reqMsg = new ReqNoticeMsg ();
		reqMsg.playerId = GameManager.uInfo.playerId;
		Send (reqMsg, 5100);
	}

	public static void ReqActiveGetBaseData (List<int> list) {
		Debugger.Log (string.Format ("获取开放的活动的基础数据"), "#00ff00");
		GameManager.instrance.WaitServier ();
		
		OpenActivityMsg reqMsg = new OpenActivityMsg ();
		reqMsg.playerId = GameManager.uInfo.playerId;
		for (int i = 0; i < list.Count; i++) {
			reqMsg.activityId.Add (list [i]);
		}
		Send (reqMsg, 5101);
	}

	public static void ReqActiveGetDetailData (List<int> list) {
		Debugger.Log (string.Format ("获取开放的活动的活动数据"), "#00ff00");
		GameManager.instrance.WaitServier ();
		
		OpenActivityMsg reqMsg = new OpenActivityMsg ();
		reqMsg.playerId = GameManager.uInfo.playerId;
		for (int i = 0; i < list.Count; i++) {
			reqMsg.activityId.Add (list [i]);
		}
		Send (reqMsg, 5102);
	}

	public static void ReqActiveMoney (int type, int index) { 
		UIManager.instance.moneyTreeType = type;
		Debugger.Log (string.Format ("摇钱树操作请求"), "#00ff00");
		GameManager.instrance.WaitServier ();
		reqMoneyTreeAwardMsg reqMsg = new reqMoneyTreeAwardMsg ();
		reqMsg.receiveType = type;
		reqMsg.buyPosition = index;

		Send (reqMsg, 5127);
	}

	public static void ReqActiveTreasureBox (int type) { 
		Debugger.Log (string.Format ("藏宝阁操作请求"), "#00ff00");
		GameManager.instrance.WaitServier ();
		ReqTreasureHouseMsg reqMsg = new ReqTreasureHouseMsg ();
		reqMsg.receiveType = type;

		Send (reqMsg, 5128);
	}

	public static void ReqTreasureHouseLog () {
		Debugger.Log (string.Format ("藏宝阁实时日志请求 "), "#00ff00");

		ReqFundBuyMsg reqMsg = new ReqFundBuyMsg ();
		reqMsg.playerId = GameManager.uInfo.playerId;
		
		Send (reqMsg, 5129);
	}

	public static void ReqLadderData () { 
		Debugger.Log (string.Format ("请求天梯数据 "), "#00ff00");
		GameManager.instrance.WaitServier ();
		
		reqLadderInfoMsg reqMsg = new reqLadderInfoMsg ();
		int mState = GameManager.uInfo.isEnterLadder;
		if(mState != 1){
			mState = -1;
		}
		reqMsg.ladderState = mState;
		
		Send (reqMsg, 6509);
	}

	public static void ReqLadderBattleData (int mTargetId, int mType = 0) { 
		GameManager.m_newladderBattleInfo.targetId = mTargetId;
		GameManager.m_newladderBattleInfo.battleType = mType;

		Debugger.Log (string.Format ("请求天梯战斗数据 "), "#00ff00");
		GameManager.instrance.WaitServier ();
		
		reqBattleDataMsg reqMsg = new reqBattleDataMsg ();
		reqMsg.targetId = mTargetId;
		
		Send (reqMsg, 6510);
	}

	public static void ReqSettleBattleMsg (NewLadderBattleInfo mladderbattleInfo, int mResult, int isSweep = 0, int rankPlane = 0) { 
		Debugger.Log (string.Format ("请求天梯战斗数据 "), "#00ff00");
		GameManager.instrance.WaitServier ();

		reqSettleBattleMsg reqMsg = new reqSettleBattleMsg ();
		reqMsg.targetId = mladderbattleInfo.targetId;


		reqMsg.result = EncryptionManager.DataEncrypt (mResult.ToString (), GameManager.uInfo.sysCurrentTime);
		reqMsg.isSweep = isSweep;

		if (isSweep == 1 && rankPlane == 1) {
			reqMsg.type = 2;
		} else {
			reqMsg.type = mladderbattleInfo.battleType;
		}

		reqMsg.sysTime = GameManager.uInfo.sysCurrentTime;

		Send (reqMsg, 6511);
	}
	/// <summary>
	/// 请求数据库存储新手引导进度
	/// </summary>
	public static void RequestRecordNoviceProcess (int pathIndex = 0, int stepIndex = 0, int tType = 0) { 
		Debugger.Log (string.Format ("请求获取新手引导进度 "), "#00ff00");

		reqRecordNoviceProcessMsg reqMsg = new reqRecordNoviceProcessMsg ();
		reqMsg.pathIndex = pathIndex;
		reqMsg.stepIndex = stepIndex;
		reqMsg.type = tType;
		
		Send (reqMsg, 5019);
	}

	public static void RequestRecordInstanceGuide (int instanceID) { 
		Debugger.Log (string.Format ("请求副本剧情已经播放完 "), "#00ff00");
		
		ReqGuideFlagMsg reqMsg = new ReqGuideFlagMsg ();
		reqMsg.instanceID = instanceID;
		
		Send (reqMsg, 6010);
	}
	/// <summary>
	/// 请求合成道具
	/// </summary>
	/// <param name="itemUid">Item uid.</param>
	public static void RequestCompound (int itemUid, int equipUid = 0, int type = 0, int isDiamond = 0) { 
		Debugger.Log (string.Format ("请求合成道具 "), "#00ff00");
		
		ReqCompoundItemMsg reqMsg = new ReqCompoundItemMsg ();
		reqMsg.itemUid = itemUid;
		reqMsg.equipUid = equipUid;
		reqMsg.type = type;
		reqMsg.isDiamond = isDiamond;
		
		Send (reqMsg, 6303);
	}
	//  IOS发给服务器内购回执
	public static void RequestStoreReceipt (string receipt) { 
		Debugger.Log (string.Format ("请求IOS发给服务器内购回执 "), "#00ff00");
		ReqStoreReceipt reqMsg = new ReqStoreReceipt ();
		reqMsg.receipt = receipt;
		reqMsg.channel = (int)GameManager.instrance.channelNumber;
		TalkingDataManager.instance.RechargeSuccess ();
		Send (reqMsg, 5020);
	}
	//请求充值
	public static void RequestPlayerCharge (string productID) { 
		Debugger.Log (string.Format ("请求玩家充值 "), "#00ff00");
		GameManager.instrance.WaitServier ();
		
		ReqStoreReceipt reqMsg = new ReqStoreReceipt ();
		reqMsg.receipt = productID;
		reqMsg.channel = (int)GameManager.instrance.channelNumber;

		Send (reqMsg, 5021);
	}
	//私服首充领取
	public static void RequestFalseFirstCharge () { 
		Debugger.Log (string.Format ("请求私服·首充领取"), "#00ff00");

		ReqStoreReceipt reqMsg = new ReqStoreReceipt ();
		reqMsg.receipt = "abc";
		reqMsg.channel = 1;
		GameManager.instrance.WaitServier ();
		
		Send (reqMsg, 5132);
	}

	public static void RequestWorldTreeShow (int friendId, bool wait = true, ActivityRequestType type = ActivityRequestType.Hall) {
		GameManager.instrance.WaitServier (wait);
		if (null != UIManager.instance)
			UIManager.instance.m_worldTreeReqType = type;
		Debugger.Log (string.Format ("请求世界之树显示 "), "#00ff00");

		ReqWorldTreeShow reqMsg = new ReqWorldTreeShow ();
		reqMsg.friendId = friendId;
		reqMsg.playerId = GameManager.uInfo.playerId;

		Send (reqMsg, 8300);
	}

	public static void RequestWorldTreeUpLevel () {
		GameManager.instrance.WaitServier ();
		Debugger.Log (string.Format ("请求世界之树升级 "), "#00ff00");

		ReqWorldTreeOperation reqMsg = new ReqWorldTreeOperation ();
		reqMsg.playerId = GameManager.uInfo.playerId;
		reqMsg.operationType = 1;
		
		Send (reqMsg, 8301);
	}

	public static void RequestWorldTreeBless (RecordNoviceProcess novice = null) {
		GameManager.instrance.WaitServier ();
		Debugger.Log (string.Format ("请求世界之树祝福 "), "#00ff00");

		ReqWorldTreeOperation reqMsg = new ReqWorldTreeOperation ();
		reqMsg.playerId = GameManager.uInfo.playerId;
		reqMsg.operationType = 2;
		if (novice != null) {
			reqMsg.noviceProcess = new reqRecordNoviceProcessMsg ();
			reqMsg.noviceProcess.pathIndex = novice.pathIndex;
			reqMsg.noviceProcess.stepIndex = novice.stepIndex;
			reqMsg.noviceProcess.type = novice.type;
		}
		Send (reqMsg, 8302);
	}

	public static void RequestWorldTreeGain (int friendId, RecordNoviceProcess novice = null) { 
		GameManager.instrance.WaitServier ();
		Debugger.Log (string.Format ("请求世界之树收获 "), "#00ff00");

		ReqWorldTreeOperation reqMsg = new ReqWorldTreeOperation ();
		reqMsg.playerId = GameManager.uInfo.playerId;
		reqMsg.operationType = 3;
		reqMsg.friendId = friendId;
		if (novice != null) {
			reqMsg.noviceProcess = new reqRecordNoviceProcessMsg ();
			reqMsg.noviceProcess.pathIndex = novice.pathIndex;
			reqMsg.noviceProcess.stepIndex = novice.stepIndex;
			reqMsg.noviceProcess.type = novice.type;
		}
		Send (reqMsg, 8303);
	}

	public static void RequestOpenAutoWorldTreeGain (int type) { 
		GameManager.instrance.WaitServier ();
		Debugger.Log (string.Format ("请求世界之树自动收获 "), "#00ff00");

		ReqOpenAutoWorldTreeGain reqMsg = new ReqOpenAutoWorldTreeGain ();
		reqMsg.type = type;

		Send (reqMsg, 8304);
	}

	public static void ReqSysCurrTime () {
		GameManager.instrance.WaitServier ();
		Debugger.Log (string.Format ("请求系统时间 "), "#00ff00");

		ReqWorldTreeShow reqMsg = new ReqWorldTreeShow ();
		reqMsg.friendId = -1;
		reqMsg.playerId = GameManager.uInfo.playerId;

		Send (reqMsg, 15005);
	}

	public static void ReqSysSyncTime (int tType) { 
		Debugger.Log (string.Format ("请求系统倒计时时间 "), "#00ff00");

		ReqTimeMsg reqMsg = new ReqTimeMsg ();
		reqMsg.type = tType;
		reqMsg.playerId = GameManager.uInfo.playerId;

		Send (reqMsg, 5022);
	}

	// 金矿请求
	public static void ReqGodeMineShow () { 
		GameManager.instrance.WaitServier ();
		Debugger.Log (string.Format ("请求金矿页面信息显示 "), "#00ff00");
		
		ReqMineShow reqMsg = new ReqMineShow ();
		reqMsg.playerId = GameManager.uInfo.playerId;
		
		Send (reqMsg, 8400);
	}

	//点击占领
	public static void ReqMineCapture (int mineType, string mineKey) { 
		GameManager.instrance.WaitServier ();
		Debugger.Log (string.Format ("请求玩家个人银矿占领 "), "#00ff00");
		ReqMineExtract reqMsg = new ReqMineExtract ();
		reqMsg.mineType = mineType;
		reqMsg.mineKey = mineKey;
		
		Send (reqMsg, 8401);
	}

	//矿产增加时间
	public static void ReqIncreaseMintTime (string goldKey) { 
		GameManager.instrance.WaitServier ();
		Debugger.Log (string.Format ("请求增加金矿占领时间 "), "#00ff00");
		ReqIncreaseMineTime reqMsg = new ReqIncreaseMineTime ();
		reqMsg.playerId = GameManager.uInfo.playerId;
		reqMsg.mineKey = goldKey;

		Send (reqMsg, 8402);
	}

	// 抢夺结果
	public static void ReqMineCaptureResult (string mineKey, int winPlayerId) { 
		GameManager.instrance.WaitServier ();
		Debugger.Log (string.Format ("请求金矿抢夺结果请求 "), "#00ff00");

		ReqCaptureMineResult reqMsg = new ReqCaptureMineResult ();
		reqMsg.mineKey = mineKey;
		reqMsg.winPlayerId = EncryptionManager.DataEncrypt (winPlayerId.ToString (), GameManager.uInfo.sysCurrentTime);
		reqMsg.sysTime = GameManager.uInfo.sysCurrentTime;

		Send (reqMsg, 8403);
	}

	// ！！  抢夺银矿请求
	public static void ReqMineCapture (string mineKey, int otherPlayerId) { 
		GameManager.instrance.WaitServier ();
		Debugger.Log (string.Format ("请求金矿抢夺请求 "), "#00ff00");
		ReqIncreaseMineTime reqMsg = new ReqIncreaseMineTime ();
		reqMsg.mineKey = mineKey;
		reqMsg.playerId = otherPlayerId;

		Send (reqMsg, 8404);
	}

	//移除抢夺
	public static void ReqRemoveMineCapture (string mineKey, int otherPlayerId) { 
		GameManager.instrance.WaitServier ();
		Debugger.Log (string.Format ("请求移除金矿请求 "), "#00ff00");
		ReqIncreaseMineTime reqMsg = new ReqIncreaseMineTime ();
		reqMsg.mineKey = mineKey;
		reqMsg.playerId = otherPlayerId;

		Send (reqMsg, 8405);
	}
	// 淘汰赛请求
	public static void ReqReadyArenaMatch (int reqType) { 
		Debugger.Log (string.Format ("请求淘汰赛准备 "), "#00ff00");
		
		reqArenaTourReadyMsg reqMsg = new reqArenaTourReadyMsg ();
		reqMsg.playerId = GameManager.uInfo.playerId;
		reqMsg.type = reqType;

		Send (reqMsg, 8501);
	}

	public static void ReqReadyArenaMatchBet (int tType, int tPlayerId) { 
		Debugger.Log (string.Format ("请求竞技场投注 "), "#00ff00");
		
		ReqBetMsg reqMsg = new ReqBetMsg ();
		reqMsg.type = tType;
		reqMsg.playerId = tPlayerId;

		Send (reqMsg, 8502);
	}

	public static void ReqReadyArenaPlayerChat (int fromId, int toId, string chatInfo) { 
		Debugger.Log (string.Format ("请求争霸赛表情 "), "#00ff00");
		
		MatchPlayerChatMsg reqMsg = new MatchPlayerChatMsg ();
		reqMsg.fromPlayerId = fromId;
		reqMsg.toPlayerId = toId;
		reqMsg.chatInfo = chatInfo;

		Send (reqMsg, 8503);
	}

	public static void ReqReadyArenaBattleData (SaveArenaRecordMsg ArenaRecord) { 
		Debugger.Log (string.Format ("请求发送战斗数据 "), "#00ff00");
		Send (ArenaRecord, 8505);
	}

	public static void ReqGetArenaBattleData (int roundId, int groupId) { 
		GameManager.instrance.WaitServier ();
		Debugger.Log (string.Format ("请求获取战斗回放数据 "), "#00ff00");
		GameManager.instrance.WaitServier ();
		ReqArenaRecordMsg reqMsg = new ReqArenaRecordMsg ();
		reqMsg.roundId = roundId;
		reqMsg.groupId = groupId;
		
		Send (reqMsg, 8506);
	}

	// 游戏公告
	public static void ReqGameNoticeTitle () {
		Debugger.Log (string.Format ("请求游戏公告左边标题栏内容 "), "#00ff00");
		
		ReqGameNoticTitleMsg reqMsg = new ReqGameNoticTitleMsg ();
		reqMsg.playerId = GameManager.uInfo.playerId;

		Send (reqMsg, 8600);
	}

	public static void ReqGameNoticeContentMsg (int id) { 
		Debugger.Log (string.Format ("请求游戏公告内容 "), "#00ff00");
		
		ReqGameNoticeContentMsg reqMsg = new ReqGameNoticeContentMsg ();
		reqMsg.id = id;
		reqMsg.playerId = GameManager.uInfo.playerId;

		Send (reqMsg, 8601);
	}

	public static void ReqShowSchedule (int id) {
		Debugger.Log (string.Format ("请求读公告，去红点，没有返回 "), "#00ff00");
		
		ReqReadGameNoticeMsg reqMsg = new ReqReadGameNoticeMsg ();
		reqMsg.id = id;
		reqMsg.playerId = GameManager.uInfo.playerId;

		Send (reqMsg, 8602);
	}

	public static void ReqNewHeroNotice () { 
		Debugger.Log (string.Format ("请求新英雄公告"), "#00ff00");

		reqNewHeroNoticeMsg reqMsg = new reqNewHeroNoticeMsg ();
		reqMsg.playerId = GameManager.uInfo.playerId;

		Send (reqMsg, 5025);
	}

	public static void ReqGameRedeemCode (string code) { 
		Debugger.Log (string.Format ("兑换码 "), "#00ff00");

		reqRedeemCodeMsg reqMsg = new reqRedeemCodeMsg ();
		reqMsg.redeemCode = code;
		GameManager.instrance.WaitServier ();

		Send (reqMsg, 5023);
	}

	public static void ReqGameHangUpShow (bool if_init = true) { 
		Debugger.Log (string.Format ("挂机页面显示 "), "#00ff00");
		GameManager.instrance.WaitServier (if_init);

		ReqHangUpExchangeMsg reqMsg = new ReqHangUpExchangeMsg ();
		reqMsg.exchangeType = 111;
		Send (reqMsg, 8651);
	}

	public static void ReqGameHangUpReward (RecordNoviceProcess novice = null) { 
		Debugger.Log (string.Format ("挂机奖励领取 "), "#00ff00");
		GameManager.instrance.WaitServier ();
		
		reqRedeemCodeMsg reqMsg = new reqRedeemCodeMsg ();
		reqMsg.redeemCode = "111";
		if (novice != null) {
			reqMsg.noviceProcess = new reqRecordNoviceProcessMsg ();
			reqMsg.noviceProcess.pathIndex = novice.pathIndex;
			reqMsg.noviceProcess.stepIndex = novice.stepIndex;
			reqMsg.noviceProcess.type = novice.type;
		}
		Send (reqMsg, 8652);
	}

	public static void ReqGameHangUpExchange (int exchangeType, int exchangeMode, RecordNoviceProcess novice = null) {
		Debugger.Log (string.Format ("挂机奖励领取 "), "#00ff00");
		GameManager.instrance.WaitServier ();
		
		ReqHangUpExchangeMsg reqMsg = new ReqHangUpExchangeMsg ();
		reqMsg.exchangeType = exchangeType;
		reqMsg.exchangeMode = exchangeMode;
		if (novice != null) {
			reqMsg.noviceProcess = new reqRecordNoviceProcessMsg ();
			reqMsg.noviceProcess.pathIndex = novice.pathIndex;
			reqMsg.noviceProcess.stepIndex = novice.stepIndex;
			reqMsg.noviceProcess.type = novice.type;
		}
		Send (reqMsg, 8653);
	}

	public static void ReqStoneInlay (int equipId, T_base_stone_Template[] diamondId) { 
		Debugger.Log (string.Format ("宝石镶嵌 "), "#00ff00");
		GameManager.instrance.WaitServier ();
		
		ReqInlayStoneMsg reqMsg = new ReqInlayStoneMsg ();
		reqMsg.uId = equipId;
		for (int i = 0; i < GlobelManager.MAX_EQUIP_MOSAIC; i++) {
			reqMsg.sIds.Add (diamondId [i].id == -1 ? 0 : diamondId [i].id);
		}
		
		Send (reqMsg, 8700);
	}

	public static void ReqStoneSynthesis (int targetId, int num) { 
		Debugger.Log (string.Format ("宝石置换"), "#00ff00");
		GameManager.instrance.WaitServier ();
		
		ReqSynthesisStoneMsg reqMsg = new ReqSynthesisStoneMsg ();
		reqMsg.num = num;
		reqMsg.stoneId = targetId;
		
		Send (reqMsg, 8702);
	}

	public static void ReqStoneSwap (int id, int num) {
		Debugger.Log (string.Format ("宝石置换"), "#00ff00");
		GameManager.instrance.WaitServier ();
		
		ReqSwapStoneMsg reqMsg = new ReqSwapStoneMsg ();
		reqMsg.id = id;
		reqMsg.num = num;
		
		Send (reqMsg, 8703);
	}

	public static void ReqStoneDown () { 
		Debugger.Log (string.Format ("宝石置换"), "#00ff00");
		GameManager.instrance.WaitServier ();
		
		ReqDownStoneMsg reqMsg = new ReqDownStoneMsg ();
		reqMsg.playerId = GameManager.uInfo.playerId;
		
		Send (reqMsg, 8701);
	}

	public static void ReqHeroHalos (long heroId, int type) {
		Debugger.Log (string.Format ("光环激活,替换 "), "#00ff00");
		GameManager.instrance.WaitServier ();
		
		ReqHeroHalosMsg reqMsg = new ReqHeroHalosMsg ();
		reqMsg.heroId = heroId;
		reqMsg.type = type;
		
		Send (reqMsg, 6113);
	}

	public static void ReqGangList (int type, int startIndex, string keyWorld = "") { 
		Debugger.Log (string.Format ("获取帮会列表 "), "#00ff00");
		GameManager.instrance.WaitServier ();
		
		ReqGangListMsg reqMsg = new ReqGangListMsg ();
		reqMsg.type = type;
		reqMsg.startIndex = startIndex;
		reqMsg.keyWorld = keyWorld;
		
		Send (reqMsg, 9000);
	}
	public static void ReqGangCreate (string gangName) {
		Debugger.Log (string.Format ("创建帮会 "), "#00ff00");
		GameManager.instrance.WaitServier ();
		
		ReqGangCreateMsg reqMsg = new ReqGangCreateMsg ();
		reqMsg.gangName = gangName;
		
		Send (reqMsg, 9001);
	}
	public static void ReqGangInfo (int playerId) {
		Debugger.Log (string.Format ("获取帮会信息 "), "#00ff00");
		GameManager.instrance.WaitServier ();
		
		ReqGangInfoMsg reqMsg = new ReqGangInfoMsg ();
		reqMsg.playerId = playerId;
		
		Send (reqMsg, 9002);
	}
	public static void ReqGangMemberList (int playerId) { 
	}
	public static void ReqGangApplyList () { 
		Debugger.Log (string.Format ("请求帮会申请列表 "), "#00ff00");
		GameManager.instrance.WaitServier ();
		
		ReqGangApplyListMsg reqMsg = new ReqGangApplyListMsg ();
		reqMsg.playerId = GameManager.uInfo.playerId;
		
		Send (reqMsg, 9004);
	}
	public static void ReqGangApply (int gangId, int type) { 
		Debugger.Log (string.Format ("申请帮会 "), "#00ff00");
		GameManager.instrance.WaitServier ();
		
		ReqGangApplyMsg reqMsg = new ReqGangApplyMsg ();
		reqMsg.gangId = gangId;
		reqMsg.type = type;
		
		Send (reqMsg, 9005);
	}
	public static void ReqGangAgree (int playerId, int type) { 
		Debugger.Log (string.Format ("帮会申请处理"), "#00ff00");
		if (type == 0) {
			GameManager.instrance.WaitServier ();
		}
		
		ReqGangArgeeMsg reqMsg = new ReqGangArgeeMsg ();
		reqMsg.playerId = playerId;
		reqMsg.type = type;
		
		Send (reqMsg, 9006);
	}
	public static void ReqGangAlertNotice (string notice) { 
		Debugger.Log (string.Format ("修改公告"), "#00ff00");
		GameManager.instrance.WaitServier ();
		
		ReqGangAlertNogiceMsg reqMsg = new ReqGangAlertNogiceMsg ();
		reqMsg.notice = notice;
		reqMsg.playerId = GameManager.uInfo.playerId;
		
		Send (reqMsg, 9007);
	}
	public static void ReqGangUp (int type) { 
		Debugger.Log (string.Format ("帮会升级"), "#00ff00");
		GameManager.instrance.WaitServier ();
		
		ReqGangUpMsg reqMsg = new ReqGangUpMsg ();
		reqMsg.type = type;
		
		Send (reqMsg, 9008);
	}
	public static void ReqGangSetJob (int playerId, int job) { 
		Debugger.Log (string.Format ("修改成员职位"), "#00ff00");
		GameManager.instrance.WaitServier ();
		
		ReqGangSetJobMsg reqMsg = new ReqGangSetJobMsg ();
		reqMsg.playerId = playerId;
		reqMsg.job = job;
		
		Send (reqMsg, 9009);
	}
	public static void ReqGangQuit () { 
		Debugger.Log (string.Format ("宝石镶嵌 "), "#00ff00");
		GameManager.instrance.WaitServier ();
		
		ReqGangQuitMsg reqMsg = new ReqGangQuitMsg ();
		reqMsg.playerId = GameManager.uInfo.playerId;
		
		Send (reqMsg, 9010);
	}

	public static void ReqGangRemove (int playerId) { 
		Debugger.Log (string.Format ("移除帮会成员"), "#00ff00");
		GameManager.instrance.WaitServier ();

		ReqGangRemoveMenberMsg reqMsg = new ReqGangRemoveMenberMsg ();
		reqMsg.playerId = playerId;

		Send (reqMsg, 9011);
	}

	public static void ReqGangSign (int playerId) { 
		Debugger.Log (string.Format ("帮会签到"), "#00ff00");
		GameManager.instrance.WaitServier ();
		
		ReqGangSignMsg reqMsg = new ReqGangSignMsg ();
		reqMsg.playerId = playerId;
		
		Send (reqMsg, 9012);
	}
	public static void ReqContribution (int type) { 
		Debugger.Log (string.Format ("帮会捐助 "), "#00ff00");
		GameManager.instrance.WaitServier ();
		
		ReqGangContributeMsg reqMsg = new ReqGangContributeMsg ();
		reqMsg.type = type;
		
		Send (reqMsg, 9013);
	}
	public static void ReqGangShop (int playerId) { 
		Debugger.Log (string.Format ("请求商店信息"), "#00ff00");
		GameManager.instrance.WaitServier ();
		
		ReqGangShopInfoMsg reqMsg = new ReqGangShopInfoMsg ();
		reqMsg.playerId = playerId;
		
		Send (reqMsg, 9014);
	}

	public static void ReqBenefitRefresh (int index) { 
		Debugger.Log (string.Format ("请求刷新限时优惠"), "#00ff00");
		GameManager.instrance.WaitServier ();
		
		ReqDiscountRefreshMsg reqMsg = new ReqDiscountRefreshMsg ();
		reqMsg.index = index;
		
		Send (reqMsg, 8008);
	}

	public static void ReqBenefitBuy (int buyIndex, int itemId) { 
		Debugger.Log (string.Format ("请求购买限时优惠"), "#00ff00");
		GameManager.instrance.WaitServier ();
		
		ReqDiscountMsg reqMsg = new ReqDiscountMsg ();
		reqMsg.buyIndex = buyIndex;
		reqMsg.itemId = itemId;
		
		Send (reqMsg, 8007);
	}

	public static void ReqSurpriseBuy (int buyIndex, int itemId) { 
		Debugger.Log (string.Format ("请求购买即使礼包"), "#00ff00");
		GameManager.instrance.WaitServier ();

		ReqDiscountMsg reqMsg = new ReqDiscountMsg ();
		reqMsg.buyIndex = buyIndex;
		reqMsg.itemId = itemId;

		Send (reqMsg, 8009);
	}
	public static void ReqSurpriseRefreshTime () { 
		Debugger.Log (string.Format ("打开即使礼包panel，请求刷新时间"), "#00ff00");
		GameManager.instrance.WaitServier ();
		
		uint reqMsg = 9;
		
		Send (reqMsg, 8010);
	}

	public static void ReqGangShopBuy (int id, int num, int gangType) { 
		Debugger.Log (string.Format ("帮会购买商品 "), "#00ff00");
		GameManager.instrance.WaitServier ();
		
		ReqGangByShopMsg reqMsg = new ReqGangByShopMsg ();
		reqMsg.id = id;
		reqMsg.num = num;
		reqMsg.gangType = gangType;
		
		Send (reqMsg, 9015);
	}
	public static void ReqGangEnvelope () {
		Debugger.Log (string.Format ("请求帮会红包列表 "), "#00ff00");
		GameManager.instrance.WaitServier ();
		
		ReqGangEnvelopeAwardMsg reqMsg = new ReqGangEnvelopeAwardMsg ();
		reqMsg.envelopeId = GameManager.uInfo.playerId;
		
		Send (reqMsg, 9016);
	}
	public static void ReqGangEnvelopeInfo (int envelopeId) { 
		Debugger.Log (string.Format ("查看帮会红包详细信息 "), "#00ff00");
		GameManager.instrance.WaitServier ();
		
		ReqGangEnvelopeInfoMsg reqMsg = new ReqGangEnvelopeInfoMsg ();
		reqMsg.envelopeId = envelopeId;
		Send (reqMsg, 9017);
	}
	public static void ReqGangEnvelopeAward (int envelopeId) {
		Debugger.Log (string.Format ("领取帮会红包 "), "#00ff00");
		GameManager.instrance.WaitServier ();
		
		ReqGangEnvelopeAwardMsg reqMsg = new ReqGangEnvelopeAwardMsg ();
		reqMsg.envelopeId = envelopeId;
		Send (reqMsg, 9018);
	}
	public static void ReqGangBossInfo () {
		Debugger.Log (string.Format ("请求boss信息 "), "#00ff00");
		GameManager.instrance.WaitServier ();
		
		ReqGangBossMsg reqMsg = new ReqGangBossMsg ();
		reqMsg.playerId = GameManager.uInfo.playerId;
		Send (reqMsg, 9019);
	}
	public static void ReqGangBossBattle (int bossId) {
		Debugger.Log (string.Format ("请求帮会boss战斗 "), "#00ff00");
		GameManager.instrance.WaitServier ();
		
		ReqGangBossBattleMsg reqMsg = new ReqGangBossBattleMsg ();
		reqMsg.id = bossId;
		Send (reqMsg, 9020);
	}
	public static void ReqGangBattleEnd (int bossId, int hurt) {
		Debugger.Log (string.Format ("帮会boss战斗结束 "), "#00ff00");
		GameManager.instrance.WaitServier ();
		
		ReqGangBossBattleEndMsg reqMsg = new ReqGangBossBattleEndMsg ();
		if (hurt < 0) {
			hurt = 0;
		}
		reqMsg.hurt = EncryptionManager.DataEncrypt (hurt.ToString (), GameManager.uInfo.sysCurrentTime);
		reqMsg.id = bossId;
		reqMsg.sysTime = GameManager.uInfo.sysCurrentTime;
		Send (reqMsg, 9021);
	}
	public static void ReqGangBossCall () {
		Debugger.Log (string.Format ("帮会boss召唤 "), "#00ff00");
		GameManager.instrance.WaitServier ();
		
		ReqGangBossCallMsg reqMsg = new ReqGangBossCallMsg ();
		reqMsg.playerId = GameManager.uInfo.playerId;
		Send (reqMsg, 9022);
	}
	public static void ReqGangRank () {
		Debugger.Log (string.Format ("请求帮会排行榜 "), "#00ff00");
		GameManager.instrance.WaitServier ();
		
		ReqGangRankMsg reqMsg = new ReqGangRankMsg ();
		reqMsg.playerId = GameManager.uInfo.playerId;
		Send (reqMsg, 9023);
	}

	public static void ReqGangChatInfo () { 
		Debugger.Log (string.Format ("请求帮会聊天内容 "), "#00ff00");
		GameManager.instrance.WaitServier ();
		
		reqChatPlayerInfoMsg reqMsg = new reqChatPlayerInfoMsg ();
		reqMsg.chatPlayerId = GameManager.uInfo.playerId;
		Send (reqMsg, 7105);
	}

	public static void ReqGangChatRecord () { 
		Debugger.Log (string.Format ("请求成员间的私聊记录 "), "#00ff00");
		GameManager.instrance.WaitServier ();
		ReqGangChatMsg reqMsg = new ReqGangChatMsg ();
		reqMsg.playerId = GameManager.uInfo.playerId;
		Send (reqMsg, 9027);
	}

	public static void ReqGangChatRecordList (int playId) { 
		Debugger.Log (string.Format ("请求目标玩家私聊内容列表 "), "#00ff00");
		GameManager.instrance.WaitServier ();
		ReqGangChatListMsg reqMsg = new ReqGangChatListMsg ();
		reqMsg.targetPlayerId = playId;
		Send (reqMsg, 9028);
	}

	public static void ReqGangChat (int targetPlayerId, string content) {
		Debugger.Log (string.Format ("发送帮会成员私聊 "), "#00ff00");
		GameManager.instrance.WaitServier ();
		ReqSendGangChatMsg reqMsg = new ReqSendGangChatMsg ();
		reqMsg.targetPlayerId = targetPlayerId;
		reqMsg.content = content;
		Send (reqMsg, 9029);
	}

	public static void ReqGangChatRecordRead (int targetPlayerId) { 
		Debugger.Log (string.Format ("读帮会成员私聊 "), "#00ff00");
		GameManager.instrance.WaitServier ();
		ReadGangChatMsg reqMsg = new ReadGangChatMsg ();
		reqMsg.targetPlayerId = targetPlayerId;

		Send (reqMsg, 9030);
	}

	public static void ReqRankInfo (int type) { 
		Debugger.Log (string.Format ("请求排行榜 "), "#00ff00");
		GameManager.instrance.WaitServier ();
		
		ReqRankInfoMsg reqMsg = new ReqRankInfoMsg ();
		reqMsg.type = type;
		
		Send (reqMsg, 6550);
	}

	public static void ReqGangPracticeInfo () { 
		Debugger.Log (string.Format ("请求帮会修炼信息"), "#00ff00");
		GameManager.instrance.WaitServier ();
		
		ReqPracticeInfoMsg reqMsg = new ReqPracticeInfoMsg ();
		reqMsg.playerId = GameManager.uInfo.playerId;
		
		Send (reqMsg, 9024);

	}
	//请求帮会修炼
	public static void ReqGangPracticeInfo (int heroId, int type, int position) { 
		Debugger.Log (string.Format ("请求帮会修炼"), "#00ff00");
		GameManager.instrance.WaitServier ();
		ReqPracticeMsg reqMsg = new ReqPracticeMsg ();
		reqMsg.practiceHeroInfos = new PracticeHeroInfoMsg ();
		reqMsg.practiceHeroInfos.heroId = heroId;
		reqMsg.practiceHeroInfos.type = type;
		reqMsg.practiceHeroInfos.position = position;
		reqMsg.practiceHeroInfos.overTime = 0;
		Send (reqMsg, 9025);
	}

	//领取修炼奖励
	public static void ReqGangPracticeAward (int position) { 
		Debugger.Log (string.Format ("领取修炼奖励"), "#00ff00");
		GameManager.instrance.WaitServier ();
		
		ReqAwardPracticeMsg reqMsg = new ReqAwardPracticeMsg ();
		reqMsg.position = position;

		Send (reqMsg, 9026);
	}
	//遗迹
	public static void ReqRelicwarLottery (int type) { 
		Debugger.Log (string.Format ("请求遗迹抽奖"), "#00ff00");
		GameManager.instrance.WaitServier ();

		ReqRelicwarLotteryMsg reqMsg = new ReqRelicwarLotteryMsg ();
		reqMsg.playerId = GameManager.uInfo.playerId;
		reqMsg.type = type;

		Send (reqMsg, 9108);
	}
//请求遗迹列表
	public static void ReqRelicwarList (int type = 0) {
		Debugger.Log (string.Format ("请求遗迹列表"), "#00ff00");
		GameManager.instrance.WaitServier ();

		ReqRelicwarListMsg reqMsg = new ReqRelicwarListMsg ();
		reqMsg.playerId = GameManager.uInfo.playerId;
		reqMsg.relicwarType = type;

		Send (reqMsg, 9101);
	}
	//请求遗迹据点信息
	public static void ReqRelicwarNodeInfo (int relicwarId) { 
		Debugger.Log (string.Format ("请求遗迹据点信息"), "#00ff00");
		GameManager.instrance.WaitServier ();

		ReqRelicwarNodeInfoMsg reqMsg = new ReqRelicwarNodeInfoMsg ();
		reqMsg.relicwarId = relicwarId;

		Send (reqMsg, 9102);
	}
	//请求占领遗迹
	public static void ReqRelicwarBattle (int type, int relicwarId) { 
		Debugger.Log (string.Format ("请求占领遗迹"), "#00ff00");
		GameManager.instrance.WaitServier ();

		ReqRelicwarBattleMsg reqMsg = new ReqRelicwarBattleMsg ();
		reqMsg.type = type;
		reqMsg.relicwarId = relicwarId;
		UIManager.instance.m_relicReqBattleType = type;
		Send (reqMsg, 9103);
	}
	//请求遗迹结算
	public static void ReqRelicwarBattleEnd (int relicwarId, int type, int hurt) { 
		Debugger.Log (string.Format ("请求遗迹结算"), "#00ff00");
		GameManager.instrance.WaitServier ();
		Send (new ReqRelicwarBattleEndMsg{ relicwarId = relicwarId, type = type, hurt = EncryptionManager.DataEncrypt (hurt.ToString (), GameManager.uInfo.sysCurrentTime), sysTime = GameManager.uInfo.sysCurrentTime }, 9104);
	}
	//请求遗迹布阵
	public static void ReqRelicwarEmbattle (List<int> heros, List<int> armys, List<string> skills, int embattletype = 0, int relicwarId = 0) {
		Debugger.Log (string.Format ("请求遗迹布阵"), "#00ff00");
		GameManager.instrance.WaitServier ();
		
		ReqRelicwarEmbattleMsg reqMsg = new ReqRelicwarEmbattleMsg ();
		reqMsg.embattletype = embattletype;
		reqMsg.relicwarId = relicwarId;
		int num = heros.Count;
		for (int i = 0; i < num; i++) {
			reqMsg.heroids.Add (heros [i]);
		}
		num = armys.Count;
		for (int i = 0; i < num; i++) {
			reqMsg.armyids.Add (armys [i]);
		}
		num = skills.Count;
		for (int i = 0; i < num; i++) {
			reqMsg.skillids.Add (skills [i]);
		}
		
		Send (reqMsg, 9105);
	}

	//请求遗迹撤销占领
	public static void ReqRelicwarCannelOccupy (int relicwarId) { 
		Debugger.Log (string.Format ("请求撤销占领遗迹"), "#00ff00");
		GameManager.instrance.WaitServier ();

		ReqRelicwarCannelOccupyMsg reqMsg = new ReqRelicwarCannelOccupyMsg ();
		reqMsg.relicwarId = relicwarId;

		Send (reqMsg, 9106);
	}
	//请求遗迹增加占领时间
	public static void ReqRelicwarAddOccupyTime (int relicwarId) { 
		Debugger.Log (string.Format ("请求增加占领遗迹时间"), "#00ff00");
		GameManager.instrance.WaitServier ();

		ReqRelicwarAddOccupyTimeMsg reqMsg = new ReqRelicwarAddOccupyTimeMsg ();
		reqMsg.relicwarId = relicwarId;

		Send (reqMsg, 9107);
	}

	//请求遗迹已被攻占 布阵确认
	public static void ReqRelicEmbattleSure (int relicwarId) { 
		Debugger.Log (string.Format ("请求遗迹防守布阵确认"), "#00ff00");
		GameManager.instrance.WaitServier ();

		ReqRelicwarEmbattleSureMsg reqMsg = new ReqRelicwarEmbattleSureMsg ();
		reqMsg.relicwarId = relicwarId;

		Send (reqMsg, 9109);
	}
	//请求英雄图鉴信息
	public static void ReqHeroCollection () {
		Debugger.Log (string.Format ("请求英雄图鉴信息"), "#00ff00");
		GameManager.instrance.WaitServier ();
		
		ReqHeroCollectionMsg reqMsg = new ReqHeroCollectionMsg ();
		reqMsg.playerId = GameManager.uInfo.playerId;
		
		Send (reqMsg, 6114);
	}
	//激活英雄图鉴
	public static void ReqHeroCollectionActivity (int id) { 
		Debugger.Log (string.Format ("激活英雄图鉴"), "#00ff00");
		GameManager.instrance.WaitServier ();
		
		ReqHeroCollectionActivityMsg reqMsg = new ReqHeroCollectionActivityMsg ();
		reqMsg.heroCollectionId = id;
		
		Send (reqMsg, 6115);
	}


	public static void ReqFactionApply (string heroUidList, int grounpNum) { 
		Debugger.Log (string.Format ("请求报名信息"), "#00ff00");
		GameManager.instrance.WaitServier ();
		Send (new reqApplyMsg{ heroUids = heroUidList, groupNum = grounpNum }, 9150);
	}

	public static void ReqApplyInfos () { 
		Debugger.Log (string.Format ("请求报名信息"), "#00ff00");
		GameManager.instrance.WaitServier ();

		Send (new ApplyInfosMsg{ playerId = GameManager.uInfo.playerId }, 9151);
	}

	public static void ReqFBDetail (string teamuid, int tType) { 
		Debugger.Log (string.Format ("请求报名信息"), "#00ff00");
		GameManager.instrance.WaitServier ();

		Send (new reqBattleDetailMsg{ teamUid = teamuid, type = tType }, 9152);
	}

	public static void ReqFBRankList (int tType, int battlefieldType, int factionType) { 
		Debugger.Log (string.Format ("请求报名信息"), "#00ff00");
		GameManager.instrance.WaitServier ();

		Send (new reqRankListMsg{ type = tType, battlefieldType = battlefieldType, factionType = factionType }, 9153);
	}

	public static void ReqFBGetShopItems () { 
		Debugger.Log (string.Format ("请求阵型商店商品信息"), "#00ff00");	
		GameManager.instrance.WaitServier ();

		ShopItemMsg reqMsg = new ShopItemMsg ();
		Send (reqMsg, 9154);
	}

	public static void ReqFBBuyShopItem (int id, int price) { 
		Debugger.Log (string.Format ("请求报名信息"), "#00ff00");		
		GameManager.instrance.WaitServier ();

		Send (new reqBuyShopItemMsg{ itemId = id, num = price }, 9155);
	}
	//深渊探险
	//请求深渊探险信息
	public static void ReqExploreInfo (int type) { 
		Debugger.Log (string.Format ("请求深渊探险信息"), "#00ff00");
		GameManager.instrance.WaitServier ();

		ReqExploreInfoMsg reqMsg = new ReqExploreInfoMsg ();
		reqMsg.type = type;

		Send (reqMsg, 9200);
	}

	//探险方格
	public static void ReqExploreNodeOpen (int siteId, int type) { 
		Debugger.Log (string.Format ("探险方格"), "#00ff00");
		GameManager.instrance.WaitServier ();
		
		ReqExploreNodeOpenMsg reqMsg = new ReqExploreNodeOpenMsg ();
		reqMsg.siteId = siteId;
		reqMsg.type = type;
		Debug.Log ("探险方格  siteId " + siteId + "   type " + type);
		Send (reqMsg, 9201);
	}
	//开启方格宝箱
	public static void ReqExploreBoxOpen (int siteId, int type) { 
		Debugger.Log (string.Format ("开启方格宝箱"), "#00ff00");
		GameManager.instrance.WaitServier ();

		ReqExploreOpenBoxMsg reqMsg = new ReqExploreOpenBoxMsg ();
		reqMsg.siteId = siteId;
		reqMsg.type = type;
		
		Debug.Log ("开启方格宝箱  siteId " + siteId + "   type " + type);
		Send (reqMsg, 9202);
	}
	//请求方格战斗
	public static void ReqExploreBattle (int siteId) { 
		Debugger.Log (string.Format ("请求方格战斗"), "#00ff00");
		GameManager.instrance.WaitServier ();
		
		ReqExploreBattleMsg reqMsg = new ReqExploreBattleMsg ();
		reqMsg.siteId = siteId;
		reqMsg.playerId = GameManager.uInfo.playerId;
		
		Debug.Log ("请求方格战斗  siteId " + siteId);
		Send (reqMsg, 9203);
	}
	//请求方格战斗结果
	public static void ReqExploreBattleEnd (int siteId, string hurt, long sysTime) { 
		Debugger.Log (string.Format ("请求方格战斗结果 "), "#00ff00");
		GameManager.instrance.WaitServier ();
		Send (new ReqExploreBattleEndMsg{ siteId = siteId, hurt = EncryptionManager.DataEncrypt (hurt, sysTime), sysTime = sysTime }, 9204);
	}
	//请求消耗行动点奖励
	public static void ReqExploreCostAward () { 
		Debugger.Log (string.Format ("请求消耗行动点奖励"), "#00ff00");
		GameManager.instrance.WaitServier ();
		
		ReqExploreActionCostAwardMsg reqMsg = new ReqExploreActionCostAwardMsg ();
		reqMsg.playerId = GameManager.uInfo.playerId;
		GameManager.instrance.actionCost -= 20;
		Debug.Log ("请求消耗行动点奖励   ");
		Send (reqMsg, 9205);
	}
	//请求购买行动力
	public static void ReqExploreBuy (int num = 1) { 
		Debugger.Log (string.Format ("请求购买行动力"), "#00ff00");
		GameManager.instrance.WaitServier ();
		
		ReqExploreBuyActionMsg reqMsg = new ReqExploreBuyActionMsg ();
		reqMsg.playerId = GameManager.uInfo.playerId;
		reqMsg.num = num;
		Debug.Log ("请求购买行动力   ");
		Send (reqMsg, 9206);
	}
	//请求深渊之心信息
	public static void ReqExploreHeartInfo () { 
		Debugger.Log (string.Format ("请求深渊之心信息"), "#00ff00");
		GameManager.instrance.WaitServier ();
		
		ReqExploreHeartInfoMsg reqMsg = new ReqExploreHeartInfoMsg ();
		reqMsg.playerId = GameManager.uInfo.playerId;
		

		Send (reqMsg, 9207);
	}
	//深渊之心升级
	public static void ReqExploreHeartUp () { 
		Debugger.Log (string.Format ("深渊之心升级 "), "#00ff00");
		GameManager.instrance.WaitServier ();

		ReqExploreHeartUpLevelMsg reqMsg = new ReqExploreHeartUpLevelMsg ();
		reqMsg.playerId = GameManager.uInfo.playerId;
		Debug.Log ("深渊之心升级   ");
		Send (reqMsg, 9208);
	}
	//深渊感谢
	public static void ReqExploreThanks () { 
		Debugger.Log (string.Format ("深渊感谢 "), "#00ff00");

		ReqExploreEvnetBackMsg reqMsg = new ReqExploreEvnetBackMsg ();
		reqMsg.playerId = GameManager.uInfo.playerId;

		Send (reqMsg, 9209);
	}
	//请求行动力恢复时间
	public static void ReqExploreActionTIme () {
		Debugger.Log (string.Format ("请求行动力恢复时间 "), "#00ff00");

		ReqExploreActionTimeMsg reqMsg = new ReqExploreActionTimeMsg ();
		reqMsg.playerId = GameManager.uInfo.playerId;

		Send (reqMsg, 9210);
	}

	//请求玩家布阵信息
	public static void ReqPlayerMsg (int player_id, int defEmbattle = 0) { 
		Debugger.Log (string.Format ("展示玩家布阵 "), "#00ff00");
		GameManager.instrance.WaitServier ();
		
		reqShowInfoMsg reqMsg = new reqShowInfoMsg ();
		reqMsg.playerId = player_id;
		reqMsg.embattleType = defEmbattle;
		
		Send (reqMsg, 6551);
	}

	public static void ReqLadderEnemyList () { 
		Debugger.Log (string.Format ("获取仇人列表 "), "#00ff00");
		GameManager.instrance.WaitServier ();

		reqShowInfoMsg reqMsg = new reqShowInfoMsg ();
		reqMsg.playerId = GameManager.uInfo.playerId;

		Send (reqMsg, 6512);
	}

	public static void ReqLadderChallegeLogs () { 
		Debugger.Log (string.Format ("获取挑战记录 "), "#00ff00");
		GameManager.instrance.WaitServier ();

		reqShowInfoMsg reqMsg = new reqShowInfoMsg ();
		reqMsg.playerId = GameManager.uInfo.playerId;

		Send (reqMsg, 6513);
	}

	public static void ReqLadderBuyChallegePoint () { 
		Debugger.Log (string.Format ("购买挑战点数 "), "#00ff00");
		GameManager.instrance.WaitServier ();

		reqShowInfoMsg reqMsg = new reqShowInfoMsg ();
		reqMsg.playerId = GameManager.uInfo.playerId;
		
		Send (reqMsg, 6514);
	}

	public static void ReqGoblinSearch () { 
		Debugger.Log (string.Format ("搜索地精BOSS "), "#00ff00");
		GameManager.instrance.WaitServier ();

		ReqGoblinSearchMsg reqMsg = new ReqGoblinSearchMsg ();
		reqMsg.playerId = GameManager.uInfo.playerId;
		
		Send (reqMsg, 9217);
	}

	public static void ReqGoblinBossBattle () { 
		Debugger.Log (string.Format ("打地精BOSS "), "#00ff00");
		ReqGoblinBattleMsg reqMsg = new ReqGoblinBattleMsg ();
		reqMsg.hurt = 1;

		
		Send (reqMsg, 9218);
	}

	public static void ReqGoblinShopBuy (int id, int num) { 
		Debugger.Log (string.Format ("地精商店购买商品 "), "#00ff00");
		GameManager.instrance.WaitServier ();
		
		ReqGoblinShopBuyMsg reqMsg = new ReqGoblinShopBuyMsg ();
		reqMsg.id = id;
		reqMsg.num = num;
		
		Send (reqMsg, 9219);
	}
	//请求地精血量
	public static void ReqGoblinLife () { 
		Debugger.Log (string.Format ("地精血量 "), "#00ff00");
		

		ReqGoblinLifeMsg reqMsg = new ReqGoblinLifeMsg ();
		reqMsg.playerId = GameManager.uInfo.playerId;

		Send (reqMsg, Cmd.CMD_PUSH_GOBLIN_LIFE);
	}

	public static void ReHeroRebirth (int type, int mHeroId, int isFree) { 
		Debugger.Log (string.Format ("英雄重生 "), "#00ff00");
		Send (new ReqHeroRebirthMsg{ type = type, heroId = mHeroId, free = isFree }, Cmd.G_HERO_REBIRTH);
		GameManager.instrance.WaitServier ();
        
	}

	public static void ReqVitalityInfo (){
		Debugger.Log (string.Format ("请求获取活跃信息"), "#00ff00");

		reqGetActiveAwardMsg reqMsg = new reqGetActiveAwardMsg ();
		reqMsg.awardIndex = 0;
		
		Send (reqMsg, 7001);
	}

	public static void ReqVitalityReward (int index){
		Debugger.Log (string.Format ("请求领取活跃奖励"), "#00ff00");
		
		reqGetActiveAwardMsg reqMsg = new reqGetActiveAwardMsg ();
		reqMsg.awardIndex = index;
		
		Send (reqMsg, 7002);
	}

	public static void ReqSuperVitalityInfo (){
		Debugger.Log (string.Format ("获取超级活跃信息"), "#00ff00");
		
		reqGetActiveAwardMsg reqMsg = new reqGetActiveAwardMsg ();
		reqMsg.awardIndex = 0;
		
		Send (reqMsg, 7003);
	}

	public static void ReqSuperVitalityReward (int index){
		Debugger.Log (string.Format ("请求领取超级活跃奖励"), "#00ff00");
		
		reqGetActiveAwardMsg reqMsg = new reqGetActiveAwardMsg ();
		reqMsg.awardIndex = index;
		
		Send (reqMsg, 7004);
	}

	public static void ReqTeamRoomEnter () {
		Debugger.Log (string.Format ("请求进入团队战入口"), "#00ff00");

		Send (new ReqTeamRoomEnterMsg{ playerId = GameManager.uInfo.playerId }, Cmd.G_TEAM_ROOM_ENTER);
		GameManager.instrance.WaitServier ();

	}

	public static void ReqTeamRoomBuy (int num) {
		Debugger.Log (string.Format ("购买副本次数"), "#00ff00");
	
		Send (new ReqTeamRoomBuyMsg{ num = num }, Cmd.G_TEAM_ROOM_BUY);
		GameManager.instrance.WaitServier ();
	}

	public static void ReqTeamBuyMap (int num) { 
		Debugger.Log (string.Format ("图纸购买"), "#00ff00");

		Send (new ReqTeamBuyMsg{ num = num }, Cmd.G_TEAM_BUY);
		GameManager.instrance.WaitServier ();
	}

	public static void ReqTeamRoomCreate (int uId, int typeId) { 
		Debugger.Log (string.Format ("创建房间"), "#00ff00");

		Send (new ReqTeamRoomCreateMsg{ mapTypeId = typeId, mapDiffId = GameManager.teamInfo.chooseTypeId, itemUid = uId }, Cmd.G_TEAM_ROOM_CREATE);
		GameManager.instrance.WaitServier ();
	}

	public static void ReqTeamRoomList (List<int> typeIdList) { 
		Debugger.Log (string.Format ("请求房间列表"), "#00ff00");

		ReqTeamRoomListMsg reqMsg = new ReqTeamRoomListMsg ();
		for (int i = 0; i < typeIdList.Count; i++) {
			reqMsg.mapTypeId.Add (typeIdList [i]);
		}
		reqMsg.mapDiffId = GameManager.teamInfo.chooseTypeId;
		Send (reqMsg, Cmd.G_TEAM_ROOM_LIST);
		GameManager.instrance.WaitServier ();
	}

	public static void ReqTeamRoomJoin (int roomId) { 
		Debugger.Log (string.Format ("请求房间列表"), "#00ff00");

		Send (new ReqTeamRoomJoinMsg{ roomId = roomId }, Cmd.G_Team_Room_Join);
		GameManager.instrance.WaitServier ();
	}

	public static void ReqTeamRoomQuit () { 
		Debugger.Log (string.Format ("退出房间"), "#00ff00");

		Send (new ReqTeamRoomQuitMsg{ roomId = GameManager.teamRoomInfo.roomId }, Cmd.G_TEAM_ROOM_QUIT);
		GameManager.instrance.WaitServier ();
	}

	public static void ReqTeamRoomMatch (List<int> typeIdList) { 
		Debugger.Log (string.Format ("匹配房间"), "#00ff00");

		ReqTeamRoomMatchMsg reqMsg =new ReqTeamRoomMatchMsg();
		for (int i = 0; i < typeIdList.Count; i++) {
			reqMsg.mapTypeId.Add (typeIdList [i]);
		}
		reqMsg.mapDiffId = GameManager.teamInfo.chooseTypeId;

		Send (reqMsg, Cmd.G_TEAM_ROOM_MATCH);
		GameManager.instrance.WaitServier ();
	}

	public static void ReqTeamRoomTick (int otherId) {
		Debugger.Log (string.Format ("房主踢人"), "#00ff00");
	
		Send (new ReqTeamRoomTickMsg{ roomId = GameManager.teamRoomInfo.roomId, playerId = otherId }, Cmd.G_TEAM_ROOM_TICK);
		GameManager.instrance.WaitServier ();
	}

	public static void ReqTeamRoomStart () { 
		Debugger.Log (string.Format ("开始地图"), "#00ff00");

		Send (new ReqTeamRoomStartMsg{ playerId = GameManager.uInfo.playerId }, Cmd.G_TEAM_MAP_START);
		GameManager.instrance.WaitServier ();
	}

	public static void ReqTeamMapInfo () { 
		Debugger.Log (string.Format ("请求团队战地图消息"), "#00ff00");
		
		Send (new ReqTeamMapInfoMsg{ playerId = GameManager.uInfo.playerId }, Cmd.G_TEAM_MAP_INFO);
		GameManager.instrance.WaitServier ();
	}

	public static void ReqTeamBattle () { 
		Debugger.Log (string.Format ("打怪"), "#00ff00");
		
		Send (new ReqTeamBattleMsg{ mUid = GameManager.attactMonsterUId }, Cmd.G_TEAM_BATTLE);
		GameManager.instrance.WaitServier ();
	}

	public static void ReqTeamSettle (int hurt, int type) {
		Debugger.Log (string.Format ("结算"), "#00ff00");
		
		Send (new ReqTeamSettleMsg{ mUid = GameManager.attactMonsterUId, hurt = EncryptionManager.DataEncrypt (hurt.ToString (), GameManager.uInfo.sysCurrentTime), sysTime = GameManager.uInfo.sysCurrentTime, type = type }, Cmd.G_TEAM_SETTLE);
		if (type == 0) {
			GameManager.instrance.WaitServier ();
		}
	}

	public static void ReqTeamRoomInviteList () { 
		Debugger.Log (string.Format ("请求被邀请列表"), "#00ff00");
		
		Send (new ReqTeamRoomInviteListMsg{ playerId = GameManager.uInfo.playerId }, Cmd.G_TEAM_ROOM_INVITE_LIST);
		GameManager.instrance.WaitServier ();
	}

	public static void ReqTeamRoomInvite (List<int> inviteList) { 
		Debugger.Log (string.Format ("发送邀请"), "#00ff00");
		ReqTeamRoomInviteMsg reqMsg = new ReqTeamRoomInviteMsg();
		foreach (int item in inviteList) {
			reqMsg.targetPlayerId.Add(item);
		}
		
		Send (reqMsg, Cmd.G_TEAM_ROOM_INVITE);
	}

	public static void ReqComposeMap (List<ItemMsg> itemList) { 
		Debugger.Log (string.Format ("图纸合成"), "#00ff00");
		ReqTeamSynthesisMsg reqMsg = new ReqTeamSynthesisMsg();
		for (int i = 0; i < itemList.Count; i++) {
			reqMsg.items.Add(itemList[i]);
		}
		
		Send (reqMsg, Cmd.G_TEAM_SYNTHESIS);
	}

	public static void ReqTeamChatInfo () {
		Debugger.Log (string.Format ("获取团队战房间聊天记录 "), "#00ff00");
		GameManager.instrance.WaitServier ();

		reqChatPlayerInfoMsg reqMsg = new reqChatPlayerInfoMsg ();
		reqMsg.chatPlayerId = GameManager.uInfo.playerId;
		Send (reqMsg, Cmd.G_GET_TEAM_CHAT_INFO);
	}

	/// <summary>
	/// 请求config表数据
	/// </summary>
	/// <param name="playerId">Player identifier.</param>
	public static void ReqConfigValue (int playerId) { 
		Debugger.Log (string.Format ("请求config表数据 "), "#00ff00");
		Send (new ReqBaseConfigMsg{ playerId = playerId }, 5027);
	}
	// 开箱子活动
	public static void ReqOpenBox (int id) { 
		Debugger.Log (string.Format ("人品开箱请求 "), "#00ff00");

		Send (new ReqOpenBoxMsg{ id = id }, Cmd.G_OPEN_BOX_ACTIVITY);
		GameManager.instrance.WaitServier ();
	}

	public static void ReqBackpackOneMsg (int id, int type, int activityId) { 
		Debugger.Log (string.Format ("奖励包单个请求 "), "#00ff00");
		
		Send (new ReqBackpackOneMsg{ id = id, activityId = activityId, type = type }, Cmd.G_OPERATE_ONE_BACKPACK);
		GameManager.instrance.WaitServier ();
	}

	public static void ReqBackpackAllMsg (int activityId, int type) { 
		Debugger.Log (string.Format ("全部奖励包请求 "), "#00ff00");

		Send (new ReqBackpackAllMsg{ type = type, activityId = activityId }, Cmd.G_OPERATE_ALL_BACKPACK);
		GameManager.instrance.WaitServier ();
		
	}

	public static void ReqOpenBoxLog () {
		Debugger.Log (string.Format ("开箱子日志请求 "), "#00ff00");

		ReqFundBuyMsg reqMsg = new ReqFundBuyMsg ();
		reqMsg.playerId = GameManager.uInfo.playerId;
		
		Send (reqMsg, Cmd.G_OPEN_BOX_LOG_ACTIVITY);
	}
	// 疯狂消费请求
	public static void ReqChargeConsumeRankMsg (int type) { 
		Debugger.Log (string.Format ("请求充值消费排行榜 "), "#00ff00");
		
		Send (new reqChargeConsumeRankMsg{ type = type }, Cmd.G_CHARGE_CONSUME_RANK);
		GameManager.instrance.WaitServier ();
	}

	public static void ReqVipDailyWelfareMsg (int type) { 
		Debugger.Log (string.Format ("VIP每日福利请求 "), "#00ff00");
		
		Send (new ReqVipDailyWelfareMsg(){type = type}, Cmd.G_VIP_DAILY_WELFARE_ACTIVITY);
		GameManager.instrance.WaitServier ();
	}

	public static void ReqGetSoulMsg (int rate) { 
		Debugger.Log (string.Format ("请求领取灵魂之力 "), "#00ff00");
		GameManager.instrance.WaitServier ();
		
		reqGetSoulMsg reqMsg = new reqGetSoulMsg();
		if(rate == 0)
		{
			rate = -1;
		}
		reqMsg.rate = rate;
		
		Send (reqMsg, Cmd.G_GET_SOUL_POINT);
	}

	public static void ReqActivateSoul (int type, long targetId, int propType) { 
		Debugger.Log (string.Format ("请求激活英雄或小兵 "), "#00ff00");
		GameManager.instrance.WaitServier ();
		
		Send (new reqActivateSoulMsg{ type = type, targetId = targetId, propType = propType }, Cmd.G_ACTIVATE_SOUL_MARK);
	}

	public static void ReqCultureSoulMsg (int targetType, long targetId, int propType, int cultureType) { 
		Debugger.Log (string.Format ("请求激活英雄或小兵 "), "#00ff00");
		GameManager.instrance.WaitServier ();
		
		Send (new reqCultureSoulMsg{ targetType = targetType, targetId = targetId, propType = propType, cultureType = cultureType }, Cmd.G_CULTURE_SOUL_MARK);
	}

	public static void ReqIndianaMsg (int id = 0, int num = 0, int type = 2) { 
		Debugger.Log (string.Format ("全民夺宝请求 "), "#00ff00");

		if (type != 1) {
			GameManager.instrance.WaitServier ();
		}
		Send (new ReqIndianaMsg{ id = id, num = num, type = type }, Cmd.G_INDIANA_ACTIVITY);
		
	}

	public static void ReqIndianaRefresgActive () {
		Send (new ReqIndianaMsg{ id = 1, num = 1, type = 1 }, Cmd.G_INDIANA_REFURBISH_ACTIVITY);
	}

	public static void ReqCasionBaseDataMsg () {
		Debugger.Log (string.Format ("娱乐场积分商店数据请求 "), "#00ff00");
		GameManager.instrance.WaitServier ();
		
		Send (new ReqCasionChangeMsg{ id = 1}, Cmd.G_CASINO_BASE_DATA);
	}

	public static void ReqCasionChangeMsg (int id) { 
		Debugger.Log (string.Format ("娱乐场积分商店兑换请求 "), "#00ff00");
		GameManager.instrance.WaitServier ();
		
		Send (new ReqCasionChangeMsg{ id = id }, Cmd.G_CASINO_CHANGE_ACTIVITY);
	}

	public static void ReqBuyTicketMsg (int ticketNum) { 
		Debugger.Log (string.Format ("娱乐场积分商店兑换请求 "), "#00ff00");
		GameManager.instrance.WaitServier ();
		
		Send (new ReqBuyTicketMsg{ num = ticketNum }, Cmd.G_BUY_TICKET_ACTIVITY);
	}

	public static void RequestConsumeActivity (int type) { 
		Debugger.Log (string.Format ("娱乐场积分商店兑换请求 "), "#00ff00");
		GameManager.instrance.WaitServier ();
		
		Send (new ReqNewConsumeMsg{ type = type }, Cmd.G_NEW_CONSUME_ACTIVITY);
	}

	public static void ReqDailyDrawMsg (int type) { 
		Debugger.Log (string.Format ("每日抽奖活动请求 "), "#00ff00");
		GameManager.instrance.WaitServier ();
		
		Send (new ReqDailyDrawMsg{ type = type }, Cmd.G_DAILY_DRAW_ACTIVITY);
	}

	public static void ReqDailyDrawAwardMsg (int type) {
		Debugger.Log (string.Format ("每日抽奖活动-领取请求 "), "#00ff00");
		GameManager.instrance.WaitServier ();
		
		Send (new ReqDailyDrawAwardMsg{ type = type }, Cmd.G_DAILY_DRAW_AWARD_ACTIVITY);
	}

	public static void ReqDailyDrawAwardMsg (int type, int id, int itemId) { 
		Debugger.Log (string.Format ("每日抽奖活动-操作请求 "), "#00ff00");
		GameManager.instrance.WaitServier ();
		
		Send (new ReqDailyDrawOperateMsg{ type = type, id = id, itemId = itemId }, Cmd.G_DAILY_DRAW_OPERATE_ACTIVITY);
	}

	public static void RequestAwerdMsg () { 
		Debugger.Log (string.Format ("领取分享二维码奖励 "), "#00ff00");
		GameManager.instrance.WaitServier ();
		
		Send (new ReqCodeAwerdMsg{ codeId = GameManager.instrance.GetCodeId () }, Cmd.G_SHARE_CODE_AWARD);
	}

	public static void RequestEvaluateReward () {
		Debugger.Log (string.Format ("领取评价奖励 "), "#00ff00");
		GameManager.instrance.WaitServier ();
		
		Send (new ReqCodeAwerdMsg{ codeId = GameManager.instrance.GetCodeId () }, Cmd.G_EVALUATION_AWARD);
	}
}
