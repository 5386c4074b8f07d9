/*
 * Stretches the background texture taller, once at Start, when the screen is narrower than the
 * texture's aspect ratio.
 */
using UnityEngine;

public class BackGroundFix : MonoBehaviour
{
    public UITexture spriteBG;
    void Start()
    {
        Vector2 unitSize = spriteBG.localSize;
        float rate = (float)Screen.width/(float)Screen.height;
        
        float spriteBGrate = unitSize.x/unitSize.y;

        if (rate < spriteBGrate)
        {
            // Height grows by the aspect difference: a 1920×1080 texture on a 4:3 screen gets
            // ×1.444, about 1560.
            spriteBG.SetDimensions((int)spriteBG.localSize.x,(int)(unitSize.y*(spriteBGrate - rate + 1)));
            Debug.Log("rate " + (int)(unitSize.y * (spriteBGrate - rate + 1)));
       }
    }
}
