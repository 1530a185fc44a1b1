using UnityEngine;

public class Excavator_Controller : MonoBehaviour
{
    public static int MudCountInner;
    public static int MudCountOuter;
    public static int CountStop;
    bool check;
    bool check1;
    bool check2;
    bool check3;
    bool check4;
    bool check5;
    bool check6;
    bool check7;
    public GameObject cab;
    public GameObject bucket;
    public GameObject dipper;
    public GameObject boom;
    public static bool check8;


    public static int count;
    [Header("Excavater Controll States")]
    public int BucketUpDownState;
    public int BoomUPDownState;
    public int DipperUpDownState;
    public int CabRightLeftState;
    void Start()
    {

        CountStop = 4;
        count = 0;
        check8 = true;
    }

    void FixedUpdate()
    {

        CabRightLeftState = (int)(ControlFreak2.CF2Input.GetAxis("CRL"));
        BucketUpDownState = (int)(ControlFreak2.CF2Input.GetAxis("BUUD"));
        DipperUpDownState = (int)(ControlFreak2.CF2Input.GetAxis("DUD"));
        BoomUPDownState = (int)(ControlFreak2.CF2Input.GetAxis("BOUD"));
        if (check8) {
            cab = GameObject.FindWithTag("cab");
            bucket = GameObject.FindWithTag("bucket");
            dipper = GameObject.FindWithTag("dipper");
            boom = GameObject.FindWithTag("boom");
        }

       
        switch (CabRightLeftState)
        { 
            case 1:
                cab.transform.Rotate(new Vector3(0, 15 * Time.deltaTime, 0));
                break;
            case -1:
                cab.transform.Rotate(new Vector3(0, -15 * Time.deltaTime, 0)); 
                break;
        }
        switch (BucketUpDownState)
        {
            case 1:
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


    public void cab_move_left()
    {
        check = true;
        check1 = false;
        check2 = false;
        check3 = false;
        check4 = false;
        check5 = false;
        check6 = false;
        check7 = false;
    }

    public void cab_move_up()
    {
        check = false;
        check1 = false;
        check2 = false;
        check3 = false;

        check5 = false;
        check6 = false;
        check7 = false;
    }

    public void cab_move_Right()
    {
        check = false;
        check1 = true;
        check2 = false;
        check3 = false;
        check4 = false;
        check5 = false;
        check7 = false;
        check6 = false;
    }

    public void cab_move_up1()
    {

        check = false;
        check1 = false;
        check2 = false;
        check3 = false;
        check4 = false;
        check5 = false;
        check6 = false;
        check7 = false;
    }

    public void Bucket_Move_Up()
    {
        check = false;
        check1 = false;
        check2 = true;
        check3 = false;
        check4 = false;
        check5 = false;
        check6 = false;
        check7 = false;
    }

    public void bucket_up()
    {

        check = false;
        check1 = false;
        check2 = false;
        check3 = false;
        check4 = false;
        check5 = false;
        check6 = false;
        check7 = false;
    }

    public void Bucket_Move_Down()
    {
        check = false;
        check1 = false;
        check2 = false;
        check3 = true;
        check4 = false;
        check5 = false;
        check6 = false;
        check7 = false;

    }

    public void Dipper_Move_Down()
    {
        check = false;
        check1 = false;
        check2 = false;
        check3 = false;
        check4 = true;
        check5 = false;
        check6 = false;
        check7 = false;
    }

    public void Dipper_Move_Up()
    {
        check = false;
        check1 = false;
        check2 = false;
        check3 = false;
        check4 = false;
        check5 = true;
        check6 = false;
        check7 = false;
    }

    public void Boom_Move_Up()
    {
        check = false;
        check1 = false;
        check2 = false;
        check3 = false;
        check4 = false;
        check5 = false;
        check6 = true;
        check7 = false;
    }

    public void Boom_Move_Down()
    {

        check = false;
        check1 = false;
        check2 = false;
        check3 = false;
        check4 = false;
        check5 = false;
        check6 = false;
        check7 = true;
    }
}
