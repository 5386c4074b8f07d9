/*
 * Moves a minimap marker along x to match the tracked z position, with y fixed at 458.
 */
using UnityEngine;

//小地图玩家移动位置标记

public class MinMapMovePointControl : MonoBehaviour {

	private float moveDistance;

	private float maxMoveDistance = 49f; //玩家移动的最大距离,玩家所在的Z轴的释放位置： 17 Z减小为往前走 Z加大为往后走
	private float startZPosition = 17f; //玩家起始坐标

	private Transform mTransform;
	private Controller mControl;

	private float maxXPosition = 954f; //箭头标记移动到最远的位置:X轴
	private float pointStartXPosition = 685f; //箭头标记移动开始的位置:X轴

	private float maxLenght = 270f; // 箭头标记可以移动的最长距离
	private float pointXPosition;

	private float Pos_Z = -100f;

	/// <summary>
	/// Updates are skipped until z moves 1.5 or more from the last value applied. Pos_Z starts at
	/// −100, so the first call applies. Distance from 17 counts in either direction. For example, z
	/// = −7.5 gives 24.5, so x = 685 + 24.5 / 49 × 270 = 820. The result is clamped to 685..954.
	/// </summary>
	public void MovePoint(Vector3 pos) {
		if (Mathf.Abs (pos.z - Pos_Z) < 1.5f) {
			return;
		}
		moveDistance = Mathf.Abs (pos.z - startZPosition); //得到玩家移动的距离
		pointXPosition = pointStartXPosition + moveDistance / maxMoveDistance * maxLenght;
		Pos_Z = pos.z;
		if (pointXPosition >= maxXPosition) {
			pointXPosition = maxXPosition;
		}
		else if (pointXPosition <= pointStartXPosition) {
			pointXPosition = pointStartXPosition;
		}
		
		this.transform.localPosition = new Vector3 (pointXPosition, 458f, 0f);
	}
}
