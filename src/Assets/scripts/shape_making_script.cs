/*
 * Runs a click-driven pottery-wheel sequence for one of two pot shapes, picked by
 * GameManager.Instance.selection_pottery_count: 1 uses flower_pot_array and 2 uses
 * parat_pot_array. After Start's intro, each button press increments flower_steps and runs
 * flower_ch_working, which animates the character and wheel, reveals that step's stage sprite and
 * raises a flag. Update then fades the stage in frame by frame and, at full opacity, starts
 * flower_shape_making. That coroutine hides the previous stage, stops the animators and audio, and
 * re-enables the button for the next step. The buttons stay disabled while a step runs, which
 * keeps flower_steps fixed across both coroutines. After step 5 for shape 1 or step 6 for shape 2,
 * the wait coroutine brings in the "next" object, and gotonext leaves the scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class shape_making_script : MonoBehaviour {

	/// <summary>
	/// Stages of shape 1, indexed by flower_steps. The shown code reads indices 1 to 5, so the
	/// array needs at least six entries, and each of those indices needs both a SpriteRenderer and
	/// an Animator; index 0 is never read here.
	/// </summary>
	public GameObject[] flower_pot_array;
	/// <summary>
	/// Stages of shape 2, indexed the same way. Indices 1 to 6 are read, so at least seven entries
	/// are needed, each with a SpriteRenderer and an Animator.
	/// </summary>
	public GameObject[] parat_pot_array;
	/// <summary>
	/// Awake activates only index 1 or 2 of this array, matching the selection count; index 0 is
	/// not touched here.
	/// </summary>
	public GameObject[] shapes;

	/// <summary>
	/// Step counter. Start sets it to 0, and flower_character and mud_nail increment it before each
	/// flower_ch_working. Both coroutines' switches and the array lookups in Update read it, so it
	/// must not change while a step is still running.
	/// </summary>
	public int flower_steps;
	/// <summary>
	/// Set by flower_ch_working once the new stage sprite is shown. Update fades the sprite while
	/// this is true and clears it at full alpha, so flower_shape_making starts once per step;
	/// flower_s2_bool plays the same role for shape 2.
	/// </summary>
	public bool flower_s1_bool;
	public bool flower_s2_bool;

	/// <summary>
	/// Runs before Start. It activates the shapes entry whose index equals the selection count. Any
	/// count other than 1 or 2 activates nothing, and every later branch in this script also does
	/// nothing for such a count, since each one tests for 1 or 2.
	/// </summary>
	void Awake(){
		if (GameManager.Instance.selection_pottery_count == 1) {
			shapes [GameManager.Instance.selection_pottery_count].SetActive (true);
		} else if(GameManager.Instance.selection_pottery_count == 2) {
			shapes [GameManager.Instance.selection_pottery_count].SetActive (true);
		}
	}

	/// <summary>
	/// Unity runs an IEnumerator Start as a coroutine, so these waits delay play: 1 s, then "text"
	/// slides in over 1 s with its sound, is held until 3 s after the slide began, slides out, and
	/// 1 s later the first step is unlocked. The button comes on about 5 s after the scene starts.
	/// </summary>
	IEnumerator Start () {
		// Forces a 3:2 camera aspect whatever the screen's own ratio is.
		Camera.main.aspect = 1.5f;

		yield return new WaitForSeconds(1f);
		iTween.MoveTo(GameObject.Find("text"), iTween.Hash("Position", new Vector3(0f, -2.24f, 0f), "time", 1f, "islocal", true,"easetype","linear"));
		GameObject.Find("text_sound").GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds(3f);
		iTween.MoveTo(GameObject.Find("text"), iTween.Hash("Position", new Vector3(0f, 4.71f, 0f), "time", 1f, "islocal", true,"easetype","linear"));

		yield return new WaitForSeconds(1f);

		// Resets the step state just before the button is enabled, so the first press moves
		// flower_steps from 0 to 1.
		flower_steps = 0;
		flower_s1_bool = false;
		flower_s2_bool = false;

		// Enabling the button and its indicator here is what lets the first press reach
		// flower_character.
		GameObject.Find("flower_character_working").GetComponent<Button> ().enabled = true;
		GameObject.Find("indicator").GetComponent<SpriteRenderer> ().enabled = true;
	}

	/// <summary>
	/// Fades in the current stage. Alpha rises by 0.005 per frame, tied to frame count rather than
	/// time: from alpha 0 it takes 200 frames, about 3.3 s at 60 fps or 6.7 s at 30 fps. The RGB
	/// channels are reset to white each frame, so any tint on the sprite is overwritten.
	/// </summary>
	void Update () {
		if (GameManager.Instance.selection_pottery_count == 1) {
			if (flower_s1_bool) {
				flower_pot_array [flower_steps].GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, flower_pot_array [flower_steps].GetComponent<SpriteRenderer> ().color.a + 0.005f);
				// The flag is cleared before the coroutine starts, so later frames don't start
				// flower_shape_making a second time. StartCoroutine by string needs the name to
				// match the method exactly.
				if (flower_pot_array [flower_steps].GetComponent<SpriteRenderer> ().color.a >= 1f) {
					flower_s1_bool = false;
					StartCoroutine ("flower_shape_making");
				}
			}
		} else if (GameManager.Instance.selection_pottery_count == 2) {
			if (flower_s2_bool) {
				// In the shape 2 branch, a message is logged on every frame of the fade.
				Debug.Log ("gatter kuti ka bacha hy");

				parat_pot_array [flower_steps].GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, parat_pot_array [flower_steps].GetComponent<SpriteRenderer> ().color.a + 0.005f);
				if (parat_pot_array [flower_steps].GetComponent<SpriteRenderer> ().color.a >= 1f) {
					flower_s2_bool = false;
					StartCoroutine ("flower_shape_making");
				}
			}
		}
			
	}

	/// <summary>
	/// Handler for the main button. Turning off the button and indicator before incrementing stops
	/// a second press from advancing flower_steps mid-step. flower_shape_making turns them back on,
	/// or turns on the mud button, when the step ends.
	/// </summary>
	public void flower_character(){
		
		GameObject.Find("Clik_2").GetComponent<AudioSource> ().Play ();
		GameObject.Find("flower_character_working").GetComponent<Button> ().enabled = false;
		GameObject.Find("indicator").GetComponent<SpriteRenderer> ().enabled = false;
		// Incremented before the coroutine starts, because flower_ch_working switches on the new
		// value.
		flower_steps++;
		StartCoroutine("flower_ch_working");
	}


	/// <summary>
	/// For each step, starts the character's animator and the wheel parts' animators ("rod",
	/// "padals", "round_stand", "wire1", "wire2", "wire5"). It then waits 5 s, shows stage
	/// [flower_steps] and sets the fade flag, handing off to Update. The paddle sound started here
	/// is stopped in flower_shape_making. For step 6 with shape 1, or for any step outside 1 to 6,
	/// it only plays the sound and waits.
	/// </summary>
	IEnumerator flower_ch_working(){
		GameObject.Find ("paddle (1)").GetComponent<AudioSource> ().Play ();

		switch (flower_steps)
		{
		// At step 1 the object animated is "pera" rather than an array entry; flower_shape_making
		// hides "pera" after the first stage fades in.
		case 1:
			if (GameManager.Instance.selection_pottery_count == 1) {
				GameObject.Find ("sit_char").GetComponent<Animator> ().enabled = true;

				GameObject.Find ("pera").GetComponent<Animator> ().enabled = true;
				GameObject.Find ("rod").GetComponent<Animator> ().enabled = true;
				GameObject.Find ("padals").GetComponent<Animator> ().enabled = true;
				GameObject.Find ("round_stand").GetComponent<Animator> ().enabled = true;
				GameObject.Find ("wire1").GetComponent<Animator> ().enabled = true;
				GameObject.Find ("wire2").GetComponent<Animator> ().enabled = true;
				GameObject.Find ("wire5").GetComponent<Animator> ().enabled = true;

				// The 5 s pause lets the wheel animation play before the new stage appears.
				yield return new WaitForSeconds (5f);

				// The flag is set after the sprite is enabled, so Update starts raising alpha only
				// on a visible sprite.
				flower_pot_array [flower_steps].GetComponent<SpriteRenderer> ().enabled = true;
				flower_s1_bool = true;
			} else if (GameManager.Instance.selection_pottery_count == 2) {
				Debug.Log ("helloooooo");
				GameObject.Find ("sit_char").GetComponent<Animator> ().enabled = true;

				GameObject.Find ("pera").GetComponent<Animator> ().enabled = true;
				GameObject.Find ("rod").GetComponent<Animator> ().enabled = true;
				GameObject.Find ("padals").GetComponent<Animator> ().enabled = true;
				GameObject.Find ("round_stand").GetComponent<Animator> ().enabled = true;
				GameObject.Find ("wire1").GetComponent<Animator> ().enabled = true;
				GameObject.Find ("wire2").GetComponent<Animator> ().enabled = true;
				GameObject.Find ("wire5").GetComponent<Animator> ().enabled = true;

				yield return new WaitForSeconds (5f);

				parat_pot_array [flower_steps].GetComponent<SpriteRenderer> ().enabled = true;
				flower_s2_bool = true;
			}
			break;
		// From step 2 on, the pattern is the same: step n animates stage n-1 and then reveals
		// stage n.
		case 2:
			if (GameManager.Instance.selection_pottery_count == 1) {
				
				// Rebind returns the animator to its default state and values, and Play then jumps
				// straight to the named state. Each step picks its own starting state:
				// "flower_step2" here.
				GameObject.Find ("sit_char").GetComponent<Animator> ().Rebind();
				GameObject.Find ("sit_char").GetComponent<Animator> ().Play("flower_step2");
				GameObject.Find ("sit_char").GetComponent<Animator> ().enabled = true;
				// This is the stage revealed at step 1. It animates during this step, and
				// flower_shape_making hides it once stage 2 is opaque.
				flower_pot_array [1].GetComponent<Animator> ().enabled = true;
				GameObject.Find ("rod").GetComponent<Animator> ().enabled = true;
				GameObject.Find ("padals").GetComponent<Animator> ().enabled = true;
				GameObject.Find ("round_stand").GetComponent<Animator> ().enabled = true;
				GameObject.Find ("wire1").GetComponent<Animator> ().enabled = true;
				GameObject.Find ("wire2").GetComponent<Animator> ().enabled = true;
				GameObject.Find ("wire5").GetComponent<Animator> ().enabled = true;

				yield return new WaitForSeconds (5f);

				flower_pot_array [flower_steps].GetComponent<SpriteRenderer> ().enabled = true;
				flower_s1_bool = true;
			} else if (GameManager.Instance.selection_pottery_count == 2) {

				GameObject.Find ("sit_char").GetComponent<Animator> ().Rebind();
				GameObject.Find ("sit_char").GetComponent<Animator> ().Play("flower_step2");
				GameObject.Find ("sit_char").GetComponent<Animator> ().enabled = true;
				parat_pot_array [1].GetComponent<Animator> ().enabled = true;
				GameObject.Find ("rod").GetComponent<Animator> ().enabled = true;
				GameObject.Find ("padals").GetComponent<Animator> ().enabled = true;
				GameObject.Find ("round_stand").GetComponent<Animator> ().enabled = true;
				GameObject.Find ("wire1").GetComponent<Animator> ().enabled = true;
				GameObject.Find ("wire2").GetComponent<Animator> ().enabled = true;
				GameObject.Find ("wire5").GetComponent<Animator> ().enabled = true;

				yield return new WaitForSeconds (5f);

				parat_pot_array [flower_steps].GetComponent<SpriteRenderer> ().enabled = true;
				flower_s2_bool = true;
			}
			break;
		// Same pattern with stage 2 animated and stage 3 revealed, starting the character from
		// "flower_step1".
		case 3:
			if (GameManager.Instance.selection_pottery_count == 1) {
				GameObject.Find ("sit_char").GetComponent<Animator> ().Rebind();
				GameObject.Find ("sit_char").GetComponent<Animator> ().Play("flower_step1");

				GameObject.Find ("sit_char").GetComponent<Animator> ().enabled = true;
				flower_pot_array [2].GetComponent<Animator> ().enabled = true;
				GameObject.Find ("rod").GetComponent<Animator> ().enabled = true;
				GameObject.Find ("padals").GetComponent<Animator> ().enabled = true;
				GameObject.Find ("round_stand").GetComponent<Animator> ().enabled = true;
				GameObject.Find ("wire1").GetComponent<Animator> ().enabled = true;
				GameObject.Find ("wire2").GetComponent<Animator> ().enabled = true;
				GameObject.Find ("wire5").GetComponent<Animator> ().enabled = true;

				yield return new WaitForSeconds (5f);

				flower_pot_array [flower_steps].GetComponent<SpriteRenderer> ().enabled = true;
				flower_s1_bool = true;


			} else if (GameManager.Instance.selection_pottery_count == 2) {
				GameObject.Find ("sit_char").GetComponent<Animator> ().Rebind();
				GameObject.Find ("sit_char").GetComponent<Animator> ().Play("flower_step1");
				GameObject.Find ("sit_char").GetComponent<Animator> ().enabled = true;
				parat_pot_array [2].GetComponent<Animator> ().enabled = true;
				GameObject.Find ("rod").GetComponent<Animator> ().enabled = true;
				GameObject.Find ("padals").GetComponent<Animator> ().enabled = true;
				GameObject.Find ("round_stand").GetComponent<Animator> ().enabled = true;
				GameObject.Find ("wire1").GetComponent<Animator> ().enabled = true;
				GameObject.Find ("wire2").GetComponent<Animator> ().enabled = true;
				GameObject.Find ("wire5").GetComponent<Animator> ().enabled = true;

				yield return new WaitForSeconds (5f);

				parat_pot_array [flower_steps].GetComponent<SpriteRenderer> ().enabled = true;
				flower_s2_bool = true;
			}
			break;
		// For shape 1, step 4 is the mud step. mud_nail has already swapped sit_char for
		// "sit_char_mud_nikali" under "chair". GameObject.Find returns only active objects, so it
		// finds the mud character here, and sit_char, now inactive, is not looked up.
		case 4:
			if (GameManager.Instance.selection_pottery_count == 1) {
				GameObject.Find ("sit_char_mud_nikali").GetComponent<Animator> ().enabled = true;

				GameObject.Find ("mud_partical").GetComponent<ParticleSystem> ().Play ();
				flower_pot_array [3].GetComponent<Animator> ().enabled = true;
				GameObject.Find ("rod").GetComponent<Animator> ().enabled = true;
				GameObject.Find ("padals").GetComponent<Animator> ().enabled = true;
				GameObject.Find ("round_stand").GetComponent<Animator> ().enabled = true;
				GameObject.Find ("wire1").GetComponent<Animator> ().enabled = true;
				GameObject.Find ("wire2").GetComponent<Animator> ().enabled = true;
				GameObject.Find ("wire5").GetComponent<Animator> ().enabled = true;

				yield return new WaitForSeconds (5f);

				flower_pot_array [flower_steps].GetComponent<SpriteRenderer> ().enabled = true;
				flower_s1_bool = true;
			} else if (GameManager.Instance.selection_pottery_count == 2) {
				// For shape 2, step 4 is still an ordinary wheel step; its mud step is 5.
				GameObject.Find ("sit_char").GetComponent<Animator> ().Rebind();
				GameObject.Find ("sit_char").GetComponent<Animator> ().Play("flower_step2");
				GameObject.Find ("sit_char").GetComponent<Animator> ().enabled = true;
				parat_pot_array [3].GetComponent<Animator> ().enabled = true;
				GameObject.Find ("rod").GetComponent<Animator> ().enabled = true;
				GameObject.Find ("padals").GetComponent<Animator> ().enabled = true;
				GameObject.Find ("round_stand").GetComponent<Animator> ().enabled = true;
				GameObject.Find ("wire1").GetComponent<Animator> ().enabled = true;
				GameObject.Find ("wire2").GetComponent<Animator> ().enabled = true;
				GameObject.Find ("wire5").GetComponent<Animator> ().enabled = true;

				yield return new WaitForSeconds (5f);

				parat_pot_array [flower_steps].GetComponent<SpriteRenderer> ().enabled = true;
				flower_s2_bool = true;
			}
			break;
		case 5:
			if (GameManager.Instance.selection_pottery_count == 1) {
				GameObject.Find ("sit_char").GetComponent<Animator> ().Rebind();
				GameObject.Find ("sit_char").GetComponent<Animator> ().Play("flower_step2");
				GameObject.Find ("sit_char").GetComponent<Animator> ().enabled = true;
				flower_pot_array [4].GetComponent<Animator> ().enabled = true;
				GameObject.Find ("rod").GetComponent<Animator> ().enabled = true;
				GameObject.Find ("padals").GetComponent<Animator> ().enabled = true;
				GameObject.Find ("round_stand").GetComponent<Animator> ().enabled = true;
				GameObject.Find ("wire1").GetComponent<Animator> ().enabled = true;
				GameObject.Find ("wire2").GetComponent<Animator> ().enabled = true;
				GameObject.Find ("wire5").GetComponent<Animator> ().enabled = true;

				yield return new WaitForSeconds (5f);

				flower_pot_array [flower_steps].GetComponent<SpriteRenderer> ().enabled = true;
				flower_s1_bool = true;
			} else if (GameManager.Instance.selection_pottery_count == 2) {
				// The mud step for shape 2, using the "(1)" character variant that mud_nail
				// activated.
				GameObject.Find ("sit_char_mud_nikali (1)").GetComponent<Animator> ().enabled = true;
				GameObject.Find ("mud_partical").GetComponent<ParticleSystem> ().Play ();
				parat_pot_array [4].GetComponent<Animator> ().enabled = true;
				GameObject.Find ("rod").GetComponent<Animator> ().enabled = true;
				GameObject.Find ("padals").GetComponent<Animator> ().enabled = true;
				GameObject.Find ("round_stand").GetComponent<Animator> ().enabled = true;
				GameObject.Find ("wire1").GetComponent<Animator> ().enabled = true;
				GameObject.Find ("wire2").GetComponent<Animator> ().enabled = true;
				GameObject.Find ("wire5").GetComponent<Animator> ().enabled = true;

				yield return new WaitForSeconds (5f);

				parat_pot_array [flower_steps].GetComponent<SpriteRenderer> ().enabled = true;
				flower_s2_bool = true;
			}
			break;
		// Step 6 is used only by shape 2. The shape 1 branch is empty, so no stage is shown and no
		// flag is set. Shape 1's flow as shown ends at step 5, where flower_shape_making starts
		// wait instead of re-enabling a button.
		case 6:
			if (GameManager.Instance.selection_pottery_count == 1) {
				
			} else if (GameManager.Instance.selection_pottery_count == 2) {
				GameObject.Find ("sit_char").GetComponent<Animator> ().Rebind();
				GameObject.Find ("sit_char").GetComponent<Animator> ().Play("flower_step1");
				GameObject.Find ("sit_char").GetComponent<Animator> ().enabled = true;
				parat_pot_array [5].GetComponent<Animator> ().enabled = true;
				GameObject.Find ("rod").GetComponent<Animator> ().enabled = true;
				GameObject.Find ("padals").GetComponent<Animator> ().enabled = true;
				GameObject.Find ("round_stand").GetComponent<Animator> ().enabled = true;
				GameObject.Find ("wire1").GetComponent<Animator> ().enabled = true;
				GameObject.Find ("wire2").GetComponent<Animator> ().enabled = true;
				GameObject.Find ("wire5").GetComponent<Animator> ().enabled = true;

				yield return new WaitForSeconds (5f);

				parat_pot_array [flower_steps].GetComponent<SpriteRenderer> ().enabled = true;
				flower_s2_bool = true;
			}
			break;
		}
		yield return new WaitForSeconds (1f);
	}

	/// <summary>
	/// Started from Update once the current stage is fully opaque. In most cases it waits 1 s and
	/// hides the previous stage ("pera" at step 1). It then waits 4 s, stops every animator and the
	/// paddle sound, stops the current stage's animator, and enables the input for the next step.
	/// It switches on the same flower_steps as flower_ch_working; that value is unchanged because
	/// the input stays disabled until this coroutine enables it.
	/// </summary>
	IEnumerator flower_shape_making(){
		switch (flower_steps)
		{
		// Step 1 has no earlier array stage, so the "pera" object is hidden instead, both its
		// animator and its sprite.
		case 1:
			if (GameManager.Instance.selection_pottery_count == 1) {
				yield return new WaitForSeconds (1f);
				GameObject.Find ("pera").GetComponent<Animator> ().enabled = false;
				GameObject.Find ("pera").GetComponent<SpriteRenderer> ().enabled = false;

				yield return new WaitForSeconds (4f);

				GameObject.Find ("sit_char").GetComponent<Animator> ().enabled = false;
				GameObject.Find ("rod").GetComponent<Animator> ().enabled = false;
				GameObject.Find ("padals").GetComponent<Animator> ().enabled = false;
				GameObject.Find ("round_stand").GetComponent<Animator> ().enabled = false;
				GameObject.Find ("wire1").GetComponent<Animator> ().enabled = false;
				GameObject.Find ("wire2").GetComponent<Animator> ().enabled = false;
				GameObject.Find ("wire5").GetComponent<Animator> ().enabled = false;
				GameObject.Find ("paddle (1)").GetComponent<AudioSource> ().Stop ();

				// Stops the new stage's animator updating, so it stays as the visible result of
				// this step.
				flower_pot_array [flower_steps].GetComponent<Animator> ().enabled = false;

				// Hands control back to flower_character for the next press.
				GameObject.Find("flower_character_working").GetComponent<Button> ().enabled = true;
				GameObject.Find("indicator").GetComponent<SpriteRenderer> ().enabled = true;
			} else if (GameManager.Instance.selection_pottery_count == 2) {
				yield return new WaitForSeconds (1f);
				GameObject.Find ("pera").GetComponent<Animator> ().enabled = false;
				GameObject.Find ("pera").GetComponent<SpriteRenderer> ().enabled = false;

				yield return new WaitForSeconds (4f);

				GameObject.Find ("sit_char").GetComponent<Animator> ().enabled = false;
				GameObject.Find ("rod").GetComponent<Animator> ().enabled = false;
				GameObject.Find ("padals").GetComponent<Animator> ().enabled = false;
				GameObject.Find ("round_stand").GetComponent<Animator> ().enabled = false;
				GameObject.Find ("wire1").GetComponent<Animator> ().enabled = false;
				GameObject.Find ("wire2").GetComponent<Animator> ().enabled = false;
				GameObject.Find ("wire5").GetComponent<Animator> ().enabled = false;
				GameObject.Find("paddle (1)").GetComponent<AudioSource>().Stop();

				parat_pot_array [flower_steps].GetComponent<Animator> ().enabled = false;

				GameObject.Find("flower_character_working").GetComponent<Button> ().enabled = true;
				GameObject.Find("indicator").GetComponent<SpriteRenderer> ().enabled = true;
			}
			break;
		// Hides stage 1, which animated during step 2, leaving stage 2 in view.
		case 2:
			if (GameManager.Instance.selection_pottery_count == 1) {
				yield return new WaitForSeconds (1f);
				flower_pot_array [1].GetComponent<Animator> ().enabled = false;
				flower_pot_array [1].GetComponent<SpriteRenderer> ().enabled = false;

				yield return new WaitForSeconds (4f);

				GameObject.Find ("sit_char").GetComponent<Animator> ().enabled = false;
				GameObject.Find ("rod").GetComponent<Animator> ().enabled = false;
				GameObject.Find ("padals").GetComponent<Animator> ().enabled = false;
				GameObject.Find ("round_stand").GetComponent<Animator> ().enabled = false;
				GameObject.Find ("wire1").GetComponent<Animator> ().enabled = false;
				GameObject.Find ("wire2").GetComponent<Animator> ().enabled = false;
				GameObject.Find ("wire5").GetComponent<Animator> ().enabled = false;
				GameObject.Find("paddle (1)").GetComponent<AudioSource>().Stop();

				flower_pot_array [flower_steps].GetComponent<Animator> ().enabled = false;

				GameObject.Find("flower_character_working").GetComponent<Button> ().enabled = true;
				GameObject.Find("indicator").GetComponent<SpriteRenderer> ().enabled = true;
			} else if (GameManager.Instance.selection_pottery_count == 2) {
				yield return new WaitForSeconds (1f);
				parat_pot_array [1].GetComponent<Animator> ().enabled = false;
				parat_pot_array [1].GetComponent<SpriteRenderer> ().enabled = false;

				yield return new WaitForSeconds (4f);

				GameObject.Find ("sit_char").GetComponent<Animator> ().enabled = false;
				GameObject.Find ("rod").GetComponent<Animator> ().enabled = false;
				GameObject.Find ("padals").GetComponent<Animator> ().enabled = false;
				GameObject.Find ("round_stand").GetComponent<Animator> ().enabled = false;
				GameObject.Find ("wire1").GetComponent<Animator> ().enabled = false;
				GameObject.Find ("wire2").GetComponent<Animator> ().enabled = false;
				GameObject.Find ("wire5").GetComponent<Animator> ().enabled = false;
				GameObject.Find("paddle (1)").GetComponent<AudioSource>().Stop();
				parat_pot_array [flower_steps].GetComponent<Animator> ().enabled = false;

				GameObject.Find("flower_character_working").GetComponent<Button> ().enabled = true;
				GameObject.Find("indicator").GetComponent<SpriteRenderer> ().enabled = true;
			}
			break;
		// Step 3 has no leading 1 s wait, so stage 2 is hidden as soon as stage 3 is opaque. The
		// Rebind after disabling puts the character back in its default state before the mud swap.
		case 3:
			if (GameManager.Instance.selection_pottery_count == 1) {
				flower_pot_array [2].GetComponent<Animator> ().enabled = false;
				flower_pot_array [2].GetComponent<SpriteRenderer> ().enabled = false;

				yield return new WaitForSeconds (4f);

				GameObject.Find ("sit_char").GetComponent<Animator> ().enabled = false;
				GameObject.Find ("sit_char").GetComponent<Animator> ().Rebind ();
				GameObject.Find ("rod").GetComponent<Animator> ().enabled = false;
				GameObject.Find ("padals").GetComponent<Animator> ().enabled = false;
				GameObject.Find ("round_stand").GetComponent<Animator> ().enabled = false;
				GameObject.Find ("wire1").GetComponent<Animator> ().enabled = false;
				GameObject.Find ("wire2").GetComponent<Animator> ().enabled = false;
				GameObject.Find ("wire5").GetComponent<Animator> ().enabled = false;
				GameObject.Find("paddle (1)").GetComponent<AudioSource>().Stop();

				flower_pot_array [flower_steps].GetComponent<Animator> ().enabled = false;

				// For shape 1, the next input is the mud button, so the next press goes to
				// mud_nail and turns step 3 into the mud step 4.
				GameObject.Find("mud_remove").GetComponent<Button> ().enabled = true;
				GameObject.Find("indicator1").GetComponent<SpriteRenderer> ().enabled = true;
			} else if (GameManager.Instance.selection_pottery_count == 2) {
				parat_pot_array [2].GetComponent<Animator> ().enabled = false;
				parat_pot_array [2].GetComponent<SpriteRenderer> ().enabled = false;

				yield return new WaitForSeconds (4f);

				GameObject.Find ("sit_char").GetComponent<Animator> ().enabled = false;
				GameObject.Find ("sit_char").GetComponent<Animator> ().Rebind ();
				GameObject.Find ("rod").GetComponent<Animator> ().enabled = false;
				GameObject.Find ("padals").GetComponent<Animator> ().enabled = false;
				GameObject.Find ("round_stand").GetComponent<Animator> ().enabled = false;
				GameObject.Find ("wire1").GetComponent<Animator> ().enabled = false;
				GameObject.Find ("wire2").GetComponent<Animator> ().enabled = false;
				GameObject.Find ("wire5").GetComponent<Animator> ().enabled = false;
				GameObject.Find("paddle (1)").GetComponent<AudioSource>().Stop();

				parat_pot_array [flower_steps].GetComponent<Animator> ().enabled = false;

				GameObject.Find("flower_character_working").GetComponent<Button> ().enabled = true;
				GameObject.Find("indicator").GetComponent<SpriteRenderer> ().enabled = true;
			}
			yield return new WaitForSeconds (1f);
			break;
		// For shape 1, this ends the mud step: it stops the particles and swaps the characters
		// back. For shape 2, it is an ordinary step that ends by enabling the mud button.
		case 4:
			if (GameManager.Instance.selection_pottery_count == 1) {
				yield return new WaitForSeconds (1f);

				flower_pot_array [3].GetComponent<Animator> ().enabled = false;
				flower_pot_array [3].GetComponent<SpriteRenderer> ().enabled = false;

				yield return new WaitForSeconds (4f);

				GameObject.Find ("sit_char_mud_nikali").GetComponent<Animator> ().enabled = false;
				GameObject.Find ("mud_partical").GetComponent<ParticleSystem> ().Stop ();
				// transform.Find is used under "chair" because GameObject.Find cannot reach the
				// inactive sit_char. sit_char has to be active again before step 5 looks it up
				// with GameObject.Find.
				GameObject.Find ("chair").transform.Find ("sit_char").gameObject.SetActive (true);
				GameObject.Find ("chair").transform.Find ("sit_char_mud_nikali").gameObject.SetActive (false);
				GameObject.Find ("Canvas").transform.Find ("mud_remove").gameObject.SetActive (true);
				GameObject.Find ("rod").GetComponent<Animator> ().enabled = false;
				GameObject.Find ("padals").GetComponent<Animator> ().enabled = false;
				GameObject.Find ("round_stand").GetComponent<Animator> ().enabled = false;
				GameObject.Find ("wire1").GetComponent<Animator> ().enabled = false;
				GameObject.Find ("wire2").GetComponent<Animator> ().enabled = false;
				GameObject.Find ("wire5").GetComponent<Animator> ().enabled = false;
				GameObject.Find ("paddle (1)").GetComponent<AudioSource> ().Stop ();

				flower_pot_array [flower_steps].GetComponent<Animator> ().enabled = false;

				GameObject.Find("flower_character_working").GetComponent<Button> ().enabled = true;
				GameObject.Find("indicator").GetComponent<SpriteRenderer> ().enabled = true;
			} else if (GameManager.Instance.selection_pottery_count == 2) {
				yield return new WaitForSeconds (1f);

				parat_pot_array [3].GetComponent<Animator> ().enabled = false;
				parat_pot_array [3].GetComponent<SpriteRenderer> ().enabled = false;

				yield return new WaitForSeconds (4f);

				GameObject.Find ("sit_char").GetComponent<Animator> ().enabled = false;
				GameObject.Find ("rod").GetComponent<Animator> ().enabled = false;
				GameObject.Find ("padals").GetComponent<Animator> ().enabled = false;
				GameObject.Find ("round_stand").GetComponent<Animator> ().enabled = false;
				GameObject.Find ("wire1").GetComponent<Animator> ().enabled = false;
				GameObject.Find ("wire2").GetComponent<Animator> ().enabled = false;
				GameObject.Find ("wire5").GetComponent<Animator> ().enabled = false;
				GameObject.Find ("paddle (1)").GetComponent<AudioSource> ().Stop ();

				parat_pot_array [flower_steps].GetComponent<Animator> ().enabled = false;

				// For shape 2, the mud button comes after step 4, so mud_nail turns the next press
				// into step 5.
				GameObject.Find ("mud_remove").GetComponent<Button> ().enabled = true;
				GameObject.Find ("indicator1").GetComponent<SpriteRenderer> ().enabled = true;
			}
			break;
		// For shape 1, this is the final step. It stops the mud_removing sound that mud_nail
		// started at step 4, hides stage 4 without a 4 s pause, and starts wait rather than
		// enabling a step button. For shape 2, it closes the mud step instead.
		case 5:
			if (GameManager.Instance.selection_pottery_count == 1) {
				GameObject.Find ("mud_removing").GetComponent<AudioSource> ().Stop ();
				yield return new WaitForSeconds (1f);

				flower_pot_array [4].GetComponent<Animator> ().enabled = false;
				flower_pot_array [4].GetComponent<SpriteRenderer> ().enabled = false;
				GameObject.Find ("sit_char").GetComponent<Animator> ().enabled = false;
				GameObject.Find ("rod").GetComponent<Animator> ().enabled = false;
				GameObject.Find ("padals").GetComponent<Animator> ().enabled = false;
				GameObject.Find ("round_stand").GetComponent<Animator> ().enabled = false;
				GameObject.Find ("wire1").GetComponent<Animator> ().enabled = false;
				GameObject.Find ("wire2").GetComponent<Animator> ().enabled = false;
				GameObject.Find ("wire5").GetComponent<Animator> ().enabled = false;
				GameObject.Find ("paddle (1)").GetComponent<AudioSource> ().Stop ();

				flower_pot_array [flower_steps].GetComponent<Animator> ().enabled = false;

				StartCoroutine ("wait");

			} else if (GameManager.Instance.selection_pottery_count == 2) {
				GameObject.Find ("mud_removing").GetComponent<AudioSource> ().Stop ();
				yield return new WaitForSeconds (1f);

				parat_pot_array [4].GetComponent<Animator> ().enabled = false;
				parat_pot_array [4].GetComponent<SpriteRenderer> ().enabled = false;

				// Same character swap as shape 1's step 4, but with the "(1)" variant; sit_char is
				// reactivated before step 6 looks it up.
				GameObject.Find ("sit_char_mud_nikali (1)").GetComponent<Animator> ().enabled = false;
				GameObject.Find ("mud_partical").GetComponent<ParticleSystem> ().Stop ();
				GameObject.Find ("chair").transform.Find ("sit_char").gameObject.SetActive (true);
				GameObject.Find ("chair").transform.Find ("sit_char_mud_nikali (1)").gameObject.SetActive (false);
				GameObject.Find ("Canvas").transform.Find ("mud_remove").gameObject.SetActive (true);
				GameObject.Find ("rod").GetComponent<Animator> ().enabled = false;
				GameObject.Find ("padals").GetComponent<Animator> ().enabled = false;
				GameObject.Find ("round_stand").GetComponent<Animator> ().enabled = false;
				GameObject.Find ("wire1").GetComponent<Animator> ().enabled = false;
				GameObject.Find ("wire2").GetComponent<Animator> ().enabled = false;
				GameObject.Find ("wire5").GetComponent<Animator> ().enabled = false;
				GameObject.Find ("paddle (1)").GetComponent<AudioSource> ().Stop ();

				parat_pot_array [flower_steps].GetComponent<Animator> ().enabled = false;

				GameObject.Find("flower_character_working").GetComponent<Button> ().enabled = true;
				GameObject.Find("indicator").GetComponent<SpriteRenderer> ().enabled = true;
			}
			break;
		// Shape 2's final step. Unlike the other steps, it has no 4 s pause between hiding stage 5
		// and stopping the animators, and it ends by starting wait.
		case 6:
			if (GameManager.Instance.selection_pottery_count == 1) {
				
			} else if (GameManager.Instance.selection_pottery_count == 2) {
				yield return new WaitForSeconds (1f);
				parat_pot_array [5].GetComponent<Animator> ().enabled = false;
				parat_pot_array [5].GetComponent<SpriteRenderer> ().enabled = false;

				GameObject.Find ("sit_char").GetComponent<Animator> ().enabled = false;
				GameObject.Find ("rod").GetComponent<Animator> ().enabled = false;
				GameObject.Find ("padals").GetComponent<Animator> ().enabled = false;
				GameObject.Find ("round_stand").GetComponent<Animator> ().enabled = false;
				GameObject.Find ("wire1").GetComponent<Animator> ().enabled = false;
				GameObject.Find ("wire2").GetComponent<Animator> ().enabled = false;
				GameObject.Find ("wire5").GetComponent<Animator> ().enabled = false;
				GameObject.Find ("paddle (1)").GetComponent<AudioSource> ().Stop ();

				parat_pot_array [flower_steps].GetComponent<Animator> ().enabled = false;

				StartCoroutine("wait");
			}
			break;
		}
	}

	/// <summary>
	/// Handler for the mud button. The shown code enables that button only after step 3 for shape 1
	/// and after step 4 for shape 2, so the increment lands on the matching mud case (4 or 5) in
	/// flower_ch_working. The two branches differ only in which mud character is activated.
	/// </summary>
	public void mud_nail(){
		if (GameManager.Instance.selection_pottery_count == 1) {
			GameObject.Find ("Clik_1").GetComponent<AudioSource> ().Play ();
			GameObject.Find ("mud_removing").GetComponent<AudioSource> ().Play ();
			// GameObject.Find finds "mud_remove" only while it is active, so its Button is
			// disabled before the object is deactivated. From then on it can be reached only
			// through transform.Find under "Canvas".
			GameObject.Find ("mud_remove").GetComponent<Button> ().enabled = false;
			GameObject.Find ("indicator1").GetComponent<SpriteRenderer> ().enabled = false;
			GameObject.Find ("Canvas").transform.Find ("mud_remove").gameObject.SetActive (false);
			// Swaps the seated character for the mud variant under "chair". transform.Find is used
			// because the variant is inactive until this call.
			GameObject.Find ("chair").transform.Find ("sit_char").gameObject.SetActive (false);
			GameObject.Find ("chair").transform.Find ("sit_char_mud_nikali").gameObject.SetActive (true);
			// Incremented before flower_ch_working, which switches on the new value.
			flower_steps++;
			StartCoroutine ("flower_ch_working");
		} else if (GameManager.Instance.selection_pottery_count == 2) {
			GameObject.Find ("Clik_1").GetComponent<AudioSource> ().Play ();
			GameObject.Find ("mud_removing").GetComponent<AudioSource> ().Play ();
			GameObject.Find ("mud_remove").GetComponent<Button> ().enabled = false;
			GameObject.Find ("indicator1").GetComponent<SpriteRenderer> ().enabled = false;
			GameObject.Find ("Canvas").transform.Find ("mud_remove").gameObject.SetActive (false);
			GameObject.Find ("chair").transform.Find ("sit_char").gameObject.SetActive (false);
			GameObject.Find ("chair").transform.Find ("sit_char_mud_nikali (1)").gameObject.SetActive (true);
			flower_steps++;
			StartCoroutine ("flower_ch_working");
		}
	}

	/// <summary>
	/// Public entry point that runs the same ending as the last step, without going through the
	/// steps.
	/// </summary>
	public void next_button_come(){
		StartCoroutine ("wait");
	}

	/// <summary>
	/// After 1 s, plays the "Spiral" particles and the "Scene Comp" sound, and moves "next" in
	/// local space to (368, -47, 0) over 1 s with linear easing.
	/// </summary>
	IEnumerator wait(){
		yield return new WaitForSeconds (1f);
		GameObject.Find ("Spiral").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find("Scene Comp").GetComponent<AudioSource>().Play();
		iTween.MoveTo(GameObject.Find("next"), iTween.Hash("x",368f,"y",-47f,"z",0f, "time", 1f,"easetype",iTween.EaseType.linear,"islocal", true));
	}

	/// <summary>
	/// Stores 7 in the static LoadingScene.SceneNumber, then loads the scene named "LoadingScene".
	/// Loading a scene by name requires it to be listed in the build settings.
	/// </summary>
	public void gotonext(){
		LoadingScene.SceneNumber = 7;
		SceneManager.LoadScene ("LoadingScene");
		GameObject.Find ("Clik_1").GetComponent<AudioSource> ().Play ();
	}
}
