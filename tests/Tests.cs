/*
 * Builds a startMusic module through Game.Load and checks its button name, its animation state and
 * whether any AudioSource plays, across loading, two presses and a missing sound.
 */
using UnityEngine;
using Xunit;

public class StartMusicTests
{
    [Fact]
    public void LoadNamesButtonAndPausesAnimation()
    {
        var module = Game.Load("Sounds/song", "spin");
        var state = Assert.Single(module.animStates);
        Assert.Equal("play music", module.Events["StartMusic"].guiName);
        Assert.Equal((0f, true, WrapMode.ClampForever), (state.speed, state.enabled, state.wrapMode));
    }

    [Fact]
    public void PressPlaysThenStops()
    {
        var module = Game.Load("Sounds/song", "spin");
        var state = module.animStates[0];
        module.StartMusic();
        Assert.Equal("stop music", module.Events["StartMusic"].guiName);
        Assert.True(Game.Playing(module));
        Assert.Equal((1f, WrapMode.Loop), (state.speed, state.wrapMode));
        // A nonzero time lets the next check show that stopping rewinds the animation to 0.
        state.normalizedTime = 0.5f;
        module.StartMusic();
        Assert.Equal("playOP", module.Events["StartMusic"].guiName);
        Assert.False(Game.Playing(module));
        Assert.Equal((0f, 0f, false), (state.normalizedTime, state.speed, state.enabled));
    }

    [Fact]
    public void PartWithoutSoundLogsAndChangesNothing()
    {
        var log = new StringWriter();
        // Redirecting the console captures what the stub's Debug.Log writes.
        Console.SetOut(log);
        // An empty path finds no clip, since only "Sounds/song" is registered.
        var module = Game.Load("", "spin");
        module.StartMusic();
        Assert.Equal("不存在!", log.ToString().Trim());
        Assert.Equal("play music", module.Events["StartMusic"].guiName);
    }
}
