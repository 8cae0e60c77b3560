/*
 * Moves its GameObject to world position (10, 0, 0) once, when the component starts.
 */
using UnityEngine;

public class CameraVerC : MonoBehaviour
{
    void Start()
    {
        gameObject.transform.position = new Vector3(10, 0, 0);
    }
}
