/*
 * Plays a story scene as a series of cameras named "Camera{scene}_{NN}" under the JuqingCamera
 * object. Each PlayCameraAnima destroys the spawned models, switches to the next camera, gives
 * that camera's StoryAnimaEvent this controller and advances the index. Dialogue lines are shown
 * from consecutive text ids, and the pass button ends the story through the current camera's
 * AnimationEnd.
 */
using UnityEngine;
using System.Collections.Generic;

public class StoryControll : MonoBehaviour {
	public AudioClip uiAudio;
	private int sceneIndex;
	private int dialogueId;
	private int cameraIndex;
	private string cameraName;
	private GameObject lastCamera;
	private GameObject dialoguePart;
	private GameObject showCamera;
	private GameObject mask;
	private UILabel dialogueContent;
	private List<GameObject> createModel = new List<GameObject>();
	// Use this for initialization
	void Awake () {
		dialogueContent = transform.FindChild ("Dialogue/Bottom/Content").GetComponent<UILabel> ();
		dialoguePart = transform.FindChild ("Dialogue").gameObject;
		mask = transform.FindChild ("Mask").gameObject;
		if(uiAudio)
			GameManager.instrance.PlayBgSound(uiAudio);
		// Requires the Dialogue, Mask and pass children to exist, or Awake throws.
		UIEventListener.Get (transform.FindChild ("pass").gameObject).onClick = CloseBattle;
	}

	private void Start()
	{
		InitStoryScene (GameManager.instrance.storyId);
		PlayCameraAnima ();
	}

	public void AddModel(GameObject obj)
	{
		if (!createModel.Contains (obj))
		{
			createModel.Add(obj);
		}
	}
	
	public void ClearModel()
	{
		foreach (GameObject item in createModel) 
		{
			if(item)
			{
				// The list is not emptied; destroyed entries fail the bool check, so later calls
				// skip them.
				Destroy(item );
			}
		}
	}



	public void InitStoryScene(int sceneId)
	{
		sceneIndex = sceneId;
		// For example, scene 3 starts at id 5520 and camera "3_01".
		dialogueId = 5500 + (sceneId -1) *10;
		cameraIndex = 1;
		cameraName = sceneIndex.ToString () +"_" + cameraIndex.ToString ("D2");
	}

	public void PlayCameraAnima()
	{
		ClearModel ();
		GameObject storyCamera = GameObject.Find ("JuqingCamera");
		string CameraName = "Camera" + cameraName;
		// Transform.Find returns null for a missing camera; the current camera then stays shown.
		Transform nextCamera = storyCamera.transform.Find(CameraName);
		if (nextCamera != null) {
			showCamera = nextCamera.gameObject;
			if(lastCamera != null){
				lastCamera.SetActive(false);
			}
			showCamera.gameObject.SetActive(true);
			lastCamera = showCamera;
			showCamera.GetComponentInChildren<StoryAnimaEvent>().Init(this);

			// The index only advances when a camera is found, so a missing camera repeats the same
			// name on the next call.
			cameraIndex ++;
			cameraName = sceneIndex.ToString () +"_" + cameraIndex.ToString ("D2");
		}


	}

	/// <summary>
	/// Returns "Camera" plus the already advanced name, which is the camera the next
	/// PlayCameraAnima shows.
	/// </summary>
	public string GetNextPaht()
	{
		string CameraName = "Camera" + cameraName;
		cameraName = sceneIndex.ToString () +"_" + cameraIndex.ToString ("D2");
		return CameraName;
	}

	public void ShowDialogue()
	{
		ComTool.SetLabel (dialogueContent, dialogueId);
		dialogueId++;
		dialoguePart.gameObject.SetActive (true);
	}

	public void CloseDialogue()
	{
		dialoguePart.gameObject.SetActive (false);
	}

	private void CloseBattle(GameObject obj)
	{
		// Needs a camera to have been shown first.
		showCamera.GetComponentInChildren<StoryAnimaEvent>().AnimationEnd ();
	}

	public void ShowMask()
	{
		mask.SetActive (true);
	}




}
