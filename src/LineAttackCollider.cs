/*
 * A pooled attack collider that damages Player- or Enemy-tagged objects, up to hurtMaxNum hits,
 * when BothPveCopter passes. Touches are ignored if the target shares a tag with the caster or
 * with this object. The collider returns to the pool after destroyTime seconds. When
 * isDestroyAfterCollider is set, LineFarAttackk styles recycle at the hit cap and other styles on
 * any qualifying touch.
 */
using UnityEngine;

/// <summary>
///  线性攻击碰撞兌象，有存在时间限制。
/// </summary>
public class LineAttackCollider : MonoBehaviour
{

	private int hureTime;//用于控制攻击的目标次数
	public float destroyTime = 3;//消失的时间
	public bool isDestroyAfterCollider;//碰撞后是否直接摧毁
	public int hurtMaxNum;
	private float counterTime;
	private GameObject effectObj;
	private AttackTarget mAttackTar;
	// Use this for initialization
	void Start()
	{
		mAttackTar = transform.GetComponent<AttackTarget>();
	}
	
	void LateUpdate()
	{
		if (counterTime < destroyTime)
		{
			counterTime += Time.deltaTime;
		}
		else
		{
			// The timer is cleared before recycling so a reused collider lasts the full
			// destroyTime again.
			counterTime = 0;
				PoolManager.instrance.RecycleResource(this.gameObject);
		}
	}
	
	void OnDisable()
	{
		// Resetting the hit count when pooled lets each reuse start from zero hits.
		hureTime = 0;
	}
	
	/// <summary>
	/// Raises the trigger enter event.
	/// </summary>
	/// <param name="other">Other.</param>
	void OnTriggerEnter(Collider other)
	{
		if (GameManager.instrance.BothPveCopter())
		{
			GetColliderGameObj(other);
		}
	}

	void GetColliderGameObj(Collider other)
	{
		if (other.CompareTag("Player") || other.CompareTag("Enemy"))
		{
			//攻击目标
			if (mAttackTar.self.CompareTag(other.gameObject.tag) || this.gameObject.CompareTag(other.gameObject.tag))
			{
				//如果释放技能者tag与自己兌象tag一致，或者子弹tag与碰撞目标一致那么不进行伤害计算
			}
			else
			{
				if (hureTime < hurtMaxNum)
				{
					hureTime++;
					other.gameObject.GetComponent<Controller>().GetDamage(mAttackTar.self, this.gameObject, mAttackTar.m_skillId, 0, false);
					if ((bool) other)
					{
						mAttackTar.LineAttackEffect();
					}
				}
				
				
				if (isDestroyAfterCollider)
				{
					if (mAttackTar.mAttackSytle == AttackStyle.LineFarAttackk)
					{
						// With hurtMaxNum 3, the third hit makes hureTime 3 and recycles, while
						// the first two leave the collider active.
						if (hureTime == hurtMaxNum)
						{
							counterTime = 0;
							hureTime = 0;
							PoolManager.instrance.RecycleResource(this.gameObject);
						}
					}
					else
					{
						counterTime = 0;
						PoolManager.instrance.RecycleResource(this.gameObject);
					}
					
				}
			}
		}
	}
}
