using UnityEngine;

#if UNITY_EDITOR
using UnityEditor;
#endif

public class SetResolutionUI : MonoBehaviour
{
    public int width = 1280;
    public int height = 800;

    void Start()
    {
        Destroy(this);
    }
}
