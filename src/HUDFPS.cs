/*
 * Shows a frame rate on the attached TextMesh by averaging per-frame rates over each
 * updateInterval window, and disables itself if no TextMesh is present.
 */
using UnityEngine;

public class HUDFPS : MonoBehaviour
{
    public float updateInterval = 0.5f;
    private float accum = 0;
    private int frames = 0;
    private float timeleft;

    void Start()
    {
        if (!GetComponent<TextMesh>())
        {
            Debug.Log("UtilityFramesPerSecond needs a GUIText component!");
            enabled = false;
            return;
        }
        timeleft = updateInterval;
    }
    void Update()
    {
        timeleft -= Time.deltaTime;
        // Adds each frame's rate scaled by timeScale; for example, 30 frames of 1/60 s give accum
        // 1800, which displays as 60.00 FPS.
        accum += Time.timeScale / Time.deltaTime;
        ++frames;
        if (timeleft <= 0.0)
        {
            float fps = accum / frames;
            GetComponent<TextMesh>().text = System.String.Format("{0:F2} FPS", fps);
            timeleft = updateInterval;
            accum = 0.0F;
            frames = 0;
        }
    }
}
