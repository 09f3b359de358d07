/*
 * Handles a dragged pottery piece entering a rack slot's trigger, where a piece counts only if its
 * tag ("1", "2" or "3") matches the slot's tag. A match plays the Hit_03 particles and the click
 * sound. Then, depending on GameManager's selection_pottery_count (1 or 2), it shows the entry
 * with the tag's number in last_scene_script's shape1_place or shape2_place, locks and hides the
 * piece, hides the slot and increments GameManager's place_count. When that count equals 3,
 * last_scene's donkey_move is called.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class place_on_rack : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// Unity runs an OnTriggerEnter that returns IEnumerator as a coroutine, which is what allows
    /// the yield statements inside it.
    /// </summary>
    IEnumerator OnTriggerEnter(Collider col)
    {
        // Tags are compared as strings, and both objects must carry the same one, so a mismatched
        // piece falls through every branch and nothing happens.
        if (col.gameObject.tag == "1" && this.gameObject.tag == "1")
        {
            // GameObject.Find looks objects up by name, so Hit_03 and Clik_1 must exist in the
            // active scene, or GetComponent on the null result throws.
            GameObject.Find("Hit_03").GetComponent<ParticleSystem>().Play();
            GameObject.Find("Clik_1").GetComponent<AudioSource>().Play();
            // If selection_pottery_count is anything other than 1 or 2, the effects still play but
            // nothing is counted or shown.
            if (GameManager.Instance.selection_pottery_count == 1)
            {
                GameManager.Instance.place_count++;
                // The array index equals the tag number, so shape1_place and shape2_place need at
                // least four entries, and index 0 is not used by this script.
                last_scene_script.instance.shape1_place[1].GetComponent<SpriteRenderer>().enabled = true;
                Destroy(col.gameObject.GetComponent<Drag>());
                // Removing Drag and disabling the BoxCollider keeps the placed piece from entering
                // a trigger again and being counted twice.
                col.gameObject.GetComponent<BoxCollider>().enabled = false;
                col.gameObject.GetComponent<SpriteRenderer>().enabled = false;
                this.gameObject.GetComponent<SpriteRenderer>().enabled = false;
                // This checks for equality, not >=. If place_count starts at 0, placing the pieces
                // tagged 1, 2 and 3 makes it 1, 2 and then 3, and only the third placement calls
                // donkey_move.
                if (GameManager.Instance.place_count == 3)
                {
                    GameObject.Find("last_scene").GetComponent<last_scene_script>().donkey_move();
                    yield return new WaitForSeconds(.5f);
                }

            }
            else if (GameManager.Instance.selection_pottery_count == 2)
            {
                GameManager.Instance.place_count++;
                // These are the same steps as for the first selection, but the slot shown comes
                // from shape2_place.
                last_scene_script.instance.shape2_place[1].GetComponent<SpriteRenderer>().enabled = true;
                Destroy(col.gameObject.GetComponent<Drag>());
                col.gameObject.GetComponent<BoxCollider>().enabled = false;
                col.gameObject.GetComponent<SpriteRenderer>().enabled = false;
                this.gameObject.GetComponent<SpriteRenderer>().enabled = false;
                if (GameManager.Instance.place_count == 3)
                {
                    GameObject.Find("last_scene").GetComponent<last_scene_script>().donkey_move();
                }
            }
        }
        else if (col.gameObject.tag == "2" && this.gameObject.tag == "2")
        {
            // Tag 2 repeats the tag 1 logic using index 2 of the place arrays.
            GameObject.Find("Hit_03").GetComponent<ParticleSystem>().Play();
            GameObject.Find("Clik_1").GetComponent<AudioSource>().Play();
            if (GameManager.Instance.selection_pottery_count == 1)
            {
                GameManager.Instance.place_count++;
                last_scene_script.instance.shape1_place[2].GetComponent<SpriteRenderer>().enabled = true;
                Destroy(col.gameObject.GetComponent<Drag>());
                col.gameObject.GetComponent<BoxCollider>().enabled = false;
                col.gameObject.GetComponent<SpriteRenderer>().enabled = false;
                this.gameObject.GetComponent<SpriteRenderer>().enabled = false;
                if (GameManager.Instance.place_count == 3)
                {
                    GameObject.Find("last_scene").GetComponent<last_scene_script>().donkey_move();
                    yield return new WaitForSeconds(.5f);
                }

            }
            else if (GameManager.Instance.selection_pottery_count == 2)
            {
                GameManager.Instance.place_count++;
                last_scene_script.instance.shape2_place[2].GetComponent<SpriteRenderer>().enabled = true;
                Destroy(col.gameObject.GetComponent<Drag>());
                col.gameObject.GetComponent<BoxCollider>().enabled = false;
                col.gameObject.GetComponent<SpriteRenderer>().enabled = false;
                this.gameObject.GetComponent<SpriteRenderer>().enabled = false;
                if (GameManager.Instance.place_count == 3)
                {
                    GameObject.Find("last_scene").GetComponent<last_scene_script>().donkey_move();
                }
            }
        }
        else if (col.gameObject.tag == "3" && this.gameObject.tag == "3")
        {
            // Tag 3 repeats the same logic using index 3.
            GameObject.Find("Hit_03").GetComponent<ParticleSystem>().Play();
            GameObject.Find("Clik_1").GetComponent<AudioSource>().Play();
            if (GameManager.Instance.selection_pottery_count == 1)
            {
                GameManager.Instance.place_count++;
                last_scene_script.instance.shape1_place[3].GetComponent<SpriteRenderer>().enabled = true;
                Destroy(col.gameObject.GetComponent<Drag>());
                col.gameObject.GetComponent<BoxCollider>().enabled = false;
                col.gameObject.GetComponent<SpriteRenderer>().enabled = false;
                this.gameObject.GetComponent<SpriteRenderer>().enabled = false;
                if (GameManager.Instance.place_count == 3)
                {
                    GameObject.Find("last_scene").GetComponent<last_scene_script>().donkey_move();
                    yield return new WaitForSeconds(.5f);
                }

            }
            else if (GameManager.Instance.selection_pottery_count == 2)
            {
                GameManager.Instance.place_count++;
                last_scene_script.instance.shape2_place[3].GetComponent<SpriteRenderer>().enabled = true;
                Destroy(col.gameObject.GetComponent<Drag>());
                col.gameObject.GetComponent<BoxCollider>().enabled = false;
                col.gameObject.GetComponent<SpriteRenderer>().enabled = false;
                this.gameObject.GetComponent<SpriteRenderer>().enabled = false;
                if (GameManager.Instance.place_count == 3)
                {
                    // Whichever tag arrives last triggers donkey_move, since each branch checks
                    // the shared count after incrementing it.
                    GameObject.Find("last_scene").GetComponent<last_scene_script>().donkey_move();
                }
            }
        }
    } 
}
