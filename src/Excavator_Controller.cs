/*
 * Drives an excavator model from four input axes on each physics step. FixedUpdate reads the cab,
 * bucket, dipper and boom axes and truncates each to an int. While the static findPartsByTag is
 * set, it also re-finds the four parts by tag. It then rotates each part at a fixed speed. Bucket,
 * dipper and boom turns are gated by ranges of their local Z angle, while the cab turns without
 * limit. The public button methods only write the direction flags.
 */
using UnityEngine;

public class Excavator_Controller : MonoBehaviour
{
    public static int MudCountInner;
    public static int MudCountOuter;
    public static int CountStop;
    /// <summary>
    /// Direction flags written by the button methods below. Each of those methods sets one flag
    /// true, or none.
    /// </summary>
    bool moveCabLeft;
    bool moveCabRight;
    bool moveBucketUp;
    bool moveBucketDown;
    bool moveDipperDown;
    bool moveDipperUp;
    bool moveBoomUp;
    bool moveBoomDown;
    public GameObject cab;
    public GameObject bucket;
    public GameObject dipper;
    public GameObject boom;
    /// <summary>
    /// While true, FixedUpdate replaces the four part references with tag lookups on every step, so
    /// objects assigned in the Inspector are overwritten. Start sets it true.
    /// </summary>
    public static bool findPartsByTag;


    /// <summary>
    /// Start resets this to 0 and CountStop to 4. Because they are static, any instance that starts
    /// resets them for all.
    /// </summary>
    public static int count;
    /// <summary>
    /// Last read axis values, shown in the Inspector; only 1 and -1 move a part.
    /// </summary>
    [Header("Excavater Controll States")]
    public int BucketUpDownState;
    public int BoomUPDownState;
    public int DipperUpDownState;
    public int CabRightLeftState;
    void Start()
    {

        CountStop = 4;
        count = 0;
        findPartsByTag = true;
    }

    void FixedUpdate()
    {

        // The cast truncates toward zero, so a partial axis such as 0.9 or -0.5 becomes 0 and only
        // full deflection moves a part.
        CabRightLeftState = (int)(ControlFreak2.CF2Input.GetAxis("CRL"));
        BucketUpDownState = (int)(ControlFreak2.CF2Input.GetAxis("BUUD"));
        DipperUpDownState = (int)(ControlFreak2.CF2Input.GetAxis("DUD"));
        BoomUPDownState = (int)(ControlFreak2.CF2Input.GetAxis("BOUD"));
        // FindWithTag returns null when no object carries the tag, and the rotation code below
        // then throws on that part.
        if (findPartsByTag) {
            cab = GameObject.FindWithTag("cab");
            bucket = GameObject.FindWithTag("bucket");
            dipper = GameObject.FindWithTag("dipper");
            boom = GameObject.FindWithTag("boom");
        }

       
        switch (CabRightLeftState)
        { 
            case 1:
                // Inside FixedUpdate, Time.deltaTime is the fixed step, so the cab turns 15
                // degrees per second about Y. With a 0.02 s step that is 0.3 degrees per call.
                cab.transform.Rotate(new Vector3(0, 15 * Time.deltaTime, 0));
                break;
            case -1:
                cab.transform.Rotate(new Vector3(0, -15 * Time.deltaTime, 0)); 
                break;
        }
        switch (BucketUpDownState)
        {
            case 1:
                // Raising is allowed while local Z is strictly between 223 and 300, and lowering
                // while it is strictly between 224 and 301. The check comes before the turn, so
                // one step can pass a bound. At 299.9 with a 0.02 s step, raising adds 0.5 to
                // reach 300.4 and then stops, but lowering still works from there.
                if (bucket.transform.localEulerAngles.z > 223)
                {
                    if (bucket.transform.localEulerAngles.z < 300)
                    {
                        bucket.transform.Rotate(new Vector3(0, 0, 25 * Time.deltaTime));
                    }
                 }
                break ;
            case -1:
                if (bucket.transform.localEulerAngles.z < 301)
                {
                    if (bucket.transform.localEulerAngles.z > 224)
                    {
                        bucket.transform.Rotate(new Vector3(0, 0, -25 * Time.deltaTime));
                    }
                }
                break;
        }

        switch (DipperUpDownState)
        {
            case 1:
                // The dipper rises at 15 degrees per second while Z is from 299 to 359 inclusive.
                // It lowers while Z is strictly between 300 and 360.
                if (dipper.transform.localEulerAngles.z <= 359)
                {
                    if (dipper.transform.localEulerAngles.z >= 299)
                    {
                        dipper.transform.Rotate(new Vector3(0, 0, 15 * Time.deltaTime));
                    }
                }
                break;
            case -1:
                Debug.Log("Dipper Case -1  " + dipper.transform.localEulerAngles.z);
                if (dipper.transform.localEulerAngles.z > 300)
                {
                    if (dipper.transform.localEulerAngles.z < 360)
                    {
                        dipper.transform.Rotate(new Vector3(0, 0, -15 * Time.deltaTime));
                    }
               }

                break;
        }

        switch (BoomUPDownState)
        {
            case 1:
                // The boom rises while Z is strictly between 1 and 20 and lowers while it is
                // strictly between 2 and 21, both at 15 degrees per second. For example, at Z 1.5
                // it can only be raised, and at 20.5 only lowered.
                if (boom.transform.localEulerAngles.z > 1) {
                    if (boom.transform.localEulerAngles.z < 20)
                    {
                        boom.transform.Rotate(new Vector3(0, 0, 15 * Time.deltaTime));
                    }
                }
                if (boom.transform.localEulerAngles.z < 0)
                {
                    
                }
                break;
            case -1:
                if (boom.transform.localEulerAngles.z < 21)
                {
                    if (boom.transform.localEulerAngles.z > 2) {
                        boom.transform.Rotate(new Vector3(0, 0, -15 * Time.deltaTime));
                    }
                }
                break;
        }

	
    }


