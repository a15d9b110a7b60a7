/*
 * Turns MParent about the vertical axis from horizontal mouse movement while Swipe is on, which
 * SwipeEnabler and SwipeDisable toggle. Yaw accumulates across frames, so turning resumes where it
 * stopped.
 */
using UnityEngine;

public class FirstPersonCamera : MonoBehaviour
{

    public GameObject MParent;
    public float speedH = 2f;
    public float speedV = 2f;

    private float yaw;
    private float pitch;

    public bool Swipe;

    void Update()
    {
        if (Swipe)
        {
            yaw += speedH * Input.GetAxis("Mouse X");
            pitch -= speedV * Input.GetAxis("Mouse Y");
            MParent.transform.eulerAngles = new Vector3(0.0f, yaw, 0.0f);
        }
    }

    public void SwipeEnabler()
    {
        Swipe = true;
    }

    public void SwipeDisable()
    {
        Swipe = false;
    }

}
