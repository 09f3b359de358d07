/*
 * Runs the main menu: Start forces a 3:2 camera aspect, shows a bottom banner, starts the
 * background sound and restarts the sitting character's animation, and the button handlers play a
 * click and either load LoadingScene with scene number 1 or open an external page.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class main_menu : MonoBehaviour
{
    // Start is called before the first frame update
    IEnumerator Start()
    {
        Camera.main.aspect = 1.5f;
        DorbeVan.ShowAddBanner(DorbeVan.TeldetixAdPostion.BannerBottom);
        GameObject.Find("bg_sound").GetComponent<AudioSource>().Play();
        if (GameObject.Find("bg_sound").GetComponent<AudioSource>().isPlaying != true)
        {
            GameObject.Find("bg_sound").GetComponent<AudioSource>().Play();
        }
        // Rebind resets the Animator so that Play starts sit_step_2 from its first frame.
        GameObject.Find("sit_char").GetComponent<Animator>().Rebind();
        GameObject.Find("sit_char").GetComponent<Animator>().Play("sit_step_2");
        GameObject.Find("sit_char").GetComponent<Animator>().enabled = true;
        yield return new WaitForSeconds(2);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void PlayButton()
    {
        GameObject.Find("Clik_1").GetComponent<AudioSource>().Play();
        // The coroutine is started by its name string, so renaming go_next breaks this call only
        // at run time.
        StartCoroutine("go_next");

    }
    IEnumerator go_next()
    {
        yield return new WaitForSeconds(.5f);
        // The menu passes 1 here, while selection_script passes 2.
        LoadingScene.SceneNumber = 1;
        SceneManager.LoadScene("LoadingScene");
    }
    public void RateUs()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.galtebex.create.pottery.shop");
        GameObject.Find("Clik_1").GetComponent<AudioSource>().Play();
    }
    public void MoreGames()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=galtebex");
        GameObject.Find("Clik_1").GetComponent<AudioSource>().Play();
    }
}
