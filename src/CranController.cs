/*
 * Drives a crane from ControlFreak2 input on each physics step. The "MCLR" axis turns the rotating
 * part between yaw limits, the "MCUD" axis slides the scrolling part along its local z, and the L
 * and O keys shorten or lengthen the rope by changing its y scale. The hook is snapped to a marker
 * transform every step.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using TMPro;

using ControlFreak2;
using UnityEngine.SceneManagement;
using GoogleMobileAds.Api;
using System.Xml.Schema;
using UnityEngine.Audio;

public class CranController : MonoBehaviour
{
	public Transform rotatPart;
	public Transform scrollPart;
	public float minRotatePart;
	public float maxRotatePart;
	public float RotationSpeed = 1f;
	private float angle;

	public float minScroll;
	public float maxScroll;

	public float minRopExtension;
	public float maxRopExtension;
	public int StateRotatPart;
	private float yAxis = 1f;
	public int StateScroll;
	public GameObject rope;
	public GameObject hook;
	public Transform hookPosition;
	public bool stopMove;

	public int DownUpStat;
	private bool moveDown;
	private bool moveUp;

	void Start()
    {
		// The rope length starts from the scene's own y scale.
		yAxis = rope.transform.localScale.y;
	}

	
	void FixedUpdate()
    {
		
		// This runs first, so the hook still follows even when a later limit check returns early.
		hook.transform.position = hookPosition.transform.position;
		// The int cast truncates, so only full deflection (±1) acts and 0.7 becomes 0.
		StateRotatPart = (int)CF2Input.GetAxis("MCLR");
		StateScroll = (int)CF2Input.GetAxis("MCUD");

		switch (StateRotatPart)
		{
			case 1:

				angle = rotatPart.transform.localEulerAngles.y;
				// The engine reports 0..360, so 350 becomes -10 and compares correctly against a
				// negative minimum.
				angle = (angle > 180) ? angle - 360 : angle;

				if (angle < maxRotatePart)
				{
					// One step can overshoot the limit, because the check happens before the
					// increment.
					rotatPart.localEulerAngles += new Vector3(0f, 0.1f, 0f) * RotationSpeed;
				}

				break;
			case -1:

				angle = rotatPart.transform.localEulerAngles.y;
				angle = (angle > 180) ? angle - 360 : angle;

				if (angle > minRotatePart)
				{
					rotatPart.localEulerAngles -= new Vector3(0f, 0.1f, 0f) * RotationSpeed;
				}

				break;
		}

		switch (StateScroll)
		{
			case 1:

				if (scrollPart.transform.localPosition.z >= 5)
				{
					print("positive side" + scrollPart.transform.localPosition.z);
					// This return leaves FixedUpdate, so the rope keys are ignored while scrolling
					// is pushed at a bound.
					return;
				}

				scrollPart.transform.Translate(Vector3.forward * Time.deltaTime * 5);

				break;
			case -1:


				if (scrollPart.transform.localPosition.z <= .4)
				{
					print("negative side" + scrollPart.transform.localPosition.z);
					return;
				}
				scrollPart.transform.Translate(-Vector3.forward * Time.deltaTime * 5);

				break;
		}
		
		if (CF2Input.GetKey(KeyCode.L))
		{
			// This return also skips the O check in that step.
			if (yAxis <= minRopExtension)
			{
				return;
			}

			yAxis -= 0.05f;
			rope.transform.localScale = new Vector3(rope.transform.localScale.x, Mathf.Abs(yAxis), rope.transform.localScale.z);
		}

		if (CF2Input.GetKey(KeyCode.O))
		{
			if (stopMove)
			{
				// While stopMove is set, O does not lengthen the rope and instead starts a
				// two-second timer that clears it.
				StartCoroutine(WaitToTrue());
				return;
			}

			if (yAxis >= maxRopExtension)
			{
				return;
			}

			yAxis += 0.05f;
			rope.transform.localScale = new Vector3(rope.transform.localScale.x, Mathf.Abs(yAxis), rope.transform.localScale.z);
		}
    }

	IEnumerator WaitToTrue()
	{
		yield return new WaitForSeconds(2f);
		stopMove = false;
	}

	public void DownPointerDown()
    {
		DownUpStat = 1;
	}

	public void DownPointerUp()
    {
		DownUpStat = 0;
	}

	public void UpPointerDown()
    {
		DownUpStat = -1;
	}

	public void UpPointerUp()
    {
		DownUpStat = 0;
	}

}
