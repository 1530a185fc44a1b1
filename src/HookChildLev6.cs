/*
 * Reacts to trigger contacts: touching a collider tagged Hook makes this object a child of the
 * hook so it moves with it, and touching one tagged Dummy hides it and adds one to the static
 * counter on WallTriggerLev6 that all instances share. Counts of 3, 6 and 9 show the crane-shift
 * button, and 11 schedules level completion 2.5 seconds later, which clears the shared static
 * counters before calling GameManager.
 */
using UnityEngine;
using UnityEngine.UI;

public class HookChildLev6 : MonoBehaviour
{
    public Animator CamAnim;
    public GameObject CameraObj;
    public GameManager gameManager;
    public static int count;

    public Button CraneShiftBtn;

    // Use this for initialization
    void Start()
    {
        // The button stays hidden until a Dummy contact reaches one of the switch counts, and
        // CranBtnOff hides it again.
        CraneShiftBtn.gameObject.SetActive(false);       

        gameManager = FindObjectOfType<GameManager>();
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "Hook")
        {
            Debug.Log("Wall Collider Working");
            this.gameObject.transform.SetParent(col.gameObject.transform);
        }
        if (col.gameObject.tag == "Dummy")

        {

            // Because the counter is static, the switch below tests the total from all instances,
            // not from this object alone.
            WallTriggerLev6.CountDeActive++;
            this.gameObject.SetActive(false);
            Debug.Log("Count Deactive  :" + WallTriggerLev6.CountDeActive);
            switch (WallTriggerLev6.CountDeActive)
            {
                case 3:

                    CraneShiftBtn.gameObject.SetActive(true);
                    break;

                case 6:

                    CraneShiftBtn.gameObject.SetActive(true);
                    break;

                case 9:

                    CraneShiftBtn.gameObject.SetActive(true);
                    break;

                case 11:

                    // The string must match the LevelCompleteInner method name exactly.
                    Invoke("LevelCompleteInner", 2.5f);
                    break;

            }
        }
    }

    public void LevelCompleteInner()
    {
        // These statics keep their values across scene loads, so they are zeroed before the level
        // ends.
        WallTriggerLev6.Cranecount = 0;
        WallTriggerLev6.CountDeActive = 0;
        HookChildLev6.count = 0;
        gameManager.LevelComplete();
    }
    public void CranBtnOff()
    {
        CraneShiftBtn.gameObject.SetActive(false);
    }
}
