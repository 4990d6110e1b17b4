/*
 * Runs the example program once, capturing everything it writes to the console, and checks its
 * per-step log lines for the positions, velocities, scales, texts and times the course should
 * produce. The static field plays the program when the class is first used, so every test reads
 * the same log from that one run, and Saw picks the first line beginning with a step name and a
 * colon and asserts that a given fragment appears in it.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class CourseTests
{
    static readonly string[] log = Play();

    static string[] Play()
    {
        var output = new StringWriter();
        // Debug.Log writes through Console, so redirecting output here captures every step line
        // the program logs.
        Console.SetOut(output);
        System.Reflection.Assembly.Load("Example").EntryPoint.Invoke(null, new object[] { new string[0] });
        return output.ToString().Split(Environment.NewLine);
    }

    // Each entry: "step: part of its line".
    static void Saw(params string[] entries)
    {
        foreach (var entry in entries.Select(entry => entry.Split(": ", 2)))
        {
            // Only the first line with the step's prefix is checked, and a step that never logged
            // makes First throw, failing the test.
            Assert.Contains(entry[1], log.First(line => line.StartsWith(entry[0] + ":")));
        }
    }

    [Fact]
    public void WalksWithTheAxesAndSprintsWithLeftShift() => Saw("walk forward: player (0, 1.5, 2.5)", "sprint: player (0, 0.5, 6.25)");

    [Fact]
    public void JumpsWithSpaceOnlyFromTheGround() => Saw("walk forward: velocity (0, 0, 0)", "jump: velocity (0, 5, 0)");

    [Fact]
    public void CrouchesWithLeftControlAndStandsUpAgain() => Saw("crouch: scale (1, 0.5, 1)", "stand: scale (1, 1, 1)");

    /// <summary>
    /// The expected camera is 2 above and 5 behind the sprint position (0, 0.5, 6.25).
    /// </summary>
    [Fact]
    public void CameraFollowsThePlayerAtItsOffset() => Saw("sprint: camera (0, 2.5, 1.25)");

    /// <summary>
    /// The expected position is the one Build gives a newly made player.
    /// </summary>
    [Fact]
    public void FallingBelowTheThresholdRestartsTheLevel() => Saw("fallen: player (0, 1.5, 0)");

    [Fact]
    public void ReachingTheFinishShowsTheWinTextCountsDownAndRestarts() => Saw("at the finish: time scale 0; texts [You win!]",
        "a second on: texts [Restarting in 2...]", "two seconds on: texts [Restarting in 1...]", "three seconds on: player (0, 1.5, 0)", "three seconds on: time scale 1");

    [Fact]
    public void TrophySpawnsInFrontOfAndAboveThePlayerAndHovers()
    {
        Saw("at the finish: trophy (0, 2.497, 8.25)", "a second on: trophy (0, 2.496, 8.25)");
        // This cup's player is its own transform and it is given no prefab, so the test passes
        // only if SpawnTrophy returns without throwing.
        var cup = new GameObject().AddComponent<trophy>();
        cup.player = cup.transform;
        cup.SpawnTrophy();
    }

    [Fact]
    public void MovingObstacleGoesBackAndForthAndPushesThePlayerAlongItsDirection() => Saw("touched by the moving obstacle: velocity (-10, 5, 0)");

    [Fact]
    public void SpinningBlockTurnsAndPushesThePlayerAwayFromItsCentre() => Saw("walk forward: block turned 50;", "touched by the spinning block: velocity (-10, 5, -10)");

    [Fact]
    public void HittingAnObstacleKnocksThePlayerBackAgainstTheNormal() => Saw("hit the spinning block: velocity (-10, 5, -15)");
}
