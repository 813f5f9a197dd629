using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Plays the scenes that example/ builds with the commands that a player types.
public abstract class Play
{
    protected static GameManager Gm => Scenes.Objects["GameController"].GetComponent<GameManager>();

    protected static bool Do(params string[] commands) => commands.All(Host.Do);

    protected static void Load(int scene)
    {
        Scenes.Register();
        Engine.Load(scene);
    }

    // The room, once the load-in has let go.
    protected static void Room()
    {
        Load(1);
        Do("wait 4");
    }

    protected static bool Shown(string name) => Scenes.Objects[name].activeSelf;

    protected static string Text(string name) => Scenes.Objects[name].GetComponent<Text>().text;

    // What the viewer shows: its image, and its text when that shows.
    protected static string Viewer => !Gm.renderedImages.gameObject.activeSelf ? "closed"
        : Gm.renderedImages.sprite.name + (Gm.renderedText.gameObject.activeSelf ? " / " + Gm.renderedText.text : "");

    // Looks at the object and clicks, noting what the viewer shows after each click.
    protected static string[] Clicks(string target, int count)
    {
        Do("look " + target);
        return Enumerable.Range(0, count).Select(_ => Do("click") ? Viewer : "quit").ToArray();
    }

    // The dark room once the alarm has been turned off: the FACE is there.
    protected static void Face()
    {
        Gm.roomDark = true;
        Do("wait 30");
        Clicks("Alarm", 4);
    }
}
