/*
 * Turns touch input into free-camera moves. A one-finger drag orbits the rig around the followed
 * hero or the map centre, and a two-finger pinch zooms by scaling camDiffPos. Both edit
 * CameraControl.instrance.camDiffPos and then call UpdateCameraQuick to move the rig, and zoom
 * distances are saved for the next battle. Guide callbacks fire once, a second after the first
 * drag or pinch.
 */
using UnityEngine;
using System.Collections.Generic;

public class CameraInteraction : MonoBehaviour {
	public static CameraInteraction instrance;
	public static bool callScaleEvent = true;
	public static bool callRotateEvent = true;
	public static bool registerScale = true;
	public static bool registerRotate = true;
	void Awake(){
		instrance = this;
		// Drag orbiting is wired up only when the camera is free.
		if( CameraControl.IsCameraFree()){
			Input.multiTouchEnabled = true;
			UIEventListener.Get(this.gameObject).onDrag = DoDrag;
		}
	}
	
	/// <summary>
	/// Lets input through while BattleManager has control disabled; it is cleared when a guide
	/// callback fires.
	/// </summary>
	public bool battleGuide = false;
	public UIEventListener.VoidDelegate scaleEvent;
	public UIEventListener.VoidDelegate roateEvent;
	/// <summary>
	/// Dos the drag.
	/// </summary>
	/// <param name="button">Button.</param>
	/// <param name="posd">Posd.</param>
	public void DoDrag(GameObject button,Vector2 posd){
		// Input is ignored unless control is allowed or a guide is running, and also during
		// multi-touch, after the slow-over effect, during army or skill drags, or with no hero.
		if(null != BattleManager.instrance && !BattleManager.instrance.canController && !battleGuide){
			return;
		}
		if(Input.touchCount != 1)return;
		if(BattleManager.instrance.hadPlayedSlowOverEffect)return;
		if(BattleManager.instrance.isArmyDrag)return;
		if(BattleManager.instrance.isSkillDrag)return;
		if(null == CameraControl.currCameraHero)return;
		if(Input.GetMouseButton(0)){
			const float speedUpLimit = 3f;
			// A horizontal swipe yaws three degrees per pixel, capped at 3 per frame, and a
			// vertical swipe pitches one degree per pixel, capped at 1. Example: a delta x of 5
			// gives 15, clamped to 3.
			float moveValue = Input.touches[0].deltaPosition.x*3;
			float moveValueY = Input.touches[0].deltaPosition.y * 1;
			if(Mathf.Abs(moveValue) > speedUpLimit){
				moveValue = moveValue*speedUpLimit/Mathf.Abs(moveValue);
			}
			if(Mathf.Abs(moveValueY) > 1f){
				moveValueY = moveValueY*(1f)/Mathf.Abs(moveValueY);
			}
			Vector3 centerPos = CameraControl.currCameraHero.position;
			if(GameManager.instrance.BattleMapType == MapType.Quartet){
				centerPos = CameraControl.centerPosition;
			}
			Transform trans = CameraControl.instrance.mMoveView.transform;
			Vector3 transDiffPos = trans.position  - centerPos;
			if(moveValue != 0)
				trans.RotateAround(centerPos,Vector3.up,moveValue);
			if(moveValueY != 0){
				// The pitch axis is horizontal and perpendicular to the offset. If the offset ends
				// within 20 degrees of straight up or beyond 50, one more step of the same size
				// pushes it back toward that band.
				Vector3 axisY = Vector3.Cross(Vector3.up,transDiffPos);
				trans.RotateAround(centerPos,axisY,moveValueY);
				transDiffPos = trans.position  - centerPos;
				float angle = Vector3.Angle(transDiffPos.normalized ,Vector3.up);
				if(angle < 20f){
					trans.RotateAround(centerPos,axisY,Mathf.Abs(moveValueY));
				}
				if(angle > 50f){
					trans.RotateAround(centerPos,axisY,-Mathf.Abs(moveValueY));
				}
				transDiffPos = trans.position  - centerPos;
			}else{
				transDiffPos = trans.position  - centerPos;
			}

			// The offset is rescaled to its old length, so dragging changes direction but not
			// distance.
			float oDiffMag = CameraControl.instrance.camDiffPos.magnitude;
			float nDiffMag = transDiffPos.magnitude;
			transDiffPos *= oDiffMag/nDiffMag;
			CameraControl.instrance.camDiffPos = transDiffPos;

			CameraControl.instrance.UpdateCameraQuick();
			// The first qualifying drag schedules the rotate callback a second later, and only
			// once while registerRotate stays false.
			if(roateEvent != null && registerRotate){
				registerRotate = false;
				Invoke("DelayCallRoateEvent",1f);
			}
		}
	}
	/// <summary>
	/// Dos the roate event.
	/// </summary>
	void DelayCallRoateEvent(){
		if(roateEvent != null && callRotateEvent){
			battleGuide = false;
			registerRotate = false;
			roateEvent(null);
			roateEvent = null;
		}
	}
	/// <summary>
	/// Dos the scale event.
	/// </summary>
	void DelayCallScaleEvent(){
		if(scaleEvent != null && callScaleEvent){
			battleGuide = false;
			callScaleEvent = false;
			scaleEvent(null);
			scaleEvent = null;
		}
	}
	/// <summary>
	/// Update this instance.
	/// </summary>
	void Update(){
		if(null != BattleManager.instrance && !BattleManager.instrance.canController && !battleGuide){
			return;
		}
		if(!Input.multiTouchEnabled){
			return;
		}
		if(Input.touchCount < 2){
			return;
		}
		if(!CameraControl.IsCameraFree()){
			return;
		}
		if(BattleManager.instrance.hadPlayedSlowOverEffect)return;
		if(BattleManager.instrance.isArmyDrag)return;
		if(BattleManager.instrance.isSkillDrag)return;
		if(null == CameraControl.currCameraHero)return;
		if(Input.touchCount < 2){
			return;
		}
		List<Vector2> prePoss = new List<Vector2>();
		List<Vector2> difs = new List<Vector2>();
		for(int i=0,imax = Input.touches.Length;i<imax;++i){
			Touch touch = Input.touches[i];
			if(touch.phase != TouchPhase.Ended && touch.phase != TouchPhase.Canceled){
				prePoss.Add(touch.position);
				difs.Add(touch.deltaPosition);
			}
			if(prePoss.Count >= 2) break;
		}
		if(prePoss.Count >= 2){
			// Previous finger positions are the current ones minus their deltas; fingers closing
			// in zooms out, and fingers spreading zooms in.
			Vector2 pre0 = prePoss[0] - difs[0];
			Vector2 pre1 = prePoss[1] - difs[1];
			float dis = Vector2.Distance(pre0,pre1);
			float nowDis = Vector2.Distance(prePoss[0],prePoss[1]);

			// The first pinch schedules the scale callback a second later, and only once while
			// registerScale stays false.
			if(scaleEvent != null && registerScale){
				registerScale = false;
				Invoke("DelayCallScaleEvent",1f);
			}
			if(nowDis < dis){
				SetCamViewFar ();
			}else if(nowDis > dis){
				SetCamViewNear ();
			}
		}
	}
	
