/*
 * Each physics step, moves the object along a horizontal circle of radius speed, at local height
 * 0.5, around its parent's origin.
 */
using UnityEngine;

public class AutoMoveAround : MonoBehaviour
{
    float timeCounter;
    float speed;
    GameObject parent;


    // Use this for initialization
    void Start()
    {
        timeCounter = 0; 
        speed = 1;
    }

    void FixedUpdate()
    {
        timeCounter += Time.deltaTime;
        // The angle grows by one radian per second, so one lap takes 2π ≈ 6.28 s.
        float newPositionX = speed * Mathf.Cos(timeCounter);
        float newPositionZ = speed * Mathf.Sin(timeCounter);
        float newPositionY = 0.5f;

        transform.localPosition = new Vector3(newPositionX, newPositionY, newPositionZ);
    }
}
