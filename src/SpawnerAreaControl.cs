/*
 * Places an army from a summon area. SetInit records the army id and its power cost. It then
 * either registers SetSpawnerAreaPostion with MyBattleTool's game delegates to keep the area
 * beside the camera hero, or, when WaitToAutoTime is 1, places the army at once at a random
 * offset. PutArmyInBattle clamps the drop point and either sends a summon request in real-time
 * battles or calls PutArmy. PutArmy calls ReduceMoralePower, raises the clickSoliderBtn event and
 * releases the shared BattleManager.m_armyAreaObj. An m_RecordArmyId of -1 means no army is
 * pending.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Spawner area control.
/// </summary>
public class SpawnerAreaControl : MonoBehaviour {
    private int m_RecordArmyId;
    /// <summary>
    /// Power cost passed to ReduceMoralePower; reset to -1 on recycle.
    /// </summary>
    private int getNeenArmyPower;
    private List<SummonHelperPosInfo> sHerlerPosList = new List<SummonHelperPosInfo>();
    private List<Vector3> armyPosList = new List<Vector3>();
    /// <summary>
    /// A drop point whose x is above maxSide is snapped to setMaxSide. For example, x = -3 becomes
    /// -4.5, while x = -4 stays.
    /// </summary>
    private float maxSide = -3.5f;
    private float setMaxSide = -4.5f;
    /// <summary>
    /// Off-map point used to park the area object.
    /// </summary>
    private Vector3 m_farVect3 = new Vector3(10000, 0, 10000);
    /// <summary>
    /// Set once a real-time summon request has been sent. While it is true, SetRecyclemArmyArea
    /// calls ReduceMoralePower again during a playing real-time battle.
    /// </summary>
    private bool flag = false;
    public void SetInit(int id, int power)
    {
        // Removed first so that repeated SetInit calls do not register the delegate twice.
        MyBattleTool.RemoveGameDelegate(SetSpawnerAreaPostion);
        this.flag = false;
        m_RecordArmyId = id;
        T_base_army_Template army_temp = XMLManager.GetArmyTplt(id);
        getNeenArmyPower = power;
        // Instance 999999 takes its own path: the position is updated once, no delegate is
        // registered, and PutArmy skips its morale and id check.
        if (GameManager.instrance.instanceId != 999999)
        {
            if (BattleManager.instrance.WaitToAutoTime != 1)
            {
                MyBattleTool.AddInGameDelegate(SetSpawnerAreaPostion);
            }
            else
            {
                Vector3 rPos = new Vector3();
                // An attact_type of 2 or more places the army in front of the hero (z offset 2 to
                // 4); lower types place it behind (z offset -4 to -2). Both get an x offset of
                // ±2.5.
                if (army_temp.attact_type >= 2)
                {
                    rPos = Vector3.forward * 2 + new Vector3(Random.Range(-2.5f, 2.5f), 0, Random.Range(0f, 2f));
                }
                else
                {
                    rPos = Vector3.forward * -2 + new Vector3(Random.Range(-2.5f, 2.5f), 0, Random.Range(-2f, 0f));
                }
                PutArmy(CameraControl.currCameraHero.transform.position + rPos);
            }
            
        }
        else
        {
            SetSpawnerAreaPostion();
        }
    }
    public void SetRecyclemArmyArea()
    {
        if (GameManager.instrance.TypeRealTimeBattle() && BattleManager.instrance != null && BattleManager.instrance.state == BattleState.Playing && flag)
        {
            BattleControl.instrance.battleView.ReduceMoralePower(getNeenArmyPower);
        }
        m_RecordArmyId = -1;
        getNeenArmyPower = -1;
        if (BattleManager.m_armyAreaObj != null)
        {
            // Parks this object off-map before the shared area object is recycled and cleared.
            this.transform.position = new Vector3(10000, 0, 10000);
            PoolManager.instrance.RecycleResource(BattleManager.m_armyAreaObj);
            BattleManager.m_armyAreaObj = null;
        } 
    }
    void SetSpawnerAreaPostion()
    {
        if (CameraControl.currCameraHero != null && BattleManager.m_armyAreaObj != null)
        {
            // The area follows the left spawn marker's x and the camera hero's z, at y 0.
            BattleManager.m_armyAreaObj.transform.position = new Vector3(SpawerPositionShow.instrance.leftObj.transform.position.x, 0, CameraControl.currCameraHero.transform.position.z);
            // If the resulting position is exactly the origin, the area is parked far away
            // instead.
            if (BattleManager.m_armyAreaObj.transform.position == Vector3.zero)
            {
                BattleManager.m_armyAreaObj.transform.position = m_farVect3;
            }
        } 
        // When no enemies remain, outside copter battles and maze maps, the area and both soldier
        // objects are recycled and their static fields set to null.
        if ((BattleManager.instrance.enemys.Count == 0 && !GameManager.instrance.TypeCopter()) && (GameManager.instrance.BattleMapType != MapType.Maze))
        {
            this.transform.position = new Vector3(10000, 0, 10000);
            if (null != BattleManager.m_armyAreaObj)
            {
                PoolManager.instrance.RecycleResource(BattleManager.m_armyAreaObj);
                BattleManager.m_armyAreaObj = null;
            }
          
            if (null != BattleManager.solider_Obj)
            {
                PoolManager.instrance.RecycleResource(BattleManager.solider_Obj);
                BattleManager.solider_Obj = null;
            }

            if (null != BattleManager.soliderFool_Obj)
            {
                PoolManager.instrance.RecycleResource(BattleManager.soliderFool_Obj);
                BattleManager.soliderFool_Obj = null;
            }
        }
    }

    public void PutArmy(Vector3 m_pos)
    {
        if (GameManager.instrance.BothPveCopter() || GameManager.instrance.TypeMineCapturePVE())
        {
            // ReduceMoralePower is called before the id check. Outside instance 999999, the method
            // returns when it reports false or when no army is recorded.
            bool moralePowerEnough = BattleControl.instrance.battleView.ReduceMoralePower(getNeenArmyPower);
            if (GameManager.instrance.instanceId != 999999)
            {
                if (!moralePowerEnough || m_RecordArmyId == -1)
                    return;
            }
            armyPosList.Clear();
            // Keeps the drop's x and z but takes y from this object's height.
            Vector3 pos = new Vector3(m_pos.x, this.transform.position.y, m_pos.z);
            armyPosList.Add(pos);
            // The event name is the enum member's name as a string, and the arguments are the army
            // id, null, 0 and the position list.
            NotifyManager.RaiseEventHandle(System.Enum.GetName(typeof(BattleUIAction), BattleUIAction.clickSoliderBtn), new object[] { m_RecordArmyId, null, 0, armyPosList });
            if (BattleManager.instrance.WaitToAutoTime != 1f)
            {
                MyBattleTool.RemoveGameDelegate(SetSpawnerAreaPostion);
            }
            m_RecordArmyId = -1;
            if (null != GuideManager.instance && GuideManager.instance.OpenGuide
                && GameManager.instrance.instanceId == 999999)
            {
                GuideManager.instance.StopGuide();
            } 
            // On the auto-placement path the area is recycled after one second; otherwise it is
            // recycled at once.
            if(BattleManager.instrance.WaitToAutoTime == 1f)
            {
                Invoke("SetRecyclemArmyArea",1f);
            }
            else
            {
                SetRecyclemArmyArea();
            }
        }
    }

    public void PutArmyInBattle(Vector3 pos)
    {
        // A zero position, or no enemies outside copter and maze maps, parks and recycles the area
        // without placing an army.
        if (pos == Vector3.zero 
             || ((BattleManager.instrance.enemys.Count == 0 && !GameManager.instrance.TypeCopter())
             && (GameManager.instrance.BattleMapType != MapType.Maze)))
        {
            this.transform.position = new Vector3(10000, 0, 10000);
            PoolManager.instrance.RecycleResource(BattleManager.m_armyAreaObj);
            BattleManager.m_armyAreaObj = null;
            return;
        }
        if (pos.x > maxSide)
        {
            pos = new Vector3(setMaxSide, pos.y, pos.z);
        }

        // The first drop in a real-time battle sends a summon request instead of placing the army.
        // Later drops, with flag already set, go to PutArmy.
        if (GameManager.instrance.TypeRealTimeBattle() && !this.flag)
        {
            this.flag = true;
            sHerlerPosList.Clear();
            // Adds one entry per once_num, each shifted one unit in x, with coordinates scaled by
            // 1000 and truncated. For example, pos (-4.5, y, 2.25) with once_num 2 gives (-4500,
            // 2250) and (-3500, 2250).
            for (var i = 0; i < (XMLManager.GetArmyTplt(m_RecordArmyId).once_num); i++)
            {
                SummonHelperPosInfo pos2 = new SummonHelperPosInfo();
                pos2.armyX = (int)((pos.x + i)*1000);
                pos2.armyY = (int)(pos.z*1000);
                sHerlerPosList.Add(pos2);
            }
            TcpSend.RequestSummonHelper(m_RecordArmyId, GameManager.myself, sHerlerPosList);
        }
        else
        {
            PutArmy(pos);
        }
    }
}
