using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class BirdTests
{
    [Fact]
    public void BirdFliesToWaypointOneTwoThreeThenOneAgain()
    {
        GameObject[] waypoints = new GameObject[3];
        Engine.Begin(new KeyValuePair<string, Action>("Sky", () =>
        {
            Vector3[] places = { new Vector3(20f, 5f, 0f), new Vector3(20f, 5f, 20f), new Vector3(0f, 5f, 20f) };
            for (int i = 0; i < 3; i++)
            {
                waypoints[i] = new GameObject("Waypoint" + (i + 1));
                waypoints[i].transform.position = places[i];
            }
            BirdIMove bird = new GameObject("Bird").AddComponent<BirdIMove>();
            bird.position1 = waypoints[0];
            bird.position2 = waypoints[1];
            bird.position3 = waypoints[2];
            bird.speed = 10;
        }));
        List<int> reached = new List<int>();
        for (int frame = 0; frame < 60 * 10 && reached.Count < 4; frame++)
        {
            Engine.Frame(1f / 60f, KeyCode.None, null);
            Vector3 bird = GameObject.FindObjectOfType<BirdIMove>().transform.position;
            int near = Array.FindIndex(waypoints, w => Math.Abs(w.transform.position.x - bird.x) <= 3f && Math.Abs(w.transform.position.z - bird.z) <= 3f) + 1;
            if (near > 0 && (reached.Count == 0 || reached[reached.Count - 1] != near))
            {
                reached.Add(near);
            }
        }
        Assert.Equal(new[] { 1, 2, 3, 1 }, reached);
    }
}
