// The start: plays Unity's part for the game, and no more. It registers the build list (standing in
// for Unity's scene files, which are not part of the project), loads the main menu, and turns each
// typed line into frames or a player's taps:
//   wait S             S seconds of frames
//   drop PIECE SPOT    drag PIECE onto SPOT
//   HANDLER [N]        a tap on the button wired to HANDLER, with N if the handler takes one
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
    public static void Main()
    {
        BuildList();
        Engine.Load(0);
        for (string line; (line = Console.ReadLine()) != null;) Command(line);
    }

    // The game's scenes in play order, each with the objects that carry its scripts and the fields
    // that the scene sets before Awake.
    public static void BuildList()
    {
        Engine.BuildList = new (string, Action)[]
        {
            ("1_main_menu_scene", () => Script<main_menu>("main_menu")),
            ("2_selection_scene", () =>
            {
                Script<selection_script>("selection_script");
                Script<RewardedButton>("parat");
            }),
            ("3_digging_scene", () => Script<digging_script>("digging_script").sounds = Sounds(5)),
            ("4_delivery_scene", () => Script<delivery_script>("delivery_script")),
            ("5_mud_mixing_scene", () => Script<mud_mixing_script>("mud_mixing_script")),
            ("6_mud_rolling_scene", () => Script<mud_rolling_script>("mud_rolling_script").sounds = Sounds(6)),
            ("7_shape_making_scene", () =>
            {
                shape_making_script shape = Script<shape_making_script>("shape_making_script");
                shape.shapes = Sprites("shape", 3, null);
                shape.flower_pot_array = Sprites("flower_pot", 6, null);
                shape.parat_pot_array = Sprites("parat_pot", 7, null);
            }),
            ("8_last_scene", LastScene),
            ("LoadingScene", () => Script<LoadingScene>("LoadingScene")),
        };
    }

    static void LastScene()
    {
        Transform rack = new GameObject("rack").transform;
        last_scene_script last = Script<last_scene_script>("last_scene");
        last.shape1_place = Sprites("flower_pot_place", 4, rack);
        last.shape2_place = Sprites("parat_place", 4, rack);
        for (int i = 1; i <= 3; i++)
        {
            GameObject spot = Script<place_on_rack>("spot_" + i).gameObject;
            spot.transform.parent = rack;
            GameObject piece = Script<Drag>("piece_" + i).gameObject;
            piece.transform.position = new Vector3(2 * i - 4, -2);
            foreach (GameObject o in new[] { spot, piece })
            {
                o.tag = i.ToString();
                o.AddComponent<BoxCollider>();
            }
            spot.transform.position = new Vector3(2 * i - 4, 1);
        }
    }

    static T Script<T>(string name) where T : Component => new GameObject(name).AddComponent<T>();

    static AudioSource[] Sounds(int count)
    {
        AudioSource[] sounds = new AudioSource[count];
        for (int i = 0; i < count; i++) sounds[i] = Script<AudioSource>($"sounds ({i})");
        return sounds;
    }

    static GameObject[] Sprites(string name, int count, Transform parent)
    {
        GameObject[] sprites = new GameObject[count];
        for (int i = 0; i < count; i++)
        {
            sprites[i] = new GameObject($"{name} ({i})");
            sprites[i].transform.parent = parent;
            sprites[i].AddComponent<SpriteRenderer>().enabled = false;
        }
        return sprites;
    }

    public static void Command(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        if (words[0] == "wait")
        {
            Engine.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
        }
        else if (words[0] == "drop")
        {
            GameObject piece = GameObject.Find(words[1]), spot = GameObject.Find(words[2]);
            BoxCollider collider = piece.GetComponent<BoxCollider>();
            if (!collider.enabled) return;
            Input.mousePosition = spot.transform.position;
            piece.SendMessage("OnMouseDrag", null);
            spot.SendMessage("OnTriggerEnter", collider);
        }
        else
        {
            object value = words.Length > 1 ? int.Parse(words[1]) : null;
            foreach (GameObject o in SceneManager.GetActiveScene().GetRootGameObjects()) o.SendMessage(words[0], value);
        }
    }
}
