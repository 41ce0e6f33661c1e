using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Does Unity's part for a person at the command line: levels, frames, keys, taps and shots.
/// </summary>
public static class Commands
{
    const float FrameTime = 1f / 60f;
    static KeyCode nextKey = KeyCode.None;
    static Vector2? nextTap;

    /// <summary>
    /// Takes the game's levels; level 0 loads with the first frame.
    /// </summary>
    public static void Begin()
    {
        Engine.Begin(Levels.All);
        Engine.Frame(FrameTime, KeyCode.None, null);
    }

    /// <summary>
    /// Runs one command line and prints its answer.
    /// </summary>
    public static void Run(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
        {
            return;
        }
        float seconds;
        int number;
        float x;
        float y;
        switch (words[0])
        {
            case "pref" when words.Length == 3:
                PlayerPrefs.SetString(words[1], words[2]);
                Console.WriteLine(words[1] + " = " + words[2]);
                break;
            case "pref" when words.Length == 2:
                Console.WriteLine(words[1] + ": string \"" + PlayerPrefs.GetString(words[1]) + "\", int " + PlayerPrefs.GetInt(words[1]));
                break;
            case "load" when words.Length == 2 && int.TryParse(words[1], out number) && number >= 0 && number < Levels.All.Length:
                Application.LoadLevel(number);
                Console.WriteLine("level " + number + " loads with the next frame");
                break;
            case "wait" when words.Length == 2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds):
                for (int frame = 0; frame < Math.Max(1, (int)Math.Round(seconds / FrameTime)); frame++)
                {
                    Engine.Frame(FrameTime, nextKey, nextTap);
                    nextKey = KeyCode.None;
                    nextTap = null;
                }
                Console.WriteLine("time " + Time.time.ToString("F2", CultureInfo.InvariantCulture) + " s");
                break;
            case "shoot" when words.Length == 2 || words.Length == 3:
                Shoot(words[1], words.Length == 3 ? words[2] : null);
                break;
            case "key" when words.Length == 2 && Enum.TryParse(words[1], out nextKey):
                Console.WriteLine(nextKey + " is let go in the next frame");
                break;
            case "tap" when words.Length == 3 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out x)
                && float.TryParse(words[2], NumberStyles.Float, CultureInfo.InvariantCulture, out y):
                nextTap = new Vector2(x, y);
                Console.WriteLine("tap at " + x + " " + y + " in the next frame");
                break;
            case "screen":
                Console.WriteLine(Engine.Drawn.Count == 0 ? "(nothing drawn)" : string.Join(Environment.NewLine, Engine.Drawn));
                break;
            case "where" when words.Length == 2:
                Where(words[1]);
                break;
            default:
                Console.WriteLine("unknown command or arguments: " + line.Trim());
                break;
        }
    }

    /// <summary>
    /// The Bullet hits the named object or its child part: the object's bullet hiter gets OnHit,
    /// then the object gets OnCollisionEnter from the Bullet.
    /// </summary>
    static void Shoot(string name, string part)
    {
        if (name == "target")
        {
            name = GameGUI.AnimalName;
        }
        else if (name == "other")
        {
            GameObject other = Levels.Built.Find(o => (o.tag == "Hunter" || o.tag == "Attack") && o.activeInHierarchy && o.name != GameGUI.AnimalName);
            name = other == null ? "(no other animal)" : other.name;
        }
        GameObject hit = Levels.Built.Find(o => o.name == name && o.activeInHierarchy);
        if (hit != null && part != null)
        {
            hit = Levels.Built.Find(o => o.name == part && o.transform.parent == hit.transform);
        }
        GameObject bullet = GameObject.FindGameObjectWithTag("Bullet");
        if (hit == null || bullet == null)
        {
            Console.WriteLine("nothing to shoot named " + name + (part == null ? string.Empty : " " + part));
            return;
        }
        Console.WriteLine("shot " + name + (part == null ? string.Empty : " " + part));
        AS_Bullet shot = bullet.GetComponent<AS_Bullet>();
        shot.pointShoot = GameObject.FindGameObjectWithTag("Player").transform.position;
        foreach (AS_BulletHiter hiter in hit.GetComponents<AS_BulletHiter>())
        {
            hiter.OnHit(new RaycastHit { point = hit.transform.position, collider = hit.GetComponent<Collider>() }, shot);
        }
        hit.SendMessage("OnCollisionEnter", new Collision(bullet.GetComponent<Collider>()));
    }

    static void Where(string name)
    {
        GameObject found = Levels.Built.Find(o => o.name == name && o.activeInHierarchy) ?? Levels.Built.Find(o => o.name == name);
        if (found == null)
        {
            Console.WriteLine("no object named " + name);
            return;
        }
        List<string> disabled = new List<string>();
        foreach (Behaviour behaviour in found.GetComponents<Behaviour>())
        {
            if (!behaviour.enabled)
            {
                disabled.Add(behaviour.GetType().Name);
            }
        }
        Animation animation = found.animation;
        Console.WriteLine(name + " at " + found.transform.position + ", heading " + found.transform.eulerAngles.y.ToString("F0", CultureInfo.InvariantCulture)
            + ", playing " + (animation == null || animation.clipPlaying == null ? "nothing" : animation.clipPlaying)
            + (found.activeInHierarchy ? ", active" : ", inactive") + (disabled.Count == 0 ? string.Empty : ", disabled: " + string.Join(", ", disabled)));
    }
}
