using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadingScene : MonoBehaviour
{
    // Set by each scene before it loads "LoadingScene": the build scene to load next.
    public static int SceneNumber;

    IEnumerator Start()
    {
        yield return new WaitForSeconds(2f);
        SceneManager.LoadScene(SceneNumber);
    }
}
