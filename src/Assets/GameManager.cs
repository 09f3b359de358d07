using UnityEngine;

public class GameManager : MonoBehaviour
{
    static GameManager instance;
    public int selection_pottery_count;
    public int place_count;
    public int character_sit_count;
    public int pera_count;

    // One instance for the whole run, kept across scene loads: one scene sets the counts that the next reads.
    public static GameManager Instance
    {
        get
        {
            if (!instance)
            {
                instance = new GameObject("GameManager").AddComponent<GameManager>();
                DontDestroyOnLoad(instance.gameObject);
            }
            return instance;
        }
    }
}
