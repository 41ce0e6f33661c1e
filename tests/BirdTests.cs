/*
 * Plays a Jungle hunting round for 40 simulated seconds in frames of 0.0167 seconds and checks
 * that the bird and the elephant each reach waypoints 1, 2 and 3 and then 1 again. Tests run one
 * at a time because Play keeps its output writer in a static field and redirects Console for the
 * whole process.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class BirdTests
{
    [Fact]
    public void BirdAndElephantGoToWaypointOneTwoThreeThenOneAgain()
    {
        Play.Round("Hunting", "Jungle");
        BirdIMove bird = Play.Active("Bird").GetComponent<BirdIMove>();
        IMove elephant = Play.Active("Elephant").GetComponent<IMove>();
        List<int> birdReached = new List<int>();
        List<int> elephantReached = new List<int>();
        for (int frame = 0; frame < 60 * 40; frame++)
        {
            Play.Do("wait 0.0167");
            Reached(birdReached, bird.transform.position, bird.position1, bird.position2, bird.position3);
            Reached(elephantReached, elephant.transform.position, elephant.position1, elephant.position2, elephant.position3);
        }
        // GetRange throws if fewer than four arrivals were noted, so a mover that stalls fails
        // here.
        Assert.Equal(new[] { 1, 2, 3, 1 }, birdReached.GetRange(0, 4));
        Assert.Equal(new[] { 1, 2, 3, 1 }, elephantReached.GetRange(0, 4));
    }

    /// <summary>
    /// Notes the waypoint whose 3-unit box, in x and z, the mover has newly come into.
    /// </summary>
    static void Reached(List<int> reached, Vector3 at, params GameObject[] waypoints)
    {
        // FindIndex gives -1 when no waypoint is near, so adding 1 makes 0 mean "none" and gives
        // the rest 1-based numbers. If boxes overlap, the earlier waypoint wins.
        int near = Array.FindIndex(waypoints, w => Math.Abs(w.transform.position.x - at.x) <= 3f && Math.Abs(w.transform.position.z - at.z) <= 3f) + 1;
        // Staying near waypoint 1 for many frames records 1 only once, because a repeat of the
        // last entry is skipped.
        if (near > 0 && (reached.Count == 0 || reached[reached.Count - 1] != near))
        {
            reached.Add(near);
        }
    }
}
