/*
 * Reports a horizontal drag on a map piece. On release beyond 0.2 world units, it raises
 * Action_SetMapPosition with this object's name as an integer and the drag distance.
 */
using UnityEngine;
using System;

public class MapDrag : MonoBehaviour
{
    private float clickX;

    private void OnDrag(Vector2 delta)
    {
    }
    void OnPress(bool press)
    {
        if (press)
            clickX = UICamera.currentCamera.ScreenToWorldPoint(Input.mousePosition).x;
        else
        {
            // dragX is positive when the pointer ended left of where the press began.
            float dragX = clickX - UICamera.currentCamera.ScreenToWorldPoint(Input.mousePosition).x;
            if (Mathf.Abs(dragX) > 0.2f)
            {
                NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_SetMapPosition), new object[] { int.Parse(name), dragX });
            }
        }
    }
}
