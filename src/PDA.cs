using UnityEngine;

/// <summary>
/// The player's PDA. Tab raises it and lowers it again; the DLAS log scrolls only while it is up.
/// </summary>
public class PDA : MonoBehaviour {

    /// <summary>
    /// Static, so RetroPrinterScriptBasic reads them without a reference. up is the PDA held up,
    /// upOk that it is ready to read. Start lowers it, so a reloaded scene begins with it down.
    /// </summary>
    public static bool up = false;
    public static bool upOk = false;

    void Start () {
        up = false;
        upOk = false;
    }

    // Update is called once per frame
    void Update () {
        if (Input.GetKeyDown(KeyCode.Tab))
        {
            up = !up;
            upOk = up;
        }
    }
}
