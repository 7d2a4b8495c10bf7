/*
 * Pushes rigidbodies along a wind source's forward axis and stores the push meant for the player
 * in one of five static slots chosen by windNum. Each frame it may be gated by one or two Button
 * components. When it runs, it reads the Wind clock to pick a strength range, rolls a random
 * strength and finds the colliders within radius. It then casts a ray from the source to each
 * rigidbody to see if the path is clear. Clear bodies get an acceleration, and the slot is set to
 * half the strength scaled by windToPlayer, or cleared. All instances share the slots.
 */
using UnityEngine;
using DG.Tweening;
using Chronos;

public class Wind : MonoBehaviour
{
    /// <summary>
    /// Read only when button is true; its Button.on_bool must be on for the wind to blow.
    /// </summary>
    public GameObject button_go;
    /// <summary>
    /// A second gate, checked only when two_button is also true.
    /// </summary>
    public GameObject button_go2;
    public bool button;
    public bool two_button;
    /// <summary>
    /// When true, the player is never pushed by force: a clear line only writes its slot, and a
    /// blocked line clears it. When false, every clear body, player or not, writes the slot and
    /// gets the force.
    /// </summary>
    public bool Fix;
    /// <summary>
    /// Set true whenever a zone sees the Wind clock at normal speed; this class never sets it back
    /// to false.
    /// </summary>
    public static bool wind = false;

    /// <summary>
    /// Player push per zone, one slot for each windNum from 1 to 5. Zones with the same windNum
    /// overwrite each other, and a windNum outside 1 to 5 writes no slot.
    /// </summary>
    public static Vector3 windVector1 = Vector3.zero;
    public static Vector3 windVector2 = Vector3.zero;
    public static Vector3 windVector3 = Vector3.zero;
    public static Vector3 windVector4 = Vector3.zero;
    public static Vector3 windVector5 = Vector3.zero;

    /// <summary>
    /// Loop index and player flag are kept as fields and are rewritten for every collider.
    /// </summary>
    private int i;
    private bool player;

    /// <summary>
    /// Overwritten with a fresh roll in every frame the zone scans, so the Inspector value only
    /// matters until the first scan.
    /// </summary>
    public float windStrength = 4f;
    /// <summary>
    /// Range used at normal speed; Update copies or negates these values into windStrengthMin and
    /// windStrengthMax.
    /// </summary>
    public float windStrengthMinP;
    public float windStrengthMaxP = 20f;
    public float radius = 1234567f;
    /// <summary>
    /// Scales only the slot value, not the force applied to bodies.
    /// </summary>
    public float windToPlayer = 1f;
    public int windNum;

    public Transform windTransformPosition;
	public Transform windTransformRotation;

    /// <summary>
    /// Working range for Random.Range; a positive clock scale other than 1 keeps the last range in
    /// place.
    /// </summary>
    private float windStrengthMin;

    private float windStrengthMax = 20f;

    /// <summary>
    /// Every zone zeroes all five shared slots, not only its own.
    /// </summary>
    void Start()
    {
        windVector1 = Vector3.zero;
        windVector2 = Vector3.zero;
        windVector3 = Vector3.zero;
        windVector4 = Vector3.zero;
        windVector5 = Vector3.zero;
    }

    /// <summary>
    /// Zeroes this zone's slot of the player's push.
    /// </summary>
    void ClearSlot()
    {
        if (windNum == 1)
            windVector1 = Vector3.zero;
        if (windNum == 2)
            windVector2 = Vector3.zero;
        if (windNum == 3)
            windVector3 = Vector3.zero;
        if (windNum == 4)
            windVector4 = Vector3.zero;
        if (windNum == 5)
            windVector5 = Vector3.zero;
    }

