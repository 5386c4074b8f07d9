/*
 * Lists the five army train attributes and shows the result panel after a train attempt. While the
 * component is enabled it listens for the attribute-update event. On that event GetTrainResult
 * finds the trained item's level and replaces the previous tip with a result panel. It then
 * refreshes this list and the army detail view.
 */
using UnityEngine;
using System.Collections.Generic;

public class ArmyDetailTrainAttribute : MonoBehaviour {
	public List<ArmyTrainAttributeItem> trainList; //c#数组
	public GameObject trainRedPoint;
	
	void OnEnable () {
		NotifyManager.AddEventHandle (FunctionAction.Action_UpdateArmyAttribute.ToString (), GetTrainResult);
	}

	void OnDisable () {
		if (UIManager.instance != null) {
			UIManager.instance.OpenPartModel(true);
		}
		NotifyManager.RemoveEventHandle (FunctionAction.Action_UpdateArmyAttribute.ToString (), GetTrainResult);
	}

	public void UpdateTrainAttribute() { //5项属性
		bool isShowRedPoint = false;
		// Slots map to trainId 1 to 5, and a slot with no matching train entry is initialised with
		// null. isShowRedPoint is shared by ref across the five calls, and its final value drives
		// the red point.
		for (int i = 0; i < 5; i ++) {
			bool findFlag = false;
			foreach (var item in GameManager.instrance.armyTrainList) {
				if (item.trainId == i + 1) {
					trainList[i].InitAttribute(item, ref isShowRedPoint);
					findFlag = true;
					break;
				}
			}
			if (!findFlag) {
				trainList[i].InitAttribute(null, ref isShowRedPoint);
			}
		}

		trainRedPoint.SetActive (isShowRedPoint);
	}

	void GetTrainResult(params object[] args) {
		bool isSuccess = (bool)args [0];
		int idx = ArmyDetailView.instance.trainAttIndex;
		// Stays -1 when no train entry matches ArmyDetailView.instance.trainAttIndex.
		int curLv = -1;
		foreach (var item in GameManager.instrance.armyTrainList) {
			if (item.trainId == idx)  {
				curLv = item.lv;
				break;
			}
		}
		ArmyDetailView.instance.HideLastTip ();
		GameObject temp = PoolManager.instrance.GetResource("UI_ArmyTrainResultPanel", GuideManager.instance.transform, LayerMask.NameToLayer("BlurTip"));
		GameManager.instrance.m_ArmyTrainPanel = temp;
		temp.GetComponent<ArmydetailResultView>().ShowReult(isSuccess, idx, curLv);
		UpdateTrainAttribute ();
		ArmyDetailView.instance.UpdateArmyDetail ();
		ArmyDetailView.instance.SetLastTip(temp);
	}
}
