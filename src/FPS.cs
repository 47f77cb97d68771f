/*
 * Counts frames over intervals of at least updateInterval seconds of real time, and draws the
 * average frame rate as a blue on-screen label.
 */
using UnityEngine;

public class FPS : MonoBehaviour
{
    double lastInterval;
    int frames = 0;
    float fps;

    [SerializeField]
    float updateInterval = 1f;

    GUIStyle _style = new GUIStyle();
    void Awake()
    {
        _style.normal.textColor = Color.blue;
    }
    void Start()
    {
        lastInterval = Time.realtimeSinceStartup;
        frames = 0;
    }

    void Update()
    {
        ++frames;
        float timeNow = Time.realtimeSinceStartup;
        if (timeNow > lastInterval + updateInterval) {
            // E.g. 62 frames over 1.03 s gives about 60.19. The count then restarts from this
            // moment.
            fps = (float)(frames / (timeNow - lastInterval));
            frames = 0;
            lastInterval = timeNow;
        }
    }

    void OnGUI()
    {
        GUILayout.Label("FPS : " + fps.ToString("f2"),_style);
    }
}
