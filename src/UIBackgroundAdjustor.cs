/*
 * Holds a 1920 by 1080 reference size and calls SetBackgroundSize once from Awake.
 */
using UnityEngine;

public class UIBackgroundAdjustor : MonoBehaviour
{
    public float standard_width = 1920f;
    public float standard_height = 1080f;

    void Awake()
    {
        SetBackgroundSize();
    }

    private void SetBackgroundSize()
    {

    }
}
