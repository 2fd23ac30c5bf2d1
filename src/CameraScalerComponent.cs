/*
 * Fits the main camera's viewport to a 16:9 area once at start, adding bars top and bottom or at
 * the sides.
 */
using UnityEngine;

public class CameraScalerComponent : MonoBehaviour
{
    private void Start()
    {
        float targetAspectRatio = 16f / 9f;
        float aspectRatio = (float)Screen.width / Screen.height;
        float adjustmentFactor = aspectRatio / targetAspectRatio;
        Camera camera = GameObject.Find("Main Camera").GetComponent<Camera>();
        
        // Narrower than 16:9, e.g. 4:3 gives 0.75: height 0.75, centered at y 0.125.
        if (adjustmentFactor < 1f)
        {
            Rect rect = camera.rect;
            rect.width = 1f;
            rect.height = adjustmentFactor;
            rect.x = 0f;
            rect.y = (1f - adjustmentFactor) / 2f;
            camera.rect = rect;
        }
        else
        {
            // Exactly 16:9 lands here with full width; 21:9 gives width about 0.76 at x 0.12.
            float inverseAdjustmentFactor = 1f / adjustmentFactor;
            Rect rect = camera.rect;
            rect.width = inverseAdjustmentFactor;
            rect.height = 1f;
            rect.x = (1f - inverseAdjustmentFactor) / 2f;
            rect.y = 0f;
            camera.rect = rect;
        }
    }
}
