/*
 * Shows an outline while the Wind clock is stopped (color 2) or rewinding (color 1) and hides it
 * at normal speed.
 */
using UnityEngine;
using DG.Tweening;
using Chronos;

public class WindOutline : MonoBehaviour
{
    private cakeslice.Outline outline;

    void Start()
    {
        outline = gameObject.GetComponent<cakeslice.Outline>();
    }

    void Update()
    {
        Clock wind = Timekeeper.instance.Clock("Wind");
        
        if (wind.localTimeScale == 0)
        {
            outline.color = 2;
            outline.eraseRenderer = false;
        }
        // Any other positive scale leaves the outline unchanged.
        if (wind.localTimeScale == 1)
        {
            outline.eraseRenderer = true;
        }
        if (wind.localTimeScale < 0)
        {
            outline.color = 1;
            outline.eraseRenderer = false;
        }
    }
}
