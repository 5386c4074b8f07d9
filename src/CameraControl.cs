/*
 * Moves a battle camera rig (the camera's parent) to follow a chosen hero or a map centre, and
 * also drives spawner markers, abyss boss entrances and a vignette effect. Awake finds the
 * spawners and sets follow limits, Start places the rig for the battle mode, and Update calls
 * OnControlCam every frame. GetExitHero picks the followed hero into the static currCameraHero. In
 * free-camera modes the rig keeps the offset camDiffPos from its target, and CameraInteraction
 * rotates and scales that offset. smoothTime also works as a state flag: above 0.21 the rig is
 * gliding, below it the rig has settled.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CameraControl : MonoBehaviour {
	/// <summary>
	/// Set in Awake to the instance that awoke last; other classes reach the camera through it.
	/// </summary>
	public static CameraControl instrance;
	public static Vector3 lookAtShiftOri = new Vector3(0f,2.5f,-2f);
	public static Vector3 lookAtShiftBoss = new Vector3(-2f,2.5f,-0.5f);
	/// <summary>
	/// Added to the hero position to get the point the rig looks at; the Quartet map centre gets no
	/// shift.
	/// </summary>
	public static Vector3 lookAtShift = lookAtShiftOri;
	/// <summary>
	/// Free-camera target on Quartet maps, set in Start to spawnerA plus 2 up.
	/// </summary>
	public static Vector3 centerPosition = Vector3.zero;
	
	/// <summary>
	/// Hero the camera follows; it stays null until GetExitHero finds one, and most per-frame work
	/// waits for it.
	/// </summary>
	public static Transform currCameraHero = null;
	public static Controller currCameraHeroCon = null;

	public Transform leftMax;		  //数值设定
	public Transform rightMax; 
	public Transform maxRgihtSpamer;  //根据视野移动而变化的 监测
	public Transform maxLeftSpamer;

	[HideInInspector]
	public Transform spawnerA;
	[HideInInspector]
	public List<Transform> spawnerB;

	/// <summary>
	/// Local z that SetCamMovePosition gives leftMax.
	/// </summary>
	private float starCamPP = 15f;
	/// <summary>
	/// Gap between the limit points and the spawner markers; the right value is also the reach used
	/// by SetMonsterSpawnerPoint.
	/// </summary>
	private float setLeftSpamerValue = 8f;
	private float setRightSpamerValue = 8f;
	/// <summary>
	/// Z lead of the rig over the hero in fixed mode; three times this value is spawnerB[0]'s lag
	/// behind the hero on default maps.
	/// </summary>
	private float mCamMoveLerpValeu = 5f;
	
	private Vector3 mCamLefeLadderPos = new Vector3(-17.5f, 17f, 15f);
	private Vector3 mCamRightLadderPos = new Vector3(-17.5f, 17f, -10.6f);
	
	private Vector3 mCamLeftLadderRotate = new Vector3(55f,120f,0f);
	private Vector3 mCamRightLadderRotate = new Vector3(55f,60f,0f);

	/// <summary>
	/// Camera's local pose under the rig, applied once in Start; all later motion moves the rig
	/// instead.
	/// </summary>
	private Vector3 mCamIntiViewPos = new Vector3(0.2500001f,-3.796162f,4.666546f);
	private Vector3 mCamIntiRoate = new Vector3(-13.00003f,1.525879e-05f,-1.525879e-05f);
	private Vector3 mCamViewIntiRoate = new Vector3(55f,120f,0f);
	private Vector3 mQuartetPos = new Vector3(-17.5f, 17f, 20f);
	
	public Transform mMoveView;		  // 摄像机轨迹移动父 obj
	private Animation mCameraAnim;
	
	public bool Open = true;
	public float smoothTime = 1f;

	/// <summary>
	/// Scratch vector reused by several methods for both target positions and look points.
	/// </summary>
	private Vector3 newPos = Vector3.zero;
	/// <summary>
	/// Offset that SetBattleOverDiffPos blends into camDiffPos; only the size of its x is used.
	/// </summary>
	private Vector3 battleOverDiffPos = new Vector3(-8f,15f,4f);
	public Vector3 camDiffPos = new Vector3(-10f,17f,2.5f);		//根据角色移动摄像机
	public Vector3 camTargetPos = Vector3.zero;
	/// <summary>
	/// SmoothDamp velocity shared by every method that moves the rig, so their motions blend.
	/// </summary>
	private Vector3 cameraVelocity = Vector3.zero;
	
	public GameObject mSpawnerParent;

	void Awake(){
		instrance = this;
		// Index 0 of spawnerB is SpawnerB, then SpawnerB2, SpawnerB3 and SpawnerB4; index 0 is the
		// one later code moves.
		spawnerA = mSpawnerParent.transform.FindChild("SpawnerA");
		spawnerB.Clear();
		for(int i = 0; i < 4; ++i){
			string name = "SpawnerB";
			if(i != 0){
				name = "SpawnerB" + (i + 1);
			}
			Transform sb = mSpawnerParent.transform.FindChild( name );
			spawnerB.Add(sb);
		}
		// The rig is the camera's parent, replacing any value assigned in the inspector.
		mMoveView = transform.parent;
		mCameraAnim = GetComponent<Animation>();
		gameObject.AddComponent<BlurEffect>();
		// Only these modes get recomputed follow limits and spawner markers.
		if(GameManager.instrance.TypePVE() || GameManager.instrance.TypeCopter() || GameManager.instrance.TypeRelicWar() || GameManager.instrance.BothPvpMine()){
			SetCamMovePosition ();
		}
		camera.fieldOfView = 35;
		camera.farClipPlane = 300;
		MyBattleTool.ClearAllGameDelegate();
	}

	void Start(){
		transform.localPosition = mCamIntiViewPos;
		transform.localEulerAngles = mCamIntiRoate;
		// Two-sided modes start each side on its own ladder pose, and GameManager.myself 0 takes
		// the left one.
		if(GameManager.instrance.TypeRealTimeBattle() || GameManager.instrance.TypeMineCapture() || GameManager.instrance.TypeRelicWarPVP()){
			if(GameManager.myself == 0){
				mMoveView.transform.position = mCamLefeLadderPos;
				mMoveView.transform.localEulerAngles = mCamLeftLadderRotate;
			}else {
				mMoveView.transform.position = mCamRightLadderPos;
				mMoveView.transform.localEulerAngles = mCamRightLadderRotate;
			}
		}else{
			if(GameManager.instrance.BattleMapType == MapType.Quartet){
				mMoveView.transform.position = mQuartetPos;
			}
			if(GameManager.instrance.BattleMapType != MapType.Quartet){
				mMoveView.position = leftMax.position;
			}
			// Instances whose id ends in 11 (mod 100), and union boss fights, replace the map
			// start with the left ladder pose.
			if(GameManager.instrance.instanceId % 100 == 11 || GameManager.instrance.unionBossId != 0){
				mMoveView.transform.position = mCamLefeLadderPos;
				mMoveView.transform.localEulerAngles = mCamLeftLadderRotate;
			}
			if(GameManager.instrance.abyssMonsterId != 0)
			{
				// A boss challenge hands the camera to an animation: Open false stops
				// OnControlCam, and the return skips the rotation and distance setup below.
				if(GameManager.instrance.isBossChallenge)
				{
					mCameraAnim.Play("Camera AbyssAniman");
					Open = false;
					return;					
				}
				mCameraAnim.Play( "MonserAnim");
			}
		}
		mMoveView.localEulerAngles = mCamViewIntiRoate;
		// Fixed mode stores the starting offset's length as the saved distance (about 19.9 for
		// camDiffPos's initial (-10,17,2.5)); free mode restores the saved distance once a hero
		// exists.
		if(! IsCameraFree()){
			PlayerPrefs.SetFloat("CameraDistance",camDiffPos.magnitude);
		}else{
			if(GameManager.instrance.BattleMapType == MapType.Quartet){
				centerPosition = spawnerA.position + new Vector3(0,2f,0);
			}
			StartCoroutine(initCamDiffPos());
		}
	}
	
	public void SetBattleCamEffect(bool flag){
	}

	/// <summary>
	/// Waits frame by frame for GetExitHero to find a hero, then moves the rig along its current
	/// direction to the saved distance. PlayerPrefs gives 0 when nothing was saved, and then the
	/// current distance to the hero is used. Example: an offset of (0,12,-16) has length 20, and a
	/// saved 15 scales it by 0.75 to (0,9,-12). Setting smoothTime to 0.2 leaves the follow in its
	/// settled state.
	/// </summary>
	IEnumerator initCamDiffPos(){
		while(null == currCameraHero){
			GetExitHero();
			yield return new WaitForEndOfFrame();
		}
		//根据之前摄像机位置 确定targetPos的值
		float cameraDistance = PlayerPrefs.GetFloat("CameraDistance");
		if(cameraDistance == 0){
			camDiffPos = mMoveView.transform.position - currCameraHero.transform.position;
			cameraDistance = camDiffPos.magnitude;
		}
		if(GameManager.instrance.BattleMapType == MapType.Quartet){
			camDiffPos = mMoveView.transform.position - centerPosition;
			camDiffPos *= (cameraDistance/camDiffPos.magnitude);
			mMoveView.transform.position = centerPosition + camDiffPos;
			mMoveView.transform.LookAt(centerPosition);
		}else{
			camDiffPos = mMoveView.transform.position - currCameraHero.transform.position;
			camDiffPos *= (cameraDistance/camDiffPos.magnitude);
			mMoveView.transform.position = currCameraHero.transform.position + camDiffPos;
			
			newPos = currCameraHero.transform.position;
			newPos = newPos + lookAtShift;
			mMoveView.transform.LookAt(newPos);
		}
		smoothTime = 0.2f;
	}
	
	void Update () {
		OnControlCam();
	}
	
	/// <summary>
	/// False only for PVE instances with the three listed ids; all other battles let the player
	/// rotate and zoom.
	/// </summary>
	public static bool IsCameraFree(){
		if(GameManager.instrance.TypePVE()){
			if(GameManager.instrance.instanceId == 101
				|| GameManager.instrance.instanceId == 999999
				|| GameManager.instrance.instanceId == 999998){
					return false;
			}
		}
		return true;
	}
	
	/// <summary>
	/// Fixed mode smooth-damps the rig toward a clamped point near the hero. Free mode keeps the
	/// rig at target plus camDiffPos, moving it only while smoothTime is above 0.21 or after the
	/// slow-over effect, and otherwise waiting until it drifts more than 0.3 away. Spawner markers
	/// are then updated for the current mode.
	/// </summary>
	public void OnControlCam()
	{
		if(!Open){	return;		}
		// Retries hero selection every frame until one is found, and stops retrying once the
		// slow-over effect has played.
		if(!BattleManager.instrance.hadPlayedSlowOverEffect)
			GetExitHero();

		if(null == currCameraHero)return;

		// Eases a large smoothTime back toward 0.2 each frame; it only nears 0.2 and never drops
		// to 0.21 or below, so the smoothTime < 0.21 branch below is not reached while this runs.
		if(smoothTime > 0.21f)
			smoothTime = Mathf.Lerp(smoothTime,0.2f,Time.deltaTime);

		if(!IsCameraFree())
		{
			if(GameManager.instrance.BattleMapType == MapType.Quartet)
			{
				// Quartet fixed mode aims 10 left of the hero and 7 ahead, then clamps. Example: a
				// hero at x 5, z 20 gives x -5, clamped to -8, and z 27, clamped to 24; height is
				// kept.
				newPos = new Vector3(currCameraHero.position.x-10f, mMoveView.position.y, currCameraHero.position.z + mCamMoveLerpValeu + 2f);
				if(newPos.x > -8f)  newPos.x = -8f;
				else if(newPos.x < -20f) newPos.x = -20f;
				
				if(newPos.z > 24f)  newPos.z = 24f;
				else if(newPos.z < 12f) newPos.z = 12f;
				
				newPos = new Vector3(newPos.x, mMoveView.position.y, newPos.z);
			}
			else
			{
				newPos = new Vector3(mMoveView.position.x, mMoveView.position.y, currCameraHero.position.z);
				// Within the limits the rig leads the hero by 5 on z, forward for side 0 and
				// backward otherwise, but never past leftMax.
				if(currCameraHero.position.z <= leftMax.localPosition.z && 
					currCameraHero.position.z >= rightMax.localPosition.z)
					{
						if(currCameraHero.position.z + mCamMoveLerpValeu > leftMax.position.z)
							newPos.Set(mMoveView.position.x,mMoveView.position.y, leftMax.position.z);
						
						else if(GameManager.myself == 0)
							newPos.Set(mMoveView.position.x, mMoveView.position.y, currCameraHero.position.z + mCamMoveLerpValeu);					
						else
							newPos.Set(mMoveView.position.x, mMoveView.position.y, currCameraHero.position.z - mCamMoveLerpValeu);	
					}
					else 
					{
						// Beyond the limits the rig stays put, and the return also skips the
						// spawner updates at the end.
						if(currCameraHero.position.z < rightMax.localPosition.z || 
							currCameraHero.position.z > leftMax.position.z)
						return;
					}

			}
			mMoveView.position = Vector3.SmoothDamp(mMoveView.position, newPos,ref cameraVelocity, smoothTime );
		}
		else
		{
			if(GameManager.instrance.BattleMapType == MapType.Quartet){
				camTargetPos = centerPosition;
			}else{
				camTargetPos = currCameraHero.position;
			}
			newPos = camTargetPos + camDiffPos;
			// In the settled state, changeTarget is dropped before the slow-over effect, and a
			// drift over 0.3 sets smoothTime to 0.5 so the branch below moves the rig again.
			if(smoothTime < 0.21f){
				if(!BattleManager.instrance.hadPlayedSlowOverEffect)
				 	changeTarget = false;
				
				float dis = Vector3.Distance(newPos,mMoveView.position);
				if (dis > 0.3f)
					smoothTime = 0.5f;
			}
			
			if(smoothTime > 0.21f || BattleManager.instrance.hadPlayedSlowOverEffect ){
				mMoveView.position = Vector3.SmoothDamp(mMoveView.position, newPos, ref cameraVelocity, smoothTime);
				if(changeTarget)
				{
					newPos = camTargetPos;
					if(GameManager.instrance.BattleMapType != MapType.Quartet)
					{
						newPos = newPos + lookAtShift;
					}
					// The turn rate is inverse to smoothTime: at 0.5 and 60 frames per second,
					// 1.2/0.5/60 turns the rig 0.04 of the way per frame.
					mMoveView.rotation = Quaternion.Slerp(mMoveView.rotation,
						Quaternion.LookRotation(newPos-mMoveView.position), 
						1.2f/smoothTime*Time.deltaTime);
				}
			}
		}
		
		// On the default map type spawnerB[0] trails the hero by 15 on z.
		if(GameManager.instrance.BattleMapType == default(MapType)){
			spawnerB[0].position = new Vector3(spawnerB[0].position.x, spawnerB[0].position.y, currCameraHero.position.z - mCamMoveLerpValeu*3);
		}
		// && binds before ||, so this reads as (PVE and id not ending in 11) or copter or relic
		// war.
		if( GameManager.instrance.TypePVE() && (GameManager.instrance.instanceId %100 != 11) ||
			GameManager.instrance.TypeCopter() || 
			GameManager.instrance.TypeRelicWar())
		{
			SetMonsterSpawnerPoint();
		}else if(GameManager.instrance.BothPvpMine() || GameManager.instrance.instanceId %100 == 11){
			if (SpawerPositionShow.instrance != null) {
				SpawerPositionShow.instrance.SetSpawerPosition(spawnerA,spawnerB[0]);
			}
		}
	}
	
	/// <summary>
	/// Keeps the sign of camDiffPos.x but sets its size to 8, and takes height and depth from
	/// battleOverDiffPos. Example: x 3 becomes 3*8/3 = 8 and x -2 becomes -8; a zero x is first
	/// made 0.1 so the division works, and it ends at 8.
	/// </summary>
	public void SetBattleOverDiffPos()
	{
		changeTarget = true;
		smoothTime = 0.25f;
		camDiffPos.z = battleOverDiffPos.z;
		camDiffPos.y = battleOverDiffPos.y;
		if(camDiffPos.x == 0) camDiffPos.x = 0.1f;
		camDiffPos.x *=  (Mathf.Abs(battleOverDiffPos.x)/Mathf.Abs(camDiffPos.x));
	}

	public void UpdateCameraQuick(){
		StartCoroutine(UpdateCameraQuickCo());
	}
	
	/// <summary>
	/// Each frame this moves the rig quickly (smooth time 0.1) to target plus camDiffPos and turns
	/// it toward the look point. It runs for at least 10 frames and until the rig is within 0.1.
	/// Each UpdateCameraQuick call starts another run, so several can overlap and share
	/// cameraVelocity.
	/// </summary>
	public IEnumerator UpdateCameraQuickCo()
	{
		if(null == currCameraHero) yield break;
		int updateCount = 0;
		float dis = 0;
		do{
			if(null == currCameraHero)break;
			if(GameManager.instrance.BattleMapType == MapType.Quartet){
				camTargetPos = centerPosition;
			}else{
				camTargetPos = currCameraHero.position;
			}
			newPos = camTargetPos + camDiffPos;
			mMoveView.position = Vector3.SmoothDamp(mMoveView.position, newPos, ref cameraVelocity,0.1f);
			dis = Vector3.Distance(newPos,mMoveView.position);
			updateCount ++;
			newPos = camTargetPos;
			if(GameManager.instrance.BattleMapType != MapType.Quartet)
			{
				newPos = newPos + lookAtShift;
			}
			mMoveView.rotation = Quaternion.Slerp(mMoveView.rotation,
				Quaternion.LookRotation(newPos-mMoveView.position), 
				2f*Time.deltaTime);
			yield return new WaitForEndOfFrame();
		}while(dis > 0.1f || updateCount < 10);
	}
	
	/// <summary>
	/// Outside Quartet maps, snaps spawnerB[0] to the right-side marker once the hero is no more
	/// than 8 beyond it on z.
	/// </summary>
	private void SetMonsterSpawnerPoint()
	{
		if( SpawerPositionShow.instrance != null && GameManager.instrance.BattleMapType != MapType.Quartet){
			if( (currCameraHero.position.z <= (SpawerPositionShow.instrance.rightSideObj.transform.position.z + setRightSpamerValue))) {
				spawnerB[0].position = SpawerPositionShow.instrance.rightSideObj.transform.position;
			}
		}
	}
	
	/// <summary>
	/// Order matters: rightMax is read from maxRgihtSpamer's world z before that marker is moved.
	/// Example: a marker at z 2 puts rightMax at local z -10 and the marker back at local z -2,
	/// while leftMax goes to 15 and maxLeftSpamer to 7.
	/// </summary>
	public void SetCamMovePosition(){
		float leftValue = starCamPP;
		float rightValue = 0f;
		rightValue = maxRgihtSpamer.transform.position.z - 12f;
		leftMax.localPosition = new Vector3(leftMax.localPosition.x, leftMax.localPosition.y, leftValue);
		rightMax.localPosition = new Vector3(rightMax.localPosition.x, rightMax.localPosition.y, rightValue);
		maxRgihtSpamer.localPosition = new Vector3(rightMax.localPosition.x, rightMax.localPosition.y, rightMax.localPosition.z + setRightSpamerValue);
		maxLeftSpamer.localPosition = new Vector3(leftMax.localPosition.x , leftMax.localPosition.y, leftMax.localPosition.z - setLeftSpamerValue);
	}

	/// <summary>
	/// Picks the followed hero only when none is set. It first goes by lineup site 0, 1, 2,
	/// matching heroId against live heroes. Failing that, it takes the highest-level hero,
	/// preferring non-Cure AI when any exists, and an earlier hero keeps a tied level. A pick sets
	/// smoothTime 1.3 and changeTarget so the rig glides and turns to it.
	/// </summary>
	public void GetExitHero()
	{
		if(null == currCameraHero){
			// With no live heroes the hero stays null and the next call retries.
			if(BattleManager.instrance.heros.Count == 0)
				return;
			for(int i = 0;i < 3;i++)
			{
				foreach(HeroInfo tempInfo in GameManager.lineUpHeroList)
				{
					if(tempInfo.siteId == i)
					{
						for(int j = 0;j < BattleManager.instrance.heros.Count;j++)
						{
							if(BattleManager.instrance.heros[j].GetComponent<Status>().status.heroId == tempInfo.heroId)
							{
								currCameraHero = BattleManager.instrance.heros[j].transform;
								currCameraHeroCon = currCameraHero.GetComponent<Controller>();
								smoothTime = 1.3f;
								changeTarget = true;
								return;
							}
						}
					}
				}
			}
			if(null == currCameraHero){
				int tempLv = -1;
				bool existNotCurer = false;
				for(var i = 0; i< BattleManager.instrance.heros.Count; i++){
					if(BattleManager.instrance.heros[i].GetComponent<AI>().type != AIType.Cure)
					{
						existNotCurer = true;
						break;
					}
						
				}
				for(var i = 0; i< BattleManager.instrance.heros.Count; i++){
					if(BattleManager.instrance.heros[i].GetComponent<Status>().status.heroLv > tempLv){
						if(existNotCurer){
							if(BattleManager.instrance.heros[i].GetComponent<AI>().type != AIType.Cure){
								smoothTime = 1.3f;
								changeTarget = true;
								currCameraHero = BattleManager.instrance.heros[i].transform;
								currCameraHeroCon = currCameraHero.GetComponent<Controller>();
								tempLv = BattleManager.instrance.heros[i].GetComponent<Status>().status.heroLv;
							}
						}else{
							smoothTime = 1.3f;
							changeTarget = true;
							currCameraHero = BattleManager.instrance.heros[i].transform;
							currCameraHeroCon = currCameraHero.GetComponent<Controller>();
							tempLv = BattleManager.instrance.heros[i].GetComponent<Status>().status.heroLv;
						}
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Free mode shrinks the offset to 75% (20 becomes 15); smoothTime 0.1 is under 0.21, so
	/// OnControlCam's drift check raises it to 0.5 and the rig moves in.
	/// </summary>
	public void PlayEndAnim(){
		if(!IsCameraFree()){
			mCameraAnim.Play("Camera_JieSuan_02");
		}else{
			camDiffPos = camDiffPos * 0.75f;
			changeTarget = true;
			smoothTime = 0.1f;
		}
	}
	
	/// <summary>
	/// A boss challenge shows the boss with its entrance effect and sound and spawns the monster at
	/// spawnerB[0]. Otherwise it plays a spawn effect, idles the model, parents a halo to the model
	/// so the halo follows it, spawns the monster at the model and re-enables control.
	/// </summary>
	public void ShowAbyssModel()
	{
		if(GameManager.instrance.isBossChallenge)
		{
			GameManager.instrance.abyssModel.SetActive(true);
			EffectByAbyssBoss(GameManager.instrance.abyssModel.name);
			GameManager.instrance.abyssModel.GetComponent<Controller>().DoAction(RState.idle1);
			BattleManager.instrance.CreateMonster(instrance.spawnerB[0].position, false, Vector3.zero, 0, false, false);
		}else{
			GameObject spawnerObj = PoolManager.instrance.GetResource("FX_spawner_effect");
			spawnerObj.transform.localScale = new Vector3(1f, 1f, 1f);
			spawnerObj.transform.position = GameManager.instrance.abyssModel.transform.position;
			spawnerObj.transform.localEulerAngles = Vector3.zero;
			spawnerObj = null;
			
			GameManager.instrance.abyssModel.SetActive(true);
			GameManager.instrance.abyssModel.GetComponent<Controller>().DoAction(RState.idle);
			
			GameObject hraoEffect = PoolManager.instrance.GetResource("FX_GuangQuan");
			hraoEffect.transform.localScale = new Vector3(1f, 1f, 1f);
			hraoEffect.transform.position = GameManager.instrance.abyssModel.transform.position;
			hraoEffect.transform.localEulerAngles = Vector3.zero;
			hraoEffect.transform.parent = GameManager.instrance.abyssModel.transform;
			hraoEffect = null;
			
			BattleManager.instrance.CreateMonster(GameManager.instrance.abyssModel.transform.position, false, Vector3.zero,0,false,false);
			BattleManager.instrance.SetControlle(true);
		}
	}

	/// <summary>
	/// Picks the effect and sound by the first name fragment that matches; an unmatched name plays
	/// nothing.
	/// </summary>
	private void EffectByAbyssBoss(string bossName)
	{
		string fxName = string.Empty;
		string skillSound = string.Empty;
		if(bossName.Contains("Model_FengMo"))
		{
			fxName = "FX_FengMo_Chu";
			skillSound = "Shenyuanfengmo";
		}
		else if(bossName.Contains("Model_MaYi"))
		{
			fxName = "FX_JiaChong_Chu";
			skillSound = "Shenyuanmayi";			
		}
		else if(bossName.Contains("Model_JiaChong"))
		{
			fxName = "FX_JiaChong_Chu";
			skillSound = "Shenyuanjiachong";
		}
		else if(bossName.Contains("Model_ZhongChuiShouRen"))
		{
			fxName = "FX_ZhongChuiShouRen_Chu";
			skillSound = "Shenyuanzhongchui";
		}
		
		if(fxName == string.Empty)
		{
			return;			
		}
		
		GameObject go = PoolManager.instrance.GetResource(fxName);
		go.transform.localScale = new Vector3(1f, 1f, 1f);
		go.transform.position = GameManager.instrance.abyssModel.transform.position;
		go.transform.localEulerAngles = Vector3.zero;
		
		if(GameManager.instrance.isOpenSound)
		{
			// The clip loads only when sound is on, and a missing clip is skipped.
			AudioClip as1 = Resources.Load("HeroSkillAudio/" + skillSound, typeof(AudioClip)) as AudioClip;
			if(null != as1)
			{
				NGUITools.PlaySound(as1);
			}
		}
	}
	
	Vignetting vignetting;
	/// <summary>
	/// When true, the free-camera follow also turns the rig toward its target.
	/// </summary>
	public bool changeTarget = false;
	/// <summary>
	/// Target blur that vignettingSlowChange steps toward.
	/// </summary>
	float vignetBlur = 0.0f;
	
	/// <summary>
	/// Adds the Vignetting component on first use, with its shaders and a fixed intensity and
	/// spread.
	/// </summary>
	void createVignetting(){
		vignetting =  gameObject.AddComponent<Vignetting>();
		vignetting.chromAberrationShader = Shader.Find("Hidden/ChromaticAberration");
		vignetting.separableBlurShader = Shader.Find("Hidden/SeparableBlur");
		vignetting.vignetteShader = Shader.Find("Hidden/Vignetting");
		vignetting.intensity = 3;
		vignetting.blurSpread = 5;
	}
	
	public void setVignetting(float blur){		
		if(null == vignetting){
			createVignetting();
		}
		if(null != vignetting){
			vignetting.blur = blur;
			vignetBlur = blur;
		}
	}
	/// <summary>
	/// Eases blur toward the target by 0.05 every 0.01 seconds; from 0 to 1 that takes about 19
	/// steps before the gap falls under 0.1 and the blur snaps.
	/// </summary>
	public void setVignettingTo(float blur){
		if(null == vignetting){
			createVignetting();
		}
		if(null != vignetting){
			vignetBlur = blur;
			// Each call adds another repeat; CancelInvoke by name later stops all of them.
			InvokeRepeating("vignettingSlowChange",0.01f,0.01f);
		}
	}
	
	void vignettingSlowChange(){
		if(null != vignetting){
			if(Mathf.Abs(vignetting.blur - vignetBlur) < 0.1f){
				vignetting.blur = vignetBlur;
				CancelInvoke("vignettingSlowChange");
				return;
			}
			
			if(vignetting.blur < vignetBlur){
				vignetting.blur += 0.05f;
			}else{
				vignetting.blur -= 0.05f;
			}
		}
	}
}
