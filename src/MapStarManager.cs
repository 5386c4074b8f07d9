/*
 * Scores which clearance-star conditions of an instance were met and packs them into an integer
 * bitmask. CheckInstanceStar tests each template condition against battle results in BattleManager
 * and the lineup and skill lists in GameManager, so it must run while those still hold the
 * finished battle's state.
 */
using UnityEngine;
using System;

public class MapStarManager : MonoBehaviour {

	/// <summary>
	/// Each clearance_star entry is a pair of type and threshold. Entry j sets bit j+1, and bit 0
	/// is always set. Example: with two entries, where the first is met and the second is not, the
	/// string becomes "011" and the method returns 3.
	/// </summary>
	public static int CheckInstanceStar(int instance_id)
	{
		T_base_instance_Template baseInstanceTemplate = XMLManager.GetbaseInstanceDSTplt(instance_id);
		int size = GameManager.lineUpArmyList.Count;
		int size2 = baseInstanceTemplate.clearance_star.Count;
		bool tempBool = false;
		string tempResult = "1";

		for (int j = 0; j < size2; j++)
		{
			tempBool = false;
			int pur_type = baseInstanceTemplate.clearance_star[j][0];
			int pur_value = baseInstanceTemplate.clearance_star[j][1];
			// The count is reset for each entry, so counts for types 4 to 6 never carry over
			// between entries. An unknown type matches no case and gives a 0 bit.
			int num = 0;
			switch (pur_type)
			{
				case 1: // 指定时间

				if (GlobelManager.GameTime - BattleManager.instrance.gameTime <= pur_value)
					{
						tempBool = true;
					}
					break;
				case 2: // 英雄死亡数
					if (BattleManager.instrance.heroNumInBattleOver >= pur_value )
					{
						tempBool = true;
					}
					break;
				case 3: // 奥尔特死亡数
					if (GameManager.otcSkillList.Count <= pur_value)
					{
						tempBool = true;
					}
					break;
				case 4: // 近战单位死亡数
					for (int i = 0; i < size; ++i)
					{
						T_base_army_Template armyTemplate = XMLManager.GetArmyTplt(GameManager.lineUpArmyList[i].armyId);
						if (armyTemplate.attact_type == 2)
							num++;
					}
					if (num <= pur_value )
					{
						tempBool = true;
					}
					break;
				case 5:// 远程单位死亡数	
					for (int i = 0; i < size; ++i)
					{
						T_base_army_Template armyTemplate = XMLManager.GetArmyTplt(GameManager.lineUpArmyList[i].armyId);
						if (armyTemplate.attact_type == 1)
							num++;
					}
					if (num <= pur_value)
					{
						tempBool = true;
					}
					break;
				case 6: // 法师死亡数
					for (int i = 0; i < size; ++i)
					{
						T_base_army_Template armyTemplate = XMLManager.GetArmyTplt(GameManager.lineUpArmyList[i].armyId);
						if (armyTemplate.attact_type == 3)
							num++;
					}
					if (num <= pur_value )
					{
						tempBool = true;
					}
					break;
			}

			tempResult = tempResult.Insert(0, tempBool == false ? "0" : "1");
		
		}
	
		return Convert.ToInt32(tempResult,2);
	}

}
