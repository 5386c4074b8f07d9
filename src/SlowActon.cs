/*
 * Freezes game time and plays registered effects by real time, so they keep moving while the rest
 * of the game is paused. Objects are registered through AddSlowObj or AddSpecialEffect, which sort
 * their HAnimation, ParticleSystem, UVScroller and Animation components into lists. SetSlow sets
 * Time.timeScale to 0, raises isSlowing and starts one coroutine per component; each coroutine
 * advances its effect by Time.realtimeSinceStartup deltas. Special-group Animations get no
 * coroutine: a closure for each is queued in the public static exccc list and runs AnimationPlays
 * only when invoked. CheckOver watches animaGroup, and once it is empty SetOver restores timeScale
 * to 1, stops this component's coroutines and clears every list.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

public class SlowActon : MonoBehaviour 
{
	/// <summary>
	/// The first instance to run Awake becomes the singleton; later instances leave it unchanged.
	/// </summary>
	private static SlowActon instance;
	
	/// <summary>
	/// SetSlow overwrites this value. It scales the particle steps and also appears in the
	/// reverse-play formulas of the special animations.
	/// </summary>
	private float slowCoefficient = 0.5f;
	private float orignalTime;
	
	public List<HAnimation> animaGroup;//动画状态 HAnimation
	public List<ParticleSystem> particleGroup;//粒子状态
	/// <summary>
	/// Both Add methods fill this list; UvsPlay starts each scroller's own Play coroutine.
	/// </summary>
	private List<UVScroller> uvsGroup;//UV
	public List<Animation> specialGroup;//特殊动画



	/// <summary>
	/// Loop condition of the animation coroutines and a gate in AnimationPlays; SetOver clears it.
	/// </summary>
	private bool isSlowing = false;
	/// <summary>
	/// Counts the coroutines started, including null UV entries. DataClear only logs it and does
	/// not reset it, so it accumulates across slow-downs.
	/// </summary>
	public int count =0;
	private bool isOpen = false;
	/// <summary>
	/// Start time for AnimationPlays. SetSlow and the first AnimationPlays call set it, and
	/// AnimationPlays never advances it, so its delta is the total time since that point.
	/// </summary>
	public float timeAtLastFrame;
	private float timeAtCurrentFrame;
	/// <summary>
	/// Static, so all instances share it; DataClear empties it at the end of every slow-down.
	/// </summary>
	public static readonly List<Action>  exccc = new List<Action>();
			
	public static SlowActon Instance
	{
		get
		{
			return instance;
		}
	}
	/// <summary>
	/// Used only by AnimationPlays and never reset, so only the first call on this component seeds
	/// timeAtLastFrame.
	/// </summary>
	bool isFirst = true;
	void Awake()
	{
		animaGroup = new List<HAnimation>();
		particleGroup = new List<ParticleSystem>();
		uvsGroup = new List<UVScroller>();
		specialGroup = new List<Animation>();
		isOpen = true;
		// Later duplicates still create their own lists, but Instance keeps pointing at the first
		// one.
		if(instance == null)
		{
			instance = this;
		}
	}

	/// <summary>
	/// 添加减速物体
	/// </summary>
	public void AddSlowObj(GameObject obj)
	{		
		// isOpen is set in Awake once the lists exist; before that nothing is registered.
		if(!isOpen) return;
		// Only the first HAnimation found among the children is registered, but every
		// ParticleSystem and UVScroller is. Registering the same object twice adds its components
		// twice.
		HAnimation anima = obj.GetComponentInChildren<HAnimation>() as HAnimation;
		if(anima != null)
		{
			animaGroup.Add(anima);


		}
		ParticleSystem[] ps = obj.GetComponentsInChildren<ParticleSystem>();
		for(int i = 0; i<ps.Length; i++)
		{
			// Unity's bool conversion skips components that are destroyed.
			if(ps[i])
			{
				particleGroup.Add(ps[i]);
			}
		}
		
		UVScroller[] uvs = obj.GetComponentsInChildren<UVScroller>();
		for(int i = 0; i<uvs.Length; i++)
		{
			if(uvs[i])
			{
				uvsGroup.Add(uvs[i]);
			}
		}
	}
	



	/// <summary> /// 加上只有特殊动画和粒子特效的物体 /// </summary> /// <param name="obj">Object.</param>
	public void AddSpecialEffect(GameObject obj)
	{
		if(!isOpen) return;
		// Plain Animation components go to specialGroup, which CheckOver does not watch, so they
		// never keep the slow-down running by themselves.
		Animation[] animas = obj.GetComponentsInChildren<Animation>();
		Debug.LogWarning("anima count  "+ animas.Length);
		for(int i  = 0;i< animas.Length;i++)
		{
			if(animas[i] != null)
			{
				Debug.LogWarning("add anima "+ animas[i].gameObject.name);
				specialGroup.Add(animas[i]);
			}
		}
		ParticleSystem[] ps = obj.GetComponentsInChildren<ParticleSystem>();
		for(int i  = 0 ;i<ps.Length;i++)
		{
			if(ps[i] != null)
			{
				particleGroup.Add(ps[i]);
			}
		}
		UVScroller[] uvs = obj.GetComponentsInChildren<UVScroller>();
		for(int i = 0; i<uvs.Length; i++)
		{
			if(uvs[i])
			{
				uvsGroup.Add(uvs[i]);
			}
		}
	}
	/// <summary>
	/// 设置减速状态
	/// </summary>
	/// <param name="isOpen">If set to <c>true</c> is open.</param>
	/// <param name="coefficient">Coefficient.</param>
	public void SetSlow(bool isOpen,float coefficient)
	{
		// The parameter isOpen shadows the field of the same name. A false value returns without
		// any effect, so the slow-down only starts here and ends through CheckOver.
		if(!isOpen) return;
		if(isOpen)
		{
			// Clips, particles and UV scrolling are then advanced by hand with real-time deltas.
			// WaitForEndOfFrame does not depend on timeScale, so the coroutines keep ticking.
			Time.timeScale = 0f;
			slowCoefficient = coefficient;
			isSlowing = true;
			PlayA();
			ParticlePlay();
			UvsPlay();
			// Starts after the play calls, so animaGroup is already filled. With no HAnimation
			// registered, CheckOver reaches SetOver before it first yields, so the slow-down ends
			// inside this call.
			StartCoroutine(CheckOver());
			timeAtLastFrame = Time.realtimeSinceStartup;
		}
		else 
		{

		}
	}
	/// <summary>
	/// 播放动画特效
	/// </summary>
	private void PlayA()
	{
		AnimaPlay();
	}
	
	/// <summary>
	/// 播放动画
	/// </summary>
	private void AnimaPlay()
	{
		if(animaGroup.Count >0)
		{ 
			animaGroup.ForEach(p=>{           
				// Each HAnimation gets its own coroutine, with ignoreTimeScale set to true and no
				// completion callback.
				StartCoroutine(AnimationPlay(p,true, null));
				count ++;
			});		
		}
		if(specialGroup.Count >0)
		{
			specialGroup.ForEach(p=>{

				// These are not started here; each closure drives one frame of its Animation each
				// time the queued actions are invoked.
				exccc.Add(()=>{					
					AnimationPlays(p );
				});

			});
		}
	}

	/// <summary>
	/// 播放粒子动画
	/// </summary>
	private void ParticlePlay()
	{
		particleGroup.ForEach(p=>{
			StartCoroutine(ParticleSystemPlay(p));
			count ++;
		});

	}
	
	void UvsPlay()
	{
		uvsGroup.ForEach(p=>{
			if(p != null)
			{
				// The coroutine runs on the scroller itself, so the StopAllCoroutines call in
				// SetOver, which acts on this component, does not stop it.
				p.StartCoroutine(p.Play());
			}
			count++;
		});
	}



	
	private IEnumerator AnimationPlay( HAnimation animation ,bool ignoreTimeScale, System.Action onComplete ) 
	{
		if(animation == null) 
		{
			yield break;
		}
		yield return new WaitForEndOfFrame();
		
		// If the clip is no longer playing after the frame wait, the coroutine ends, and the entry
		// stays in animaGroup until CheckOver sees it stopped.
		if(animation.mAnimation.isPlaying) 
		{	
			string clipName = animation.mAnimation.clip.name;
			
			if(ignoreTimeScale) 
			{
				AnimationState _currState = animation.mAnimation[clipName];
				bool isPlaying = true;
				float _progressTime = 0f;
				float _timeAtLastFrame = 0f;
				float _timeAtCurrentFrame = 0f;
				bool _inReversePlaying = false;
				float _deltaTime = 0f;




				
				animation.mAnimation.Play(clipName);	
				
				_timeAtLastFrame =  Time.realtimeSinceStartup;
				bool isFirst = true;
				while(isSlowing) 
				{	
					
					_timeAtCurrentFrame =Time.realtimeSinceStartup;
					_deltaTime = _timeAtCurrentFrame - _timeAtLastFrame;
					_timeAtLastFrame = _timeAtCurrentFrame;
					// Once a clip stops playing on its own, this branch only polls isPlaying and
					// removes the entry, with no more sampling.
					if(!isPlaying)
					{
						isPlaying = animation.mAnimation.isPlaying;
						animaGroup.Remove (animation);
						Debug.LogWarning("isplaying  ==  "+isPlaying);

					}
					else 
					{
						if(isFirst)
						{
							// Resumes from the clip's current position. For example,
							// normalizedTime 0.25 on a 2 s clip gives 0.5 s; Time.deltaTime adds
							// nothing while timeScale is 0.
							_progressTime = (Time.deltaTime +_currState.normalizedTime * _currState.length);
						}else{
							// Progress uses unscaled real time, so these clips run at normal
							// speed; slowCoefficient does not enter here.
							_progressTime +=  _deltaTime;
						}
						
						
						isFirst = false;
						_currState.normalizedTime = _inReversePlaying ? 
							1f-  _progressTime / _currState.length : _progressTime / _currState.length;
						
						// Sample applies the pose at the new normalizedTime; without it the frozen
						// clock would leave the model still.
						animation.mAnimation.Sample();
						
						if(_progressTime >= _currState.length) 
						{
							// One full pass ends this clip's hold on the slow, so CheckOver can end it
							// even for a clip that loops or clamps.
							animaGroup.Remove(animation);
							switch(_currState.wrapMode) 
							{
							case WrapMode.Loop:
								_progressTime = 0f;
								break;
							case WrapMode.PingPong:
								_progressTime = 0f;
								_inReversePlaying = !_inReversePlaying;
								break;
							case WrapMode.ClampForever:
								break;
							case WrapMode.Default:
								Debug.LogWarning("A Default Anim Finished. animation.mAnimation should be played with wrap mode specified.");
								isPlaying = false;
								break;
							default:
								isPlaying = false;
								break;
							}
						}	
					}	
					yield return new WaitForEndOfFrame();
				}

			}
		}
	}
	/// <summary>
	/// 防止抖动用的帧控之类的，这个是对于特殊动画
	/// </summary>
	/// <returns>The play.</returns>
	/// <param name="animation">Animation.</param>
	/// <param name="ignoreTimeScale">If set to <c>true</c> ignore time scale.</param>
	/// <param name="onComplete">On complete.</param>
	private System.Collections.IEnumerator AnimationPlay( Animation animation ,bool ignoreTimeScale, System.Action onComplete ) 
	{
		if(animation == null) 
		{
			yield break;
		}
		yield return new WaitForEndOfFrame();
		
		if(animation.isPlaying) 
		{	
			string clipName = animation.clip.name;
			
			if(ignoreTimeScale) 
			{
				AnimationState _currState = animation[clipName];
				bool isPlaying = true;
				float _progressTime = 0f;
				float _timeAtLastFrame = 0f;
				float _timeAtCurrentFrame = 0f;
				bool _inReversePlaying = false;
				float _deltaTime = 0f;

				
				animation.Play(clipName);	

				_timeAtLastFrame =  Time.realtimeSinceStartup;
				bool isFirst = true;
				while(isSlowing) 
				{	
					
					_timeAtCurrentFrame =Time.realtimeSinceStartup;
					_deltaTime = _timeAtCurrentFrame - _timeAtLastFrame;
					_timeAtLastFrame = _timeAtCurrentFrame;
					if(!isPlaying)
					{
						isPlaying = animation.isPlaying;
						Debug.LogWarning("isplaying  ==  "+isPlaying);
						
					}
					else 
					{
						if(isFirst)
						{
							_progressTime = (Time.deltaTime +_currState.normalizedTime * _currState.length);
						}else{
							_progressTime +=  _deltaTime;
						}
						isFirst = false;
						_currState.normalizedTime = _inReversePlaying ? 
							slowCoefficient-  _progressTime / _currState.length : _progressTime / _currState.length;
						
						animation.Sample();
						
						if(_progressTime >= _currState.length) 
						{
							switch(_currState.wrapMode) 
							{
							case WrapMode.Loop:
								_progressTime = 0f;
								break;
							case WrapMode.PingPong:
								_progressTime = 0f;
								_inReversePlaying = !_inReversePlaying;
								break;
							case WrapMode.ClampForever:
								break;
							case WrapMode.Default:
								// Only a clip with Default wrap mode leaves specialGroup here; the
								// other modes keep looping or clamping until isSlowing drops.
								specialGroup.Remove(animation);
								Debug.LogWarning("A Default Anim Finished. animation.mAnimation should be played with wrap mode specified.");
								isPlaying = false;
								break;
							default:
								isPlaying = false;
								break;
							}
						}	
					}	
					yield return new WaitForEndOfFrame();
				}
				// Waits one more frame after the loop ends before calling onComplete.
				yield return null;
				if(onComplete != null)
					onComplete();
			}
			else if(onComplete != null) 
			{
				Debug.LogWarning("onComplete will not be called when you set \"ignoreTimeScale\" to true. Use Unity's animation.mAnimation handler instead!)");
				animation.Play(clipName);
			}
		}
	}
	/// <summary>
	/// 专门做的动画的慢动作 因为动画的时间源真的从变化 和角度变化有很大关系
	/// </summary>
	/// <param name="animation">Animation.</param>
	void AnimationPlays(Animation animation)
	{
		// Each call maps total elapsed real time onto the clip from its start. For example, 0.6 s
		// elapsed on a 1.2 s clip gives normalizedTime 0.5.
		if(animation == null) 
		{
			return ;
		}
		if(isFirst)
		{
			timeAtLastFrame =  Time.realtimeSinceStartup;
			isFirst = false;
		}

		if(animation.isPlaying) 
		{	
			string clipName = animation.clip.name;				
			AnimationState _currState = animation[clipName];
			
			
			
			timeAtCurrentFrame =Time.realtimeSinceStartup;
			bool _inReversePlaying = false;
			float _deltaTime = timeAtCurrentFrame - timeAtLastFrame;

			// _inReversePlaying is always false here, so the forward ratio is used.
			float progressTime = _inReversePlaying ? 
				slowCoefficient-  _deltaTime / _currState.length : _deltaTime / _currState.length;
			// Sampling stops once normalized time reaches the end of the clip.
			bool isPlaying = progressTime >= 1f ? false : true;
			

			// Play runs on every call, even after the end of the clip is reached and sampling
			// stops.
			animation.Play(clipName);
			if(isSlowing&&isPlaying)
			{			
				_currState.normalizedTime = progressTime;			
				animation.Sample();
			}
		}
		
	} 

	/// <summary>
	/// 时间减速的动画播放
	/// </summary>
	/// <returns>The system play.</returns>
	private IEnumerator ParticleSystemPlay(ParticleSystem mPs) 
	{
		// isPlaying is read once. A system that is not playing ends the coroutine at once;
		// otherwise it loops until SetOver stops the coroutines.
		bool isPlay = mPs.isPlaying;
		float mTimeOfLastFrame = Time.realtimeSinceStartup;
		while (isPlay == true)
		{	
			float delateTime = Time.realtimeSinceStartup - mTimeOfLastFrame;
			mTimeOfLastFrame = Time.realtimeSinceStartup;
			// Simulate is called with a step scaled by slowCoefficient, e.g. 0.02 s real
			// time at 0.5 gives 0.01.
			mPs.Simulate(delateTime * slowCoefficient, false, false);
			mPs.time += delateTime * slowCoefficient;
			mPs.Play ();	
			yield return new WaitForEndOfFrame();
		}
		yield break;
	}

	/// <summary>
	/// 清空所有数据 初始化时间
	/// </summary>
	void SetOver(float coefficient)
	{
		// isSlowing drops first, and StopAllCoroutines then halts this component's coroutines, so
		// no loop samples after timeScale returns.
		isSlowing = false;
		StopAllCoroutines();
		Time.timeScale = coefficient;
		// Everything must be registered again before the next SetSlow.
		DataClear();
	}

	void DataClear()
	{
		Debug.LogWarning("count  == "+count);
		animaGroup.Clear();
		particleGroup.Clear();
		uvsGroup.Clear();
		specialGroup.Clear();
		exccc.Clear();
	}
	/// <summary>
	/// 简单判断动画是否播发完成
	/// </summary>
	/// <returns>The over.</returns>
	private IEnumerator   CheckOver()
	{
		// Polls once per frame and drops HAnimations whose Animation has stopped; AnimationPlay
		// also removes each entry after its clip's first full pass.
		while(animaGroup.Count > 0)
		{
			for(int i = 0 ; i < animaGroup.Count;i++)
			{
				if(!animaGroup[i].mAnimation.isPlaying)
				{
					animaGroup.RemoveAt(i);
				}
			}
			yield return new WaitForEndOfFrame();
		}
		if(animaGroup.Count == 0)
		{
			Debug.LogWarning("over ");
			// Restores normal speed.
			SetOver(1f);  
		}
		yield return null;
	}
	

}
