/*
 * Tilts a bulldozer arm and blade around their local z axes from the "BUD" input axis, stopping
 * the arm at angle limits, and keeps a marker transform on the blade each frame.
 */
using ControlFreak2;
using UnityEngine;
using UnityEngine.UI;

public class BuldozerControll : MonoBehaviour
{
	public Transform BuldozerArm;
	public Transform BuldozerBlade;
	Vector3 BuldozerArmRotation;
	Vector3 BuldozerBladeRotation;
	float BuldozerArmAngle;
	float BuldozerBladAngle;
	public int BuldozerUpDownState;
	public float speed;

	public Transform BladeLocation;

	private void Start()
	{
		// deltaTime is read once here, so every Update adds the same fixed step rather than one
		// scaled to each frame.
		BuldozerArmRotation = new Vector3(0, 0, 1.5f * speed * Time.deltaTime);
		BuldozerBladeRotation = new Vector3(0, 0, 5 * speed * Time.deltaTime);
	}
	private void Update()
	{
		if (BuldozerBlade && BladeLocation)
		{
			BladeLocation.transform.position = BuldozerBlade.transform.position;
			
		}

		BuldozerArmAngle = BuldozerArm.localEulerAngles.z;
		BuldozerBladAngle = BuldozerBlade.localEulerAngles.z;
		
		// The cast truncates toward zero, so an axis value of 0.9 gives 0 and only a full ±1 moves
		// anything.
		BuldozerUpDownState = (int) CF2Input.GetAxis("BUD");
		switch (BuldozerUpDownState)
		{
			
			case 1:

				// localEulerAngles.z runs 0–360, so once the arm leaves this window no further
				// raising happens.
				if ((BuldozerArmAngle > 2f) && (BuldozerArmAngle < 55f))
				{

					if (BuldozerArmAngle > 30)
					{
						BuldozerBlade.transform.localEulerAngles += BuldozerBladeRotation;
					}
					Debug.Log("Case 1");
					BuldozerArm.transform.localEulerAngles += BuldozerArmRotation;
				}
				break;
			case -1:

				if ((BuldozerArmAngle > 3f) && (BuldozerArmAngle < 56f))
				{
					// The blade turns back only below 28°, while raising turns it only above 30°.
					if (BuldozerArmAngle < 28)
					{
						BuldozerBlade.transform.localEulerAngles -= BuldozerBladeRotation;
					}

					Debug.Log("-1 case" + BuldozerArmAngle);
					BuldozerArm.transform.localEulerAngles -= BuldozerArmRotation;
				}
				
				break;
			
		}
		
	}

	public static int MudCount = 0;
}
