/*
 * Spins its object about its own forward axis by speed degrees per second.
 */
using UnityEngine;

public class LoadingRotate : MonoBehaviour {

    Transform tform;

    public float speed = 256f;

    void Start()
    {
        tform = transform;
    }
    
    void Update()
    {
        tform.Rotate(tform.forward, Time.deltaTime * speed, Space.World);
    }
}
