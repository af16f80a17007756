/*
 * Spins this object around each enabled axis every frame, at a speed in degrees per second that is
 * drawn fresh each frame from that axis's min–max range. The axes use separate draws, and each
 * enabled axis is applied as its own eulerAngles addition.
 */
using UnityEngine;

public class ObjectRotation : MonoBehaviour
{
    public bool RotateX;
    public bool RotateY;
    public bool RotateZ;


    public float maxXRotation = 360;
    public float maxYRotation = 360;
    public float maxZRotation = 360;

    public float minXRotation;
    public float minYRotation;
    public float minZRotation;

    private float rotx = 0;
    private float roty = 0;
    private float rotz = 0;
    // Start is called before the first frame update
    void Start()
    {
        rotx = this.transform.rotation.x;
        roty = this.transform.rotation.y;
        rotz = this.transform.rotation.z;
    }
    Vector3 newAngle;
    // Update is called once per frame
    void Update()
    {
        // A new random speed is drawn every frame, so the rate varies; with min 0 and max 360 it
        // averages 180 degrees per second.
        float xRotAngle = Random.Range(minXRotation, maxXRotation);
        float yRotAngle = Random.Range(minYRotation, maxYRotation);
        float zRotAngle = Random.Range(minZRotation, maxZRotation);
        if (RotateX == true)
        {
            // At 60 fps, a speed of 180 adds 3 degrees this frame.
            this.transform.eulerAngles = this.transform.eulerAngles + new Vector3(xRotAngle * Time.deltaTime, 0, 0);
        }
        if (RotateY == true)
        {
            this.transform.eulerAngles = this.transform.eulerAngles + new Vector3(0, yRotAngle * Time.deltaTime, 0);
        }
        if (RotateZ == true)
        {
            this.transform.eulerAngles = this.transform.eulerAngles + new Vector3(0, 0, zRotAngle * Time.deltaTime);
        }
    }
}