    /// <summary>
    /// Each button method assigns every direction flag it names. cab_move_up1 and bucket_up set
    /// them all false.
    /// </summary>
    public void cab_move_left()
    {
        moveCabLeft = true;
        moveCabRight = false;
        moveBucketUp = false;
        moveBucketDown = false;
        moveDipperDown = false;
        moveDipperUp = false;
        moveBoomUp = false;
        moveBoomDown = false;
    }

    public void cab_move_up()
    {
        moveCabLeft = false;
        moveCabRight = false;
        moveBucketUp = false;
        moveBucketDown = false;

        moveDipperUp = false;
        moveBoomUp = false;
        moveBoomDown = false;
    }

    public void cab_move_Right()
    {
        moveCabLeft = false;
        moveCabRight = true;
        moveBucketUp = false;
        moveBucketDown = false;
        moveDipperDown = false;
        moveDipperUp = false;
        moveBoomDown = false;
        moveBoomUp = false;
    }

    public void cab_move_up1()
    {

        moveCabLeft = false;
        moveCabRight = false;
        moveBucketUp = false;
        moveBucketDown = false;
        moveDipperDown = false;
        moveDipperUp = false;
        moveBoomUp = false;
        moveBoomDown = false;
    }

    public void Bucket_Move_Up()
    {
        moveCabLeft = false;
        moveCabRight = false;
        moveBucketUp = true;
        moveBucketDown = false;
        moveDipperDown = false;
        moveDipperUp = false;
        moveBoomUp = false;
        moveBoomDown = false;
    }

    public void bucket_up()
    {

        moveCabLeft = false;
        moveCabRight = false;
        moveBucketUp = false;
        moveBucketDown = false;
        moveDipperDown = false;
        moveDipperUp = false;
        moveBoomUp = false;
        moveBoomDown = false;
    }

    public void Bucket_Move_Down()
    {
        moveCabLeft = false;
        moveCabRight = false;
        moveBucketUp = false;
        moveBucketDown = true;
        moveDipperDown = false;
        moveDipperUp = false;
        moveBoomUp = false;
        moveBoomDown = false;

    }

    public void Dipper_Move_Down()
    {
        moveCabLeft = false;
        moveCabRight = false;
        moveBucketUp = false;
        moveBucketDown = false;
        moveDipperDown = true;
        moveDipperUp = false;
        moveBoomUp = false;
        moveBoomDown = false;
    }

    public void Dipper_Move_Up()
    {
        moveCabLeft = false;
        moveCabRight = false;
        moveBucketUp = false;
        moveBucketDown = false;
        moveDipperDown = false;
        moveDipperUp = true;
        moveBoomUp = false;
        moveBoomDown = false;
    }

    public void Boom_Move_Up()
    {
        moveCabLeft = false;
        moveCabRight = false;
        moveBucketUp = false;
        moveBucketDown = false;
        moveDipperDown = false;
        moveDipperUp = false;
        moveBoomUp = true;
        moveBoomDown = false;
    }

    public void Boom_Move_Down()
    {

        moveCabLeft = false;
        moveCabRight = false;
        moveBucketUp = false;
        moveBucketDown = false;
        moveDipperDown = false;
        moveDipperUp = false;
        moveBoomUp = false;
        moveBoomDown = true;
    }
}
