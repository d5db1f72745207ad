using UnityEngine;

/// <summary>
/// Hides the object by moving it far away rather than disabling it, and counts frames, so timing
/// depends on frame rate.
/// </summary>
public class Timer : MonoBehaviour
{
    // Duration of object visibility (frame)
    [SerializeField]
    int timeAppear = 60;

    // Duration of object not visibility (frame)
    [SerializeField]
    int timeDisappear = 30;

    // Initial visibility
    [SerializeField]
    bool appearOnStart;

    // Countdown the time until when it cannot be the next phase
    int tAppear;
    int tDisappear;

    // Whether the object can be seen
    bool appear;
    
    // Visible position/coordinates
    Vector3 initPos;

    // The position/coordinates when it is not visible
    Vector3 outPos;

    // Start the countdown time when the game starts (frame)
    [SerializeField]
    int startTime = 30;

    // Start is called before the first frame update
    void Start()
    {
        // Confirm the time until the visible phase starts
        tAppear = timeAppear;
        tDisappear = timeDisappear;

        // Initial settings for visibility
        appear = appearOnStart;

        // Initial settings for coordinates
        initPos = transform.localPosition;
        outPos = new Vector3(-9999, -9999, 0);

        // Initial settings for coordinates or countdown time
        if (appear)
        {
            tAppear = startTime;
        }
        else
        {
            transform.localPosition = outPos;
            // The first phase lasts startTime frames. With the defaults and appearOnStart set, the
            // object is visible for 30 frames, hidden for 30, then visible for 60.
            tDisappear = startTime;
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Figure out whether to appear or disappear
        if (appear)
        {
            tAppear--;
            // The <= check means a duration of zero or less still gives a one-frame phase.
            if(tAppear <= 0)
            {
                tAppear = 0;
                tDisappear = timeDisappear;
                appear = false;
                transform.localPosition = outPos;
            }
        }
        else
        {
            tDisappear--;
            if (tDisappear <= 0)
            {
                tDisappear = 0;
                tAppear = timeAppear;
                appear = true;
                transform.localPosition = initPos;
            }
        }
    }
}
