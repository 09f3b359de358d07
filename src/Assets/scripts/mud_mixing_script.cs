/*
 * Runs a mud-mixing scene as a chain of coroutines, each ending by revealing the control that
 * starts the next. Start drives the truck in and shows the lever button; tralli_working tips the
 * trolley, drops four mud pieces and shows the pump button. pump_working wets the mud and enables
 * the machine button; machine_working runs the mixer and then starts wait, which brings in the
 * next button. Each press handler hides or disables its control before starting its coroutine.
 * Every object is looked up by exact name with GameObject.Find on each use.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class mud_mixing_script : MonoBehaviour {

	/// <summary>
	/// After the text slides in for 1 s, holds 3 s and slides out for 1 s, the truck takes 6 s to
	/// reach local x 7.89. Its sound, tyres and smoke then stop, and 1 s later the lever button and
	/// indicator replace the lever sprite.
	/// </summary>
	IEnumerator Start() {
		Camera.main.aspect = 1.5f;
		DorbeVan.ShowAddBanner (DorbeVan.TeldetixAdPostion.TopCenter);
		yield return new WaitForSeconds (1f);
		iTween.MoveTo (GameObject.Find ("text"), iTween.Hash ("Position", new Vector3(0, -2.24f, 0), "time", 1f, "islocal", true, "easetype", "linear"));
		GameObject.Find ("text_sound").GetComponent<AudioSource> ().Play ();
		yield return new WaitForSeconds (3f);
		iTween.MoveTo (GameObject.Find ("text"), iTween.Hash ("Position", new Vector3(0, 4.71f, 0), "time", 1f, "islocal", true, "easetype", "linear"));
		yield return new WaitForSeconds (1f);
		GameObject.Find ("tractor").GetComponent<AudioSource> ().Play ();
		iTween.MoveTo(GameObject.Find("heavy_truck"),iTween.Hash("x",7.89f,"y",0f,"time",6f,"easetype",iTween.EaseType.linear,"islocal",true));
		yield return new WaitForSeconds (6f);
		GameObject.Find ("tractor").GetComponent<AudioSource> ().Stop ();
		GameObject.Find ("tyres").GetComponent<Animator> ().enabled = false;
		GameObject.Find ("smoke_partical").GetComponent<ParticleSystem> ().Stop ();
		yield return new WaitForSeconds (1f);
		GameObject.Find ("t_dust").GetComponent<ParticleSystem> ().Stop ();
		GameObject.Find ("Canvas").transform.Find ("leaver_on").gameObject.SetActive (true);
		GameObject.Find ("leaver_png").GetComponent<SpriteRenderer> ().enabled = false;
		GameObject.Find ("indicator").GetComponent<SpriteRenderer> ().enabled = true;
	}


	void Update () {
	
	}

	/// <summary>
	/// Deactivating leaver_on before starting tralli_working keeps a second press from running it
	/// twice; the lever sprite returns and the indicator is hidden.
	/// </summary>
	public void press_leaver_on(){
		GameObject.Find ("Clik_1").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("Canvas").transform.Find ("leaver_on").gameObject.SetActive (false);
		GameObject.Find ("leaver_png").GetComponent<SpriteRenderer> ().enabled = true;
		GameObject.Find ("indicator").GetComponent<SpriteRenderer> ().enabled = false;
		StartCoroutine ("tralli_working");
	}

	IEnumerator tralli_working(){
		yield return new WaitForSeconds (1f);
		GameObject.Find ("machine_s").GetComponent<AudioSource> ().Play ();
		// Trolley rotation and rod scale run in parallel over 5 s, which the following wait
		// matches.
		iTween.RotateTo(GameObject.Find("trolli-copy"),iTween.Hash("z",38.91f,"time",5f,"easetype",iTween.EaseType.linear,"islocal",true));
		iTween.ScaleTo(GameObject.Find("rod"),iTween.Hash("y",1f,"time",5f,"easetype",iTween.EaseType.linear,"islocal",true));
		yield return new WaitForSeconds (5f);
		GameObject.Find ("machine_s").GetComponent<AudioSource> ().Stop ();
		// Names are built as "t_mud (j)" and "mud3 (j)" for j from 0 to 3. Each pass takes 0.3 + 1
		// = 1.3 s, so the four pieces take 5.2 s. Each loose piece is hidden and its matching mud3
		// sprite shown once its 1 s move ends.
		for (int j = 0; j < 4; j++) {
			yield return new WaitForSeconds (0.3f);
			GameObject.Find ("mud_dust").GetComponent<ParticleSystem> ().Play ();
			iTween.MoveTo(GameObject.Find("t_mud ("+j+")"),iTween.Hash("x",-1.181f,"y",0.853f,"time",1f,"easetype",iTween.EaseType.linear,"islocal",true));
			GameObject.Find ("digging_sound").GetComponent<AudioSource> ().Play ();
			yield return new WaitForSeconds (1f);
			GameObject.Find ("drop_s").GetComponent<AudioSource> ().Play ();
			GameObject.Find ("t_mud ("+j+")").GetComponent<SpriteRenderer>().enabled = false;
			GameObject.Find ("mud3 ("+j+")").GetComponent<SpriteRenderer>().enabled = true;

		}

		yield return new WaitForSeconds (1f);
		GameObject.Find ("mud_dust").GetComponent<ParticleSystem> ().Stop ();
		// Trolley and rod return to rest over 3 s. Only after that does the truck drive off to
		// local x 15.58, with tyres and dust running for another 3 s.
		iTween.RotateTo(GameObject.Find("trolli-copy"),iTween.Hash("z",0f,"time",3f,"easetype",iTween.EaseType.linear,"islocal",true));
		iTween.ScaleTo(GameObject.Find("rod"),iTween.Hash("y",0f,"time",3f,"easetype",iTween.EaseType.linear,"islocal",true));
		yield return new WaitForSeconds (3f);
		iTween.MoveTo(GameObject.Find("heavy_truck"),iTween.Hash("x",15.58f,"y",0f,"time",3f,"easetype",iTween.EaseType.linear,"islocal",true));
		GameObject.Find ("tyres").GetComponent<Animator> ().enabled = true;
		GameObject.Find ("t_dust").GetComponent<ParticleSystem> ().Play ();
		yield return new WaitForSeconds (3f);
		GameObject.Find ("t_dust").GetComponent<ParticleSystem> ().Stop ();
		GameObject.Find ("tyres").GetComponent<Animator> ().enabled = false;
		GameObject.Find ("Canvas").transform.Find ("pump_on").gameObject.SetActive (true);
		GameObject.Find ("pump_png").GetComponent<SpriteRenderer> ().enabled = false;
		GameObject.Find ("indicator1").GetComponent<SpriteRenderer> ().enabled = true;
	}

	public void press_pump_on(){
		GameObject.Find ("Clik_1").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("Canvas").transform.Find ("pump_on").gameObject.SetActive (false);
		GameObject.Find ("pump_png").GetComponent<SpriteRenderer> ().enabled = true;
		GameObject.Find ("indicator1").GetComponent<SpriteRenderer> ().enabled = false;
		StartCoroutine ("pump_working");
	}

	IEnumerator pump_working(){
		GameObject.Find ("milk_particals").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("water_pump").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("water_mud").GetComponent<AudioSource> ().Play ();
		yield return new WaitForSeconds (2f);
		GameObject.Find ("water_layer").GetComponent<SpriteRenderer> ().enabled = true;
		// Starts the seven particle systems mud_w (0) to mud_w (6), 0.3 s apart, so the last one
		// starts 2.1 s into the loop.
		for (int j = 0; j < 7; j++) {
			yield return new WaitForSeconds (0.3f);
			GameObject.Find ("mud_w ("+j+")").GetComponent<ParticleSystem>().Play();
		}
		yield return new WaitForSeconds (1f);
		GameObject.Find ("wet_muds").GetComponent<Animator> ().enabled = true;
		yield return new WaitForSeconds (3f);
		GameObject.Find ("milk_particals").GetComponent<ParticleSystem> ().Stop ();
		GameObject.Find ("water_pump").GetComponent<AudioSource> ().Stop ();
		GameObject.Find ("water_mud").GetComponent<AudioSource> ().Stop ();
		// machine_on stays visible, but its Button component is switched on here and off again in
		// press_machine_on, allowing one press per run.
		GameObject.Find ("machine_on").GetComponent<Button>().enabled = true;
		GameObject.Find ("indicator2").GetComponent<SpriteRenderer> ().enabled = true;
	}

	public void press_machine_on(){
		GameObject.Find ("Clik_1").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("wheel").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("machine_on").GetComponent<Button>().enabled = false;
		GameObject.Find ("indicator2").GetComponent<SpriteRenderer> ().enabled = false;
		StartCoroutine ("machine_working");
	}

	IEnumerator machine_working(){
			// Timeline from the press: the mixer lowers over 3 s starting at 0.2 s, and gara and
			// mus_d animate at 4.2 s. wet_muds plays wet_mud_low from 5.2 s for 6 s, the mixer
			// rises from 11.2 s, and hard_mud animates at 15.2 s. The spinner and wheel sound stop
			// at 19.2 s.
			yield return new WaitForSeconds (0.2f);
			GameObject.Find ("spinner1").GetComponent<Animator> ().enabled = true;
			iTween.ScaleTo(GameObject.Find("stand2"),iTween.Hash("y",0.84f,"time",3f,"easetype",iTween.EaseType.linear,"islocal",true));
			iTween.MoveTo(GameObject.Find("spinner1"),iTween.Hash("y",-1.5f,"time",3f,"easetype",iTween.EaseType.linear,"islocal",true));
			yield return new WaitForSeconds (4f);
			GameObject.Find ("gara").GetComponent<Animator> ().enabled = true;
			GameObject.Find ("mus_d").GetComponent<Animator> ().enabled = true;
		   yield return new WaitForSeconds (1f);
		// Rebind resets the animator; Play then switches wet_muds to the wet_mud_low state, and
		// enabling the animator lets that state run.
		GameObject.Find ("wet_muds").GetComponent<Animator> ().Rebind();
		GameObject.Find ("wet_muds").GetComponent<Animator> ().Play("wet_mud_low");
		GameObject.Find ("wet_muds").GetComponent<Animator> ().enabled = true;
			yield return new WaitForSeconds (6f);
		// Disabling the animator after the 6 s wait stops wet_muds in its current pose.
		GameObject.Find ("wet_muds").GetComponent<Animator> ().enabled = false;
			iTween.ScaleTo(GameObject.Find("stand2"),iTween.Hash("y",0f,"time",2f,"easetype",iTween.EaseType.linear,"islocal",true));
			iTween.MoveTo(GameObject.Find("spinner1"),iTween.Hash("y",1.261f,"time",2f,"easetype",iTween.EaseType.linear,"islocal",true));
			yield return new WaitForSeconds (4f);
			GameObject.Find ("hard_mud").GetComponent<Animator> ().enabled = true;
			yield return new WaitForSeconds (4f);
			GameObject.Find ("spinner1").GetComponent<Animator> ().enabled = false;
		    GameObject.Find ("wheel").GetComponent<AudioSource> ().Stop ();
		// Starts wait directly, so the next button appears 1 s after the machine stops, 20.2 s
		// after the press.
		StartCoroutine ("wait");
	}


	public void next_button_come(){
		StartCoroutine ("wait");
	}

	IEnumerator wait(){
		yield return new WaitForSeconds (1f);
		GameObject.Find ("Spiral").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("Scene Comp").GetComponent<AudioSource> ().Play ();
		iTween.MoveTo (GameObject.Find ("next"), iTween.Hash ("x", 368f, "y", -47f, "z", 0f, "time", 1f, "easetype", iTween.EaseType.linear, "islocal", true));
	}

	public void gotonext(){
		// Scene number 5 is stored in the static field before the LoadingScene load call.
		LoadingScene.SceneNumber = 5;
		SceneManager.LoadScene ("LoadingScene");
		GameObject.Find ("Clik_1").GetComponent<AudioSource> ().Play ();
	}
}
