/*
 * Runs one scripted scene. A vehicle digs three loads of mud and drops each beside itself, then
 * picks the piles back up and loads them into a trolley that drives away before the next scene is
 * offered. Start plays the intro and unlocks the door button. character_sit_in_karain, karain_move
 * and karain_stop then let the player scroll the background in Update until it reaches its stop,
 * after which set_karain reveals the dig button. From there each UI button hides itself,
 * increments diging_count or droping_count, and starts a coroutine whose branch is picked by that
 * count; each branch ends by revealing the next button, so digs and drops alternate. After the
 * third drop both counters are reset, and a second round driven by the *2 buttons moves the piles
 * into the trolley and ends with the celebration and gotonext.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Scene objects are looked up by name with GameObject.Find on every use, and that only returns
/// active objects. Buttons that start hidden are therefore reached through the Canvas transform
/// with Transform.Find, which also sees inactive children.
/// </summary>
public class digging_script : MonoBehaviour {
    /// <summary>
    /// Set by karain_move and cleared by karain_stop or by Update once the background reaches its
    /// stop. While it is true, Update scrolls the background each frame.
    /// </summary>
    public bool karain_bool;
    /// <summary>
    /// Counts dig presses in the current round. Values 1 to 3 select a branch in diging_work or
    /// diging2_work; any other value matches no branch, so the coroutine ends without revealing a
    /// button. Reset to 0 in Start and in tractor_trali_come.
    /// </summary>
    public int diging_count;
    /// <summary>
    /// Counts drop presses in the current round, with the same 1 to 3 branch rule as diging_count,
    /// for droping_work and droping2_work. Reset at the same two points.
    /// </summary>
    public int droping_count;
    /// <summary>
    /// Indices 1 to 4 are read: 1 is the engine sound started in karain_move, 2 plays during truck
    /// moves, 3 during digs and 4 on drops. The array needs at least five entries.
    /// </summary>
    public AudioSource[] sounds;
	// Use this for initialization
	IEnumerator Start () {
        // Forces a 3:2 aspect ratio on the main camera whatever the screen shape.
        Camera.main.aspect = 1.5f;
        DorbeVan.ShowAddBanner(DorbeVan.TeldetixAdPostion.Bottom);
        yield return new WaitForSeconds(1);
        // Slides the text object in local space to y -2.24 over one second and holds it for three
        // seconds while its sound plays, then slides it back up to y 4.71.
        iTween.MoveTo(GameObject.Find("text"), iTween.Hash("Position", new Vector3(0, -2.24f, 0), "time", 1f, "islocal", true, "easetype", "linear"));
        GameObject.Find("text_sound").GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(3);
        iTween.MoveTo(GameObject.Find("text"), iTween.Hash("Position", new Vector3(0, 4.71f, 0), "time", 1f, "islocal", true, "easetype", "linear"));
        yield return new WaitForSeconds(1);
        // Resets the flag and both counters so the first dig and first drop presses select branch
        // 1.
        karain_bool = false;
        diging_count = 0;
        droping_count = 0;
        // The six-second wait below equals the tween time, so the side character's animator is
        // stopped only once it has arrived.
        iTween.MoveTo(GameObject.Find("side_character"), iTween.Hash("Position", new Vector3(-0.12f, -0.73f, 0), "time", 6f, "islocal", true, "easetype", "linear"));
        yield return new WaitForSeconds(6);
        
        // Disabling and rebinding the Animator halts the walk and puts the character back in its
        // default pose.
        GameObject.Find("side_character").GetComponent<Animator>().enabled = false;
        GameObject.Find("side_character").GetComponent<Animator>().Rebind();
        // Only now does the door button become clickable and its indicator appear;
        // character_sit_in_karain turns both off again.
        GameObject.Find("door_open").GetComponent<Button>().enabled = true;
        GameObject.Find("indicator").GetComponent<SpriteRenderer>().enabled = true;
       
	}
	
	// Update is called once per frame
	void Update () {
        // True only between karain_move and either karain_stop or the end stop handled below.
        if (karain_bool)
        {
            // Scrolls the background left at 3.42 units per second, scaled by frame time, while
            // its local x has not gone below -9.55.
            if (GameObject.Find("bg").transform.localPosition.x >= -9.55f && karain_bool)
            {
                GameObject.Find("bg").transform.Translate(new Vector3(-3.42f, 0f, 0f) * Time.deltaTime);
            }
            // Both checks run in the same frame, so a step that crosses the stop triggers this
            // block at once. For example, from x -9.50 with a 0.02 s frame the background moves
            // 0.0684 to -9.5684, and this branch fires in that frame. Clearing karain_bool here
            // makes the block run once.
            if (GameObject.Find("bg").transform.localPosition.x <= -9.55f && karain_bool)
            {
                // Hides the drive handle so karain_move can no longer be triggered from it, then
                // drives the vehicle to x -1.37, the spot of the first dig.
                GameObject.Find("Canvas").transform.Find("handel").gameObject.SetActive(false);
                iTween.MoveTo(GameObject.Find("karain"),
        iTween.Hash("x", -1.37f, "y", 0, "z", 0, "time", 1, "easetype", iTween.EaseType.linear, "islocal", true
                , "oncomplete", "nextbutton", "oncompletetarget", gameObject));
                Debug.Log("heloooooooooooooooooo");
                karain_bool = false;
                // set_karain reveals the dig button two seconds after this point.
                StartCoroutine("set_karain");
            }
        }
    }

    /// <summary>
    /// Hides the walking figure, locks the door button and its indicator, shows the seated figure
    /// inside the vehicle and reveals the drive handle. Once side_character is inactive,
    /// GameObject.Find can no longer return it.
    /// </summary>
    public void character_sit_in_karain()
    {
        GameObject.Find("Clik_1").GetComponent<AudioSource>().Play();
        GameObject.Find("side_character").SetActive(false);
        GameObject.Find("door_open").GetComponent<Button>().enabled = false;
        GameObject.Find("indicator").GetComponent<SpriteRenderer>().enabled = false;
        GameObject.Find("karain").transform.Find("karain_character").gameObject.SetActive(true);
        GameObject.Find("Canvas").transform.Find("handel").gameObject.SetActive(true);

    }
    /// <summary>
    /// Starts the engine sound, tyre animation and exhaust smoke, and sets the flag that lets
    /// Update scroll the background. karain_stop undoes all four, so the background only advances
    /// between a karain_move call and the next karain_stop.
    /// </summary>
    public void karain_move()
    {
        sounds[1].Play();
        karain_bool = true;
        GameObject.Find("tyres").GetComponent<Animator>().enabled = true;
        GameObject.Find("smoke_partical (1)").GetComponent<ParticleSystem>().Play();
    }
    public void karain_stop()
    {
        sounds[1].Stop();
        karain_bool = false;
        GameObject.Find("tyres").GetComponent<Animator>().enabled = false;
        GameObject.Find("smoke_partical (1)").GetComponent<ParticleSystem>().Stop();
    }
    IEnumerator set_karain()
    {
        // The tyres turn for the first second, matching the vehicle's one-second move to the
        // digging spot, then stop. After another second the dig button appears.
        yield return new WaitForSeconds(1);
        GameObject.Find("tyres").GetComponent<Animator>().enabled = false;
        yield return new WaitForSeconds(1);
        GameObject.Find("Canvas").transform.Find("dig_button").gameObject.SetActive(true);
    }
    /// <summary>
    /// Hiding the button before starting the coroutine stops a second press from bumping the
    /// counter while a dig is still playing; the coroutine reveals the drop button when it ends.
    /// StartCoroutine by name only works while the string matches the method name exactly.
    /// </summary>
    public void diging_button()
    {
        GameObject.Find("Clik_2").GetComponent<AudioSource>().Play();
        GameObject.Find("Canvas").transform.Find("dig_button").gameObject.SetActive(false);
        diging_count++;
        StartCoroutine("diging_work");
    }
    /// <summary>
    /// The three branches differ only in which dig mark they show: dig_1, dig_2 or dig_3. Each
    /// restarts karain_animation, shows the mud in the bucket with dust and the dig sound at 1.3 s,
    /// then disables the Animator at 2.0 s so the vehicle holds that pose.
    /// </summary>
    IEnumerator diging_work()
    {
        if(diging_count == 1)
        {
            // Rebind returns the Animator to its default state before Play, so every dig starts
            // the clip from its beginning even though the previous step left the Animator disabled
            // mid-pose.
            GameObject.Find("karain").GetComponent<Animator>().Rebind();
            GameObject.Find("karain").GetComponent<Animator>().Play("karain_animation");
            GameObject.Find("karain").GetComponent<Animator>().enabled = true;

            yield return new WaitForSeconds(1.3f);
            GameObject.Find("holder_mud").GetComponent<SpriteRenderer>().enabled = true;
            GameObject.Find("dig_1").GetComponent<SpriteRenderer>().enabled = true;
            GameObject.Find("dust_partical").GetComponent<ParticleSystem>().Play();
            sounds[3].Play();
            yield return new WaitForSeconds(0.7f);
            sounds[3].Stop();
            GameObject.Find("karain").GetComponent<Animator>().enabled = false;
            GameObject.Find("Canvas").transform.Find("drop_button").gameObject.SetActive(true);

        }
        else if (diging_count == 2)
        {
            GameObject.Find("karain").GetComponent<Animator>().Rebind();
            GameObject.Find("karain").GetComponent<Animator>().Play("karain_animation");
            GameObject.Find("karain").GetComponent<Animator>().enabled = true;

            yield return new WaitForSeconds(1.3f);
            GameObject.Find("holder_mud").GetComponent<SpriteRenderer>().enabled = true;
            GameObject.Find("dig_2").GetComponent<SpriteRenderer>().enabled = true;
            GameObject.Find("dust_partical").GetComponent<ParticleSystem>().Play();
            sounds[3].Play();
            yield return new WaitForSeconds(0.7f);
            sounds[3].Stop();
            GameObject.Find("karain").GetComponent<Animator>().enabled = false;
            GameObject.Find("Canvas").transform.Find("drop_button").gameObject.SetActive(true);
        }
        else if(diging_count == 3)
        {
            GameObject.Find("karain").GetComponent<Animator>().Rebind();
            GameObject.Find("karain").GetComponent<Animator>().Play("karain_animation");
            GameObject.Find("karain").GetComponent<Animator>().enabled = true;

            yield return new WaitForSeconds(1.3f);
            GameObject.Find("holder_mud").GetComponent<SpriteRenderer>().enabled = true;
            GameObject.Find("dig_3").GetComponent<SpriteRenderer>().enabled = true;
            GameObject.Find("dust_partical").GetComponent<ParticleSystem>().Play();
            sounds[3].Play();
            yield return new WaitForSeconds(0.7f);
            sounds[3].Stop();
            GameObject.Find("karain").GetComponent<Animator>().enabled = false;
            GameObject.Find("Canvas").transform.Find("drop_button").gameObject.SetActive(true);
        }
    }
    /// <summary>
    /// Same guard as diging_button: the drop button stays hidden until droping_work finishes and
    /// shows the dig button again.
    /// </summary>
    public void droping_button()
    {
        GameObject.Find("Clik_2").GetComponent<AudioSource>().Play();
        GameObject.Find("Canvas").transform.Find("drop_button").gameObject.SetActive(false);
        droping_count++;
        StartCoroutine("droping_work");
    }
    /// <summary>
    /// Each drop plays mud_droping_animation for 2 s, swaps the bucket mud for pile drop_mud1,
    /// drop_mud2 or drop_mud3, then moves the vehicle. The target x is -1.64 after drop 1, -2.23
    /// after drop 2, and back to -1.37 after drop 3. So the digs happen at -1.37, -1.64 and -2.23,
    /// and each pile drop_mudN appears while the vehicle still stands at the spot of dig N.
    /// </summary>
    IEnumerator droping_work()
    {
        if(droping_count == 1)
        {
            GameObject.Find("karain").GetComponent<Animator>().Rebind();
            GameObject.Find("karain").GetComponent<Animator>().Play("mud_droping_animation");
            GameObject.Find("karain").GetComponent<Animator>().enabled = true;
            yield return new WaitForSeconds(2);
            
            GameObject.Find("holder_mud").GetComponent<SpriteRenderer>().enabled = false;
            GameObject.Find("drop_mud1").GetComponent<SpriteRenderer>().enabled = true;
            GameObject.Find("dust_partical").GetComponent<ParticleSystem>().Play();
            sounds[4].Play();
            yield return new WaitForSeconds(1f);
            GameObject.Find("karain").GetComponent<Animator>().enabled = false;
            GameObject.Find("karain").GetComponent<Animator>().Rebind();
            iTween.MoveTo(GameObject.Find("karain"),
        iTween.Hash("x", -1.64f, "y", 0, "z", 0, "time", 1, "easetype", iTween.EaseType.linear, "islocal", true
        , "oncomplete", "nextbutton", "oncompletetarget", gameObject));
            // The tyres turn for one second, the same as the tween time, then stop.
            GameObject.Find("tyres").GetComponent<Animator>().enabled = true;
            yield return new WaitForSeconds(1);
            GameObject.Find("tyres").GetComponent<Animator>().enabled = false;
            // Reveals the dig button for the next dig, made at the new position.
            GameObject.Find("Canvas").transform.Find("dig_button").gameObject.SetActive(true);
        }
        else if(droping_count == 2)
        {
            GameObject.Find("karain").GetComponent<Animator>().Rebind();
            GameObject.Find("karain").GetComponent<Animator>().Play("mud_droping_animation");
            GameObject.Find("karain").GetComponent<Animator>().enabled = true;
            yield return new WaitForSeconds(2);

            GameObject.Find("holder_mud").GetComponent<SpriteRenderer>().enabled = false;
            GameObject.Find("drop_mud2").GetComponent<SpriteRenderer>().enabled = true;
            GameObject.Find("dust_partical").GetComponent<ParticleSystem>().Play();
            sounds[4].Play();
            yield return new WaitForSeconds(1f);
            GameObject.Find("karain").GetComponent<Animator>().enabled = false;
            GameObject.Find("karain").GetComponent<Animator>().Rebind();
            iTween.MoveTo(GameObject.Find("karain"),
        iTween.Hash("x", -2.23f, "y", 0, "z", 0, "time", 1, "easetype", iTween.EaseType.linear, "islocal", true
        , "oncomplete", "nextbutton", "oncompletetarget", gameObject));
            GameObject.Find("tyres").GetComponent<Animator>().enabled = true;
            yield return new WaitForSeconds(1);
            GameObject.Find("tyres").GetComponent<Animator>().enabled = false;
            GameObject.Find("Canvas").transform.Find("dig_button").gameObject.SetActive(true);
        }
        else if(droping_count == 3)
        {
            GameObject.Find("karain").GetComponent<Animator>().Rebind();
            GameObject.Find("karain").GetComponent<Animator>().Play("mud_droping_animation");
            GameObject.Find("karain").GetComponent<Animator>().enabled = true;
            yield return new WaitForSeconds(2);

            GameObject.Find("holder_mud").GetComponent<SpriteRenderer>().enabled = false;
            GameObject.Find("drop_mud3").GetComponent<SpriteRenderer>().enabled = true;
            GameObject.Find("dust_partical").GetComponent<ParticleSystem>().Play();
            sounds[4].Play();
            yield return new WaitForSeconds(1f);
            GameObject.Find("karain").GetComponent<Animator>().enabled = false;
            // After the third drop the vehicle returns to x -1.37, where the first pile lies,
            // ready for the second round.
            iTween.MoveTo(GameObject.Find("karain"),
        iTween.Hash("x", -1.37f, "y", 0, "z", 0, "time", 1, "easetype", iTween.EaseType.linear, "islocal", true
        , "oncomplete", "nextbutton", "oncompletetarget", gameObject));
            GameObject.Find("tyres").GetComponent<Animator>().enabled = true;
            yield return new WaitForSeconds(1);
            GameObject.Find("tyres").GetComponent<Animator>().enabled = false;
            // Instead of another dig button, the truck is brought in.
            StartCoroutine("tractor_trali_come");
        }
    }
    /// <summary>
    /// Resets both counters so the second round's buttons select branch 1 again. It then drives the
    /// truck to x 7.63 over 4 s, with its tyres, dust and sound running for that same span, and
    /// reveals dig_button2.
    /// </summary>
    IEnumerator tractor_trali_come()
    {
        diging_count = 0;
        droping_count = 0;
        GameObject.Find("tralli_tyres").GetComponent<Animator>().enabled = true;
        GameObject.Find("t_dust").GetComponent<ParticleSystem>().Play();
        yield return new WaitForSeconds(1);
        sounds[2].Play();
        iTween.MoveTo(GameObject.Find("heavy_truck"),
        iTween.Hash("x", 7.63f, "y", -0.48f, "z", 0, "time", 4, "easetype", iTween.EaseType.linear, "islocal", true
        , "oncomplete", "nextbutton", "oncompletetarget", gameObject));
        yield return new WaitForSeconds(4);
        sounds[2].Stop();
        GameObject.Find("tralli_tyres").GetComponent<Animator>().enabled = false;
        GameObject.Find("t_dust").GetComponent<ParticleSystem>().Stop();
        GameObject.Find("Canvas").transform.Find("dig_button2").gameObject.SetActive(true);
    }
    /// <summary>
    /// Same guard as diging_button, for the second round, driving diging2_work and drop_button2.
    /// </summary>
    public void diging2_button()
    {
        GameObject.Find("Clik_2").GetComponent<AudioSource>().Play();
        GameObject.Find("Canvas").transform.Find("dig_button2").gameObject.SetActive(false);
        diging_count++;
        StartCoroutine("diging2_work");
    }
    /// <summary>
    /// Second-round digs pick the piles back up: each branch shows the bucket mud and hides
    /// drop_mud1, drop_mud2 or drop_mud3. The vehicle's positions repeat those of the first round
    /// (-1.37, then -1.64, then -2.23), so pile N is removed at the spot where it was dropped.
    /// </summary>
    IEnumerator diging2_work()
    {
        if(diging_count == 1)
        {
            GameObject.Find("karain").GetComponent<Animator>().Rebind();
            GameObject.Find("karain").GetComponent<Animator>().Play("karain_animation");
            GameObject.Find("karain").GetComponent<Animator>().enabled = true;

            yield return new WaitForSeconds(1.3f);
            GameObject.Find("holder_mud").GetComponent<SpriteRenderer>().enabled = true;
            GameObject.Find("drop_mud1").GetComponent<SpriteRenderer>().enabled = false;
            GameObject.Find("dust_partical").GetComponent<ParticleSystem>().Play();
            sounds[3].Play();
            yield return new WaitForSeconds(0.7f);
            sounds[3].Stop();
            GameObject.Find("karain").GetComponent<Animator>().enabled = false;
            GameObject.Find("Canvas").transform.Find("drop_button2").gameObject.SetActive(true);

        }
        else if (diging_count == 2)
        {
            GameObject.Find("karain").GetComponent<Animator>().Rebind();
            GameObject.Find("karain").GetComponent<Animator>().Play("karain_animation");
            GameObject.Find("karain").GetComponent<Animator>().enabled = true;

            yield return new WaitForSeconds(1.3f);
            GameObject.Find("holder_mud").GetComponent<SpriteRenderer>().enabled = true;
            GameObject.Find("drop_mud2").GetComponent<SpriteRenderer>().enabled = false;
            GameObject.Find("dust_partical").GetComponent<ParticleSystem>().Play();
            sounds[3].Play();
            yield return new WaitForSeconds(0.7f);
            sounds[3].Stop();
            GameObject.Find("karain").GetComponent<Animator>().enabled = false;
            GameObject.Find("Canvas").transform.Find("drop_button2").gameObject.SetActive(true);
        }
        else if (diging_count == 3)
        {
            GameObject.Find("karain").GetComponent<Animator>().Rebind();
            GameObject.Find("karain").GetComponent<Animator>().Play("karain_animation");
            GameObject.Find("karain").GetComponent<Animator>().enabled = true;

            yield return new WaitForSeconds(1.3f);
            GameObject.Find("holder_mud").GetComponent<SpriteRenderer>().enabled = true;
            GameObject.Find("drop_mud3").GetComponent<SpriteRenderer>().enabled = false;
            GameObject.Find("dust_partical").GetComponent<ParticleSystem>().Play();
            sounds[3].Play();
            yield return new WaitForSeconds(0.7f);
            sounds[3].Stop();
            GameObject.Find("karain").GetComponent<Animator>().enabled = false;
            GameObject.Find("Canvas").transform.Find("drop_button2").gameObject.SetActive(true);
        }
    }
    public void droping2_button()
    {
        GameObject.Find("Clik_2").GetComponent<AudioSource>().Play();
        GameObject.Find("Canvas").transform.Find("drop_button2").gameObject.SetActive(false);
        droping_count++;
        StartCoroutine("droping2_work");
    }
    /// <summary>
    /// Plays drop_in_tralli for 1.5 s, then shows the load in the trolley as mud, mud (1) or mud
    /// (2). After another 1.5 s, the first two branches move the vehicle back to -1.64 and -2.23 as
    /// in the first round and reveal dig_button2.
    /// </summary>
    IEnumerator droping2_work()
    {
        if (droping_count == 1)
        {
            GameObject.Find("karain").GetComponent<Animator>().Rebind();
            GameObject.Find("karain").GetComponent<Animator>().Play("drop_in_tralli");
            GameObject.Find("karain").GetComponent<Animator>().enabled = true;
            yield return new WaitForSeconds(1.5f);

            GameObject.Find("holder_mud").GetComponent<SpriteRenderer>().enabled = false;
            GameObject.Find("mud").GetComponent<SpriteRenderer>().enabled = true;
            GameObject.Find("dust_partical").GetComponent<ParticleSystem>().Play();
            sounds[4].Play();
            yield return new WaitForSeconds(1.5f);
            GameObject.Find("karain").GetComponent<Animator>().enabled = false;
            GameObject.Find("karain").GetComponent<Animator>().Rebind();
            iTween.MoveTo(GameObject.Find("karain"),
        iTween.Hash("x", -1.64f, "y", 0, "z", 0, "time", 1, "easetype", iTween.EaseType.linear, "islocal", true
        , "oncomplete", "nextbutton", "oncompletetarget", gameObject));
            GameObject.Find("tyres").GetComponent<Animator>().enabled = true;
            yield return new WaitForSeconds(1);
            GameObject.Find("tyres").GetComponent<Animator>().enabled = false;
            GameObject.Find("Canvas").transform.Find("dig_button2").gameObject.SetActive(true);
        }
        else if (droping_count == 2)
        {
            GameObject.Find("karain").GetComponent<Animator>().Rebind();
            GameObject.Find("karain").GetComponent<Animator>().Play("drop_in_tralli");
            GameObject.Find("karain").GetComponent<Animator>().enabled = true;
            yield return new WaitForSeconds(1.5f);

            GameObject.Find("holder_mud").GetComponent<SpriteRenderer>().enabled = false;
            GameObject.Find("mud (1)").GetComponent<SpriteRenderer>().enabled = true;
            GameObject.Find("dust_partical").GetComponent<ParticleSystem>().Play();
            sounds[4].Play();
            yield return new WaitForSeconds(1.5f);
            GameObject.Find("karain").GetComponent<Animator>().enabled = false;
            GameObject.Find("karain").GetComponent<Animator>().Rebind();
            iTween.MoveTo(GameObject.Find("karain"),
        iTween.Hash("x", -2.23f, "y", 0, "z", 0, "time", 1, "easetype", iTween.EaseType.linear, "islocal", true
        , "oncomplete", "nextbutton", "oncompletetarget", gameObject));
            GameObject.Find("tyres").GetComponent<Animator>().enabled = true;
            yield return new WaitForSeconds(1);
            GameObject.Find("tyres").GetComponent<Animator>().enabled = false;
            GameObject.Find("Canvas").transform.Find("dig_button2").gameObject.SetActive(true);

        }
        else if (droping_count == 3)
        {
            GameObject.Find("karain").GetComponent<Animator>().Rebind();
            GameObject.Find("karain").GetComponent<Animator>().Play("drop_in_tralli");
            GameObject.Find("karain").GetComponent<Animator>().enabled = true;
            yield return new WaitForSeconds(1.5f);

            GameObject.Find("holder_mud").GetComponent<SpriteRenderer>().enabled = false;
            GameObject.Find("mud (2)").GetComponent<SpriteRenderer>().enabled = true;
            GameObject.Find("dust_partical").GetComponent<ParticleSystem>().Play();
            sounds[4].Play();
            yield return new WaitForSeconds(1.5f);
            GameObject.Find("karain").GetComponent<Animator>().enabled = false;
            GameObject.Find("karain").GetComponent<Animator>().Rebind();
            // The last load sends the truck off to x 13.36 over 2 s instead of moving the vehicle;
            // the 2 s wait below matches the tween.
            iTween.MoveTo(GameObject.Find("heavy_truck"),
        iTween.Hash("x", 13.36f, "y", -0.48f, "z", 0, "time", 2, "easetype", iTween.EaseType.linear, "islocal", true
        , "oncomplete", "nextbutton", "oncompletetarget", gameObject));

            GameObject.Find("tralli_tyres").GetComponent<Animator>().enabled = true;
            GameObject.Find("t_dust").GetComponent<ParticleSystem>().Play();
            sounds[2].Play();
            yield return new WaitForSeconds(2);
            sounds[2].Stop();
            // Also stops the engine sound and smoke started by karain_move, in case they are still
            // running from the drive.
            sounds[1].Stop();
            GameObject.Find("smoke_partical (1)").GetComponent<ParticleSystem>().Stop();
            GameObject.Find("tralli_tyres").GetComponent<Animator>().enabled = false;
            GameObject.Find("t_dust").GetComponent<ParticleSystem>().Stop();
            StartCoroutine("next_button_come");

        }
    }
    /// <summary>
    /// Starts the wait coroutine, which holds the finale back by one second.
    /// </summary>
    public void next_button_come()
    {
        StartCoroutine("wait");
    }
    /// <summary>
    /// After a one-second pause, starts the celebration particles and the completion sound, then
    /// slides the next object to local (368, -47) over one second.
    /// </summary>
    IEnumerator wait()
    {
        yield return new WaitForSeconds(1);
        GameObject.Find("Spiral").GetComponent<ParticleSystem>().Play();
        GameObject.Find("Gud").GetComponent<ParticleSystem>().Play();
        GameObject.Find("Gud (1)").GetComponent<ParticleSystem>().Play();
        GameObject.Find("Scene Comp").GetComponent<AudioSource>().Play();
        iTween.MoveTo(GameObject.Find("next"),
        iTween.Hash("x", 368f, "y", -47f, "z", 0, "time", 1, "easetype", iTween.EaseType.linear, "islocal", true));
    }
    public void gotonext()
    {
        // SceneNumber is set before loading so the loading scene can read it. LoadScene completes
        // in the following frame, so the Find after it still searches this scene.
        LoadingScene.SceneNumber = 3;
        SceneManager.LoadScene("LoadingScene");
        GameObject.Find("Clik_1").GetComponent<AudioSource>().Play();
    }
}