	/// <summary>
	/// Each pinch frame shrinks the offset by 1% (20 becomes 19.8) and saves it as CameraDistance.
	/// Below 14, unless isOpenVirtual, it shows a fly text instead, and only when no fly text
	/// object exists.
	/// </summary>
	public void SetCamViewNear(){
		float camDis = CameraControl.instrance.camDiffPos.magnitude;
		if(!XMLReady.instance.isOpenVirtual){
			if(camDis < 14f){
				if (null == GameManager.m_flyTextObj)
				{
					BattleControl.instrance.CreateFlyTextInBattle(XMLManager.GetContentDSTplt(6248));
				}
				return ;
			}
		}
		CameraControl.instrance.camDiffPos *= 0.99f;
		camDis = CameraControl.instrance.camDiffPos.magnitude;
		PlayerPrefs.SetFloat("CameraDistance",camDis);
		CameraControl.instrance.UpdateCameraQuick();
	}
	
	/// <summary>
	/// Works like SetCamViewNear in reverse: it grows the offset by 1% per frame, up to 22.
	/// </summary>
	public void SetCamViewFar(){
		float camDis = CameraControl.instrance.camDiffPos.magnitude;
		if(!XMLReady.instance.isOpenVirtual){
			if(camDis > 22f){
				if (null == GameManager.m_flyTextObj)
				{
					BattleControl.instrance.CreateFlyTextInBattle(XMLManager.GetContentDSTplt(6249));
				}
				return ;
			}
		}
		CameraControl.instrance.camDiffPos *= 1.01f;
		camDis = CameraControl.instrance.camDiffPos.magnitude;
		PlayerPrefs.SetFloat("CameraDistance",camDis);
		CameraControl.instrance.UpdateCameraQuick();
	}
}
