/*
 * Static helpers for the hall UI: mapping points between 3D world space and the NGUI UI camera,
 * checking a level-gated feature, building guide rectangle corners, and copying an object's public
 * fields by reflection.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public class UITool
{
    /// <summary>
    /// Projects a world point to the screen with the 3D camera, converts it into world space of the
    /// UI camera, adds offsetY and sets z to 0. If Camera.main or UICamera.currentCamera is
    /// missing, the 3D camera is found by path, chosen by whether the map panel is the current UI
    /// state, and HallUI/Camera replaces a missing UI camera; Vector3.zero is returned when the 3D
    /// camera object isn't found.
    /// </summary>
    public static Vector3 SetWorldToUIPoint(Vector3 point, float offsetY = 0)
    {
        if (Camera.main == null || UICamera.currentCamera == null)
        {
            if (UIManager.instance.uiState == UIState.UI_MapPanel)
            {
                Debug.LogWarning("Camera or UICamera.currentCamera  is null");
                GameObject tmpCameraObj = GameObject.Find("HallUI/UI_MapPanel/Panel/MapSection/3dCamera");
                if (tmpCameraObj != null)
                {
                    Camera tmpCamera = tmpCameraObj.GetComponent<Camera>();
                    Vector3 tmpPos = tmpCamera.WorldToScreenPoint(point);
                    Camera tmpUiManagerCamera = UICamera.currentCamera;
                    if (UICamera.currentCamera == null)
                    {
                        tmpUiManagerCamera = GameObject.Find("HallUI/Camera").GetComponent<Camera>();
                        Debug.Log("camera == " + (tmpUiManagerCamera == null));
                    }
                    tmpPos = tmpUiManagerCamera.ScreenToWorldPoint(tmpPos);
                    tmpPos = new Vector3(tmpPos.x, tmpPos.y + offsetY, 0);
                    tmpPos.z = 0f;
                    return tmpPos;
                }
                return Vector3.zero;
            }else{
                Debug.LogWarning("Camera or UICamera.currentCamera  is null");
                GameObject tmpCameraObj = GameObject.Find("HallCity/zhucheng/Main Camera");
                if (tmpCameraObj != null)
                {
                    Camera tmpCamera = tmpCameraObj.GetComponent<Camera>();
                    Vector3 tmpPos = tmpCamera.WorldToScreenPoint(point);
                    Camera tmpUiManagerCamera = UICamera.currentCamera;
                    if (UICamera.currentCamera == null)
                    {
                        tmpUiManagerCamera = GameObject.Find("HallUI/Camera").GetComponent<Camera>();
                        Debug.Log("camera == " + (tmpUiManagerCamera == null));
                    }
                    tmpPos = tmpUiManagerCamera.ScreenToWorldPoint(tmpPos);
                    tmpPos = new Vector3(tmpPos.x, tmpPos.y + offsetY, 0);
                    tmpPos.z = 0f;
                    return tmpPos;
                }
                return Vector3.zero;
            }

        }
        Vector3 pos = Camera.main.WorldToScreenPoint(point);
        pos = UICamera.currentCamera.ScreenToWorldPoint(pos);
        pos = new Vector3(pos.x, pos.y + offsetY, 0);
        pos.z = 0;
        return pos;
    }

    /// <summary>
    /// Treats point as screen coordinates, casts a ray from Camera.main, and returns the first hit
    /// within 100 units on the named layer, or Vector3.zero when nothing is hit or a camera is
    /// missing.
    /// </summary>
    public static Vector3 SetUIPointToWorld(Vector3 point, string layer = "Plane")
    {
        if (Camera.main == null || UICamera.currentCamera == null)
        {
            Debug.LogWarning("Camera or UICamera.currentCamera  is null");
            return Vector3.zero;
        }
        Ray ray = Camera.main.ScreenPointToRay(point);
        RaycastHit hit;
        int mask = 1 << LayerMask.NameToLayer(layer);
        Vector3 pos = Vector3.zero;
        if (Physics.Raycast(ray, out hit, 100, mask))
        {
            pos = hit.point;
        }
        return pos;
    }

    public static bool CheckGuideIsOpen(string configName)
    {
        // The first config_value is the required player level. At or above it the method returns
        // true; otherwise it shows a fly text formatted with that level and returns false.
        int level = XMLManager.GetBaseConfigDSTplt(configName).config_value[0];
        if (GameManager.uInfo.level >= level)
        {
            return true;
        }
        UIManager.instance.CreateFlyText(string.Format(XMLManager.GetContentDSTplt(1140), level));
        return false;
    }

    public static List<Vector3> GetGuidePoint(Vector2 uipos, Vector2 border)
    {
        List<Vector3> points = new List<Vector3>();
        Vector3 leftTopPos = new Vector3();
        Vector3 rightBottomPos = new Vector3();

        // Corners lie on the XZ plane with y left at 0: uipos (10, 20) and border (2, 3) give (8,
        // 0, 23) and (12, 0, 17).
        leftTopPos.x = uipos.x - border.x ;
        leftTopPos.z = uipos.y + border.y;
        points.Add(leftTopPos);
        rightBottomPos.x = uipos.x + border.x ;
        rightBottomPos.z = uipos.y - border.y;
        points.Add(rightBottomPos);

        return points;
    }
    /// <summary>
    /// 数据复制
    /// </summary>
    public static object Copy(object o)
    {
        // Needs a parameterless constructor on the runtime type. Only public fields are copied,
        // and their values are assigned as they are, so reference-type fields end up shared
        // between the original and the copy.
        object objectCopy = Activator.CreateInstance(o.GetType());
        FieldInfo[] subField = objectCopy.GetType().GetFields();
        for (int i = 0; i < subField.Length; i++)
        {
            FieldInfo fieldInfo = o.GetType().GetField(subField[i].Name);
            if (fieldInfo == null || fieldInfo.GetType().FullName.Equals(subField[i].GetType().FullName) == false)
            {
                continue;
            }
            subField[i].SetValue(objectCopy, subField[i].GetValue(o));
        }
        return objectCopy;
    }
}
