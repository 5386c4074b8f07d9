/*
 * Fills a three-slot lineup dialog (hero, army and skill icons, a power label and a title) and
 * wires up its buttons. setInfo has two modes. Mode 1 reads the defence arrays on
 * GameManager.instrance and shows only the adjust button. Any other mode reads the static lineup
 * lists, stores the target player id, and shows the attack and change buttons. changeFun and
 * attackFun then use that stored id, so setInfo has to run before either of those buttons is
 * clicked.
 */
using UnityEngine;
using System.Collections.Generic;
using selvavel.proto.message;

public class LadderAdjustView : MonoBehaviour 
{
   private UILabel m_title;
   private UILabel m_power;
   private UISprite m_adjust;
   private GameObject m_close;
   private UISprite m_attack;
   private UISprite m_change;
   /// <summary>
   /// Target player id that setInfo stores outside mode 1. changeFun and attackFun read it. Showing
   /// mode 1 leaves the previous value in place.
   /// </summary>
   private int m_playerId;

   private List<UISprite> m_heroIconList = new List<UISprite>();
   private List<UISprite> m_armyIconList = new List<UISprite>();
   private List<UISprite> m_skillIconList = new List<UISprite>();
	void Awake()
	{
	   m_title = transform.FindChild("Title").GetComponent<UILabel>();
	   m_adjust = transform.FindChild("AdjustBtn").GetComponent<UISprite>();
	   m_close = transform.FindChild("Close").gameObject;
	   m_power = transform.FindChild("Power").GetComponent<UILabel>();
	   m_attack = transform.FindChild("AttackBtn").GetComponent<UISprite>();
	   m_change = transform.FindChild("ChangeBtn").GetComponent<UISprite>();
	   // The child paths "Hero/0".."Hero/2" (and the matching Army and OtcSkill paths) fix the
	   // slot count at three. The three lists are indexed in parallel by slot.
	   for(int i=0;i<3;i++)
	   {
         m_heroIconList.Add(transform.FindChild("Hero/"+i).GetComponent<UISprite>());
		 m_armyIconList.Add(transform.FindChild("Army/"+i).GetComponent<UISprite>());
		 m_skillIconList.Add(transform.FindChild("OtcSkill/"+i).GetComponent<UISprite>());
	   }
	   UIEventListener.Get(m_close).onClick = closeFun;
	   UIEventListener.Get(m_adjust.gameObject).onClick = adjustFun;
	   UIEventListener.Get(m_attack.gameObject).onClick = attackFun;
	   UIEventListener.Get(m_change.gameObject).onClick = changeFun;
	}
	
