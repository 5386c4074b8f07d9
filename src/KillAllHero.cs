/*
 * One second after start, sets every non-null hero in the battle manager's list to zero life and
 * shows a large negative HUD number over each.
 */
using UnityEngine;

public class KillAllHero : MonoBehaviour {

	void SetKillAction()
	{
		for (int i =0;i< BattleManager.instrance.heros.Count;i++)
		{
			if(null!=BattleManager.instrance.heros[i])
			{
				if(BattleManager.instrance.heros[i].GetComponent<Controller>().status.statusCal.isResurgence)
				{
					BattleManager.instrance.heros[i].GetComponent<Controller>().status.statusCal.isResurgence=false;
				}
				BattleManager.instrance.heros[i].GetComponent<Controller>().status.statusCal.life=0;
				BattleManager.instrance.CreateHUDNum(BattleManager.instrance.heros[i].transform,-9999999,AttackDescript.none);

			}
		}
	}



	void Start () {
		// Invoke finds the method by its name string, so renaming SetKillAction breaks the delayed
		// call.
		Invoke("SetKillAction",1);
	
	}
}
