using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine stand-in's state is global.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    /// <summary>
    /// xUnit builds a new class instance per test, so each test's screen text starts empty.
    /// </summary>
    readonly StringWriter screen = new StringWriter();

    // Starts at build scene `scene` through the example's build list, then types `lines` as a player.
    void Play(int scene, params string[] lines)
    {
        Program.BuildList();
        Engine.Out = screen;
        Engine.Load(scene);
        Type(lines);
    }

    static void Type(params string[] lines)
    {
        foreach (string line in lines) Program.Command(line);
    }

    static string Scene => SceneManager.GetActiveScene().name;

    static Vector3 At(string name) => GameObject.Find(name).transform.position;

    static string[] Repeat(int times, params string[] lines) =>
        Enumerable.Repeat(lines, times).SelectMany(l => l).ToArray();

    static void NextLeadsTo(string scene)
    {
        // The next button must stand at (368, -47), compared to three decimals, before it is
        // tapped.
        Assert.Equal(368f, At("next").x, 3);
        Assert.Equal(-47f, At("next").y, 3);
        // Loads take effect only at a frame's end, so the scene name is read after the wait, not
        // right after the tap.
        Type("gotonext", "wait 2.5");
        Assert.Equal(scene, Scene);
    }

    /// <summary>
    /// Five character_working taps with 37 seconds of waits in all (3.5 + 11.5 + 3.5 + 15.5 + 3);
    /// three of these runs give a pera_count of 3.
    /// </summary>
    static readonly string[] Lump = { "character_working", "wait 3.5", "character_working", "wait 11.5",
        "character_working", "wait 3.5", "character_working", "wait 15.5", "character_working", "wait 3" };

    [Fact]
    public void Play_opens_the_selection_through_the_loading_scene()
    {
        // The first wait runs Awake and Start; a requested load stays pending until a frame ends,
        // so a second wait is needed before the scene reads LoadingScene.
        Play(0, "wait 1", "PlayButton", "wait 1");
        Assert.Equal("LoadingScene", Scene);
        Assert.Equal(1, LoadingScene.SceneNumber);
        // LoadingScene's two-second timer started on the frame after it loaded, inside the
        // previous wait, so two more seconds are enough.
        Type("wait 2");
        Assert.Equal("2_selection_scene", Scene);
    }

    [Fact]
    public void Rate_us_and_more_games_open_the_store()
    {
        Play(0, "wait 1", "RateUs", "MoreGames");
        Assert.Contains("opens https://play.google.com/store/apps/details?id=com.galtebex.create.pottery.shop", screen.ToString());
        Assert.Contains("opens https://play.google.com/store/apps/developer?id=galtebex", screen.ToString());
    }

    [Fact]
    public void Selection_takes_the_flower_pot_and_refuses_the_locked_parat()
    {
        // The tap with 2 must change nothing (same scene, count still 0), while the tap with 1
        // then goes on to digging.
        Play(1, "wait 1.5", "pottery_selection 2", "wait 3");
        Assert.Equal("2_selection_scene", Scene);
        Assert.Equal(0, GameManager.Instance.selection_pottery_count);
        Type("pottery_selection 1", "wait 2.5");
        Assert.Equal("3_digging_scene", Scene);
        Assert.Equal(1, GameManager.Instance.selection_pottery_count);
    }

    [Fact]
    public void Digging_fills_the_trolley_and_reaches_next()
    {
        Play(2, "wait 12", "character_sit_in_karain", "karain_move", "wait 3", "karain_stop", "wait 2.5");
        Type(Repeat(2, "diging_button", "wait 2.5", "droping_button", "wait 4.5"));
        Type("diging_button", "wait 2.5", "droping_button", "wait 9");
        Type(Repeat(2, "diging2_button", "wait 2.5", "droping2_button", "wait 4.5"));
        Type("diging2_button", "wait 2.5", "droping2_button", "wait 8");
        // Split(x).Length - 1 counts occurrences: text holding x three times splits into four
        // parts.
        Assert.Equal(3, screen.ToString().Split("karain plays mud_droping_animation").Length - 1);
        Assert.Equal(3, screen.ToString().Split("karain plays drop_in_tralli").Length - 1);
        Assert.Equal(13.36f, At("heavy_truck").x, 3);
        NextLeadsTo("4_delivery_scene");
    }

    [Fact]
    public void Delivery_drives_to_the_end_of_the_road_and_reaches_next()
    {
        Play(3, "wait 13", "truck_move", "wait 15", "truck_stop");
        Assert.InRange(At("bg").x, -48.1f, -48.02f);
        Type("wait 8");
        NextLeadsTo("5_mud_mixing_scene");
    }

    [Fact]
    public void Mud_mixing_runs_lever_pump_and_machine_to_next()
    {
        Play(4, "wait 16", "press_leaver_on", "wait 20", "press_pump_on", "wait 9", "press_machine_on", "wait 27");
        NextLeadsTo("6_mud_rolling_scene");
    }

    [Fact]
    public void Mud_rolling_makes_three_lumps_then_the_donkey_takes_them()
    {
        Play(5, "wait 6");
        Type(Repeat(3, Lump));
        Assert.Equal(3, GameManager.Instance.pera_count);
        Type("wait 90");
        Assert.Equal(14.22f, At("donkey").x, 3);
        NextLeadsTo("7_shape_making_scene");
    }

    [Fact]
    public void Lever_count_starts_over_after_each_lump()
    {
        Play(5, "wait 6");
        Type(Lump);
        Assert.Equal(1, GameManager.Instance.pera_count);
        Assert.Equal(0, GameManager.Instance.character_sit_count);
        Assert.True(GameObject.Find("leaver_on").GetComponent<UnityEngine.UI.Button>().enabled);
        // Two taps into a new lump read 1, so the count restarted from 0 rather than carrying the
        // first lump's taps.
        Type(Lump.Take(2).ToArray());
        Assert.Equal(1, GameManager.Instance.character_sit_count);
    }

    // The flower pot takes five steps, its mud removed at the fourth; the parat six, at the fifth.
    [Theory]
    [InlineData(1, 3, "sit_char_mud_nikali")]
    [InlineData(2, 4, "sit_char_mud_nikali (1)")]
    public void Shape_making_turns_the_chosen_pot_and_reaches_next(int pot, int steps_before_mud, string mud_remover)
    {
        Play(6);
        // Play(6) ran no frame, so this count is in place before the scene's Awake and Start run
        // during the next wait.
        GameManager.Instance.selection_pottery_count = pot;
        Type("wait 6");
        Type(Repeat(steps_before_mud, "flower_character", "wait 11"));
        Type("mud_nail", "wait 11");
        Assert.Contains(mud_remover + " hidden", screen.ToString());
        Assert.Equal(0f, At("next").x);
        Type("flower_character", "wait 13");
        NextLeadsTo("8_last_scene");
    }

    [Fact]
    public void Each_piece_on_its_spot_shows_on_the_rack_and_the_third_sends_the_donkey_off()
    {
        Play(7, "wait 1");
        GameManager.Instance.selection_pottery_count = 1;
        // Each drop puts the pointer on the spot, lets Drag move the piece there, then sends the
        // spot OnTriggerEnter with the piece's collider; the piece and spot of one number share
        // that number as their tag.
        Type("drop piece_1 spot_1", "drop piece_2 spot_2", "wait 2");
        Assert.Equal(0f, At("donkey").x);
        Type("drop piece_3 spot_3", "wait 8");
        for (int i = 1; i <= 3; i++)
            Assert.True(last_scene_script.instance.shape1_place[i].GetComponent<SpriteRenderer>().enabled);
        Assert.Equal(14.22f, At("donkey").x, 3);
        Assert.Equal(14.22f, At("rack").x, 3);
    }

    [Fact]
    public void The_rack_refuses_a_piece_on_the_wrong_spot_and_shows_the_chosen_pot()
    {
        Play(7, "wait 1");
        GameManager.Instance.selection_pottery_count = 2;
        Type("drop piece_1 spot_2", "wait 1");
        // Drag still moves the piece onto the wrong spot; only the placing is refused.
        Assert.Equal(At("spot_2").x, At("piece_1").x);
        Assert.Equal(0, GameManager.Instance.place_count);
        Assert.DoesNotContain(last_scene_script.instance.shape2_place, p => p.GetComponent<SpriteRenderer>().enabled);
        Type("drop piece_1 spot_1", "wait 1");
        Assert.True(last_scene_script.instance.shape2_place[1].GetComponent<SpriteRenderer>().enabled);
        Assert.False(last_scene_script.instance.shape1_place[1].GetComponent<SpriteRenderer>().enabled);
    }

    [Fact]
    public void Releasing_the_handle_stops_the_digger_and_the_truck_where_they_stand()
    {
        Play(2, "wait 12", "character_sit_in_karain", "karain_move", "wait 1", "karain_stop");
        float stopped = At("bg").x;
        Type("wait 5");
        Assert.Equal(stopped, At("bg").x);
        Assert.InRange(stopped, -9.55f, -3f);
        Assert.DoesNotContain("dig_button shown", screen.ToString());

        // A second Play in the same test reloads from scratch, while the screen text keeps the
        // first run's lines.
        Play(3, "wait 13", "truck_move", "wait 5", "truck_stop");
        stopped = At("bg").x;
        Type("wait 10");
        Assert.Equal(stopped, At("bg").x);
        Assert.Equal(0f, At("next").x);
    }
}
