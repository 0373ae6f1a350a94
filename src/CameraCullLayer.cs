/*
 * On Start, copies the inspector-set layerCullDistance array into the attached camera's per-layer
 * cull distances.
 */
using UnityEngine;

public class CameraCullLayer : MonoBehaviour
{
    public float[] layerCullDistance;

    void Start()
    {
        camera.layerCullDistances = layerCullDistance;
    }
}
