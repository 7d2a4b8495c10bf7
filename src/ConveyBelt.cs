/*
 * A conveyor whose direction and speed follow the Chronos clock named Convey. At normal time it
 * runs forward at setspeed and scrolls its texture; a paused clock stops it and shows an outline;
 * a rewinding clock runs it backwards with a different outline colour. Rigidbodies inside the
 * trigger are moved every physics step. The player's state is published through the static convey
 * and conveyVector fields.
 */
using UnityEngine;
using Chronos;

public class ConveyBelt : MonoBehaviour {

    public Transform dirEnd, dirStart;
    public static bool convey = false;
    public static Vector3 conveyVector;
    public cakeslice.Outline outline;

    public float setspeed = 5;
    float speed = 5;
    public float scrollSpeed = 0.2f;
    float x,y;
    public GameObject pattern;

    // Use this for initialization
    void Start () {

    }
	
	void FixedUpdate () {

        Clock conveyClock = Timekeeper.instance.Clock("Convey");
        // Only a scale of 0, exactly 1 or below 0 is handled; any other scale, such as 0.5, keeps
        // the speed set by an earlier step.
        if (conveyClock.localTimeScale == 0)
        {
            speed = 0;
            outline.color = 2;

            outline.eraseRenderer = false;
        }
        if (conveyClock.localTimeScale == 1)
        {
            speed = setspeed;
            outline.eraseRenderer = true;

            // y adds up across steps, so the pattern keeps scrolling one way while the belt runs.
            y -= Time.deltaTime * scrollSpeed;
            pattern.GetComponent<Renderer>().material.mainTextureOffset = new Vector2(x, y);
            pattern.GetComponent<Renderer>().material.SetTextureOffset("ConveyMetal", new Vector2(x, y));
        }
        if (conveyClock.localTimeScale < 0)
        {
            speed = -setspeed;
            outline.color = 1;

            outline.eraseRenderer = false;

            y += Time.deltaTime * scrollSpeed;
            pattern.GetComponent<Renderer>().material.mainTextureOffset = new Vector2(x, y);
            pattern.GetComponent<Renderer>().material.SetTextureOffset("ConveyMetal", new Vector2(x, y));
        }

    }

    void OnTriggerStay(Collider other)
    {
        if (other.gameObject.GetComponent<Rigidbody>())
        {
            other.gameObject.GetComponent<Rigidbody>().angularDrag = 10.0f;
            // Moves each body toward dirStart from dirEnd. For example, with dirStart minus dirEnd
            // equal to (0,0,2), speed 5 and a 0.02 s physics step, a body shifts 0.2 units in z
            // per step. The high angular drag keeps it from spinning while it is carried.
            other.gameObject.GetComponent<Rigidbody>().MovePosition(other.transform.position + (dirStart.position - dirEnd.position) * Time.deltaTime * speed);
        }

        if (other.tag == "Player")
        {
            convey = true;
            // This is a speed-scaled direction, not a per-step shift; only convey is cleared on
            // exit, so the vector keeps its last value.
            conveyVector = (dirStart.position - dirEnd.position) * speed;
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.GetComponent<Rigidbody>())
        {
            // Puts back Unity's default angular drag once the body leaves the belt.
            other.gameObject.GetComponent<Rigidbody>().angularDrag = 0.05f;
        }

        if (other.tag == "Player")
        {
            convey = false;
        }
    }
}
