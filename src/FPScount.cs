using UnityEngine;

public class FPScount : MonoBehaviour {

    public float updateInterval = 0.5F;

    private float accum = 0; // FPS accumulated over the interval
    private int frames = 0; // Frames drawn over the interval
    private float timeleft; // Left time for current interval

    void Start()
    {
        timeleft = updateInterval;

    }

    void Update()
    {
        timeleft -= Time.deltaTime;
        // Adds this frame's FPS scaled by timeScale; frames at 50 and 100 FPS average 75.
        accum += Time.timeScale / Time.deltaTime;
        ++frames;

        // Interval ended - update GUI text and start new interval
        if (timeleft <= 0.0)
        {
            float fps = accum / frames;
            string format = System.String.Format("{0:F2} FPS", fps);
            // Needs a Text component on this same object.
            GetComponent<UnityEngine.UI.Text>().text = format;

            timeleft = updateInterval;
            accum = 0.0F;
            frames = 0;
        }
    }
}
