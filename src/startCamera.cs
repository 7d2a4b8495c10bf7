using UnityEngine;

public class startCamera : MonoBehaviour
{
    private Transform camera;
	// Use this for initialization
	void Start ()
    {
        camera = gameObject.GetComponent<Transform>();
	}
	
	// Update is called once per frame
	void Update ()
    {
        // eulerAngles reads back in 0 to 360. Mouse pitch works only strictly between 300 and 350.
        // Outside that band the angle creeps back 0.1 degrees per frame, the short way, and input
        // is ignored. A move past 360 reads back near zero, so below 145 (opposite the band) the
        // way back is down through 360.
        if (transform.eulerAngles.x < 350 && transform.eulerAngles.x > 300)
        {
            transform.eulerAngles += new Vector3(-Input.GetAxis("Mouse Y") * 2f, 0, 0);
        }
        else if (transform.eulerAngles.x>350 || transform.eulerAngles.x < 145)
        {
            transform.eulerAngles += new Vector3(-0.1f, 0, 0);
        }
        else if (transform.eulerAngles.x < 300)
        {
            transform.eulerAngles += new Vector3(0.1f, 0, 0);
        }


        // Yaw follows the same rule, between 270 and 330, with 120 opposite the band.
        if (transform.eulerAngles.y < 330 && transform.eulerAngles.y > 270)
        {
            transform.eulerAngles += new Vector3(0, Input.GetAxis("Mouse X") * 2f, 0);
        }
        else if (transform.eulerAngles.y > 330 || transform.eulerAngles.y < 120)
        {
            transform.eulerAngles += new Vector3(0, -0.1f, 0);
        }
        else if (transform.eulerAngles.y < 270)
        {
            transform.eulerAngles += new Vector3(0, 0.1f, 0);
        }
    }
}
