using UnityEngine;

public class Spine1Target : MonoBehaviour
{
    public Transform cameraTransform;
    public Transform selfTransform;
    // Use this for initialization
    void Awake()
    {
        this.selfTransform = transform;
    }

    // Update is called once per frame
    void Update()
    {
        // Keeps the target 10 units in front of the camera along its forward axis.
        this.selfTransform.position = this.cameraTransform.position + this.cameraTransform.forward * 10;
    }
}
