/*
 * Plays a truck-delivery scene. A coroutine animates the intro text, drives the truck in, then
 * shows the handle. While van_bool is true, Update scrolls the background, and truck_move and
 * truck_stop switch that flag together with the engine sound, smoke and tyre animation. At the
 * background's end the truck leaves and the next button appears.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class delivery_script : MonoBehaviour {

	/// <summary>
	/// Set to true only by truck_move; cleared by Start, truck_stop and Update's end branch.
	/// </summary>
	public bool van_bool;

	/// <summary>
	/// Each wait matches the tween before it: 1 s slide in, 3 s hold, 1 s slide out, then 6 s for
	/// the truck to drive to local x -0.49.
	/// </summary>
	IEnumerator Start() {
		Camera.main.aspect = 1.5f;
		DorbeVan.ShowAddBanner (DorbeVan.TeldetixAdPostion.BottomCenter);
		yield return new WaitForSeconds (1f);
		iTween.MoveTo (GameObject.Find ("text"), iTween.Hash ("Position", new Vector3(0, -2.24f, 0), "time", 1f, "islocal", true, "easetype", "linear"));
		GameObject.Find ("text_sound").GetComponent<AudioSource> ().Play ();
		yield return new WaitForSeconds (3f);
		iTween.MoveTo (GameObject.Find ("text"), iTween.Hash ("Position", new Vector3(0, 4.71f, 0), "time", 1f, "islocal", true, "easetype", "linear"));
		yield return new WaitForSeconds (1f);
		van_bool = false;
		iTween.MoveTo(GameObject.Find("heavy_truck"),iTween.Hash("x",-0.49f,"y",0f,"time",6f,"easetype",iTween.EaseType.linear,"islocal",true));
		GameObject.Find ("tractor").GetComponent<AudioSource> ().Play ();
		yield return new WaitForSeconds (6f);
		GameObject.Find ("tyres").GetComponent<Animator> ().enabled = false;
		GameObject.Find ("tractor").GetComponent<AudioSource> ().Stop ();
		GameObject.Find ("smoke_partical").GetComponent<ParticleSystem> ().Stop ();    
		yield return new WaitForSeconds (1f);
		StartCoroutine ("show_handel");
	}

	void Update () {

		if (van_bool) {
			// Scrolls at 3.42 units per second while local x stays at or above -48.02. From x 0,
			// that is about 48.02 / 3.42 ≈ 14 s of driving.
			if (GameObject.Find ("bg").transform.localPosition.x >= -48.02f && van_bool) {

				GameObject.Find ("bg").transform.Translate (new Vector3 (-3.42f, 0, 0)*Time.deltaTime);
			}

			// This runs after the move, so it fires on the same frame the background crosses
			// -48.02. Clearing van_bool keeps the exit tween and next_button_come from starting
			// again on later frames.
			if (GameObject.Find ("bg").transform.localPosition.x <= -48.02f && van_bool) {
				GameObject.Find ("Canvas").transform.Find ("handel").gameObject.SetActive (false);
				iTween.MoveTo (GameObject.Find ("heavy_truck"), iTween.Hash ("x", 15f, "y", 0f, "z", 0f, "time", 6f, "easetype", iTween.EaseType.linear, "islocal", true, "oncomplete", "nextbutton", "oncompletetarget", gameObject));
				Debug.Log ("heloooooooooooooooooo");
				van_bool = false;
				StartCoroutine ("next_button_come");
			}

		}
	}

	public void show_handel(){
		GameObject.Find ("Canvas").transform.Find ("handel").gameObject.SetActive (true);
		GameObject.Find ("tyres").GetComponent<Animator> ().enabled = false;

	}

	public void truck_move(){
		GameObject.Find ("tractor").GetComponent<AudioSource> ().Play ();
		van_bool = true;
		GameObject.Find ("handel").GetComponent<Animator> ().enabled = true;
		GameObject.Find ("smoke_partical").GetComponent<ParticleSystem> ().Play ();  
		GameObject.Find ("tyres").GetComponent<Animator> ().enabled = true;             
	}

	public void truck_stop(){
		GameObject.Find ("tractor").GetComponent<AudioSource> ().Stop ();
		van_bool = false;
		GameObject.Find ("handel").GetComponent<Animator> ().enabled = false;
		GameObject.Find ("smoke_partical").GetComponent<ParticleSystem> ().Stop ();  
		GameObject.Find ("tyres").GetComponent<Animator> ().enabled = false; 
	}

	public void next_button_come(){
		StartCoroutine ("wait");
	}

	IEnumerator wait(){
		// Six seconds matches the truck's 6 s exit tween, so the sound stops and the next button
		// slides in as the truck finishes.
		yield return new WaitForSeconds (6f);
		GameObject.Find ("tractor").GetComponent<AudioSource> ().Stop ();
		GameObject.Find ("Spiral").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("Scene Comp").GetComponent<AudioSource> ().Play ();
		iTween.MoveTo (GameObject.Find ("next"), iTween.Hash ("x",368f, "y", -47f, "z", 0f, "time", 1f, "easetype", iTween.EaseType.linear, "islocal", true));
	}

	public void gotonext(){
		GameObject.Find ("tyres").GetComponent<Animator> ().enabled = false;
		// The scene number goes into the static LoadingScene.SceneNumber before the LoadingScene
		// scene is loaded.
		LoadingScene.SceneNumber = 4;
		SceneManager.LoadScene ("LoadingScene");
		GameObject.Find ("Clik_1").GetComponent<AudioSource> ().Play ();

	}
}
