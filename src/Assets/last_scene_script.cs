/*
 * Sends the donkey off when called: after one second it carries the rack along, walks linearly for
 * six seconds, then stops and plays the finishing particles and sound.
 */
using System.Collections;
using UnityEngine;

public class last_scene_script : MonoBehaviour
{
    public static last_scene_script instance;
    public GameObject[] shape1_place;
    public GameObject[] shape2_place;

    void Awake()
    {
        instance = this;
    }

    public void donkey_move()
    {
        StartCoroutine("donkey_go");
    }

    IEnumerator donkey_go()
    {
        yield return new WaitForSeconds(1f);
        // Parenting the rack to the donkey makes the rack and its placed pots move with it.
        GameObject.Find("rack").transform.parent = GameObject.Find("donkey").transform;
        GameObject.Find("donkey").GetComponent<Animator>().Rebind();
        GameObject.Find("donkey").GetComponent<Animator>().Play("walking_animation");
        GameObject.Find("donkey").GetComponent<Animator>().enabled = true;
        iTween.MoveTo(GameObject.Find("donkey"), iTween.Hash("Position", new Vector3(14.22f, 0.22f, 0f), "time", 6f, "islocal", true, "easetype", iTween.EaseType.linear));
        // Matches the six-second tween, so the animation stops when the walk ends.
        yield return new WaitForSeconds(6f);
        GameObject.Find("donkey").GetComponent<Animator>().enabled = false;
        GameObject.Find("Spiral").GetComponent<ParticleSystem>().Play();
        GameObject.Find("Scene Comp").GetComponent<AudioSource>().Play();
    }
}
