using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game's levels as its Unity scenes would hold them, with placeholder textures for the
/// Inspector's fields.
/// </summary>
public static class Levels
{
    /// <summary>
    /// What the last level load built, children included, in the order made.
    /// </summary>
    public static readonly List<GameObject> Built = new List<GameObject>();

    // The start spots that GameGUI moves the player to outside Snow.
    static readonly Vector3[] spots = { new Vector3(206.61f, -37.76f, 280.93f), new Vector3(413f, 32.23f, 373.68f), new Vector3(42.5f, -9.73f, 37.21f) };

    public static KeyValuePair<string, Action>[] All
    {
        get
        {
            return new[]
            {
                new KeyValuePair<string, Action>("Splash", Splash),
                new KeyValuePair<string, Action>("MainMenu", Built.Clear),
                new KeyValuePair<string, Action>("Game", Game)
            };
        }
    }

    static void Splash()
    {
        Built.Clear();
        Make("Splash", null, new Vector3()).AddComponent<startappadsShow>();
    }

    static void Game()
    {
        Built.Clear();
        GameObject player = Make("Player", null, new Vector3());
        player.tag = "Player";
        player.AddComponent<CharacterMotor>();
        RadarMapForAndroid radar = player.AddComponent<RadarMapForAndroid>();
        radar.blip = Art("blip");
        radar.radarBG = Art("radarBG");
        radar.centerObject = player.transform;
        radar.tagFilter = "Hunter";
        GameGUI gui = player.AddComponent<GameGUI>();
        gui.pauseDB = Art("pauseDB");
        gui.GameOverDB = Art("GameOverDB");
        gui.GameCompleteDB = Art("GameCompleteDB");
        gui.ScoreBG = Art("ScoreBG");
        gui.guiSkin = new GUISkin { customStyles = new GUIStyle[22] };
        for (int i = 0; i < gui.guiSkin.customStyles.Length; i++)
        {
            gui.guiSkin.customStyles[i] = new GUIStyle();
        }
        gui.environment1 = Make("Jungle", null, new Vector3());
        gui.environment2 = Make("Snow", null, new Vector3());
        Transform target1 = Make("Target1", null, new Vector3(200f, 0f, 200f)).transform;
        Transform target2 = Make("Target2", null, new Vector3(250f, 0f, 300f)).transform;

        string[] hunted = { "Deer", "FOX", "BEAR" };
        string[] attackers = { "BEAR", "WOLF", "LION" };
        gui.AnimalToHunt = new GameObject[27];
        gui.AnimalToAttack = new GameObject[27];
        gui.Elephent = new GameObject[3];
        for (int i = 0; i < gui.AnimalToHunt.Length; i++)
        {
            Vector3 spot = spots[i / 9];
            float angle = i % 9 * 40f * Mathf.Deg2Rad;
            Vector3 around = new Vector3(Mathf.Cos(angle), 0f, Mathf.Sin(angle));

            GameObject deer = Animal(hunted[i % 3], "Hunter", spot + around * 20f);
            DeerScript run = deer.AddComponent<DeerScript>();
            run.Target1 = target1;
            run.Target2 = target2;
            DeerHeadShot head = Make("Head", deer, deer.transform.position).AddComponent<DeerHeadShot>();
            head.Parent = deer;
            head.mainRenderer = deer.GetComponent<Renderer>();
            deerHeart heart = Make("Heart", deer, deer.transform.position).AddComponent<deerHeart>();
            heart.Parent = deer;
            heart.mainRenderer = deer.GetComponent<Renderer>();
            gui.AnimalToHunt[i] = deer;

            GameObject beast = Animal(attackers[i % 3], "Attack", spot + around * 30f);
            AttackScript charge = beast.AddComponent<AttackScript>();
            charge.player = player.transform;
            charge.Target1 = target1;
            AttackHeadShot beastHead = Make("Head", beast, beast.transform.position).AddComponent<AttackHeadShot>();
            beastHead.Parent = beast;
            beastHead.mainRenderer = beast.GetComponent<Renderer>();
            gui.AnimalToAttack[i] = beast;
        }
        for (int i = 0; i < gui.Elephent.Length; i++)
        {
            GameObject elephant = Make("Elephant", null, spots[i] + new Vector3(10f, 0f, -10f));
            elephant.AddComponent<Animation>();
            elephant.AddComponent<elephantScript1>();
            IMove walk = elephant.AddComponent<IMove>();
            walk.speed = 2;
            walk.position1 = Make("ElephantWaypoint1", null, spots[i] + new Vector3(20f, 0f, -10f));
            walk.position2 = Make("ElephantWaypoint2", null, spots[i] + new Vector3(20f, 0f, -20f));
            walk.position3 = Make("ElephantWaypoint3", null, spots[i] + new Vector3(10f, 0f, -20f));
            gui.Elephent[i] = elephant;
        }
        GameObject duck = Make("Duck", null, spots[0] + new Vector3(-10f, 0f, 5f));
        duck.AddComponent<Animation>();
        duck.AddComponent<Rigidbody>();
        duck.AddComponent<DuckScript>();
        BirdIMove bird = Make("Bird", null, spots[0] + new Vector3(0f, 15f, 0f)).AddComponent<BirdIMove>();
        bird.speed = 5;
        bird.position1 = Make("BirdWaypoint1", null, spots[0] + new Vector3(20f, 15f, 0f));
        bird.position2 = Make("BirdWaypoint2", null, spots[0] + new Vector3(20f, 15f, 20f));
        bird.position3 = Make("BirdWaypoint3", null, spots[0] + new Vector3(0f, 15f, 20f));
        GameObject bullet = Make("Bullet", null, new Vector3());
        bullet.tag = "Bullet";
        bullet.AddComponent<AS_Bullet>();
    }

    static GameObject Animal(string name, string tag, Vector3 position)
    {
        GameObject animal = Make(name, null, position);
        animal.tag = tag;
        animal.AddComponent<Animation>();
        animal.AddComponent<Renderer>().materials = new[] { new Material { name = name + "Skin" } };
        animal.AddComponent<Hit_Normal>().Parent = animal;
        return animal;
    }

    /// <summary>
    /// An object with a collider, so that it can be shot.
    /// </summary>
    static GameObject Make(string name, GameObject parent, Vector3 position)
    {
        GameObject made = new GameObject(name);
        made.transform.parent = parent == null ? null : parent.transform;
        made.transform.position = position;
        made.AddComponent<Collider>();
        Built.Add(made);
        return made;
    }

    static Texture2D Art(string name)
    {
        return new Texture2D(1, 1) { name = name };
    }
}
