/*
 * Lets the player spin a displayed model by dragging, and plays attack clips on click while a hero
 * or army detail panel is shown. Awake collects this object's BoxColliders and the child
 * OwnEffectControls. Start picks the rotation target and the Animation and enables or disables the
 * colliders by UI and battle state. OnClick starts an "attackN" clip, and FixedUpdate times it and
 * cross-fades back to idle, cycling N through 1, 2 and 3.
 */
using UnityEngine;

public class SpinWithMouse1 : MonoBehaviour {
	public Transform target;
	private float m_changeAnimationTime;
	private Animation m_animation;
	private bool m_isPlay;
	private float m_clipTime;
	private string m_clipName;
	private int m_ramIndex = 1;

	Transform mTrans;
	public float mRotate = 0f;
	public float speed =1;
	public GameObject mHead;
	public float offsetY = 0.3f;

	private System.Collections.Generic.List<BoxCollider> boxList= new System.Collections.Generic.List<BoxCollider>();
	private Component[] com;
	
	/// <summary>
	/// Replaced in Awake by whatever components are found, so the initial array of five slots does
	/// not last.
	/// </summary>
	public OwnEffectControl[] ownControl = new OwnEffectControl[5];

	private void Awake(){
		ownControl = GetComponentsInChildren<OwnEffectControl> ();
		// Takes only colliders on this object, not on its children.
		com = transform.GetComponents(typeof(BoxCollider));
		for (int i=0;i<com.Length;i++) {
			boxList.Add((BoxCollider)com[i]);		
		}
		com = null;
	}
	
	void Start () {
		if (target != null) {
			mTrans = target.transform;		
		} else {
			mTrans = transform;
		}
		m_animation = transform.animation;
		if(m_animation == null)
			m_animation = gameObject.GetComponentInChildren<Animation>();				
		for (int i=0;i<boxList.Count;i++) {

			// A collider whose size.x is exactly 3 is disabled in the city or squad panel and in
			// battle, and enabled otherwise. Other colliders are only disabled in battle.
			if(boxList[i].size.x==3){//双击按钮
				if(null != UIManager.instance)
				{
					if(UIManager.instance.uiState == UIState.UI_Citypanel || UIManager.instance.uiState == UIState.UI_SquadPanel)
					{
						boxList[i].enabled = false;
						continue;
					}
				}
				if(null != BattleManager.instrance)
				{
					boxList[i].enabled = false;
				}
				else
				{
					boxList[i].enabled = true;
				}
				continue;
			}
			if(null != BattleManager.instrance)
			{
				boxList[i].enabled = false;
			}
		}
	}	
	
	void FixedUpdate () {		
		if (null == UIManager.instance)
		{
			return ;
		}
		if(m_isPlay)
		{
			if(UIManager.instance.uiState==UIState.UI_HeroDetailPanel||UIManager.instance.uiState==UIState.UI_ArmyDetailPanel)
			{
				// Counts game time, and only while a detail panel is open, so closing the panel
				// pauses the clip timer.
				m_clipTime += Time.deltaTime;
				if(m_clipTime >= m_animation[m_clipName].length)
				{
					m_clipTime = 0f;
					m_animation.CrossFade("idle");
					m_isPlay = false;
					// Advances through 1, 2, 3, then back to 1.
					m_ramIndex = m_ramIndex < 3 ? ++m_ramIndex : 1;
				}
			}
		}
	}


	 void OnDrag(Vector2 delta) {
		if (null != GuideManager.instance && (GuideManager.instance.m_OpenGuide||GuideManager.instance.m_OpebSpecialGuide))
		{
			return ;
		}
		if (UIManager.instance.uiState == UIState.UI_EquipPanel)
			return;
		// Clearing the click notification keeps a drag from also firing OnClick.
		UICamera.currentTouch.clickNotification = UICamera.ClickNotification.None;
		Quaternion q = new Quaternion ();
		// The yaw is put in front of the current rotation, so it turns about the parent's Y axis.
		// For example, delta.x 20 with speed 1 gives -10 degrees.
		q = Quaternion.Euler(0, -0.5f * delta.x * speed, 0) * mTrans.localRotation;
		mTrans.localRotation=q;
	}
	void OnClick(){
		if (null != GuideManager.instance && (GuideManager.instance.m_OpenGuide||GuideManager.instance.m_OpebSpecialGuide))
		{
			return ;
		}
		if(UIManager.instance.uiState==UIState.UI_HeroDetailPanel||UIManager.instance.uiState==UIState.UI_ArmyDetailPanel)
		{
			if(!m_isPlay)
			{
				PlayAnimate(m_ramIndex);
			}
		}
	}

	private void PlayAnimate(int index)
	{
		// The clip name comes from m_ramIndex; index is only the starting value that ends the
		// retry chain.
		m_clipName = "attack" +m_ramIndex;
		if (null != m_animation.GetClip(m_clipName))
		{
			m_animation.CrossFade(m_clipName);
			m_isPlay=true;
		}
		else
		{
			// A missing clip moves to the next index and retries; if none of attack1 to attack3
			// exists it stops once the index is back at the starting one.
			m_ramIndex = m_ramIndex < 3 ? ++m_ramIndex : 1;
			if (m_ramIndex != index)
				PlayAnimate(index);
		}
	}

	/// <summary>
	/// Sets only the yaw, and on this transform rather than on mTrans.
	/// </summary>
	public void SetRotateInfo(){//角度改变
		transform.localEulerAngles = new Vector3 (0, mRotate, 0);
	}
	
	/// <summary>
	/// Without a head object it returns Vector3.zero.
	/// </summary>
	public Vector3 SetHeroShowInfo () {//hero 头顶位置 UI转换
		if(mHead)
			return UITool.SetWorldToUIPoint(mHead.transform.position, offsetY);
		return Vector3.zero;
	}

	/// <summary>
	/// Showing passes size and this object's name to every child control; hiding calls SetInit on
	/// each one. Null slots are skipped.
	/// </summary>
	public void SetOwnSwitch(int size,bool show) {
		if (show) {
			for (int i=0;i<ownControl.Length;i++) {
				if(null!=ownControl[i]){
					ownControl[i].SetScale( size,this.gameObject.name);
				}
			}
		} else {
			for (int i=0;i<ownControl.Length;i++) {
				if(null!=ownControl[i]){
					ownControl[i].SetInit();
				}
			}
		}
	}
}
