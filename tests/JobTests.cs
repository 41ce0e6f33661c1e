/*
 * Drives whole game jobs through Play's text commands (pref, load, wait, shoot, tap, key) and then
 * checks the game's static flags, PlayerPrefs, the recorded GUI draws and the printed lines. Most
 * timings are checked from both sides: one assertion comes just before the expected moment and one
 * just after it. Animals sit in blocks of nine in GameGUI's arrays, so dividing an index by 9
 * gives its block.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

/// <summary>
/// One test a job of the game, played through the start's levels and commands.
/// </summary>
public class JobTests
{
    /// <summary>
    /// Any one of these clip names counts as a roar.
    /// </summary>
    static readonly string[] roars = { "4LegsRoar", "standBite", "roar" };
    /// <summary>
    /// Either clip counts as dying. The animals use different clip names.
    /// </summary>
    static readonly string[] deaths = { "death", "4LegsDeath" };

    [Fact]
    public void SplashLoadsMainMenu()
    {
        Commands.Begin();
        // Begin leaves level 0 loaded, and a 0.1 second wait is enough to move on to level 1.
        Assert.Equal(0, Application.loadedLevel);
        Play.Do("wait 0.1");
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void HuntingRoundShowsTheTargetsBlockAtItsSpot()
    {
        Play.Round("Hunting", "Jungle");
        // Mutes sound and reloads the level, so the AudioListener.pause assertion below shows that
        // the Sound pref is read on load.
        Play.Do("pref Sound muted", "load 2", "wait 0.1");
        GameGUI gui = Object.FindObjectOfType<GameGUI>();
        // The first active hunt animal gives the shown block. For example, index 20 gives block 2.
        int block = Array.FindIndex(gui.AnimalToHunt, a => a.activeInHierarchy) / 9;
        GameObject target = Play.Active(GameGUI.AnimalName);
        Assert.Equal(9, Array.FindAll(gui.AnimalToHunt, a => a.activeInHierarchy).Length);
        Assert.Equal(block, Array.IndexOf(gui.AnimalToHunt, target) / 9);
        Assert.True(Vector3.Distance(gui.transform.position, target.transform.position) <= 20.01f);
        // Exactly one elephant is active: the one whose index equals the block.
        Assert.Equal(new[] { block == 0, block == 1, block == 2 }, Array.ConvertAll(gui.Elephent, e => e.activeInHierarchy));
        Assert.DoesNotContain(gui.AnimalToAttack, a => a.activeInHierarchy);
        Assert.True(gui.environment1.activeInHierarchy && !gui.environment2.activeInHierarchy);
        Assert.Equal("MEP_Sky_03", RenderSettings.skybox.name);
        Assert.True(AudioListener.pause);
        Assert.True(gui.GetComponent<CharacterMotor>().enabled);
        // The player's CharacterMotor is turned off within four seconds of the load.
        Play.Do("wait 4");
        Assert.False(gui.GetComponent<CharacterMotor>().enabled);
    }

    [Fact]
    public void AttackRoundInSnowShowsOnlyTheAttackBlock()
    {
        GameGUI gui = Play.Round("Attack", "Snow");
        List<int> shown = new List<int>();
        for (int i = 0; i < gui.AnimalToAttack.Length; i++)
        {
            if (gui.AnimalToAttack[i].activeInHierarchy)
            {
                shown.Add(i);
            }
        }
        // All shown animals must share the first one's block, and block 0 shows one fewer animal
        // than the others.
        int block = shown[0] / 9;
        Assert.All(shown, i => Assert.Equal(block, i / 9));
        Assert.Equal(block == 0 ? 8 : 9, shown.Count);
        Assert.DoesNotContain(gui.AnimalToHunt, a => a.activeInHierarchy);
        Assert.DoesNotContain(gui.Elephent, e => e.activeInHierarchy);
        Assert.True(gui.environment2.activeInHierarchy && !gui.environment1.activeInHierarchy);
        Assert.Equal("MEP_Sky_01", RenderSettings.skybox.name);
        Assert.Equal(0.68f, RenderSettings.fogColor.r);
    }

    [Fact]
    public void HudBlinksTheTargetAndCountsKills()
    {
        Play.Round("Hunting", "Jungle");
        // Waits until 0.05 seconds into the next two-second cycle. For example, at time 0.2 the
        // wait is 1.85, which ends at 2.05. The target label is drawn then and is absent one
        // second later.
        Play.Do("wait " + (2.05f - Time.time % 2f));
        Assert.Equal(1, Play.Drawn("label Target: " + GameGUI.AnimalName));
        Assert.Equal(1, Play.Drawn("label Target 0/3"));
        // This rectangle is the pause button. The later taps at 1800,180 fall inside it: x 1747 to
        // 1881, y 130 to 264.
        Assert.Equal(1, Play.Drawn("button (x:1747, y:130, width:134, height:134)"));
        Play.Do("wait 1");
        Assert.Equal(0, Play.Drawn("label Target: " + GameGUI.AnimalName));
    }

    [Fact]
    public void PauseFreezesAnimalsAndItsButtonsResumeRestartAndGoHome()
    {
        GameGUI gui = Play.Round("Hunting", "Jungle");
        // Makes the deer move, so an unchanged position after half a second shows that pause froze
        // them.
        DeerScript.DeerToTarget = true;
        Transform deer = GameObject.FindGameObjectWithTag("Hunter").transform;
        Vector3 before = deer.position;
        Play.Do("key Escape", "wait 0.5");
        Assert.True(GameGUI.isPause);
        Assert.Equal(before, deer.position);
        Assert.Equal(1, Play.Printed("Unity ad: show"));
        Play.Do("tap 600 600", "wait 0.1");
        Assert.False(GameGUI.isPause);
        // Opens pause again, then taps its restart button. A new GameGUI and level 2 show the
        // restart.
        Play.Do("tap 1800 180", "wait 0.1", "tap 900 600", "wait 0.1");
        Assert.NotSame(gui, Object.FindObjectOfType<GameGUI>());
        Assert.Equal(2, Application.loadedLevel);
        // The third pause button, at 1300,600, goes home to level 1.
        Play.Do("tap 1800 180", "wait 0.1", "tap 1300 600", "wait 0.1");
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void BodyShotOnTheTargetCountsAKillAndAnotherAnimalEndsTheGame()
    {
        Play.Round("Hunting", "Jungle");
        int score = PlayerPrefs.GetInt("Score");
        GameObject target = Play.Active(GameGUI.AnimalName);
        // The body shot is counted between 1.9 and 2.1 seconds after it. The head shot one second
        // later does not count as a second kill and does not delay the first.
        Play.Do("shoot target", "wait 1", "shoot target Head", "wait 0.9");
        Assert.Contains(target.animation.clipPlaying, deaths);
        Assert.Equal(0, GameGUI.hunted);
        Play.Do("wait 0.2");
        Assert.Equal(1, GameGUI.hunted);
        Assert.Equal(score + 5, PlayerPrefs.GetInt("Score"));
        Play.Do("wait 0.5");
        Assert.False(GameGUI.showHeadShoot);
        // Shooting a non-target animal ends the game between 1.9 and 2.1 seconds later.
        Play.Do("shoot other", "wait 1.9");
        Assert.False(GameGUI.isGameOver);
        Play.Do("wait 0.2");
        Assert.True(GameGUI.isGameOver);
    }

    [Fact]
    public void HeadShotShowsTheBannerAndKillsAfterThreeSeconds()
    {
        Play.Round("Hunting", "Jungle");
        GameObject target = Play.Active(GameGUI.AnimalName);
        Play.Do("shoot target Head", "wait 0.1");
        Assert.Equal(1, Play.Drawn("texture Headshot"));
        Assert.Contains(target.animation.clipPlaying, deaths);
        // The indexer throws if the target is not one of these three animals, so the test also
        // pins which animals can be targets.
        string head = new Dictionary<string, string> { { "Deer", "DeerHead" }, { "FOX", "FOX_head" }, { "BEAR", "BEAR_head" } }[target.name];
        Assert.Equal(head, Skin(target));
        // The head shot is counted between 2.9 and 3.1 seconds after it.
        Play.Do("wait 2.8");
        Assert.Equal(0, GameGUI.hunted);
        Play.Do("wait 0.2");
        Assert.Equal(1, GameGUI.hunted);
    }

    [Fact]
    public void HeartShotShowsItsBannerForHalfASecondAndKills()
    {
        GameGUI gui = Play.Round("Hunting", "Jungle");
        gui.environment1.tag = "dirt";
        // A Heart of some other active animal, so that touching it cannot count as a shot on the
        // target.
        GameObject otherHeart = Levels.Built.Find(o => o.name == "Heart" && o.activeInHierarchy && o.transform.parent.gameObject.name != GameGUI.AnimalName);
        // A heart hit by a collider tagged dirt must not end the game as a wrong-animal shot
        // would.
        otherHeart.SendMessage("OnCollisionEnter", new Collision(gui.environment1.GetComponent<Collider>()));
        Play.Do("wait 2.1");
        Assert.False(GameGUI.isGameOver);
        GameObject target = Play.Active(GameGUI.AnimalName);
        Play.Do("shoot target Heart", "wait 0.1");
        Assert.Equal(1, Play.Drawn("texture heart_shot"));
        string heart = new Dictionary<string, string> { { "Deer", "Deerxray" }, { "FOX", "fox_heart" }, { "BEAR", "BEAR_heart" } }[target.name];
        Assert.Equal(heart, Skin(target));
        // The banner is gone 0.6 seconds after the shot, and the kill is counted between 0.6 and
        // 2.1 seconds.
        Play.Do("wait 0.5");
        Assert.Equal(0, Play.Drawn("texture heart_shot"));
        Assert.Equal(0, GameGUI.hunted);
        Play.Do("wait 1.5");
        Assert.Equal(1, GameGUI.hunted);
        Assert.Contains(target.animation.clipPlaying, deaths);
    }

    [Fact]
    public void HitOnTheAttackTargetSendsItChargingUntilItRoarsAndEndsTheGame()
    {
        Play.Round("Attack", "Jungle");
        Play.Do("shoot target", "wait 0.1");
        Assert.True(AttackScript.AttackToTarget);
        // The hit draws the blood_20 overlay in the same 0.1 seconds.
        Assert.Equal(1, Play.Drawn("texture blood_20"));
        Play.Do("wait 4.5");
        GameObject[] pack = GameObject.FindGameObjectsWithTag("Attack");
        // After 4.6 seconds the target, found among the Attack-tagged pack, is playing a roar. The
        // game ends between 4.6 and 7.7 seconds.
        Assert.Contains(pack, a => a.name == GameGUI.AnimalName && Array.IndexOf(roars, a.animation.clipPlaying) >= 0);
        Assert.False(GameGUI.isGameOver);
        Play.Do("wait 3.1");
        Assert.True(GameGUI.isGameOver);
    }

    [Fact]
    public void AttackHeadShotKillsTheTargetAfterTwoSeconds()
    {
        Play.Round("Attack", "Jungle");
        GameObject target = Play.Active(GameGUI.AnimalName);
        // The head shot comes 0.1 seconds after the body shot and clears the charge at once.
        Play.Do("shoot target", "wait 0.1", "shoot target Head");
        Assert.False(AttackScript.AttackToTarget);
        Play.Do("wait 1.9");
        Assert.Contains(target.animation.clipPlaying, deaths);
        Assert.Equal(0, GameGUI.hunted);
        Play.Do("wait 0.2");
        Assert.Equal(1, GameGUI.hunted);
        // The killed attack target is deactivated by the time it is counted.
        Assert.False(target.activeInHierarchy);
        Play.Do("shoot target", "wait 0.1");
        // Play.Active now finds a different active animal with the same name. Shooting it must not
        // make it die.
        Assert.DoesNotContain(Play.Active(GameGUI.AnimalName).animation.clipPlaying, deaths);
    }

    [Fact]
    public void ThirdKillCompletesTheRoundWithOneInterstitialAndItsButtonGoesHome()
    {
        Play.Round("Hunting", "Jungle");
        // Three body shots 2.1 seconds apart give the three kills that complete the round.
        Play.Do("shoot target", "wait 2.1", "shoot target", "wait 2.1", "shoot target", "wait 2.1");
        Assert.True(GameGUI.isGamecomplete);
        Assert.Equal(1, Play.Drawn("texture GameCompleteDB"));
        Play.Do("wait 1");
        // The interstitial is printed once within a second of completion.
        Assert.Equal(1, Play.Printed("AdMob interstitial: show"));
        Play.Do("tap 900 600", "wait 0.1");
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void GameOverShowsItsMenuWithOneAdAndItsButtonsRestartAndGoHome()
    {
        GameGUI gui = Play.Round("Hunting", "Jungle");
        Play.Do("shoot other", "wait 3");
        Assert.Equal(1, Play.Drawn("texture GameOverDB"));
        Assert.Equal(1, Play.Printed("Unity ad: show"));
        // Restart gives a new GameGUI and clears the static isGameOver flag. The second game over
        // then tests the home button at 1100,600.
        Play.Do("tap 700 600", "wait 0.1");
        Assert.NotSame(gui, Object.FindObjectOfType<GameGUI>());
        Assert.False(GameGUI.isGameOver);
        Play.Do("shoot other", "wait 2.1", "tap 1100 600", "wait 0.1");
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void ShotElephantDiesAndEndsTheGameAfterASecondAndShotDuckFallsAndGoesAfterTwo()
    {
        Play.Round("Hunting", "Jungle");
        GameObject elephant = Play.Active("Elephant");
        GameObject duck = Play.Active("Duck");
        // Both shots land in the same frame. The elephant's kill ends the game between 0.9 and 1.1
        // seconds, and the duck is deactivated between 1.1 and 2.1 seconds.
        Play.Do("shoot Elephant", "shoot Duck", "wait 0.9");
        Assert.Equal("death", elephant.animation.clipPlaying);
        Assert.Equal("groundedDeath", duck.animation.clipPlaying);
        Assert.True(duck.rigidbody.useGravity);
        Assert.False(GameGUI.isGameOver);
        Play.Do("wait 0.2");
        Assert.True(GameGUI.isGameOver);
        Assert.True(duck.activeInHierarchy);
        Play.Do("wait 1");
        Assert.False(duck.activeInHierarchy);
    }

    [Fact]
    public void RadarDrawsABlipForEachAnimalOfItsTag()
    {
        Play.Round("Hunting", "Jungle");
        Play.Do("wait 0.1");
        Assert.Equal(9, Play.Drawn("texture blip"));
        // The animaltyoe pref decides which tag the radar shows. Nine blips appear under "none"
        // and none under "elephant".
        Play.Do("pref animaltyoe elephant", "wait 0.1");
        Assert.Equal(0, Play.Drawn("texture blip"));
    }

    [Fact]
    public void BulletImpactGoesThroughTheShooterKitAndFlagsTheAnimalHit()
    {
        Play.Round("Hunting", "Jungle");
        GameGUI.isHitAnimal = false;
        GameGUI.showHeadShoot = true;
        // With count at 2 the shot leaves showHeadShoot set. With count at 0 it clears it, so the
        // count decides whether a stray hit resets the banner.
        DeerScript.count = 2;
        Play.Do("shoot other");
        Assert.True(GameGUI.isHitAnimal);
        Assert.True(GameGUI.showHeadShoot);
        // The impact line comes from the shooter kit's OnHit, which shows that the bullet went
        // through it.
        Assert.Equal(1, Play.Printed("[impact] Bullet hit"));
        DeerScript.count = 0;
        Play.Do("shoot other");
        Assert.False(GameGUI.showHeadShoot);
    }

    [Fact]
    public void FleeingDeerRunToTheTargetsAtTheirPaceAndReachingOneEndsTheGame()
    {
        Play.Round("Hunting", "Jungle");
        DeerScript.DeerToTarget = true;
        GameObject[] deer = GameObject.FindGameObjectsWithTag("Hunter");
        DeerScript run = deer[0].GetComponent<DeerScript>();
        // Deer 0 and 2 run to Target1 and deer 1 runs to Target2.
        Func<float[]> distances = () => new[] { Vector3.Distance(deer[0].transform.position, run.Target1.position), Vector3.Distance(deer[1].transform.position, run.Target2.position), Vector3.Distance(deer[2].transform.position, run.Target1.position) };
        float[] before = distances();
        Vector3 still = deer[6].transform.position;
        Play.Do("wait 1");
        float[] after = distances();
        // Deer 0 and deer 1 close about 2 units in one second. Deer 2 closes three quarters of
        // that, 1.5 units, and deer 6 does not move.
        Assert.Equal(2f, before[0] - after[0], 1);
        Assert.Equal(before[0] - after[0], before[1] - after[1], 1);
        Assert.Equal(0.75f, (before[2] - after[2]) / (before[0] - after[0]), 2);
        Assert.Equal(still, deer[6].transform.position);
        Assert.False(GameGUI.isGameOver);
        // Putting a deer on a target ends the game within 0.1 seconds.
        deer[6].transform.position = run.Target2.position;
        Play.Do("wait 0.1");
        Assert.True(GameGUI.isGameOver);
    }

    /// <summary>
    /// The name of the texture the animal's skin now shows.
    /// </summary>
    static string Skin(GameObject animal)
    {
        // Throws if the first material has no _MainTex texture.
        return animal.GetComponent<Renderer>().materials[0].GetTexture("_MainTex").name;
    }
}
