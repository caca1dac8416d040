/*
 * Plays the game through Game.Start, Game.Command and Host.Frame, then checks what shows up: which
 * objects come and go, when, and where. Watch plays frame by frame and notes in the seen map, per
 * GameObject, the rounded time it first appeared and when it left Host.Scene. Several Watch calls
 * in one test therefore add to one log, including objects noted earlier. Level begins each test in
 * a fresh "level 1" with Random seeded. The host is static, so tests are run one at a time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>The game's jobs (shared/JOBS.md), played through the example's scenes and commands.</summary>
public class GameTests
{
    /// <summary>Each object that a run of frames showed: when it came and when it went.</summary>
    class Seen
    {
        /// <summary>
        /// came is Time.time rounded to two places; went stays infinite while the object is still
        /// in the scene.
        /// </summary>
        public GameObject g;
        public double came, went = double.PositiveInfinity;
        /// <summary>
        /// The position at the end of the frame in which the object was first noted, after that
        /// frame's updates had run.
        /// </summary>
        public Vector3 from;
        public string name => g.name;
    }

    /// <summary>
    /// xUnit makes a new instance for each test, so each test starts with an empty log.
    /// </summary>
    readonly Dictionary<GameObject, Seen> seen = new Dictionary<GameObject, Seen>();

    /// <summary>Plays the seconds frame by frame, noting every object that comes or goes.</summary>
    List<Seen> Watch(double seconds)
    {
        // The seconds are rounded to whole frames: 16.1 / 0.02 gives 805 frames.
        for (int i = (int)Math.Round(seconds / Host.Step); i > 0; i--)
        {
            Host.Frame();
            // Time.time is a float, and 51 × 0.02f is not exactly 1.02. Rounding lets exact
            // comparisons with Every's values hold.
            double now = Math.Round(Time.time, 2);
            foreach (GameObject g in Host.Scene.Where(g => !seen.ContainsKey(g)))
            {
                seen[g] = new Seen { g = g, came = now, from = g.transform.position };
            }
            // went becomes the time after the first frame at whose end the object is no longer in
            // the scene.
            foreach (Seen s in seen.Values.Where(s => s.went > now && !Host.Scene.Contains(s.g)))
            {
                s.went = now;
            }
        }
        return seen.Values.ToList();
    }

    static List<double> Times(List<Seen> log, string name) => log.Where(s => s.name == name).Select(s => s.came).ToList();

    /// <summary>
    /// Every(1.02, 0.5, 10) gives 1.02, 1.52 and so on up to 5.52, each rounded like came.
    /// </summary>
    static List<double> Every(double first, double step, int count) => Enumerable.Range(0, count).Select(i => Math.Round(first + step * i, 2)).ToList();

    static GameObject Find(string name) => Host.Scene.FirstOrDefault(g => g.name == name);

    static OyunKontrol Kontrol => Find("OyunKontrol").GetComponent<OyunKontrol>();

    static string Label => Find("Score").GetComponent<Text>().text;

    /// <summary>Starts the game and presses Play: "level 1" has played its first frame, at t = 0.02.</summary>
    static void Level()
    {
        Game.Start();
        // Seeding between Start and OyunaGit makes the level's build and first frame draw the same
        // numbers each run.
        UnityEngine.Random.InitState(1);
        // OyunaGit asks for the scene, and the one Host.Frame loads it before counting, so the
        // level's first frame is frame 1.
        Assert.True(Game.Command("OyunaGit"));
    }

    [Fact]
    public void Menu_Play_loads_the_level_and_Quit_quits()
    {
        Game.Start();
        Assert.Equal("AnaMenu", Host.SceneName);
        Assert.True(Game.Command("OyunaGit"));
        Assert.Equal("level 1", Host.SceneName);
        Assert.Equal("Score = 0", Label);

        // Host.Start resets frame, input and quit state, so Cik is pressed on a fresh menu.
        Game.Start();
        Assert.True(Game.Command("Cik"));
        Assert.True(Host.QuitRequested);
    }

    [Fact]
    public void Level_sends_two_fireball_waves_then_ships()
    {
        Level();
        // Destroy with no delay removes the player at the end of the next frame, so no fireball
        // can end the game during the watch.
        UnityEngine.Object.Destroy(Find("Player"));
        List<Seen> log = Watch(16.1);

        // The second wave ends at 13.52, just before the first ship at 14.02.
        Assert.Equal(Every(1.02, 0.5, 10).Concat(Every(6.52, 0.5, 15)), Times(log, "fireball(Clone)"));
        Assert.Equal(Every(14.02, 2, 2), Times(log, "ship(Clone)"));
        List<Seen> spawned = log.Where(s => s.name == "fireball(Clone)" || s.name == "ship(Clone)").ToList();
        Assert.All(spawned, s =>
        {
            Assert.Equal(12f, s.from.x);
            Assert.InRange(s.from.y, -4f, 4f);
            Assert.Equal(10f, s.from.z);
        });
        Assert.True(spawned.Min(s => s.from.y) < -3 && spawned.Max(s => s.from.y) > 3);
    }

    [Theory]
    [InlineData(1, "3 3 1")]
    [InlineData(5, "4 2 1")]
    public void Score_gates_end_the_ship_waves_and_bring_three_boss_volleys(int seed, string volleys)
    {
        Level();
        // Reseeding after the level's first frame changes only the later draws, which pick the
        // boss volleys.
        UnityEngine.Random.InitState(seed); // two runs that between them show all four volley patterns
        UnityEngine.Object.Destroy(Find("Player"));
        // After 15 s, t is 15.02. The score then becomes 400, 500 at 17.02, 1900 at 19.02 and 2000
        // at 21.02.
        Watch(15);
        Kontrol.ScoreArttir(400);
        Watch(2);
        Kontrol.ScoreArttir(100);
        Watch(2);
        Kontrol.ScoreArttir(1400);
        Watch(2);
        Kontrol.ScoreArttir(100);
        List<Seen> log = Watch(18);

        // ships alone while under 500, then a ship and a fireball together while under 2000
        Assert.Equal(Every(14.02, 2, 4), Times(log, "ship(Clone)").Where(t => t < 23));
        // The log also holds the early fireball waves, so only times between 14 and 23 are
        // compared.
        Assert.Equal(Every(18.02, 2, 2), Times(log, "fireball(Clone)").Where(t => t > 14 && t < 23));

        // 3 s later three volleys: warnings in five lanes for 1 s, then lasers there for 2 s
        var patterns = new (float[] lanes, double wait)[]
        {
            (new[] { 4f, 2, -3, -5, -7 }, 1.4), (new[] { 1f, -1, -3, -5, -7 }, 1.4),
            (new[] { 5f, 1, -1, -3, -5 }, 1.4), (new[] { 5f, 3, 1, -3, -5 }, 2),
        };
        double volley = 25.02;
        var chosen = new List<int>();
        for (int i = 0; i < 3; i++)
        {
            // Exact matching on came works because Watch rounds every time.
            List<Seen> warnings = log.Where(s => s.name == "attention(Clone)" && s.came == volley).ToList();
            // Single throws unless exactly one pattern matches the warnings' heights, in the order
            // they entered the scene.
            var (lanes, wait) = patterns.Single(p => p.lanes.SequenceEqual(warnings.Select(s => s.from.y)));
            // The arrays are compared by reference, giving the 1-based pattern number. For
            // example, "3 3 1" means patterns 3, 3 and 1.
            chosen.Add(Array.FindIndex(patterns, p => p.lanes == lanes) + 1);
            // For example, 25.02 + 1.4 gives lasers at 26.42, and the next volley's warnings come
            // then too.
            double fire = Math.Round(volley + wait, 2);
            List<Seen> lasers = log.Where(s => s.name == "laser(Clone)" && s.came == fire).ToList();
            Assert.Equal(lanes, lasers.Select(s => s.from.y));
            Assert.All(warnings, s => Assert.Equal(Math.Round(volley + 1, 2), s.went));
            Assert.All(lasers, s => Assert.Equal(Math.Round(fire + 2, 2), s.went));
            Assert.All(lasers.Concat(warnings), s => Assert.Equal(-10f, s.from.x));
            volley = fire;
        }
        // Three volleys of five lanes each make 15 lasers.
        Assert.Equal(15, log.Count(s => s.name == "laser(Clone)"));
        Assert.Equal(volleys, string.Join(" ", chosen));

        // then a ship and a fireball every 2 s, 3 s after the last lasers
        Assert.Equal(Every(volley + 3, 2, 2), Times(log, "ship(Clone)").Where(t => t > 23).Take(2));
        Assert.Equal(Every(volley + 3, 2, 2), Times(log, "fireball(Clone)").Where(t => t > 23).Take(2));
    }

    [Fact]
    public void A_shot_that_meets_a_ship_destroys_both_and_scores_100()
    {
        Level();
        // The ship sits on the player's line, y 0, ahead of the player at x −6, within reach of a
        // shot in 0.4 s.
        GameObject ship = UnityEngine.Object.Instantiate(Kontrol.ship, new Vector3(0, 0, 10), Quaternion.identity);
        Assert.True(Game.Command("0.4 Fire1"));

        Assert.Equal("Score = 100", Label);
        Assert.DoesNotContain(ship, Host.Scene);
        Assert.Null(Find("shot(Clone)"));
        Assert.NotNull(Find("explosion(Clone)"));
        Assert.NotNull(Find("Player"));
    }

    [Fact]
    public void A_fireball_on_the_player_ends_the_game()
    {
        Level();
        // The fireball is placed on the player, so their boxes overlap on the first physics step.
        UnityEngine.Object.Instantiate(Kontrol.fireball, new Vector3(-6, 0, 10), Quaternion.identity);
        List<Seen> log = Watch(3);

        Assert.Null(Find("Player"));
        Assert.Null(Find("fireball(Clone)"));
        Assert.Equal(-6f, Find("explosion(Clone)").transform.position.x);
        Assert.NotNull(Find("GAME OVER(Clone)"));
        Assert.True(Find("Score").GetComponent<Animator>().enabled);
        Assert.True(Find("Music").GetComponent<AudioSource>().mute);
        // The fireball was destroyed within the first watched frame, before Watch could note it.
        Assert.DoesNotContain(log, s => s.name == "fireball(Clone)");
    }

    [Theory]
    [InlineData("ship", true)]
    [InlineData("laser", true)]
    [InlineData("shot", false)]
    public void Ships_and_lasers_end_the_game_and_the_players_own_shot_does_not(string prefab, bool ends)
    {
        Level();
        GameObject player = Find("Player");
        // The prefab dropped onto the player: an enemy ship, a boss laser, or the player's own
        // shot.
        GameObject original = prefab == "ship" ? Kontrol.ship : prefab == "laser" ? Kontrol.bosskil : player.GetComponent<PlayerKontrol>().ciu;
        UnityEngine.Object.Instantiate(original, player.transform.position, Quaternion.identity);
        Assert.True(Game.Command("0.02"));

        Assert.Equal(ends, Find("Player") == null);
        Assert.Equal(ends, Find("Score").GetComponent<Animator>().enabled);
    }

    [Fact]
    public void Space_goes_back_to_the_menu()
    {
        Level();
        // Space is held for five frames, but GetKeyDown is true only on the first of them.
        Assert.True(Game.Command("0.1 Space"));
        Assert.Equal("AnaMenu", Host.SceneName);
    }

    [Fact]
    public void The_ship_moves_inside_its_bounds_and_fires_every_0_4_s()
    {
        Level();
        UnityEngine.Object.Destroy(Find("OyunKontrol")); // no waves, so nothing hits the ship
        GameObject player = Find("Player");
        Assert.True(Game.Command("1 Fire1"));

        // three shots from the ship's place, each flying right at 15: 0.4 s apart makes them 6 apart
        List<float> xs = Host.Scene.Where(g => g.name == "shot(Clone)").Select(g => g.transform.position.x).ToList();
        Assert.Equal(3, xs.Count);
        // 0.4 s at 15 gives 6. The upper limit allows one more frame, 0.02 × 15 = 0.3.
        Assert.All(xs.Zip(xs.Skip(1)), p => Assert.InRange(p.First - p.Second, 6f, 6.31f));
        Assert.All(Host.Scene.Where(g => g.name == "shot(Clone)"), g => Assert.Equal(0, g.transform.position.y, 3));

        // at 10 a second, and held at the bounds (one physics step may carry it 0.2 past them)
        Assert.True(Game.Command("0.5 Horizontal=1"));
        // Starting at x −6, 0.5 s at 10 a second moves the ship to −1.
        Assert.Equal(-1f, player.transform.position.x, 3);
        Assert.True(Game.Command("2 Horizontal=1 Vertical=1"));
        // 8.2 is the bound plus one frame's move of 10 × 0.02.
        Assert.InRange(player.transform.position.x, 8f, 8.2001f);
        Assert.InRange(player.transform.position.y, 4.5f, 4.7001f);
        Assert.True(Game.Command("2 Horizontal=-1 Vertical=-1"));
        Assert.InRange(player.transform.position.x, -8.2001f, -8f);
        Assert.InRange(player.transform.position.y, -4.7001f, -4.5f);
    }

    [Fact]
    public void Enemies_and_movers_keep_their_courses()
    {
        Level();
        GameObject ship = UnityEngine.Object.Instantiate(Kontrol.ship, new Vector3(5, 1, 10), Quaternion.identity);
        GameObject fireball = UnityEngine.Object.Instantiate(Kontrol.fireball, new Vector3(5, -3, 10), Quaternion.identity);
        // Five frames let the clones start, and the ship fires its first shot.
        Watch(0.1);
        GameObject enemyShot = Find("enemy shot(Clone)");
        GameObject[] movers = { ship, fireball, enemyShot, Find("Raven"), Find("Drifter") };
        List<Vector3> before = movers.Select(g => g.transform.position).ToList();
        Watch(1);
        List<Vector3> after = movers.Select(g => g.transform.position).ToList();
        List<Seen> log = Watch(2);

        // Over 1 s, or 50 frames: ship −3, fireball −7, enemy shot −10, raven +7 in x, drifter +1
        // in z.
        Assert.Equal(-3f, after[0].x - before[0].x, 3);
        Assert.Equal(-7f, after[1].x - before[1].x, 3);
        Assert.Equal(-10f, after[2].x - before[2].x, 3);
        Assert.Equal(7f, after[3].x - before[3].x, 3);
        Assert.Equal(1f, after[4].z - before[4].z, 3);
        // the boss drifts left by hiz a frame and keeps its height
        Vector3 boss = Find("Boss").transform.position;
        Assert.InRange(boss.x, -0.0001f, -0.00001f);
        Assert.Equal(6f, boss.y);
        // the ship fires on its first frame, then every 2.5 s, from where it is
        List<Seen> shots = log.Where(s => s.name == "enemy shot(Clone)").ToList();
        Assert.Equal(2, shots.Count);
        // This shot was noted during the earlier Watch(0.1), which is why it is still in this log.
        Assert.Equal(0.04, shots[0].came);
        Assert.InRange(shots[1].came - shots[0].came, 2.5, 2.521);
        Assert.Equal(1f, shots[1].from.y);
        // The ship moved left at 3 a second for the 2.5 to 2.6 s between shots, starting from x 5.
        Assert.InRange(shots[1].from.x, 5 - 3 * 2.6f, 5 - 3 * 2.5f);
    }

    [Fact]
    public void The_spawner_sends_a_fireball_only_when_the_level_starts_3_s_or_more_into_the_game()
    {
        Level();
        Assert.Null(Find("fireball(Clone)"));

        Game.Start();
        // Four seconds on the menu first, so the level starts at t 4.02.
        Assert.True(Game.Command("4"));
        Assert.True(Game.Command("OyunaGit"));
        Assert.Equal(new Vector3(13, 4, 10), Find("fireball(Clone)").transform.position);
    }

    [Fact]
    public void Backgrounds_scroll_left_and_jump_back_past_their_ends()
    {
        Level();
        GameObject background = Find("Background"), parallax = Find("Parallax");
        Assert.True(Game.Command("1"));
        // The level's first frame plus 50 more make 1.02 s: −2 × 1.02 = −2.04, −1 × 1.02 = −1.02,
        // and 0.1 × 1.02 = 0.102 for the stars.
        Assert.Equal(-2.04f, background.transform.position.x, 3);
        Assert.Equal(-1.02f, parallax.transform.position.x, 3);
        Material stars = Find("Stars").GetComponent<MeshRenderer>().sharedMaterial;
        Assert.Equal(0.102f, stars.GetTextureOffset("_MainTex").x, 3);

        background.transform.position = new Vector3(-26.72f, 0, 0);
        parallax.transform.position = new Vector3(-11.5f, 0, 0);
        // The first frame moves each background one step further left; the second sets it back to
        // x 0.
        Assert.True(Game.Command("0.02"));
        Assert.Equal(-26.76f, background.transform.position.x, 3);
        Assert.Equal(-11.52f, parallax.transform.position.x, 3);
        Assert.True(Game.Command("0.02"));
        Assert.Equal(0f, background.transform.position.x);
        Assert.Equal(0f, parallax.transform.position.x);
    }

    [Fact]
    public void What_leaves_the_bounds_is_destroyed()
    {
        Level();
        GameObject raven = Find("Raven");
        // At t 4.12 the raven is at about −12 + 7 × 4.12 = 16.84, under 17.5, so it still touches
        // the bounds. By 4.32 it has passed 17.5.
        Assert.True(Game.Command("4.1"));
        Assert.Contains(raven, Host.Scene);
        Assert.True(Game.Command("0.2"));
        Assert.DoesNotContain(raven, Host.Scene);
    }

    /// <summary>OyunKontrol3 on an object of its own, set up as a scene would set it up.</summary>
    static OyunKontrol3 SecondController()
    {
        OyunKontrol3 kontrol = null;
        // Host.Start runs the build at once, so kontrol is set through the closure before it is
        // returned.
        Host.AddScene("level 3", () =>
        {
            kontrol = new GameObject("OyunKontrol3").AddComponent<OyunKontrol3>();
            kontrol.fireball = Host.Prefab("fireball");
            kontrol.ship = Host.Prefab("ship");
            kontrol.bosskil = Host.Prefab("laser");
            kontrol.attention = Host.Prefab("attention");
            kontrol.text = new GameObject("Score").AddComponent<Text>();
            kontrol.vkt = new Vector3(0, 4, 0);
        });
        Host.Start("level 3");
        return kontrol;
    }

    [Fact]
    public void The_second_controller_spawns_at_14_scores_and_stops_on_OyunBitti()
    {
        OyunKontrol3 kontrol = SecondController();
        List<Seen> log = Watch(2);
        // This controller's label has no spaces around "=", unlike level 1's "Score = 0".
        Assert.Equal("Score=0", Label);
        kontrol.ScoreArttir(100);
        Assert.Equal("Score=100", Label);
        kontrol.OyunBitti();

        // The log carries the two fireballs from the first 2 s; the 10 s after OyunBitti add none.
        Assert.Equal(Every(1.02, 0.5, 2), Times(Watch(10), "fireball(Clone)"));
        Assert.All(log.Where(s => s.name == "fireball(Clone)"), s =>
        {
            Assert.Equal(14f, s.from.x);
            Assert.InRange(s.from.y, -4f, 4f);
            // These spawn at x 14 and z −13, unlike level 1's x 12 and z 10.
            Assert.Equal(-13f, s.from.z);
        });
    }

    [Fact]
    public void The_second_controllers_gates_are_500_and_1000()
    {
        OyunKontrol3 kontrol = SecondController();
        Watch(15);
        kontrol.ScoreArttir(500);
        Watch(2);
        kontrol.ScoreArttir(500);
        List<Seen> log = Watch(4.1);

        // The score reaches 500 at 15.02 and 1000 at 17.02. Ships stop after 16.02, and the five
        // warnings of a volley come at 21.02.
        Assert.Equal(new[] { 14.02, 16.02 }, Times(log, "ship(Clone)"));
        Assert.Equal(16.02, Times(log, "fireball(Clone)").Last());
        Assert.Equal(5, log.Count(s => s.name == "attention(Clone)" && s.came == 21.02));
    }
}
