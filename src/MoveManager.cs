/*
 * Sets up the login screen. It picks a random loading background, shows the login UI and 3D model,
 * and starts the login music. On Android or iOS with the SDK enabled, it also unpacks service
 * info. When a GuideManager exists, Start resets the guide and clears GameManager's lineup and
 * battle collections, so an earlier session's state does not carry into the next. PlayMove is
 * another path that plays a full-screen movie and then repeats the login setup in LateEnterGame.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MoveManager : MonoBehaviour
{
	public AudioClip loginAudio;
	public GameObject LoginUI;
	public GameObject Model_3d;
	public bool MovePlayOver;
	private float moveTime;
	public object Handler;

	private UITexture m_bg;

	public List<Texture2D> texs;

	void Awake()
	{
		// Awake caches the background texture so that Start can assign it. If the child path is
		// missing, GetComponent is called on null and throws.
		m_bg = transform.FindChild("Map_loading/Texture").GetComponent<UITexture>();
	}

	// Use this for initialization
	void Start()
	{
		// texs must hold at least one texture. The chosen index is stored in the shared
		// GameManager.loadingIndex.
		GameManager.loadingIndex = Random.Range(0, texs.Count);
		m_bg.mainTexture = texs[GameManager.loadingIndex];

		MovePlayOver = false;
		LoginUI.SetActive(true);
		Model_3d.SetActive(true);
		MovePlayOver = true;
		if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
		{
			if (NewSDKManager.Instance.m_IsOpenSDK)
			{
				Loginmanager.Instance.UnpackServiceInfo();
			}
		}

		GameManager.instrance.PlayBgSound(loginAudio);

		if (null != GuideManager.instance)
		{
			GuideManager.instance.m_OpenGuide = false;
			GuideManager.instance.SetStepFinishState(true);
			GuideManager.instance.CloseDialgue();
			GuideManager.instance.CloseLastClick(null);
			GuideManager.instance.stepIndex = 1;

			GameManager.lineUpHeroList.Clear();
			GameManager.lineUpArmyList.Clear();
			GameManager.lineUpOtcHeroList.Clear();
			GameManager.otcSkillList.Clear();
			GameManager.fightHeroDic.Clear();
			GameManager.fightArmyDic.Clear();

			StoryManager.instanrce.CloseBattleGuideTip();

			if (null != GameManager.instrance.m_rewardObj)
			{
				PoolManager.instrance.RecycleResource(GameManager.instrance.m_rewardObj, false);
			}

			if (null != GameManager.instrance.m_LevelUpPanel)
			{
				PoolManager.instrance.RecycleResource(GameManager.instrance.m_LevelUpPanel, false);
			}
		}
	}

	// Update is called once per frame
	void Update()
	{

	}

	void OnGUI()
	{

	}

	void PlayMove(GameObject obj)
	{
		MovePlayOver = false;
		Handheld.PlayFullScreenMovie("cc.mp4", Color.black, FullScreenMovieControlMode.Hidden);
		// Invoke finds the method by its name string, so renaming LateEnterGame would stop this
		// call from running without any compile error.
		Invoke("LateEnterGame", 0.3f);
		Debug.Log("start play movie!");
	}

	void LateEnterGame()
	{
		MovePlayOver = true;
		LoginUI.SetActive(true);
		Model_3d.SetActive(true);

		if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
		{
			if (NewSDKManager.Instance.m_IsOpenSDK)
			{
				Loginmanager.Instance.UnpackServiceInfo();
			}
		}

		// Records in PlayerPrefs that the movie path has finished.
		PlayerPrefs.SetInt("MoveState", 1);
	}

	IEnumerator SetTimePlayMove()
	{
		yield return null;
	}

}
