/*
 * Stores the player's pottery choice in GameManager.selection_pottery_count and moves to
 * LoadingScene with scene number 2. Start sets a 3:2 camera aspect, shows a middle banner and
 * clears the selection to 0 one second later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class selection_script : MonoBehaviour
{
    // Start is called before the first frame update
    IEnumerator Start()
    {
        Camera.main.aspect = 1.5f;
        DorbeVan.ShowAddBanner(DorbeVan.TeldetixAdPostion.BannerMiddle);
        yield return new WaitForSeconds(1);
        GameManager.Instance.selection_pottery_count = 0;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void pottery_selection(int a)
    {
        if (SceneManager.GetActiveScene().name == "2_selection_scene")
        {
            // In 2_selection_scene, choice 2 is refused while the parat object still has a
            // RewardedButton component.
            if (a == 2 && GameObject.Find("parat").GetComponent<RewardedButton>())
            {
                return;
            }
        }
     
        GameObject.Find("Clik_1").GetComponent<AudioSource>().Play();
        GameManager.Instance.selection_pottery_count = a;
        Debug.Log(GameManager.Instance.selection_pottery_count);
        LoadingScene.SceneNumber = 2;
        SceneManager.LoadScene("LoadingScene");
    }
}
