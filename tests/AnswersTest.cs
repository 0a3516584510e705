using System.Collections.Generic;
using Xunit;

public class AnswersTest
{
    /// <summary>
    /// Levels won by holding buttons or waiting; each has a test of its own.
    /// </summary>
    static readonly HashSet<string> Held = new HashSet<string>
    {
        "RotateClickRight", "RotateDirSwitch0", "RotateDelay0", "RotateDelay2", "RotateDelay3",
        "ThreeDevice0", "ThreeDevice1", "ThreeDevice2", "Fez0", "RPS0",
    };

    [Fact]
    public void EveryLevelIsWonByItsAnswer()
    {
        var p = Play.Start(debug: true);
        var failed = new List<string>();
        foreach (var lb in Scene.lm.levelObjects.ToArray())
        {
            if (lb.beta || Held.Contains(lb.name)) continue;
            p.Load(lb.name);
            Assert.Equal(lb.cur_solution.Length, lb.steps_star);
            for (int i = 0; i < lb.cur_solution.Length; i++)
            {
                if (lb.levelCompleted) failed.Add(lb.name + " early");
                p.Do("press " + (lb.cur_solution[i] - '0' + 1));
            }
            if (!lb.levelCompleted) failed.Add(lb.name);
            p.Do("wait 1");
            p.Do("click continue");
        }
        Assert.Empty(failed);
    }
}
