/*
 * Places its GameObject at world position (10, 0, 0) once, on Start.
 */
using UnityEngine;

public class UiVector3C : MonoBehaviour
{
    void Start()
    {
        gameObject.transform.position = new Vector3(10, 0, 0);
    }
}
