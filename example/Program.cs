// Does the game's part: a sound, a part with startMusic on it, two presses of its button.
using UnityEngine;
using selnovan;

public static class Game
{
    public static startMusic Load(string soundPath, string animation)
    {
        // The clip sits under the fixed key "Sounds/song", so only a soundPath equal to that key
        // finds a sound.
        GameDatabase.Instance.clips["Sounds/song"] = new AudioClip();
        var part = new GameObject().AddComponent<Part>();
        // The part holds one animation with a state named "spin", and FindModelAnimators matches
        // it only when the animation argument is "spin".
        part.gameObject.AddComponent<Animation>().states["spin"] = new AnimationState();
        var module = part.gameObject.AddComponent<startMusic>();
        module.part = part;
        module.SoundPath = soundPath;
        module.Animation = animation;
        module.OnLoad(new ConfigNode());
        return module;
    }

    /// <summary>
    /// True when any AudioSource on the module's object is playing, and false when the object has
    /// no AudioSource.
    /// </summary>
    public static bool Playing(startMusic module) =>
        module.gameObject.components.OfType<AudioSource>().Any(a => a.isPlaying);

    static void Main(string[] args)
    {
        var module = Load(args[0], args[1]);
        for (int i = 0; i < 2; i++)
        {
            module.StartMusic();
            Console.WriteLine($"{module.Events["StartMusic"].guiName}, playing: {Playing(module)}");
        }
    }
}
