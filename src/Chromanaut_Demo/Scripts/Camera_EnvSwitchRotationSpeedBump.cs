using UnityEngine;

/// <summary>
/// Exposes two inspector fields; Start and Update have empty bodies.
/// </summary>
public class Camera_EnvSwitchRotationSpeedBump : MonoBehaviour
{
    public Component test;
    public float initialSpeed = 15f;
    void Start()
    {
    }


    // Update is called once per frame
    void Update()
    {

    }
}
