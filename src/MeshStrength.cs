/*
 * Extends and retracts a hook chain by stretching a renderer's y scale and its texture's y tiling
 * two units at a time, and drags whatever the chain catches. CastChain removes any leftover
 * growth, resets state and starts ExternChain, which yields into CutChain once growth stops.
 * ContactEnemy stops that run, stores the hit object as Target and starts CutChain early. Update
 * snaps Target to followPoint every frame until CutChain releases it and clears Target.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MeshStrength : MonoBehaviour {
	//鎵?湁鐨勮溅鍑烘潵涔嬪悗閮戒慨鏀规秵鍔涘噺鍗婅Е鍙戞椂闂翠竴渚效(鐩存帴缃负0.05)

	#region var
	//Mesh娓叉煋鍣?
	public MeshRenderer mRender;
	//闂搁摼鐨勫垵濮嬫涓?
	public GameObject tuFu01;
	//鑷甸噺绔?
	public GameObject tuFu02;
	//杩炴帴鑷甸噺鍜岃嫳闆勭殑妞嶇墿
	public GameObject tuFu03;
	//鑻遍泟瀵硅薄
	private GameObject Target;
	//闂搁摼椤堕儴鏈哄櫒缇?
	public Transform topPoint;
	//闂搁摼杩炴帴閲嶉噺鐨勮嫳闆勭殑鍙屾墜鍙屼负鏈哄櫒缇?
	public Transform dragPoint;
	//闂搁摼璺熼殢鐨勬満鍣ㄧ兢鐨勪綅缃?
	private Transform followPoint;
	//瀹冩槸鍚﹂噰鐢ㄨЕ鍙戞満鍒?
	public bool isTrigger = false;
	GameObject obj;

	//scripFunctions
	//鑷韩鐨勬帶鍒跺櫒鑴氭湰
	public Controller mController;

	//FuntionValue
	//涓変釜鍏抽敭闂搁摼鑹of鍋忕Щ鐨勫垵濮嬪彉閲?
	private Vector3 oriPos = new Vector3 ();
	private Vector3 oriScale = new Vector3 ();
	//椹卞姩mesh鍙樻檺鐨勫彉閲?
	private Vector3 mScale = new Vector3 ();
	//娣诲姞鐨勯暱搴?
	private float Size = 0;
	//浠ラ暱搴﹀尯鍒嗙殑涓や釜scale
	private Quaternion tufu02NowQua = new Quaternion();
	//娣诲姞閽╅摼鐨勯棿闅旀椂闂?
	private float nextChainGap = 0.05f;
	//瀵煎嚭灏忛摼鐜殑鎬绘暟閲?
	private int maxNum = 20;
	//褰撳墠閽╅摼鐨勬暟閲?
	private int currentNum = 0;
	#endregion
	//鍏ュ彛鍑芥暟
	void Awake() {
		// Caches tuFu03's starting local pose so ResetChain can restore it after every cast and
		// every retract.
		oriPos = tuFu03.transform.localPosition;
		oriScale = tuFu03.transform.localScale;
	}

	void ResetChain() {
		tuFu03.transform.localPosition = oriPos;
		tuFu03.transform.localScale = oriScale;
	}
	#region 饼瓒よ塦
	public void CastChain(float length) {
		// While a chain is out, the renderer's y scale sits mScale.y*currentNum above its base and
		// the texture's y tiling sits currentNum above its base, so both subtractions undo growth
		// left by a run that was cut short. On the first call mScale and currentNum are zero, so
		// nothing changes.
		mRender.transform.localScale -= mScale * currentNum;
		mRender.material.SetTextureScale("_MainTex", mRender.material.mainTextureScale - new Vector2(0, currentNum));
		StartInit();
		Size = length;
		// Stops any running extend or retract first, so two coroutines never change the scale at
		// the same time.
		StopAllCoroutines();
		StartCoroutine(ExternChain());
	}

	void StartInit() {
		currentNum = 0;
		isTrigger = false;
		if (mController.gameObject.CompareTag("Player")) {
			tuFu02.layer = LayerMask.NameToLayer("Enemy");
		} else {
			tuFu02.layer = LayerMask.NameToLayer("Hero");
		}
		tuFu01.SetActive(false);
		tuFu02.SetActive(true);
		tuFu03.SetActive(true);
		ResetChain();
	}

	IEnumerator ExternChain() {
		tufu02NowQua = tuFu02.transform.rotation;
		float gap = nextChainGap;
		float startTime = Time.time;
		// mScale holds only the base y scale, so each step adds twice that height: a base y of 1
		// reaches 21 at the cap of 20, which takes ten steps and at least 0.5 seconds at 0.05
		// seconds apart.
		mScale = new Vector3(0, mRender.transform.localScale.y, 0);
		while(currentNum < maxNum && !isTrigger && Vector3.Distance( mController.transform.position, dragPoint.position) <= Size) {
			if (Time.time - startTime >= gap) {
				mRender.transform.localScale += mScale * 2;
				Vector2 v2 = mRender.material.mainTextureScale + new Vector2(0, 2) ;
				mRender.material.SetTextureScale("_MainTex", v2);
				startTime = Time.time;
				currentNum += 2;
				tuFu02.transform.position = topPoint.position;
			}
			yield return new WaitForEndOfFrame();
		}
		// When the loop ends on its own, retraction runs inside this coroutine, so the
		// StopAllCoroutines call in ContactEnemy ends both of them.
		yield return StartCoroutine(CutChain());
	}

	IEnumerator CutChain() {
		float startTime = Time.time;
		if (mController.isAnimaPause) {
			mController.PauseAnimation(1);
		}
		while(currentNum > 0) {
			tuFu02.transform.rotation = tufu02NowQua;
			if (Time.time - startTime >= nextChainGap) {
				mRender.transform.localScale -= mScale * 2;
				Vector2 v2 = mRender.material.mainTextureScale - new Vector2(0, 2) ;
				mRender.material.SetTextureScale("_MainTex", v2);
				startTime = Time.time;
				currentNum -= 2;
				tuFu02.transform.position = topPoint.position;
			}
			yield return new WaitForEndOfFrame();
		}
		// The caught object is released only after the chain is fully retracted, and then the idle
		// look returns with tuFu01 shown and the chain parts hidden.
		if (Target) {
			Target.GetComponent<Controller>().ResetMPoint();
			Target.GetComponent<Controller>().SetNavMeshObstacle(false, Vector3.zero);
			Target.GetComponent<Controller>().PauseAnimation(1);
			Target.GetComponent<Controller>().NorAttackTarget();
		}
		Target = null;
		tuFu01.SetActive(true);
		tuFu02.SetActive(false);
		tuFu03.SetActive(false);
		isTrigger = false;
		ResetChain();
	}
	#endregion
	public void ContactEnemy(Collider collider) {
		// Only one hit counts per cast, and only while some chain is out.
		if (!isTrigger && currentNum != 0) {
			isTrigger = true;
			StopAllCoroutines();
			//缁掗暱鏉?
			Target = collider.gameObject;
			//璁剧疆杩炴帴涓殑鎵嬮儴鐨勮窛绂昏窛绂?
			float clawToMe = Mathf.Abs(dragPoint.position.z - mController.transform.position.z);
			//璁剧疆涓や釜榧犳爣鐨勮窛绂?
			float enemyAndme = Mathf.Abs(collider.transform.position.z - mController.transform.position.z);
			//璁剧疆涓轰换涓?殑璺熼殢鐐?
			if (enemyAndme >= clawToMe) {
				// Only z distances are compared: a target at least as far away as the claw follows
				// dragPoint, and a nearer one follows topPoint.
				followPoint = dragPoint;
			} else {
				followPoint = topPoint;
			}
			StartCoroutine(CutChain());
			// 鎬?墿鎹㈠悜
			mController.PauseAnimation(1);
			if (collider) {
				collider.GetComponent<Controller>().SetNavMeshObstacle(true, Vector3.zero);
				collider.GetComponent<Controller>().PauseAnimation(0);
				collider.GetComponent<Controller>().GetDamage(mController.gameObject, this.gameObject, 0,0, false);
				obj = PoolManager.instrance.GetResource("FX_shouji_chuanci",mController.mAttackPoint.transform,0);
				obj.transform.localPosition = Vector3.zero;
				if(obj.GetComponent<SetForward>()){
					obj.GetComponent<SetForward>().SetInitData(collider.gameObject,gameObject);
				}
			}
		}
	}

	void Update() {
		Debug.Log("MeshStrength-Update");
		DragTarget();
	}
	//椤圭膊鎷栨嫿椤圭膊
	void DragTarget() {
		if (Target) {
			//绾㈤緳鐨勫搴旂殑杩炴帴鐐圭殑浣嶇疆
			Vector3 drag = followPoint.position;
			//璺熼殢瀹冪殑缇ゅ伓鐨勪綅缃?
			Vector3 chase = new Vector3(drag.x, Target.transform.position.y, drag.z);
			// Lerp with t equal to 1 returns chase itself, so each frame the target snaps to the
			// follow point's x and z while keeping its own height.
			Target.transform.position = Vector3.Lerp( Target.transform.position, chase, 1);
		}
	}

}
