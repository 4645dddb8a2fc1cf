// Runs the game from its start, as example/ does, with cleared PlayerPrefs, a fixed random seed
// and the printed lines kept for the test to read.
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class Play
{
    public readonly StringBuilder Log = new StringBuilder();

    /// <summary>Clears PlayerPrefs, sets the given ones (key, value pairs) and loads "menu".</summary>
    public Play(params object[] prefs)
    {
        Engine.Output = line => Log.AppendLine(line);
        PlayerPrefs.DeleteAll();
        for (int i = 0; i < prefs.Length; i += 2)
        {
            if (prefs[i + 1] is int n) PlayerPrefs.SetInt((string)prefs[i], n);
            else PlayerPrefs.SetFloat((string)prefs[i], (float)prefs[i + 1]);
        }
        Random.InitState(7);
        Host.Start(null);
    }

    public Play Do(params string[] commands)
    {
        foreach (string command in commands) Host.Run(command);
        return this;
    }

    public GameObject Find(string name) { return Host.Find(name); }
    public bool Shown(string name) { return Host.Find(name) != null; }
    public string Text(string name) { return Host.Find(name).GetComponent<Text>().text; }

    /// <summary>From the menu into level n (1-based), to the end of the countdown.</summary>
    public Play Level(int n)
    {
        return Do("wait 0.5", "click PlayBotton", "wait 0.5", "click CharacterPlayBotton", "wait 1.5", "click Level" + n, "wait 6");
    }

    /// <summary>
    /// Taps every 1.5 s while the level plays (a minute and a half at most), then lets the end
    /// camera run.
    /// </summary>
    public Play FlyToEnd()
    {
        for (int i = 0; i < 60 && NGameMenu.Instance.State == NGameMenu.NGameMenuState.Playing && !Glob.instanse.OppGotBonuses; i++)
            Do("key Space", "wait 1.5");
        return Do("wait 4");
    }

    /// <summary>Puts a thing of the given tag where the flyer is, as a road sector would hold it.</summary>
    public GameObject Hit(string tag)
    {
        GameObject thing = new GameObject(tag);
        thing.tag = tag;
        thing.transform.position = Gener.Instance.TargetPlayer.transform.position;
        thing.AddComponent<BoxCollider>().size = new Vector3(4, 60, 4);
        if (tag == "Bonus") thing.AddComponent<BonusScripts>();
        Do("wait 0.1");
        return thing;
    }

    public int Score { get { return int.Parse(Text("ScoreUiText").Split(' ')[0]); } }
}
