/*
 * A periodic spawner that takes pooled copies of box and places them around P1's parent, at a
 * random point inside a disk or ball of radius CreateRadius. Every CreateTime seconds, Create
 * first checks the optional button gates. It then checks the CreateNum cap on tracked clones and,
 * when timeClock is set, whether the Enemies clock runs at a scale of exactly 1. Each clone is
 * tracked in clones and can be pushed along P1 minus P2. Aim-tagged objects inside the trigger are
 * despawned and dropped from the list, which frees room under the cap.
 */
using UnityEngine;
using System.Collections.Generic;
using Lean;
using Chronos;

public class CreateBoxs : MonoBehaviour
{
    /// <summary>
    /// Switch objects whose Button.on_bool gates spawning when button is set; button_go2 is read
    /// only when two_button is also set.
    /// </summary>
    public GameObject button_go, button_go2;
    public bool button, two_button;
    Vector3 position;
    //對應按鈕開關

    public GameObject box;

    List<GameObject> clones = new List<GameObject>();

    public int CreateNum = 300;
    public float CreateTime = 1;
    public Transform P1, P2, P3, P4;

    /// <summary>
    /// When true, spawning also waits until the Enemies clock's timeScale equals 1, so a paused,
    /// slowed or rewinding clock halts it.
    /// </summary>
    public bool timeClock;//set another clock

    /// <summary>
    /// Placement modes are checked in the order level, verticalA, verticalB, sphere. A later true
    /// mode overwrites an earlier position, so sphere wins over all. With none set, position keeps
    /// its last value, which starts at the zero vector.
    /// </summary>
    public bool verticalA, verticalB, sphere, force;
    public float forceValue = 100;

    public float CreateRadius = 2;
    public bool level = true;
    // Use this for initialization
    void Start()
    {
        // The interval is read only once, here; changing CreateTime later does not change the
        // spawn rate.
        InvokeRepeating("Create", 0, CreateTime);
    }

    void OnTriggerStay(Collider coll)
    {
        if (coll.tag == "Aim")
        {
            // Removing it from clones lowers the count checked against CreateNum; an Aim object
            // that is not in the list is still despawned.
            clones.Remove(coll.gameObject);
            LeanPool.Despawn(coll.gameObject, 0);
        }
    }

    void Create()
    {
        Clock enemies = Timekeeper.instance.Clock("Enemies");

        if (button)
        {
            if (button_go.GetComponent<Button>().on_bool == true)
            {
                //2個按鈕的正負判斷
                if (two_button)
                {
                    // With two switches, both must be on; if the second is off, this whole tick is
                    // skipped.
                    if (button_go2.GetComponent<Button>().on_bool == false)
                    {
                        return;
                    }
                }

                if (clones.Count < CreateNum && timeClock == false)
                {
                    // For example, with CreateRadius 2 and dis (1, -0.5), level gives the parent
                    // plus (1, 0, -0.5), verticalA gives the parent plus (1, -0.5, 0) and
                    // verticalB gives the parent plus (0, 1, -0.5).
                    Vector2 dis = Random.insideUnitCircle * CreateRadius;
                    if (level == true)
                    {
                        position = P1.parent.transform.position + new Vector3(dis.x, 0, dis.y);
                    }
                    if (verticalA == true)
                    {
                        position = P1.parent.transform.position + new Vector3(dis.x, dis.y, 0);
                    }
                    if (verticalB == true)
                    {
                        position = P1.parent.transform.position + new Vector3(0, dis.x, dis.y);
                    }
                    if (sphere == true)
                    {
                        position = P1.parent.transform.position + (Random.insideUnitSphere * CreateRadius);
                    }
                    GameObject clone = LeanPool.Spawn(box, position, Quaternion.identity);

                    clones.Add(clone);
                    if (force == true)
                    {
                        // The spawned box needs a Rigidbody. The force points from P2 toward P1
                        // and grows with their distance, so a 2-unit gap with forceValue 100 gives
                        // a push of 200 along that line.
                        clone.GetComponent<Rigidbody>().AddForce((P1.position - P2.position) * forceValue);
                    }

                }
                else if (clones.Count < CreateNum && timeClock == true && enemies.timeScale == 1)
                {
                    // Same placement and spawn steps as the branch above, reached only by spawners
                    // that have timeClock set.
                    Vector2 dis = Random.insideUnitCircle * CreateRadius;
                    if (level == true)
                    {
                        position = P1.parent.transform.position + new Vector3(dis.x, 0, dis.y);
                    }
                    if (verticalA == true)
                    {
                        position = P1.parent.transform.position + new Vector3(dis.x, dis.y, 0);
                    }
                    if (verticalB == true)
                    {
                        position = P1.parent.transform.position + new Vector3(0, dis.x, dis.y);
                    }
                    if (sphere == true)
                    {
                        position = P1.parent.transform.position + (Random.insideUnitSphere * CreateRadius);
                    }
                    GameObject clone = LeanPool.Spawn(box, position, Quaternion.identity);

                    clones.Add(clone);
                    if (force == true)
                    {
                        clone.GetComponent<Rigidbody>().AddForce((P1.position - P2.position) * forceValue);
                    }

                }
            }
        }
        else
        {
            // Without a switch, the same two cases are checked on every tick.
            if (clones.Count < CreateNum && timeClock == false)
            {
                Vector2 dis = Random.insideUnitCircle * CreateRadius;
                if (level == true)
                {
                    position = P1.parent.transform.position + new Vector3(dis.x, 0, dis.y);
                }
                if (verticalA == true)
                {
                    position = P1.parent.transform.position + new Vector3(dis.x, dis.y, 0);
                }
                if (verticalB == true)
                {
                    position = P1.parent.transform.position + new Vector3(0, dis.x, dis.y);
                }
                if (sphere == true)
                {
                    position = P1.parent.transform.position + (Random.insideUnitSphere * CreateRadius);
                }
                GameObject clone = LeanPool.Spawn(box, position, Quaternion.identity);

                clones.Add(clone);
                if (force == true)
                {
                    clone.GetComponent<Rigidbody>().AddForce((P1.position - P2.position) * forceValue);
                }
            }
            else if (clones.Count < CreateNum && timeClock == true && enemies.timeScale == 1)
            {
                Vector2 dis = Random.insideUnitCircle * CreateRadius;
                if (level == true)
                {
                    position = P1.parent.transform.position + new Vector3(dis.x, 0, dis.y);
                }
                if (verticalA == true)
                {
                    position = P1.parent.transform.position + new Vector3(dis.x, dis.y, 0);
                }
                if (verticalB == true)
                {
                    position = P1.parent.transform.position + new Vector3(0, dis.x, dis.y);
                }
                if (sphere == true)
                {
                    position = P1.parent.transform.position + (Random.insideUnitSphere * CreateRadius);
                }
                GameObject clone = LeanPool.Spawn(box, position, Quaternion.identity);

                clones.Add(clone);
                if (force == true)
                {
                    clone.GetComponent<Rigidbody>().AddForce((P1.position - P2.position) * forceValue);
                }
            }
        }


    }


    // Update is called once per frame
    void Update()
    {

    }
}
