// The host's part: Unity would load the Intro, Game and Deth scenes from scene files, which are
// not written here, so this builds them in code on the UnityEngine stand-in and runs its frames
// from commands typed on standard input, one a line, printing what the screen shows after each.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    static string scene;
    static Cintro intro;
    static CTileManager tiles;
    static CPlayerAStar player;
    static CWave wave;

    public static void Main()
    {
        Start();
        for (string line; (line = Console.ReadLine()) != null;)
        {
            Console.WriteLine(Run(line));
        }
    }

    public static void Start()
    {
        SceneManager.scenes["Intro"] = Intro;
        SceneManager.scenes["Game"] = Game;
        SceneManager.scenes["Deth"] = Deth;
        SceneManager.LoadScene("Intro");
        SceneManager.RunFrame();
    }

    public static string Run(string command)
    {
        string[] word = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (word.FirstOrDefault())
        {
            case "wait": Frames(float.Parse(word[1]), null); break;
            case "hold": Frames(float.Parse(word[2]), Key(word[1])); break;
            case "press": Frames(Time.deltaTime, Key(word[1])); break;
            case "pref": PlayerPrefs.SetInt(word[1], int.Parse(word[2])); break;
            case "click":
                // A button of the screen, if it is showing; its action runs within a frame.
                if (word[1] == "next") Find<CTileManager>()?.onNext();
                if (word[1] == "start") Find<CEnd>()?.goStart();
                SceneManager.RunFrame();
                break;
            default: return "commands: wait S, hold KEY S, press KEY, click next|start, pref id N (KEY: Left, Right, Up, Down, Space)";
        }
        return Screen();
    }

    static KeyCode Key(string name)
    {
        return Enum.Parse<KeyCode>(name == "Space" ? name : name + "Arrow");
    }

    // GetKey is true on every frame of the hold, GetKeyDown on the first.
    static void Frames(float seconds, KeyCode? key)
    {
        if (key != null)
        {
            Input.held.Add(key.Value);
            Input.down.Add(key.Value);
        }
        for (int i = 0; i < Math.Round(seconds / Time.deltaTime); i++)
        {
            SceneManager.RunFrame();
            Input.down.Clear();
        }
        Input.held.Clear();
    }

    static string Screen()
    {
        if (scene == "Intro")
        {
            return "Intro bulletHole1 " + Flags(intro.bulletHole1) + " blackBox " + Flags(intro.blackBox);
        }
        if (scene == "Deth")
        {
            return "Deth";
        }
        Vector3 p = player.transform.position;
        return $"Game player ({p.x:0.00}, {p.y:0.00}) facing {(player.transform.localScale.x < 0 ? "left" : "right")}" +
            $" watch {player.watch.text} hart {wave.hart.color.a} wins {player.WinCount} lv {tiles.lv} tiles {Count<CTileBase>()}" +
            $" dots {Count<CDot>()} winImage {Flags(tiles.winImage)} popup {Flags(tiles.eCanvas)}";
    }

    static string Flags(params GameObject[] objects)
    {
        return string.Concat(objects.Select(o => o.activeSelf ? 1 : 0));
    }

    static T Find<T>()
    {
        return SceneManager.objects.Where(o => o.activeSelf).Select(o => o.GetComponent<T>()).FirstOrDefault(c => c != null);
    }

    static int Count<T>()
    {
        return SceneManager.objects.Count(o => o.GetComponent<T>() != null);
    }

    static void Intro()
    {
        scene = "Intro";
        Sounds();
        intro = new GameObject("intro").AddComponent<Cintro>();
        intro.bulletHole1 = Enumerable.Range(0, 5).Select(i => Hidden("bulletHole" + i)).ToArray();
        intro.blackBox = new GameObject("blackBox");
    }

    // Tile (0, 0) stands at (0, 12.16), where CPlayerAStar puts the player after a cleared level.
    static void Game()
    {
        scene = "Game";
        Sounds();
        tiles = new GameObject("tiles").AddComponent<CTileManager>();
        Set(tiles, "_tilePrefabs", new[] { Prefab<CTileBase>("wall", null), Prefab<CTileBase>("floor", "fuck"), Prefab<CTileBase>("goal", "final") });
        Set(tiles, "_xAndYOffset", new Vector2(0, 12.16f));
        tiles._tileSize = 0.5f;
        tiles.winImage = Enumerable.Range(0, 3).Select(i => Hidden("winImage" + i)).ToArray();
        tiles.eCanvas = Hidden("eCanvas");
        tiles.eCanvas.AddComponent<CEnd>();
        player = new GameObject("player").AddComponent<CPlayerAStar>();
        player.transform.position = new Vector2(0, 12.16f);
        player._tileManager = tiles;
        player.watch = new GameObject("watch").AddComponent<Text>();
        wave = new GameObject("wave").AddComponent<CWave>();
        wave.indexPeth = new[] { new GameObject("indexPeth") };
        wave.indexPeth[0].transform.position = new Vector2(1.665f, 15.071f);
        wave.DotPrefab = Enumerable.Range(0, 9).Select(i => Prefab<CDot>("dot" + i, null)).ToArray();
        wave._CPlayerAStar = player;
        wave.hart = new GameObject("hart").AddComponent<Image>();
    }

    static void Deth()
    {
        scene = "Deth";
        new GameObject("end").AddComponent<CEnd>();
    }

    static void Sounds()
    {
        SoundManager sounds = new GameObject("sounds").AddComponent<SoundManager>();
        sounds.gameObject.AddComponent<AudioSource>();
        sounds.soundExplosion = new[] { "shot1", "shot2", "beep" }.Select(n => new AudioClip { name = n }).ToArray();
    }

    static GameObject Hidden(string name)
    {
        GameObject o = new GameObject(name);
        o.SetActive(false);
        return o;
    }

    // A template that the scene keeps for Instantiate; with a tag it also gets a Collider2D.
    static GameObject Prefab<T>(string name, string tag) where T : Component, new()
    {
        GameObject prefab = new GameObject(name, false);
        prefab.AddComponent<T>();
        if (tag != null)
        {
            prefab.tag = tag;
            prefab.AddComponent<Collider2D>();
        }
        return prefab;
    }

    // Private [SerializeField] fields are set by name, as Unity's scene loader does.
    static void Set(object target, string field, object value)
    {
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
    }
}
