/*
 * Moves this object across the X/Z plane with one-finger drags. The stored integer preference
 * "duzenle" picks one of two modes. At 0, a drag pans the object against the finger and keeps it
 * within 80 units of anaPos. Otherwise, a touch that begins on the object named "Cube (2)" arms
 * dragging, which moves the object along turned axes and keeps it within 60 units. Both modes move
 * by the change from the last finger position, so that position must be cleared whenever touching
 * stops.
 */
using UnityEngine;

public class TouchCamera : MonoBehaviour
{
    public GameObject anaPos;

    bool moving = false;
    GameObject go;
    /// <summary>
    /// Slot 0 holds the last finger position seen. While it is null, the next touch only records a
    /// start point and moves nothing.
    /// </summary>
    Vector2?[] oldTouchPositions = {
        null,
        null
    };
    Vector2 oldTouchVector;
    float oldTouchDistance;
    /// <summary>
    /// Set on each touch that begins over a collider: 1 if the hit object is "Cube (2)", else 0. A
    /// touch that hits nothing keeps the old value.
    /// </summary>
    int duzenle;

    void Update()
    {
        if (Input.touchCount == 0)
        {
            oldTouchPositions[0] = null;
            oldTouchPositions[1] = null;
        }

        if (PlayerPrefs.GetInt("duzenle") == 0)
        {
            if (Input.touchCount == 0)
            {
                oldTouchPositions[0] = null;
                oldTouchPositions[1] = null;
            }
            else if (Input.touchCount == 1)
            {

                if (oldTouchPositions[0] == null || oldTouchPositions[1] != null)
                {
                    oldTouchPositions[0] = Input.GetTouch(0).position;
                    oldTouchPositions[1] = null;
                }
                else
                {
                    Vector2 newTouchPosition = Input.GetTouch(0).position;

                    Vector3 ana = anaPos.transform.position;
                    // Pixels map to world units at 1/20, and the sign is reversed: a finger moving
                    // 20 px right and 40 px up shifts the object by (-1, 0, -2).
                    Vector3 newPosition = gameObject.transform.position - new Vector3((Input.GetTouch(0).position.x - oldTouchPositions[0].Value.x) / 20, 0, (Input.GetTouch(0).position.y - oldTouchPositions[0].Value.y) / 20);

                    // A move that would leave the 80-unit range is dropped, but the reference
                    // point below still updates, so finger travel outside the range is not stored
                    // up.
                    if (Vector3.Distance(newPosition, ana) < 80)
                    {
                        gameObject.transform.position = newPosition;


                    }

                    oldTouchPositions[0] = newTouchPosition;

                }
            }
        }
        else
        {
            if (Input.touchCount > 0)
            {

                if (Input.GetTouch(0).phase == TouchPhase.Began)
                {
                    Ray ray = Camera.main.ScreenPointToRay(Input.GetTouch(0).position);
                    RaycastHit hit = new RaycastHit();
                    // The raycast runs only in the Began phase, so the choice of object holds for
                    // the rest of that touch.
                    moving = Physics.Raycast(ray, out hit);
                    if (moving)
                    {
                        go = hit.transform.gameObject;
                        Debug.Log(go.name);

                        if (go.name == ("Cube (2)"))
                        {
                            duzenle = 1;
                        }
                        else
                        {
                            duzenle = 0;
                        }
                    }
                }
                if (duzenle == 1)
                {

                    if (Input.touchCount == 0)
                    {
                        oldTouchPositions[0] = null;
                        oldTouchPositions[1] = null;
                    }
                    else if (Input.touchCount == 1)
                    {

                        if (oldTouchPositions[0] == null || oldTouchPositions[1] != null)
                        {
                            oldTouchPositions[0] = Input.GetTouch(0).position;
                            oldTouchPositions[1] = null;
                        }
                        else
                        {
                            Vector2 newTouchPosition = Input.GetTouch(0).position;

                            Vector3 ana = anaPos.transform.position;
                            // Both screen axes feed both world axes, and the result is added: 20
                            // px right alone gives (+1, 0, +1), while 20 px right and 20 px up
                            // gives (0, 0, +2).
                            Vector3 newPosition = gameObject.transform.position + new Vector3((Input.GetTouch(0).position.x - oldTouchPositions[0].Value.x - (Input.GetTouch(0).position.y - oldTouchPositions[0].Value.y)) / 20, 0, (Input.GetTouch(0).position.x - oldTouchPositions[0].Value.x + (Input.GetTouch(0).position.y - oldTouchPositions[0].Value.y)) / 20);

                            if (Vector3.Distance(newPosition, ana) < 60)
                            {
                                gameObject.transform.position = newPosition;


                            }

                            oldTouchPositions[0] = newTouchPosition;

                        }
                    }
                }

            }
            else
            {
                oldTouchPositions[0] = null;
                oldTouchPositions[1] = null;
            }

        }


    }
}