	/// <summary>
	/// Writes through the widgets resolved in Awake, so it needs Awake to have run first. type 1
	/// shows the defence data from GameManager.instrance. Any other value shows the current lineup
	/// against playerId.
	/// </summary>
	public void setInfo(int type = 1, int playerId = 0)
	{
	   if(type==1)
	   {
		  m_adjust.gameObject.SetActive(true);
		  m_attack.gameObject.SetActive(false);
		  m_change.gameObject.SetActive(false);
		  
          ComTool.SetReplaceLabel(m_power,919,GameManager.instrance.arenaDefPower);
		  m_title.text = XMLManager.GetContentDSTplt(2186);
	
	      for(int i=0;i<m_heroIconList.Count;i++)
	      {
	         
             // A slot id of 0 or less counts as empty, so the icon is hidden and no template is
             // looked up.
             if(GameManager.instrance.m_heros.Count>0 && GameManager.instrance.m_heros[i]>0)
	         {
		        m_heroIconList[i].enabled = true;
		        m_heroIconList[i].spriteName = XMLManager.GetHeroTplt(GameManager.instrance.m_heros[i]).head_pic;
	         }
	         else
	            m_heroIconList[i].enabled = false;
			
			if(GameManager.instrance.m_armys.Count>0 && GameManager.instrance.m_armys[i]>0)
	         {
		        m_armyIconList[i].enabled = true;
		        m_armyIconList[i].spriteName = XMLManager.GetArmyTplt(GameManager.instrance.m_armys[i]).head_pic;
	         }
	         else
	            m_armyIconList[i].enabled = false; 
			
			if(GameManager.instrance.m_skills.Count>0 )
	         {
				// The skill entry is expanded into a list of ints. The icon is shown only when
				// that list holds at least two values and the first is positive. The first value
				// divided by 100 (integer division) is the skill template id, e.g. 12345 gives
				// 123.
				List<int> list = MyTool.GetXmlChild(GameManager.instrance.m_skills[i]);
				if(list.Count>1 && list[0]>0)
				{
					m_skillIconList[i].enabled = true;
					m_skillIconList[i].spriteName = XMLManager.GetSkillCommonDSTplt(list[0]/100).pic;
				}
				else
				{
					m_skillIconList[i].enabled = false;
				}
	         }
	         else
	            m_skillIconList[i].enabled = false;
			 
	      }
	   }
	   else
	   { 
		  m_playerId =  playerId;
	      m_adjust.gameObject.SetActive(false);
		  m_attack.gameObject.SetActive(true);
		  m_change.gameObject.SetActive(true);

		  ComTool.SetReplaceLabel(m_power,919,GameManager.uInfo.fightCapacity);
		  m_title.text = XMLManager.GetContentDSTplt(2190);

		  for(int i=0;i<3;i++)
	      {
	         // The bounds and null checks allow the lineup lists to be shorter than three or to
	         // contain gaps. Any missing slot hides its icon.
	         if(i<GameManager.lineUpHeroList.Count && GameManager.lineUpHeroList[i]!=null)
	         {
		        m_heroIconList[i].enabled = true;
		        m_heroIconList[i].spriteName = XMLManager.GetHeroTplt(GameManager.lineUpHeroList[i].heroId).head_pic;
	         }
	         else
	            m_heroIconList[i].enabled = false;
			
			if(i<GameManager.lineUpArmyList.Count && GameManager.lineUpArmyList[i]!=null)
	         {
		        m_armyIconList[i].enabled = true;
		        m_armyIconList[i].spriteName = XMLManager.GetArmyTplt(GameManager.lineUpArmyList[i].armyId).head_pic;
	         }
	         else
	            m_armyIconList[i].enabled = false;
				
			if(i<GameManager.otcSkillList.Count && GameManager.otcSkillList[i]!=null)
	         {
				OtcSkillInfo otcInfo = GameManager.otcSkillList[i];
				// A skill whose site is 0 or less stays hidden even though it is present in the
				// list.
				if(otcInfo.site>0)
				{
					m_skillIconList[i].enabled = true;
					m_skillIconList[i].spriteName = XMLManager.GetSkillCommonDSTplt(otcInfo.skillId/100).pic;
				}
				else
				{
					m_skillIconList[i].enabled = false;
				}
	         }
	         else
				{
					m_skillIconList[i].enabled = false;
				}
	      }
	   } 
	}
	
	void closeFun(GameObject obj)
	{
	   this.gameObject.SetActive(false);
	}
	
	void adjustFun(GameObject obj)
	{
	   // Returns this dialog to the pool before switching the UI to the squad panel in
	   // ArenaDefence state.
	   PoolManager.instrance.RecycleResource(this.gameObject,false);
	   UIManager.instance.m_squadState = SquadState.ArenaDefence;
	   UIManager.instance.SetState(UIState.UI_SquadPanel);
	}
	
	void changeFun(GameObject obj)
	{
	   // Hands the stored target to GameManager before the squad panel opens in Normal state.
	   GameManager.LadderChoosePlayerId = m_playerId;
	   UIManager.instance.m_squadState = SquadState.Normal;
	   UIManager.instance.SetState(UIState.UI_SquadPanel);
	}
	
	void attackFun(GameObject obj)
	{
	   GameManager.enter_fight_state = FightType.NewLadder;
	   GameManager.instrance.PlaySound("Zhandou");
	   // The second argument is 0 here. The enemy row and the rank row send 1 and 2 for the same
	   // request.
	   TcpSend.ReqLadderBattleData(m_playerId,0);
	}
}