    void Update()
    {
        Clock wind = Timekeeper.instance.Clock("Wind");

        // With button set, the zone runs only while button_go's Button is on, and with two_button
        // only while button_go2's is on as well; otherwise its slot is cleared.
        if (button)
        {
            if(button_go.GetComponent<Button>().on_bool)
            {
                if(two_button)
                {
                    if (!button_go2.GetComponent<Button>().on_bool)
                    {
                        ClearSlot();
                        return;
                    }
                }
                // A stopped clock gives a range of 0 to 0, so the roll is 0 and bodies get no
                // push.
                if(wind.localTimeScale == 0)
                {
                    ClearSlot();
                    windStrengthMin = 0;
                    windStrengthMax = 0;
                }

                if (wind.localTimeScale == 1)
                {
                    Wind.wind = true;
                    windStrengthMin = windStrengthMinP;
                    windStrengthMax = windStrengthMaxP;
                }
                // Rewinding flips the range. Example: with MinP 5 and MaxP 20, normal play rolls 5
                // to 20 along forward, while rewind rolls -20 to -5 and pulls back.
                if (wind.localTimeScale < 0)
                {
                    windStrengthMin = -windStrengthMaxP;
                    windStrengthMax = -windStrengthMinP;
                }

                // Without both transforms nothing is rolled or scanned, and the slot keeps its
                // last value unless the clock is stopped.
                if (windTransformPosition != null && windTransformRotation != null)
                {
                    // The roll changes every frame, so the push varies within the range from one
                    // frame to the next.
                    windStrength = Random.Range(windStrengthMin, windStrengthMax);
                    // Aligns the rotation transform with this object; the forward axis of
                    // windTransformPosition sets the push direction.
                    windTransformRotation.rotation = transform.rotation;
                    Collider[] windZone = Physics.OverlapSphere(windTransformPosition.transform.position, radius);
                    // The slot is cleared, then written per body visited, so the last matching body in
                    // this frame's list decides its value, and with none it stays zero.
                    ClearSlot();
                    for (i = 0; i < windZone.Length; i++)
                    {
                        // Colliders without a Rigidbody on their own object are skipped.
                        if (windZone[i].GetComponent<Rigidbody>() != null)
                        {
                            if (windZone[i].GetComponent<Rigidbody>().gameObject.tag == "Player")
                            {
                                player = true;
                            }
                            else
                            {
                                player = false;
                            }
                            RaycastHit rayhit;
                            // The ray aims at the body's origin, so whatever lies between the
                            // source and that point decides which branch runs.
                            Vector3 direction = windZone[i].GetComponent<Rigidbody>().gameObject.transform.position - windTransformPosition.transform.position;
                            // A ray that hits nothing leaves this body unpushed and its slot
                            // unchanged.
                            if (Physics.Raycast(windTransformPosition.transform.position, direction, out rayhit))
                            {
                                // Example: forward (0, 0, 1), windStrength 10 and windToPlayer 1
                                // give a slot of (0, 0, 5). With Fix, the player gets only this
                                // slot value and no AddForce, because this branch comes before the
                                // force branch.
                                if (player && rayhit.collider.gameObject.tag == "Player" && Fix)
                                {
                                    if (windNum == 1)
                                        windVector1 = windTransformPosition.transform.forward * windStrength * 0.5f * windToPlayer;
                                    if (windNum == 2)
                                        windVector2 = windTransformPosition.transform.forward * windStrength * 0.5f * windToPlayer;
                                    if (windNum == 3)
                                        windVector3 = windTransformPosition.transform.forward * windStrength * 0.5f * windToPlayer;
                                    if (windNum == 4)
                                        windVector4 = windTransformPosition.transform.forward * windStrength * 0.5f * windToPlayer;
                                    if (windNum == 5)
                                        windVector5 = windTransformPosition.transform.forward * windStrength * 0.5f * windToPlayer;
                                }
                                else if (player && rayhit.collider.gameObject.tag != "Player" && Fix)
                                {
                                    ClearSlot();
                                }
                                else if (rayhit.transform.GetComponent<Rigidbody>() == windZone[i].GetComponent<Rigidbody>())
                                {
                                    // Without Fix, any clear body writes the slot, not only the
                                    // player.
                                    if (!Fix)
                                    {
                                        if (windNum == 1)
                                            windVector1 = windTransformPosition.transform.forward * windStrength * 0.5f * windToPlayer;
                                        if (windNum == 2)
                                            windVector2 = windTransformPosition.transform.forward * windStrength * 0.5f * windToPlayer;
                                        if (windNum == 3)
                                            windVector3 = windTransformPosition.transform.forward * windStrength * 0.5f * windToPlayer;
                                        if (windNum == 4)
                                            windVector4 = windTransformPosition.transform.forward * windStrength * 0.5f * windToPlayer;
                                        if (windNum == 5)
                                            windVector5 = windTransformPosition.transform.forward * windStrength * 0.5f * windToPlayer;
                                    }
                                    // Acceleration ignores mass, so light and heavy bodies gain
                                    // the same speed. Only a body that the ray hits itself is pushed.
                                    windZone[i].GetComponent<Rigidbody>().AddForce(windTransformPosition.transform.forward * windStrength, ForceMode.Acceleration);
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // With the first button off, the player push stops at once.
                ClearSlot();
            }
        }
        else
        {
            // Without a button gate, the zone runs the same clock, roll, scan and push steps every
            // frame.
            if (wind.localTimeScale == 0)
            {
                ClearSlot();
                windStrengthMin = 0;
                windStrengthMax = 0;
            }

            if (wind.localTimeScale == 1)
            {
                Wind.wind = true;
                windStrengthMin = windStrengthMinP;
                windStrengthMax = windStrengthMaxP;
            }
            if (wind.localTimeScale < 0)
            {
                windStrengthMin = -windStrengthMaxP;
                windStrengthMax = -windStrengthMinP;
            }

            if (windTransformPosition != null && windTransformRotation != null)
            {
                windStrength = Random.Range(windStrengthMin, windStrengthMax);
                windTransformRotation.rotation = transform.rotation;
                Collider[] windZone = Physics.OverlapSphere(windTransformPosition.transform.position, radius);
                ClearSlot();
                for (i = 0; i < windZone.Length; i++)
                {
                    if (windZone[i].GetComponent<Rigidbody>() != null)
                    {
                        if (windZone[i].GetComponent<Rigidbody>().gameObject.tag == "Player")
                        {
                            player = true;
                        }
                        else
                        {
                            player = false;
                        }
                        RaycastHit rayhit;
                        Vector3 direction = windZone[i].GetComponent<Rigidbody>().gameObject.transform.position - windTransformPosition.transform.position;
                        if (Physics.Raycast(windTransformPosition.transform.position, direction, out rayhit))
                        {
                            if (player && rayhit.collider.gameObject.tag == "Player" && Fix)
                            {
                                if (windNum == 1)
                                    windVector1 = windTransformPosition.transform.forward * windStrength * 0.5f * windToPlayer;
                                if (windNum == 2)
                                    windVector2 = windTransformPosition.transform.forward * windStrength * 0.5f * windToPlayer;
                                if (windNum == 3)
                                    windVector3 = windTransformPosition.transform.forward * windStrength * 0.5f * windToPlayer;
                                if (windNum == 4)
                                    windVector4 = windTransformPosition.transform.forward * windStrength * 0.5f * windToPlayer;
                                if (windNum == 5)
                                    windVector5 = windTransformPosition.transform.forward * windStrength * 0.5f * windToPlayer;
                            }
                            else if (player && rayhit.collider.gameObject.tag != "Player" && Fix)
                            {
                                ClearSlot();
                            }
                            else if (rayhit.transform.GetComponent<Rigidbody>() == windZone[i].GetComponent<Rigidbody>())
                            {
                                if (!Fix)
                                {
                                    if (windNum == 1)
                                        windVector1 = windTransformPosition.transform.forward * windStrength * 0.5f * windToPlayer;
                                    if (windNum == 2)
                                        windVector2 = windTransformPosition.transform.forward * windStrength * 0.5f * windToPlayer;
                                    if (windNum == 3)
                                        windVector3 = windTransformPosition.transform.forward * windStrength * 0.5f * windToPlayer;
                                    if (windNum == 4)
                                        windVector4 = windTransformPosition.transform.forward * windStrength * 0.5f * windToPlayer;
                                    if (windNum == 5)
                                        windVector5 = windTransformPosition.transform.forward * windStrength * 0.5f * windToPlayer;
                                }
                                // A negative strength, as during rewind, gives an acceleration
                                // against the forward axis.
                                windZone[i].GetComponent<Rigidbody>().AddForce(windTransformPosition.transform.forward * windStrength, ForceMode.Acceleration);
                            }
                        }
                    }
                }
            }
        }
    }
}
