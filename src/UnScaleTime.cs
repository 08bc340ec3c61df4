using UnityEngine;

public class UnScaleTime : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void UnScaleTimeScale()
    {
        // Restores normal speed, overriding any paused or slowed timeScale.
        Time.timeScale = 1;
    }
}
