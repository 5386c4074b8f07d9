/*
 * Two static observer lists, one for the hero side and one for the enemy side, are shared across
 * the whole program until ClearList empties both. Each Notify method first tells BattleManager to
 * remove the controller for the given GameObject, then asks every member on the same side to drop
 * that object from its visible targets. The Recycle methods ask every member to recycle its
 * obstacle model.
 */
using System.Collections.Generic;
using UnityEngine;

public class Listener {
    /// <summary>
    /// These are plain lists: Attach adds duplicates freely, and Detach removes only the first
    /// match.
    /// </summary>
    static List<Controller> herpMenbers = new List<Controller>();
    static List<Controller> enemyMenbers = new List<Controller>();

    /// <summary>
    /// 清空列表
    /// </summary>
    public static void ClearList() {
        herpMenbers.Clear();
        enemyMenbers.Clear();
    }

    /// <summary>
    /// 将对象添加至监听列表
    /// </summary>
    /// <param name="menber"></param>
    public static void Attach(Controller menber) {
        herpMenbers.Add(menber);
    }

    /// <summary>
    /// 将对象从监听列表移除
    /// </summary>
    /// <param name="menber"></param>
    public static void Detach(Controller menber) {
        herpMenbers.Remove(menber);
    }

    /// <summary>
    /// 发布通知
    /// </summary>
    public static void NotifyHero(GameObject obj) {

        // BattleManager is told first, with false on this hero path and true on the enemy path.
        BattleManager.instrance.RemoveController(false, obj);

        // The count is read once, so a member attached during the loop is not visited in this
        // pass.
        int num = herpMenbers.Count;

        for (int i = 0; i < num; i++) {
            herpMenbers[i].RemoveVisibleTarget(obj);
        }
    }


    public static void NotifyHeroRecycleObstacle(GameObject obj)
    {
        int num = herpMenbers.Count;

        for (int i = 0; i < num; i++)
        {
            // obj is not passed on; every member recycles its obstacle model.
            herpMenbers[i].RecycleObstacleModel();
        }
    }

    /// <summary>
    /// 将对象添加至监听列表
    /// </summary>
    /// <param name="menber"></param>
    public static void AttachEnemy(Controller menber) {
        enemyMenbers.Add(menber);
    }

    /// <summary>
    /// 将对象从监听列表移除
    /// </summary>
    /// <param name="menber"></param>
    public static void DetachEnemy(Controller menber) {
        enemyMenbers.Remove(menber);
    }

    /// <summary>
    /// 发布通知
    /// </summary>
    public static void NotifyEnemy(GameObject obj) {

        BattleManager.instrance.RemoveController(true, obj);

        int num = enemyMenbers.Count;

        for (int i = 0; i < num; i++) {
            enemyMenbers[i].RemoveVisibleTarget(obj);
        }
    }

	/// <summary>
	/// 发布通知
	/// </summary>
	public static void NotifyEnemyRecycleObstacle(GameObject obj)
	{
		int num = enemyMenbers.Count;

		for (int i = 0; i < num; i++)
		{
			enemyMenbers[i].RecycleObstacleModel();
		}
	}
}
