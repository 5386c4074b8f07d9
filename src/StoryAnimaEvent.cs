/*
 * Relays story steps from a camera object to its StoryControll and spawns the models for each
 * story shot. Init must run first, since every relay goes through the controller it stores.
 * CreateModel reads marker transforms under Pos/PosN: each child name is a pooled resource, and
 * its birthPos, targetPos, myAnimation, myAnimation2, effect and nav children set the spawn point,
 * movement, replacement clips, attached effects and speed. Each spawned model is handed to the
 * controller, which destroys it at the next camera change or scene end.
 */
using UnityEngine;

public class StoryAnimaEvent : MonoBehaviour {

	private StoryControll mcontroll;

	public void Init(StoryControll tCon)
	{
		mcontroll = tCon;
		gameObject.SetActive (true);
	}
	public void PlayNextAnimation()
	{
		mcontroll.PlayCameraAnima ();
	}

	public void ShowDialogue()
	{
		mcontroll.ShowDialogue ();
	}

	public void CloseDialogue()
	{
		mcontroll.CloseDialogue ();
	}

	public void PreLoadModel()
	{
		// GetNextPaht returns the name of the camera the next PlayCameraAnima will show, so its
		// Pos0 models are loaded ahead of time.
		Transform posTrans = transform.parent.parent.FindChild (mcontroll.GetNextPaht ()+"/Pos/Pos0");
		foreach(Transform child in posTrans)
		{
			PoolManager.instrance.PreloadResource(Resources.Load(child.name));
		}
	}

