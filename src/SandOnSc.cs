/*
 * Counts sand pieces the trigger collider passes through and shows the count on a progress bar. At
 * the finish trigger it swaps to an animated top camera, hides all remaining sand and calls
 * GameManager.LevelComplete 4.5 seconds later.
 */
using UnityEngine;
using UnityEngine.UI;

public class SandOnSc : MonoBehaviour {

	private int count;
	public GameObject Mud;
	public GameObject SandObj;
	public GameObject[] Sand;
	private GameManager gameManager;

	public GameObject TopCam;
	public Animator TopCamAnim;
	public GameObject VehicleCam;

	public Image Fillingimage;
	public Image InnerBar;

	void Start () {

		TopCam.SetActive(true);
		TopCamAnim = TopCam.GetComponent<Animator>();
		TopCam.SetActive(false);

		gameManager = FindObjectOfType<GameManager>();
		SandObj.SetActive(true);
	}


	void Update () {
		
	}


	void OnTriggerEnter(Collider col)
	{

		// Turning the renderer off marks a piece as collected, so the enabled check counts each
		// piece only once.
		if(col.gameObject.tag == "Sand" && col.gameObject.GetComponent<MeshRenderer>().enabled){
			
			Fillingimage.gameObject.SetActive(true);
			col.gameObject.GetComponent<MeshRenderer>().enabled = false;
			count=count+1;
			


			// With 10 pieces collected fillAmount is 0.25, and 40 pieces fill the bar.
			InnerBar.fillAmount =count/40f;


		}

		if(col.gameObject.tag == "Finish"){
			VehicleCam.SetActive(false);
			TopCam.SetActive(true);
			TopCamAnim.SetTrigger("StartMove");

			for (int i = 0; i < Sand.Length; i++) {
				Sand[i].GetComponent<MeshRenderer>().enabled = false;
			}

			// Invoke finds the method by its name, so renaming LevelCompleteFun means changing
			// this string too.
			Invoke("LevelCompleteFun",4.5f);
		
		}
	
	}



	void LevelCompleteFun(){

		gameManager.LevelComplete();

	}
		

}
