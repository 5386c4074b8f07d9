/*
 * Static battle-AI helpers. Two listeners make a unit retreat through HeroController.GoBack, one
 * on health thresholds and one when too many hated enemies are near; both do nothing while the
 * guide is still open or in the PVP-style modes checked in GameManager. ReleaseSkill chooses one
 * skill target. It tries each requested release type in order until one produces candidates, and
 * sorts the caller's targetList in place along the way. It then falls back to the list head and
 * returns the first candidate or null.
 */
using System.Collections.Generic;
using UnityEngine;

public class AiManager : MonoBehaviour
{

    /// <summary>
    /// Cleared by AIHPListen each time it gets past its early exits.
    /// </summary>
    public static bool canCheckHp = true;

    /// <summary>
    /// Reads retreat rules from the unit's AI template. life_retreat_value is in thousandths, so
    /// 300 means 30% of full life.
    /// </summary>
    public static void AIHPListen(int aiId,GameObject self,int hurt)
    {
        if (!GuideManager.instance.CloseGuide)
            return;

        if (GameManager.instrance.BothPvpMine() || GameManager.instrance.TypeRealTimeBattle() || GameManager.instrance.TypeNewLadder()||GameManager.instrance.TypeRelicWarPVP())
        {
            return;
        }
        // This line is reached only after the guide and battle-mode checks pass, so canCheckHp
        // stays unchanged when either check exits early.
        canCheckHp = false;
        T_base_ai_Template temp = XMLManager.GetAi(aiId);

        //撤退百分比
        int lifeType = temp.life_retreat_type;
        //(0~1]
        float lifeValue = temp.life_retreat_value/1000f;
        
        float outTime = temp.retreat_last_time;
        float stayTime = temp.retreat_stop_time;

        int fullLife = self.GetComponent<Controller>().status.status.life;
        //不撤退
        if (lifeType == 0)
        {
            return;
        }
        else if (lifeType == 1)
        {
            //受伤的血量
            if (self.GetComponent<Controller>().m_backLife >= fullLife * lifeValue)
            {
                self.GetComponent<Controller>().m_backLife = 0;
                //右侧向左撤退
                if (self.transform.localPosition.z < SpawerPositionShow.instrance.leftObj.transform.localPosition.z)
                {
                    self.GetComponent<Controller>().RecycleObstacleModel();
                    self.GetComponent<HeroController>().GoBack(outTime, stayTime);
                }
            }
        }
        else if(lifeType == 2)
        {
            //实际的血量
            if (self.GetComponent<Controller>().status.statusCal.life <= fullLife * lifeValue)
            {
				//右侧向左撤退
				if (self.transform.localPosition.z < SpawerPositionShow.instrance.leftObj.transform.localPosition.z)
				{
					self.GetComponent<Controller>().RecycleObstacleModel();
					self.GetComponent<HeroController>().GoBack(outTime, stayTime);
				}
            }
        }

    }

    /// <summary>
    /// Counts hatred-list enemies whose world distance is below temp.radius and retreats once the
    /// count reaches warn_value. For example, radius 5 and warn_value 2 retreat when two enemies
    /// are closer than 5 units.
    /// </summary>
    public static void AIWarmListen(T_base_ai_Template temp,GameObject self)
    {
        if (!GuideManager.instance.CloseGuide)
            return;

        if (GameManager.instrance.BothPvpMine() || GameManager.instrance.TypeRealTimeBattle() || GameManager.instrance.TypeNewLadder() || GameManager.instrance.TypeRelicWarPVP())
        {
            return;
        }

        int count = 0;

        int length = self.GetComponent<Controller>().hatredList.Count;

        for (int i = 0; i < length; i++)
        {
            GameObject enemy = self.GetComponent<Controller>().hatredList[i];
            if (Vector3.Distance(enemy.transform.position, self.transform.position) < temp.radius)
            {
                count++;
            }
        }

        if (count >= temp.warn_value)
        {
            self.GetComponent<HeroController>().GoBack(temp.retreat_last_time,temp.retreat_stop_time);
        }
    }

