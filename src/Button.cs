/*
 * A two-state switch that swaps between two meshes and plays an on or off sound at each change. A
 * normal button flips when E is released while the player stands in its trigger. A boxButton
 * ignores E and stays on while at least one collider is inside its trigger, which objectStay
 * counts. reverse makes it start on and inverts the pressure-plate mapping. Other scripts read the
 * result from on_bool.
 */
using UnityEngine;

public class Button : MonoBehaviour {

    AudioSource off_S;
    AudioSource on_S;
    MeshRenderer off_M;
    MeshRenderer on_M;
    bool stay;
    int objectStay;

    /// <summary>
    /// on and on_bool are always written together with the same value.
    /// </summary>
    public bool on, on_bool, boxButton, reverse;

    // Use this for initialization
    void Start () {
        // Expects at least two AudioSources, the first for the off sound and the second for the on
        // sound, and a first child that has a MeshRenderer.
        AudioSource[] audios = this.gameObject.GetComponents<AudioSource>();
        off_S = audios[0];
        on_S = audios[1];

        off_M = this.gameObject.transform.GetChild(0).gameObject.GetComponent<MeshRenderer>();
        on_M = this.gameObject.GetComponent<MeshRenderer>();

        if (reverse == true)
        {
            on_bool = true;
            // In the on state the object's own mesh is hidden and the child's mesh is shown; off
            // is the opposite.
            on_M.enabled = false;
            off_M.enabled = true;
            on = true;
        }
        else
        { 
            on_bool = false;
            on_M.enabled = true;
            off_M.enabled = false;
            on = false;
        }
    }
	
	// Update is called once per frame
	void Update () {

		if(boxButton){}//若是地板開關則經過碰撞器判斷
        else if(Input.GetKeyUp(KeyCode.E) && stay == true)
        {
            if (on == false)
            {
                on_S.Play();
                on = true;
                on_bool = true;
                on_M.enabled = false;
                off_M.enabled = true;
            }
            else
            {
                off_S.Play();
                on = false;
                on_bool = false;
                on_M.enabled = true;
                off_M.enabled = false;
            }
        }
	}

    void OnTriggerEnter(Collider coll)
    {
        // Counts every collider whatever its tag, so only the first one to enter (count 0 to 1)
        // presses the plate. For example, a box and then the player give 1 and then 2, and only
        // the first changes the state.
        objectStay += 1;

        if(boxButton == true && objectStay == 1)
        {
            if (reverse == true)
            {
                off_S.Play();
                on = false;
                on_bool = false;
                on_M.enabled = true;
                off_M.enabled = false;
            }
            else
            {
                on_S.Play();
                on = true;
                on_bool = true;
                on_M.enabled = false;
                off_M.enabled = true;
            }
        }

    }
    void OnTriggerStay(Collider coll)
    {
        if (coll.tag == "Player")
        {
            stay = true;
        }
    }
    void OnTriggerExit(Collider coll)
    {
        objectStay -= 1;

        if (coll.tag == "Player")
        {
            stay = false;
        }

        // The plate releases only when the last collider has left and the count is back to 0.
        if (boxButton == true && objectStay == 0)
        { 
            if (reverse == true)
            {
                on_S.Play();
                on = true;
                on_bool = true;
                on_M.enabled = false;
                off_M.enabled = true;
            }
            else
            {
                off_S.Play();
                on = false;
                on_bool = false;
                on_M.enabled = true;
                off_M.enabled = false;
            }
        }       
    }
}
