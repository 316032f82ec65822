/*
 * Raises the Cinemachine virtual camera's priority to 100 while a "Switch"-tagged collider is
 * inside this trigger and drops it to 5 on exit; Cinemachine shows the highest-priority camera.
 */
using Cinemachine;
using UnityEngine;

public class SwitchCamera : MonoBehaviour
{
    public CinemachineVirtualCamera vCamera;

    void OnTriggerEnter2D(Collider2D other)
    {
        //カメラ起動用オブジェクト判定
        if (other.tag == "Switch")
        {
            //カメラの優先度上げる
            vCamera.Priority = 100;
        }
    }

    void OnTriggerExit2D(Collider2D other)
    {
        //カメラ起動用オブジェクト判定
        if (other.tag == "Switch")
        {
            //カメラの優先度下げる
            vCamera.Priority = 5;
        }
    }

}