    /// <summary>
    /// A skill id of 0 returns null before any sorting. Otherwise skill templates are looked up
    /// with mskillId / 100 in integer division, so 12301 reads template 123.
    /// </summary>
    public static GameObject ReleaseSkill(List<int> types,GameObject self,List<GameObject> targetList,int mskillId)
    {
        List<GameObject> objlist = new List<GameObject>();
        // These captured locals are overwritten by every comparator call and carry no meaning
        // after a sort.
        float distance = 0f;
        float distance2 = 0f;

        int count = 0;

        T_base_skillcommon_Template commonTemplate;

        if (mskillId == 0)
        {
            return null;
        }
        
        // The loop stops at the first release type that adds any candidate. With types [LowLife,
        // NearDistance], NearDistance is tried only when no LowLife candidate was in range.
        for (int i = 0; i < types.Count && objlist.Count == 0; i++)
        {
            ReleaseType type = (ReleaseType)types[i];

            switch(type)
            {
                case ReleaseType.LowLife:

                    // Orders by ascending life percentage, weakest first. Candidates must be
                    // within the caster's own attack distance and not immune to magic.
                    targetList.Sort(delegate(GameObject p, GameObject q)
                                    {
                                        if (p.GetComponent<Controller>().status.GetLifePercentage() < q.GetComponent<Controller>().status.GetLifePercentage())
                                        {
                                            return -1;
                                        }
                                        return 1;
                                    });
                    count = targetList.Count;
                    for (int j = 0; j < count; j++)
                    {
                        //技能最大射程
                        if (Vector3.Distance(targetList[j].transform.position, self.transform.position) <= self.GetComponent<Controller>().allowAttackDistabce && !targetList[j].GetComponent<Controller>().status.statusCal.isBuffimmunityMagic)
                        {
                            objlist.Add(targetList[j]);
                        }
                    }
                    break;
                case ReleaseType.HighLife:

                    // Orders by descending current life, not percentage, and uses the same range
                    // and immunity filter as LowLife.
                    targetList.Sort(delegate(GameObject p, GameObject q)
                                    {
                                        if (p.GetComponent<Controller>().status.statusCal.life > q.GetComponent<Controller>().status.statusCal.life)
                                        {
                                            return -1;
                                        }
                                        return 1;
                                    });
                    count = targetList.Count;
                    for (int j = 0; j < count; j++)
                    {
                        if (Vector3.Distance(targetList[j].transform.position, self.transform.position) <= self.GetComponent<Controller>().allowAttackDistabce && !targetList[j].GetComponent<Controller>().status.statusCal.isBuffimmunityMagic)
                        {
                            objlist.Add(targetList[j]);
                        }
                    }
                    break;
                case ReleaseType.FastDistance:

                    // Orders farthest first by local position, but the range test uses world
                    // positions against the skill template's release_dis.
                    targetList.Sort(delegate(GameObject p, GameObject q)
                                    {
                                        distance = Vector3.Distance(self.transform.localPosition, p.transform.localPosition);
                                        distance2 = Vector3.Distance(self.transform.localPosition, q.transform.localPosition);
                                        if (distance > distance2)
                                        {
                                            return -1;
                                        }
                                        return 1;
                                    });
                    count = targetList.Count;
                    T_base_skillcommon_Template template = XMLManager.GetSkillCommonDSTplt(mskillId / 100);

                    for (int j = 0; j < count; j++)
                    {
                        if (Vector3.Distance(targetList[j].transform.position, self.transform.position) <= template.release_dis && !targetList[j].GetComponent<Controller>().status.statusCal.isBuffimmunityMagic)
                        {
                            objlist.Add(targetList[j]);
                        }
                    }
                    break;
                case ReleaseType.None:

                    commonTemplate = XMLManager.GetSkillCommonDSTplt(mskillId / 100);

                    // For hurt_type 2, a lone target is taken without any range or immunity check.
                    // With more targets, they are sorted nearest first and the caster itself is
                    // excluded. Any other hurt_type takes the list head in whatever order earlier
                    // sorts left it.
                    if (commonTemplate.hurt_type == 2)
                    {
                        if (targetList.Count == 1)
                        {
                            objlist.Add(targetList[0]);
                        }
                        else
                        {
                            targetList.Sort(delegate(GameObject p, GameObject q)
                                {
                                    distance = Vector3.Distance(self.transform.localPosition, p.transform.localPosition);
                                    distance2 = Vector3.Distance(self.transform.localPosition, q.transform.localPosition);
                                    if (distance < distance2)
                                    {
                                        return -1;
                                    }
                                    return 1;
                                });

                            count = targetList.Count;
                            for (int j = 0; j < count; j++)
                            {
                                if (Vector3.Distance(targetList[j].transform.position, self.transform.position) <= commonTemplate.release_dis && !targetList[j].GetComponent<Controller>().status.statusCal.isBuffimmunityMagic && targetList[j] != self)
                                {
                                    objlist.Add(targetList[j]);
                                }
                            }
                        }
                    }
                    else if(targetList.Count > 0)
                    {
                        objlist.Add(targetList[0]);
                    }

                    break;
                case ReleaseType.NearDistance:
                    commonTemplate = XMLManager.GetSkillCommonDSTplt(mskillId / 100);
                    targetList.Sort(delegate(GameObject p, GameObject q)
                            {
                                distance = Vector3.Distance(self.transform.localPosition, p.transform.localPosition);
                                distance2 = Vector3.Distance(self.transform.localPosition, q.transform.localPosition);
                                if (distance < distance2)
                                {
                                    return -1;
                                }
                                return 1;
                            });
                    count = targetList.Count;
                    for (int j = 0; j < count; j++)
                    {
                        // Also requires the target to be alive.
                        if (Vector3.Distance(targetList[j].transform.position, self.transform.position) <= commonTemplate.release_dis && !targetList[j].GetComponent<Controller>().status.statusCal.isBuffimmunityMagic && targetList[j].GetComponent<Controller>().status.statusCal.life > 0)
                        {
                            objlist.Add(targetList[j]);
                        }
                    }
                    break;
                case ReleaseType.HeroFirst:

                    count = targetList.Count;
                    targetList.Sort(delegate(GameObject p, GameObject q)
                                    {
                                        distance = Vector3.Distance(self.transform.localPosition, p.transform.localPosition);
                                        distance2 = Vector3.Distance(self.transform.localPosition, q.transform.localPosition);
                                        if (distance < distance2)
                                        {
                                            return -1;
                                        }
                                        return 1;
                                    });
                    T_base_skillcommon_Template heroSkill = XMLManager.GetSkillCommonDSTplt(mskillId / 100);
					// A find_R of -1 means a default search radius of 100.
					float findR = heroSkill.find_R == -1 ? (100) : heroSkill.find_R;
                    for (int j = 0; j < count; j++)
                    {
                        // Only units whose AI type is Teammates or EnemyTeammates count here. When
                        // release_dis is 0, range is measured from the camera's current hero, 12
                        // units, instead of from the caster.
                        if (targetList[j].GetComponent<AI>().type == AIType.Teammates || targetList[j].GetComponent<AI>().type == AIType.EnemyTeammates)
                        {
                            if (heroSkill.release_dis != 0)
                            {
                                if (Vector3.Distance(targetList[j].transform.position, self.transform.position) <= findR && !targetList[j].GetComponent<Controller>().status.statusCal.isBuffimmunityMagic)
                                {
                                    objlist.Add(targetList[j]);
                                }
                            }
                            else
                            {
                                if (CameraControl.currCameraHero != null && !targetList[j].GetComponent<Controller>().status.statusCal.isBuffimmunityMagic && Vector3.Distance(targetList[j].transform.position,CameraControl.currCameraHero.position) <= 12f)
                                {
                                    objlist.Add(targetList[j]);
                                }
                            }
                        }
                    }
                    // If no hero qualified, the nearest target of any type is taken when it is
                    // within findR.
                    if (objlist.Count == 0 && targetList.Count!=0 && Vector3.Distance(targetList[0].transform.position, self.transform.position) <= findR)
                    {
                        objlist.Add(targetList[0]);
                    }
                    break;
                case ReleaseType.FarFirst:

                    count = targetList.Count;
                    // Sorts by each target's own attack distance, longest first. Units above 2.5
                    // count as far and units at or below 2.5 as close in the next case. Moving
                    // units only, not immune, and within 12 units of the camera hero.
                    targetList.Sort(delegate(GameObject p, GameObject q)
                                    {
                                        distance = p.GetComponent<Controller>().allowAttackDistabce;
                                        distance2 = q.GetComponent<Controller>().allowAttackDistabce;
                                        if (distance > distance2)
                                        {
                                            return -1;
                                        }
                                        return 1;
                                    });
                    for (int j = 0; j < count; j++)
                    {
                        Controller cc = targetList[j].GetComponent<Controller>();
                        if (cc.allowAttackDistabce > 2.5f && cc.status.status.moveSpeed != 0 && !cc.status.statusCal.isBuffimmunityMagic && CameraControl.currCameraHero != null && Vector3.Distance(targetList[j].transform.position,CameraControl.currCameraHero.position)<=12f)
                        {
                            objlist.Add(targetList[j]);
                        }
                    }
                    break;
                case ReleaseType.CloseFirst:

                    count = targetList.Count;
                    targetList.Sort(delegate(GameObject p, GameObject q)
                                    {
                                        distance = p.GetComponent<Controller>().allowAttackDistabce;
                                        distance2 = q.GetComponent<Controller>().allowAttackDistabce;
                                        if (distance < distance2)
                                        {
                                            return -1;
                                        }
                                        return 1;
                                    });
                    for (int j = 0; j < count; j++)
                    {
                        Controller cc = targetList[j].GetComponent<Controller>();
                        if (cc.allowAttackDistabce <= 2.5f && cc.status.status.moveSpeed != 0 && !cc.status.statusCal.isBuffimmunityMagic && CameraControl.currCameraHero != null && !targetList[j].GetComponent<Controller>().status.statusCal.isBuffimmunityMagic && Vector3.Distance(targetList[j].transform.position, CameraControl.currCameraHero.position) <= 12f)
                        {
                            objlist.Add(targetList[j]);
                        }
                    }
                    break;
            }
        }

        // The final fallback uses the list head as the earlier cases left it. With a nonzero
        // release_dis, that head must be within the caster's attack distance.
        if (objlist.Count == 0 && targetList.Count !=0 )
        {
            T_base_skillcommon_Template heroSkill = XMLManager.GetSkillCommonDSTplt(mskillId / 100);
            
            if (heroSkill.release_dis != 0)
            {
                if (Vector3.Distance(targetList[0].transform.position, self.transform.position) <= self.GetComponent<Controller>().allowAttackDistabce)
                {
                    objlist.Add(targetList[0]);
                }
            }
            else
            {
                if (CameraControl.currCameraHero != null)
                {
                    // Adds the head once per list entry whenever it is within 12 units of the
                    // caster. Since only objlist[0] is returned, the outcome is that single
                    // target.
                    for (int i = 0; i < targetList.Count;i++ )
                    {
                        if (Vector3.Distance(targetList[0].transform.position, self.transform.position) <= 12f)
                        {
                            objlist.Add(targetList[0]);
                        }
                    }
                }
            }
        }

        if (objlist.Count > 0)
        {
            return objlist[0];
        }

        return null;
    }

}
