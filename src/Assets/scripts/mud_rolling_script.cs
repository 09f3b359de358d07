/*
 * Drives a scripted scene in which each press of an on-screen lever advances a seated character
 * through one of five animated steps, repeated three times before a closing sequence with a donkey
 * and other characters plays and a next button slides in. Progress lives in two counters on the
 * shared GameManager singleton: character_sit_count picks the step and pera_count counts completed
 * five-step cycles. character_working disables the lever, bumps the step count and starts
 * character_start_working, and each step re-enables the lever only when its timed animation ends.
 * The fifth step requests working_count, which either resets the step counter for another cycle
 * or, after the third, starts donkey_come; that sequence ends in wait, and gotonext loads the
 * loading scene. Scene objects are looked up by name at every use.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class mud_rolling_script : MonoBehaviour
{
	public GameObject side_character2;
	/// <summary>
	/// Indexes 1 through 5 are played here, so the array needs at least six entries or the matching
	/// step throws.
	/// </summary>
	public AudioSource[] sounds;


	/// <summary>
	/// Runs as a coroutine on the first frame: shows the caption for about 3 seconds, then resets
	/// progress and opens the lever.
	/// </summary>
	IEnumerator Start ()
	{
		// Forces a 3:2 projection whatever the window shape, so the fixed positions used below
		// frame the same way.
		Camera.main.aspect = 1.5f;

		yield return new WaitForSeconds(1f);
			iTween.MoveTo(GameObject.Find("text"), iTween.Hash("Position",new Vector3(0f,-2.24f,0f),"time",1f,"islocal",true,"easetype", "linear"));
			GameObject.Find("text_sound").GetComponent<AudioSource>().Play();

		yield return new WaitForSeconds(3f);
			iTween.MoveTo(GameObject.Find("text"), iTween.Hash("Position",new Vector3(0f,4.71f,0f),"time",1f,"islocal",true,"easetype", "linear"));
		yield return new WaitForSeconds(1f);
			// Both counters start at zero so the first lever press, which increments before
			// switching, lands on step 1.
			GameManager.Instance.character_sit_count = 0;
			GameManager.Instance.pera_count = 0;
			// Reached through the Canvas transform because GameObject.Find only returns active
			// objects, while transform.Find works either way.
			GameObject.Find("Canvas").transform.Find("leaver_on").gameObject.SetActive(true);
			GameObject.Find("indicator").GetComponent<SpriteRenderer>().enabled = true;
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	/// <summary>
	/// Entry point for one lever press; the lever and its indicator stay off until the started step
	/// turns them back on.
	/// </summary>
	public void character_working()
	{
		sounds[1].Play();
		GameObject.Find("leaver_on").GetComponent<Button>().enabled = false;
			GameObject.Find("indicator").GetComponent<SpriteRenderer>().enabled = false;
		GameManager.Instance.character_sit_count++;
		Debug.Log(GameManager.Instance.character_sit_count);
		// The count was raised first, so the switch sees the new value: a press at 0 runs case 1,
		// the next press case 2, and so on.
		StartCoroutine("character_start_working");

	}

	/// <summary>
	/// Plays one step chosen by character_sit_count; each wait matches the tween or animation it
	/// follows, so the lever comes back only after the motion finishes.
	/// </summary>
	IEnumerator character_start_working()
	{
		// Counts outside 1 to 5 match no case, and the coroutine ends without re-enabling the
		// lever or indicator.
		switch(GameManager.Instance.character_sit_count)
		{
		case 1 :
			// Moves the character to a local height of 0.312 over 3 seconds; case 3 later raises
			// it to 0.497 with the same timing.
			iTween.MoveTo(GameObject.Find("sit_char"), iTween.Hash("Position",new Vector3(0.66f,0.312f,0f),"time",3f,"islocal",true,"easetype", iTween.EaseType.easeInOutElastic));
			yield return new WaitForSeconds(3f);
			GameObject.Find("leaver_on").GetComponent<Button>().enabled = true;
			GameObject.Find("indicator").GetComponent<SpriteRenderer>().enabled = true;
			break;

		case 2 :
			// Rebind resets the animator to its default state so Play starts the clip from its
			// beginning even if the animator was left disabled mid-clip.
			GameObject.Find("sit_char").GetComponent<Animator>().Rebind();
			GameObject.Find("sit_char").GetComponent<Animator>().Play("sit_step_1");
			GameObject.Find("sit_char").GetComponent<Animator>().enabled = true;
			yield return new WaitForSeconds(1f);
			GameObject.Find("raw_mud").GetComponent<Animator>().Rebind();
			GameObject.Find("raw_mud").GetComponent<Animator>().Play("raw_mud_anim");
			GameObject.Find("raw_mud").GetComponent<Animator>().enabled = true;
			sounds[2].Play();
			// The mud sound runs for exactly the 7 seconds the sitting animation is allowed before
			// being frozen.
			yield return new WaitForSeconds(7f);
			sounds[2].Stop();
			GameObject.Find("sit_char").GetComponent<Animator>().enabled = false;
			yield return new WaitForSeconds(1f);
			GameObject.Find("sit_char").GetComponent<Animator>().Rebind();
			GameObject.Find("sit_char").GetComponent<Animator>().Play("sit_last_step");
			GameObject.Find("sit_char").GetComponent<Animator>().enabled = true;
			yield return new WaitForSeconds(2f);
			GameObject.Find("leaver_on").GetComponent<Button>().enabled = true;
			GameObject.Find("indicator").GetComponent<SpriteRenderer>().enabled = true;
			break;

		case 3 :
			iTween.MoveTo(GameObject.Find("sit_char"), iTween.Hash("Position",new Vector3(0.66f,0.497f,0f),"time",3f,"islocal",true,"easetype", iTween.EaseType.easeInOutElastic));
			yield return new WaitForSeconds(3f);
			GameObject.Find("leaver_on").GetComponent<Button>().enabled = true;
			GameObject.Find("indicator").GetComponent<SpriteRenderer>().enabled = true;
			break;
		case 4:
		
			GameObject.Find("sit_char").GetComponent<Animator>().Rebind();
			GameObject.Find("sit_char").GetComponent<Animator>().Play("sit_step_2");
			GameObject.Find("sit_char").GetComponent<Animator>().enabled = true;
			sounds[3].Play();
			yield return new WaitForSeconds(1f);
			GameObject.Find("raw_mud").GetComponent<Animator>().Rebind();
			GameObject.Find("raw_mud").GetComponent<Animator>().Play("raw_mud_dull");			
			GameObject.Find("raw_mud").GetComponent<Animator>().enabled = true;

			yield return new WaitForSeconds(4f);
				// The pera sprite appears 5 seconds into the step, partway through the mud
				// animation.
				GameObject.Find("pera").GetComponent<SpriteRenderer>().enabled = true;
				GameObject.Find("pera").GetComponent<Animator>().enabled = true;
			yield return new WaitForSeconds(3f);
			GameObject.Find("raw_mud").GetComponent<Animator>().enabled = false;
			yield return new WaitForSeconds(4f);
			GameObject.Find("pera").GetComponent<Animator>().enabled = false;
			// Parenting pera to right_hand makes it follow the hand while sit_last_step plays.
			GameObject.Find("pera").transform.parent = GameObject.Find("right_hand").transform;
			GameObject.Find("sit_char").GetComponent<Animator>().enabled = false;
			sounds[3].Stop();
			yield return new WaitForSeconds(1f);
			GameObject.Find("sit_char").GetComponent<Animator>().Rebind();
			GameObject.Find("sit_char").GetComponent<Animator>().Play("sit_last_step");
			GameObject.Find("sit_char").GetComponent<Animator>().enabled = true;
			yield return new WaitForSeconds(2f);
			GameObject.Find("leaver_on").GetComponent<Button>().enabled = true;
			GameObject.Find("indicator").GetComponent<SpriteRenderer>().enabled = true;
			break;

		case 5:
			GameObject.Find("sit_char").GetComponent<Animator>().Rebind();
			GameObject.Find("sit_char").GetComponent<Animator>().Play("sit_step_3");
			GameObject.Find("sit_char").GetComponent<Animator>().enabled = true;
			// Back under stones, so the local target of the tween below is measured in stones'
			// space.
			GameObject.Find("pera").transform.parent = GameObject.Find("stones").transform;
			yield return new WaitForSeconds(0.2f);
				// Sorting order 20 draws pera above its neighbours while it flies; it is set back
				// to 14 once it has been reset.
				GameObject.Find("pera").GetComponent<SpriteRenderer>().sortingOrder = 20;
				GameObject.Find("sit_char").GetComponent<Animator>().enabled = false;
				GameObject.Find("sit_char").GetComponent<Animator>().Rebind();
				GameObject.Find("sit_char").GetComponent<Animator>().Play("sit_last_step");
				GameObject.Find("sit_char").GetComponent<Animator>().enabled = true;

			 iTween.MoveTo(GameObject.Find("pera"), iTween.Hash("Position",new Vector3(2.89f,-0.39f,0f),"time",1f,"islocal",true,"easetype", iTween.EaseType.linear));
			yield return new WaitForSeconds(1f);
			 GameObject.Find("Hit_03").GetComponent<ParticleSystem>().Play();
			// pera_count is 0, 1 or 2 during the three cycles, so the first reveals pera1, the
			// second pera2 and the third pera3, each time hiding the moving copy; any other value
			// reveals nothing and leaves pera visible.
			if(GameManager.Instance.pera_count == 0)
			{
				GameObject.Find("pera1").GetComponent<SpriteRenderer>().enabled = true;
				GameObject.Find("pera").GetComponent<SpriteRenderer>().enabled = false;
			}
			else if(GameManager.Instance.pera_count == 1)
			{
				GameObject.Find("pera2").GetComponent<SpriteRenderer>().enabled = true;
				GameObject.Find("pera").GetComponent<SpriteRenderer>().enabled = false;
			}
			else if(GameManager.Instance.pera_count == 2)
			{
				GameObject.Find("pera3").GetComponent<SpriteRenderer>().enabled = true;
				GameObject.Find("pera").GetComponent<SpriteRenderer>().enabled = false;
			}
			yield return new WaitForSeconds(1f);
			
			// Returns the single moving pera to its start within stones so the next cycle can
			// reuse it; its renderer stays off until case 4 turns it on again.
			GameObject.Find("pera").transform.localPosition = new Vector3(0.0499f,1.369f);
			GameObject.Find("pera").GetComponent<SpriteRenderer>().sortingOrder = 14;
			
			// Alpha 0 hides raw_mud while leaving its renderer and animator enabled.
			GameObject.Find("raw_mud").GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f,0f);

			StartCoroutine("working_count");
			break;
		}
	}

	/// <summary>
	/// Called after each fifth step; raising pera_count before the test means the third call
	/// reaches 3 and moves on to donkey_come.
	/// </summary>
	public void working_count()
	{
		GameManager.Instance.pera_count++;
		if(GameManager.Instance.pera_count < 3)
		{
			// Resetting to 0 makes the next press start again at case 1 for another cycle.
			GameManager.Instance.character_sit_count = 0;
			GameObject.Find("leaver_on").GetComponent<Button>().enabled = true;
			GameObject.Find("indicator").GetComponent<SpriteRenderer>().enabled = true;
		}
		else
		{
			Debug.Log("fuck off");
			// The lever is not re-enabled on this branch, so no further presses reach
			// character_working.
			StartCoroutine("donkey_come");
		}

	}

	/// <summary>
	/// Long fixed-timing sequence: the donkey walks in over 10 seconds, three carry trips reveal
	/// the objects 11, 12 and 13, then the donkey leaves and wait runs.
	/// </summary>
	IEnumerator donkey_come()
	{
		// sounds[4] plays through the whole sequence and is only stopped after the donkey leaves;
		// sounds[5] is stopped and restarted around each donkey walk.
		yield return new WaitForSeconds(1f);
		 sounds[4].Play();
		sounds[5].Play();
		GameObject.Find("donkey").GetComponent<Animator>().Rebind();
		GameObject.Find("donkey").GetComponent<Animator>().Play("walking_animation");
		GameObject.Find("donkey").GetComponent<Animator>().enabled = true;
		// stick and tyres animate only while the donkey walks and are frozen with it.
		GameObject.Find("stick").GetComponent<Animator>().enabled = true;
		GameObject.Find("tyres").GetComponent<Animator>().enabled = true;
		iTween.MoveTo(GameObject.Find("donkey"), iTween.Hash("Position",new Vector3(2.99f,0.22f,0f),"time",10f,"islocal",true,"easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds(10f);
		GameObject.Find("donkey").GetComponent<Animator>().enabled = false;
		GameObject.Find("stick").GetComponent<Animator>().enabled = false;
		GameObject.Find("tyres").GetComponent<Animator>().enabled = false;
		yield return new WaitForSeconds(1f);
		sounds[5].Stop();
		GameObject.Find("donkey").GetComponent<Animator>().Rebind();
		GameObject.Find("donkey").GetComponent<Animator>().Play("ideal_animation");
		GameObject.Find("donkey").GetComponent<Animator>().enabled = true;
		yield return new WaitForSeconds(1f);
		GameObject.Find("sit_char").SetActive(false);
		// Found through mud_mixing because the character is inactive here and GameObject.Find
		// would not return it.
		GameObject.Find("mud_mixing").transform.Find("side_character").gameObject.SetActive(true);
		yield return new WaitForSeconds(1f);
			GameObject.Find("side_character").GetComponent<Animator>().enabled = true;
			iTween.MoveTo(GameObject.Find("side_character"), iTween.Hash("Position",new Vector3(2.911f,0.944f,0f),"time",3f,"islocal",true,"easetype", iTween.EaseType.linear));
			yield return new WaitForSeconds(3f);
			// Putting front (11) above hard_mud (10) changes which sprite overlaps the other while
			// the side character walks past.
			GameObject.Find("front").GetComponent<SpriteRenderer>().sortingOrder = 11;
			GameObject.Find("hard_mud").GetComponent<SpriteRenderer>().sortingOrder = 10;
			iTween.MoveTo(GameObject.Find("side_character"), iTween.Hash("Position",new Vector3(2.33f,-0.2f,0f),"time",3f,"islocal",true,"easetype", iTween.EaseType.linear));
			yield return new WaitForSeconds(3f);
			GameObject.Find("side_character").GetComponent<Animator>().enabled = false;
			GameObject.Find("pera1").GetComponent<SpriteRenderer>().enabled = false;
			GameObject.Find("pera1_hand1").GetComponent<SpriteRenderer>().enabled = true;
		yield return new WaitForSeconds(1f);
		// Character views are swapped by deactivating one object and activating another rather
		// than by changing animations on a single object.
		GameObject.Find("mud_mixing").transform.Find("side_character").gameObject.SetActive(false);
		GameObject.Find("mud_mixing").transform.Find("side_character2").gameObject.SetActive(true);
		GameObject.Find("side_character2").GetComponent<Animator>().enabled = true;
		iTween.MoveTo(GameObject.Find("side_character2"), iTween.Hash("Position",new Vector3(-1.006f,-0.23f, 0f),"time",3f,"islocal",true,"easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds(3.5f);
		GameObject.Find("side_character2").GetComponent<Animator>().enabled = false;
		GameObject.Find("mud_mixing").transform.Find("side_character2").gameObject.SetActive(false);
		GameObject.Find("mud_mixing").transform.Find("front_character").gameObject.SetActive(true);
		yield return new WaitForSeconds(1f);
		// Repositioned while inactive so the next time side_character2 is activated it starts from
		// x 2.52 rather than where its last walk ended.
		GameObject.Find("mud_mixing").transform.Find("side_character2").transform.localPosition = new Vector3(2.52f,-0.23f,0f);
		yield return new WaitForSeconds(1f);
		GameObject.Find("front_character").GetComponent<Animator>().enabled = true;
		yield return new WaitForSeconds(0.5f);
		GameObject.Find("pera1_hand3").GetComponent<SpriteRenderer>().enabled = false;
		// Each of the three trips reveals the next object in the order 11, 12, 13.
		GameObject.Find("11").GetComponent<SpriteRenderer>().enabled = true;
		yield return new WaitForSeconds(1f);
		GameObject.Find("front_character").GetComponent<Animator>().enabled = false;
		yield return new WaitForSeconds(1f);
			GameObject.Find("mud_mixing").transform.Find("side_character3").gameObject.SetActive(true);
			GameObject.Find("mud_mixing").transform.Find("front_character").gameObject.SetActive(false);
			iTween.MoveTo(GameObject.Find("side_character3"), iTween.Hash("Position",new Vector3(2.33f,-0.2f,0f),"time",3f,"islocal",true,"easetype", iTween.EaseType.linear));
			GameObject.Find("side_character3").GetComponent<Animator>().enabled = true;
			yield return new WaitForSeconds(3.5f);
			GameObject.Find("side_character3").GetComponent<Animator>().enabled = false;
			// The second and third trips hide pera2 and pera3 in turn, the pieces revealed during
			// the second and third cycles.
			GameObject.Find("pera2").GetComponent<SpriteRenderer>().enabled = false;
			GameObject.Find("pera1_hand11").GetComponent<SpriteRenderer>().enabled = false;
		 	yield return new WaitForSeconds(1f);
		 	GameObject.Find("mud_mixing").transform.Find("side_character3").gameObject.SetActive(false);
			GameObject.Find("mud_mixing").transform.Find("side_character2").gameObject.SetActive(true);
		yield return new WaitForSeconds(1f);
		// Resets side_character3's start to x -1.16 before its next activation, in the same way
		// side_character2 is reset.
		GameObject.Find("mud_mixing").transform.Find("side_character3").transform.localPosition = new Vector3(-1.16f,0f,0f);
		GameObject.Find("side_character2").GetComponent<Animator>().enabled = true;
		iTween.MoveTo(GameObject.Find("side_character2"), iTween.Hash("Position",new Vector3(-1.006f,-0.23f, 0f),"time",3f,"islocal",true,"easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds(3.5f);
		GameObject.Find("side_character2").GetComponent<Animator>().enabled = false;
		GameObject.Find("mud_mixing").transform.Find("side_character2").gameObject.SetActive(false);
		GameObject.Find("mud_mixing").transform.Find("front_character").gameObject.SetActive(true);
		GameObject.Find("pera1_hand3").GetComponent<SpriteRenderer>().enabled = true;
		yield return new WaitForSeconds(1f);
		GameObject.Find("mud_mixing").transform.Find("side_character2").transform.localPosition = new Vector3(2.52f,-0.23f,0f);
		GameObject.Find("front_character").GetComponent<Animator>().enabled = true;
		yield return new WaitForSeconds(0.5f);
		GameObject.Find("pera1_hand3").GetComponent<SpriteRenderer>().enabled = false;
		GameObject.Find("12").GetComponent<SpriteRenderer>().enabled = true;
		yield return new WaitForSeconds(1f);
		GameObject.Find("front_character").GetComponent<Animator>().enabled = false;
		yield return new WaitForSeconds(1f);
			GameObject.Find("mud_mixing").transform.Find("side_character3").gameObject.SetActive(true);
			GameObject.Find("mud_mixing").transform.Find("front_character").gameObject.SetActive(false);
			iTween.MoveTo(GameObject.Find("side_character3"), iTween.Hash("Position",new Vector3(2.33f,-0.2f,0f),"time",3f,"islocal",true,"easetype", iTween.EaseType.linear));
			GameObject.Find("side_character3").GetComponent<Animator>().enabled = true;
			yield return new WaitForSeconds(3.5f);
			GameObject.Find("side_character3").GetComponent<Animator>().enabled = false;
			GameObject.Find("pera3").GetComponent<SpriteRenderer>().enabled = false;
			GameObject.Find("pera1_hand11").GetComponent<SpriteRenderer>().enabled = false;
		 	yield return new WaitForSeconds(1f);
		 	GameObject.Find("mud_mixing").transform.Find("side_character3").gameObject.SetActive(false);
			GameObject.Find("mud_mixing").transform.Find("side_character2").gameObject.SetActive(true);
				GameObject.Find("side_character2").GetComponent<Animator>().enabled = true;
				iTween.MoveTo(GameObject.Find("side_character2"), iTween.Hash("Position",new Vector3(-1.006f,-0.23f, 0f),"time",3f,"islocal",true,"easetype", iTween.EaseType.linear));
				yield return new WaitForSeconds(3.5f);
				GameObject.Find("side_character2").GetComponent<Animator>().enabled = false;
				GameObject.Find("mud_mixing").transform.Find("side_character2").gameObject.SetActive(false);
				GameObject.Find("mud_mixing").transform.Find("front_character").gameObject.SetActive(true);
				GameObject.Find("pera1_hand3").GetComponent<SpriteRenderer>().enabled = true;
				yield return new WaitForSeconds(1f);
				GameObject.Find("front_character").GetComponent<Animator>().enabled = true;
				yield return new WaitForSeconds(0.5f);
				GameObject.Find("pera1_hand3").GetComponent<SpriteRenderer>().enabled = false;
				GameObject.Find("13").GetComponent<SpriteRenderer>().enabled = true;
				yield return new WaitForSeconds(1f);
				GameObject.Find("front_character").GetComponent<Animator>().enabled = false;
		yield return new WaitForSeconds(1f);
		GameObject.Find("donkey").GetComponent<Animator>().Rebind();
		GameObject.Find("donkey").GetComponent<Animator>().Play("walking_animation");
		GameObject.Find("donkey").GetComponent<Animator>().enabled = true;
		GameObject.Find("stick").GetComponent<Animator>().enabled = true;
		GameObject.Find("tyres").GetComponent<Animator>().enabled = true;
		sounds[5].Play();
		// The donkey continues from x 2.99 to 14.22 over 6 seconds; the wait afterwards matches
		// the tween time.
		iTween.MoveTo(GameObject.Find("donkey"), iTween.Hash("Position",new Vector3(14.22f,0.22f,0f),"time",6f,"islocal",true,"easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds(6f);
		GameObject.Find("donkey").GetComponent<Animator>().enabled = false;
		GameObject.Find("stick").GetComponent<Animator>().enabled = false;
		GameObject.Find("tyres").GetComponent<Animator>().enabled = false;
		sounds[4].Stop();
		sounds[5].Stop();
		yield return new WaitForSeconds(1f);
		// Started by name, as the other coroutines in this class are.
		StartCoroutine("wait");
	}

	/// <summary>
	/// Starts the same wait coroutine that ends donkey_come.
	/// </summary>
	public void next_button_come()
	{
		StartCoroutine("wait");
	}

	/// <summary>
	/// Plays the completion effects and slides the next button into view after a 1 second pause.
	/// </summary>
	IEnumerator wait()
	{
		yield return new WaitForSeconds(1f);
		GameObject.Find("Spiral").GetComponent<ParticleSystem>().Play();
		GameObject.Find("Scene Comp").GetComponent<AudioSource>().Play();
		// x, y and z are given separately and, with islocal, are taken in the button's parent
		// space.
		iTween.MoveTo(GameObject.Find("next"),iTween.Hash("x",368f,"y",-47f,"z",0f,"time",1f,"easetype", iTween.EaseType.linear,"islocal",true));
	}

	public void gotonext()
	{
		// Set before loading, since it is a static value on LoadingScene.
		LoadingScene.SceneNumber = 6;
		SceneManager.LoadScene("LoadingScene");
		// LoadScene finishes the switch only after the current frame, so this click sound still
		// starts after the call.
		GameObject.Find("Clik_1").GetComponent<AudioSource>().Play();
	}

}
