/*
 * Scrolls a flame strip sideways without end at MoveSpeed units per second and keeps x inside -40
 * to 40 by shifting it 80 the other way whenever it leaves that band; e.g. moving right from 39
 * with a step of 2 gives 41, which wraps to -39.
 */
using UnityEngine;

public class FOWFlamesScript : MonoBehaviour
{
    public bool MovingRight = true;
    public float MoveSpeed = 10f;
    private Vector3 newPosition;
    private float x;

    // Use this for initialization
    private void Start()
    {
        newPosition = transform.localPosition;
    }

    // Update is called once per frame
    private void Update()
    {
        if (MovingRight)
        {
            x = newPosition.x + Time.deltaTime * MoveSpeed;

            if (x >= 40)
            {
                x = x - 80;
            }

            newPosition.x = x;
            transform.localPosition = newPosition;
        }
        else
        {
            x = newPosition.x - Time.deltaTime * MoveSpeed;

            if (x <= -40)
            {
                x = x + 80;
            }

            newPosition.x = x;
            transform.localPosition = newPosition;
        }
    }
}
