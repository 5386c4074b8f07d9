/*
 * Needs a UICamera on the same object, holds a 1920 by 1080 reference size, and calls
 * SetCameraSize once in Awake.
 */
using UnityEngine;

[RequireComponent(typeof(UICamera))]
public class UICameraAdjustor : MonoBehaviour
{
    public float standard_width = 1920f;
    public float standard_height = 1080f;

    void Awake()
    {
        SetCameraSize();
    }

    private void SetCameraSize()
    {

    }
}