	private System.Action waitAction;
	/// <summary>
	/// force load model with animation
	/// </summary>
	/// <param name="createIndex">Create index.</param>
	public void CreateModel(int createIndex)
	{
		// For example, createIndex 2 reads "Pos/Pos2" under this object's parent.
		Transform myTrans = transform.parent.FindChild ("Pos/Pos"+createIndex.ToString());
		foreach (Transform child in myTrans) {
			GameObject m_obj = PoolManager.instrance.GetResource(child.name,null,-1);
			m_obj.transform.localScale = GlobelManager.MODEL_FIGHT_SIZE;
			m_obj.GetComponent<Controller> ().isSync =false;
			m_obj.GetComponent<Controller>().auto =true;
			m_obj.GetComponent<Controller>().skillId =0;
			RState doState = RState.idle;
			NavMeshHit hitInfo;
			// Snaps the birth marker to the nearest NavMesh point within 500 units, using area
			// mask 1 (bit 0 only).
			NavMesh.SamplePosition(child.FindChild("birthPos/Cube").position, out hitInfo,  500, 1);
			m_obj.transform.localPosition = hitInfo.position;
			m_obj.transform.localRotation = child.FindChild("birthPos/Cube").rotation;

			// A target marker switches the model to running toward the nearest NavMesh point, at
			// speed 2 unless a nav marker changes it below.
			if(child.FindChild("targetPos/Cube")!=null)
			{
				
				doState = RState.run;
				Vector3 targetPos = child.FindChild("targetPos/Cube").position;
				if( NavMesh.SamplePosition(targetPos, out hitInfo,  500, 1))
				{
					m_obj.GetComponent<Controller>().MoveFixedPoint(hitInfo.position);
					m_obj.GetComponent<NavMeshAgent>().enabled = true;
					m_obj.GetComponent<NavMeshAgent>().speed = 2;
					m_obj.GetComponent<NavMeshAgent>().SetDestination(hitInfo.position);
				}
				else
				{
					Debug.LogWarning("model position  init error ,not close enough to NavMesh");
				}

			}
			else
			{
				doState = RState.idle;
			}
			//change state
			
			if(child.FindChild("myAnimation") != null)//可以替换的
			{
				Transform aniTrans = child.FindChild("myAnimation");
				if(aniTrans.childCount >0)
				{
					// Enum.Parse throws if the child's name is not an RState member.
					doState = (RState)System.Enum.Parse(typeof(RState), aniTrans.GetChild(0).name);
					if(aniTrans.GetChild(0).childCount>0)
					{
						// The same clip also replaces the one under GetPlayActionEffect, stored
						// under the state's name, so the effect plays in step with the model.
						m_obj.GetComponent<HAnimation>().SetReplaceAniClip(doState,aniTrans.GetChild(0).GetChild(0).GetComponent<Animation>().animation.clip);
						if(m_obj.GetComponentInChildren<GetPlayActionEffect>() )
						{
							Transform _animaEffectHolder = m_obj.GetComponentInChildren<GetPlayActionEffect>().transform;
							Animation _animaEffectM = _animaEffectHolder.GetComponent<Animation>().animation;							
							Animation temp = aniTrans.GetChild(0).GetChild(0).GetComponent<Animation>().animation;
							_animaEffectM.RemoveClip(doState.ToString());
							_animaEffectM.AddClip(temp.clip, doState.ToString());
							_animaEffectM.clip = temp.clip;	
							
						}
					}
					
				}
			}
			if(child.FindChild("myAnimation2") != null)//可以替换的
			{
				Transform aniTrans = child.FindChild("myAnimation2");
				if(aniTrans.childCount >0)
				{
					RState aniState2 = (RState)System.Enum.Parse(typeof(RState), aniTrans.GetChild(0).name);
					if(aniTrans.GetChild(0).childCount>0)
					{
						m_obj.GetComponent<HAnimation>().SetReplaceAniClip(aniState2,aniTrans.GetChild(0).GetChild(0).GetComponent<Animation>().animation.clip);
						if(m_obj.GetComponentInChildren<GetPlayActionEffect>() )
						{
							Transform _animaEffectHolder = m_obj.GetComponentInChildren<GetPlayActionEffect>().transform;
							Animation _animaEffectM = _animaEffectHolder.GetComponent<Animation>().animation;
							Animation temp = aniTrans.GetChild(0).GetChild(0).GetComponent<Animation>().animation;

							_animaEffectM.RemoveClip(aniState2.ToString());
							_animaEffectM.AddClip(temp.clip, aniState2.ToString());


							// Holds only the last myAnimation2 model in this call; a later child
							// overwrites an earlier one. PlayAnima2 runs it.
							waitAction = ()=>//等待加载完成执行 ，太坑了
							{
								m_obj.GetComponent<Controller>().DoAction(aniState2);
							};				
						
						}

					}
					
					
				}
			}

			
			if(child.FindChild("effect") != null)//添加特效
			{
				Transform posHolder = child.FindChild("effect");
				// Runs backwards because reparenting removes each child from posHolder and shifts
				// the indices that follow.
				for(int i = posHolder.childCount - 1; i >= 0; i--)
				{
					Transform childHolder = posHolder.GetChild(i);
					// The name of ParentPath's first child is the path of the model's transform
					// that receives the effect.
					string str= childHolder.FindChild("ParentPath").GetChild(0).name;
					childHolder.parent = m_obj.transform.FindChild(str);
					childHolder.localPosition = Vector3.zero;
				}
			}
			if(doState== RState.idle)
			{
				m_obj.GetComponent<Controller>().state = RState.attack1;//强制刷新一次
			}
			m_obj.GetComponent<Controller>().DoAction(doState);
			
			
			if(child.FindChild("nav") != null)
			{
				
				string str = child.FindChild("nav").GetChild(0).name;
				// InvariantCulture makes "2.5" parse with a dot on any locale; a non-numeric name
				// throws.
				m_obj.GetComponent<NavMeshAgent>().speed = float.Parse(str, System.Globalization.CultureInfo.InvariantCulture);
			}

			if(m_obj.name.Contains("ShiXiangGui"))
			{
				foreach(Transform modelChild in m_obj.transform)
				{
					if(modelChild.name.Contains("ShiXiangGui"))
					{
						// Raises only the first matching child, by one unit.
						modelChild.localPosition = new Vector3(modelChild.localPosition.x,modelChild.localPosition.y+1,modelChild.localPosition.z);
						break;
					}
				}
			}
			
			mcontroll.AddModel (m_obj);
		}
	}

	public void SceneEnd()
	{		
	}

	public void AnimationEnd()
	{
		// Acts only when a next battle is set: it loads the Loading scene, records Hall as the
		// last state and destroys the spawned models.
		if(GameManager.instrance.nextBattleName != string.Empty)
		{
			GameManager.instrance.JumpScene(GameState.Loading);			
			GameManager.instrance.lastState = GameState.Hall;
			mcontroll.ClearModel();
		}
	}
	public void ScreenToBlack()
	{
		mcontroll.ShowMask ();
	}

	public void PlayAnima2()
	{
		if(waitAction != null)
		{
			waitAction();

		}
		
	}
}
