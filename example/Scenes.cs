// The game's three scenes, built in code from the game's scripts as the engine would load them
// from the scene files: objects are named after the fields that hold them, every field that a
// script reads is set, and every button calls what its scene would wire it to.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Engine.Load clears the objects, routines and contacts and then calls the builder at that
    /// index, so each builder below runs on an empty scene, and the GameObject constructor adds
    /// every object it makes to Engine.objects.
    /// </summary>
    public static void Register()
    {
        Engine.scenes[0] = MainMenu;
        Engine.scenes[1] = LevelSelect;
        Engine.scenes[2] = Game;
    }

    /// <summary>
    /// Setting activeSelf directly, rather than through SetActive, logs no "hidden" line and ends
    /// no coroutines. Every object starts at height 0 and is placed only on x and z.
    /// </summary>
    static GameObject Obj(string name, string tag = "Untagged", bool active = true, float x = 0, float z = 0)
    {
        var obj = new GameObject(name) { tag = tag, activeSelf = active };
        obj.transform.position = new Vector3(x, 0, z);
        return obj;
    }

    /// <summary>
    /// onClick may start as null and be assigned later, as the OK button of the game scene is.
    /// </summary>
    static Button Press(string name, Action onClick)
    {
        var button = Obj(name).AddComponent<Button>();
        button.onClick = onClick;
        return button;
    }

    /// <summary>
    /// minValue stays 0 and value starts at 0. Value setters clamp into 0..maxValue, so
    /// Bar("Health", 100) holds 0 to 100.
    /// </summary>
    static Slider Bar(string name, float maxValue)
    {
        var bar = Obj(name).AddComponent<Slider>();
        bar.maxValue = maxValue;
        return bar;
    }

    /// <summary>
    /// A goal on the map: a trigger with its renderer and minimap marker.
    /// </summary>
    static GameObject Spot(string name, float x, float z)
    {
        var spot = Obj(name, x: x, z: z);
        // Engine.Touchable looks up the object's first Collider, so this box is what lets contacts
        // with the spot deliver trigger messages.
        spot.AddComponent<BoxCollider>();
        spot.AddComponent<MeshRenderer>();
        spot.AddComponent<bl_MiniMapItem>();
        return spot;
    }

    /// <summary>
    /// An enemy with its marker and its health bar, an Image, on itself.
    /// </summary>
    static GameObject Enemy(string name, string tag, float x)
    {
        var enemy = Obj(name, tag, x: x, z: -10);
        enemy.AddComponent<CapsuleCollider>();
        enemy.AddComponent<Animator>();
        enemy.AddComponent<bl_MiniMapItem>();
        // The Image starts with a fillAmount of 1. EnemHealth subtracts hits from it, and values
        // below 0.001 count as dead.
        enemy.AddComponent<Image>();
        return enemy;
    }

    static GameObject[] Points(string name, params float[] xz)
    {
        // Values are read as x,z pairs. With 20, 30, 20, 50, 0, 50 this gives CarPoint1 (20,0,30),
        // CarPoint2 (20,0,50) and CarPoint3 (0,0,50). An odd trailing value is dropped by the
        // integer division.
        return Enumerable.Range(0, xz.Length / 2).Select(i => Obj(name + (i + 1), x: xz[2 * i], z: xz[2 * i + 1])).ToArray();
    }

    static void MainMenu()
    {
        var menu = Obj("MainMenu").AddComponent<main>();
        menu.LoadingImage = Obj("LoadingImage", active: false);
        menu.panel1 = Obj("panel1", active: false);
        menu.SoundMain = Obj("SoundMain");
        menu.SoundMain.AddComponent<AudioSource>();
        menu.BGMIM = Obj("BGMIM").AddComponent<Image>();
        menu.SFXIM = Obj("SFXIM").AddComponent<Image>();
        menu.HGIM = Obj("HGIM").AddComponent<Image>();
        menu.LoadSlide = Bar("LoadSlide", 1);
        Press("Play", menu.Play);
        Press("Settings", menu.Settings);
        Press("SettingsOK", menu.oksettingbutton);
        Press("BGM", menu.BGMtogglevalue);
        Press("SFX", menu.SFXtogglevalue);
        Press("HG", menu.HGtogglevalue);
        Press("More", menu.More);
        Press("RateUs", menu.RateUs);
        // startgame goes on the same object as main, and Start calls its levelsel.
        Press("Start", menu.gameObject.AddComponent<startgame>().levelsel);
    }

    static void LevelSelect()
    {
        var menu = Obj("LevelSelect").AddComponent<mainmenu>();
        menu.gameObject.AddComponent<AudioSource>();
        menu.LoadingImage = Obj("LoadingImage", active: false);
        menu.LvlSSound = Obj("LvlSSound");
        menu.LvlSSound.AddComponent<AudioSource>();
        menu.LoadSlide = Bar("LoadSlide", 1);
        // Each lambda captures its own n from the range, so Level3 calls levelselect(3), and the
        // array order follows the level numbers 1 to 10.
        menu.Levels = Enumerable.Range(1, 10).Select(n => Press("Level" + n, () => menu.levelselect(n))).ToArray();
        Press("Back", menu.BackToMain);
    }

    /// <summary>
    /// The objects of every level at once.
    /// </summary>
    static void Game()
    {
        // Both result objects start hidden and carry LUnsuccesfulScript, whose LevelFail or
        // LeveLSuccesful shows them. The complete object is shared by enemies, police, money and
        // parking.
        var complete = Obj("LevelComplete", active: false);
        complete.AddComponent<LUnsuccesfulScript>();
        var failed = Obj("LevelFailed", active: false);
        failed.AddComponent<LUnsuccesfulScript>();
        var manager = Obj("CutsceneManager").AddComponent<cutscenescript>();
        var ammo = Obj("Ammocar", x: -30, z: -20);
        // PlayOneShot does nothing while the source is disabled, so the ammo car stays silent
        // until something enables it.
        ammo.AddComponent<AudioSource>().enabled = false;
        ammo.AddComponent<SWS.splineMove>().waypoints = new[] { new Vector3(-30, 0, 0), new Vector3(-10, 0, 0) };

        // The player walks to the car at the start, takes bullets and punches.
        var player = Obj("Player", "MainChar");
        player.AddComponent<CapsuleCollider>();
        player.AddComponent<Animator>();
        player.AddComponent<AudioSource>();
        // The agent halts once it is within 1 unit of its destination.
        player.AddComponent<NavMeshAgent>().stoppingDistance = 1;
        var car = Obj("Car", "Vehicle", x: 6);
        car.AddComponent<BoxCollider>();
        car.AddComponent<Rigidbody>();
        player.AddComponent<maincharscript>().car = car;
        var health = player.AddComponent<playerhealth>();
        health.Health = Bar("Health", 100);
        health.Unsuccessful = failed;
        health.bullet = Obj("Bullet", "bullet");
        health.bullet.AddComponent<CapsuleCollider>();
        health.hitsound = new AudioClip { name = "hit" };
        health.PHands = new[] { Obj("LeftHand"), Obj("RightHand") };
        foreach (var hand in health.PHands)
        {
            // A disabled collider fails Engine.Touchable, so the hands send no trigger messages
            // until their colliders are enabled.
            hand.AddComponent<CapsuleCollider>().enabled = false;
            hand.AddComponent<playerpunch>();
        }
        Press("Punch", health.punching);
        var power = Obj("Power").AddComponent<powerscript>();
        power.MainPlayer = player;
        power.gameObject.AddComponent<Button>().onClick = () => power.PowerShoot(true);

        // Tank_Health derives from EnemHealth, so the same three fields are set on both. Each
        // health bar is the Image on that enemy's own object.
        foreach (var enemy in new[] { Enemy("Enemy", "En", -5).AddComponent<EnemHealth>(), Enemy("Tank", "Tank", 5).AddComponent<Tank_Health>() })
        {
            enemy.EnemHealthIm = enemy.GetComponent<Image>();
            enemy.SuccesfulImage = complete;
            enemy.CutsceneManager = manager.gameObject;
        }
        foreach (var name in new[] { "Police1", "Police2" })
        {
            var police = Enemy(name, "En1", 0);
            police.AddComponent<NavMeshAgent>();
            police.AddComponent<AudioSource>();
            var policeHealth = police.AddComponent<policehealth>();
            policeHealth.PoliceHealthIm = police.GetComponent<Image>();
            policeHealth.SuccesfulImage = complete;
            policeHealth.CutsceneManager = manager.gameObject;
            policeHealth.Ammocar = ammo;
        }
        // This counts objects tagged En, En1 or Tank that exist at this point: Enemy, Tank,
        // Police1 and Police2, which makes 4. Dies compares the incremented killCount with this
        // total, so the fourth kill triggers success. The count must come after every enemy is
        // built, because an enemy added later would not be counted.
        manager.NoEnemies = Engine.objects.Count(o => o.tag == "En" || o.tag == "En1" || o.tag == "Tank");

        // The rich man walks; killing him shows the money, which ends the level.
        var rich = Obj("RichMan", x: 10, z: 10);
        rich.AddComponent<CapsuleCollider>();
        rich.AddComponent<Animator>();
        rich.AddComponent<bl_MiniMapItem>();
        var walk = rich.AddComponent<richmove>();
        walk.target = Obj("RichTarget", x: 10, z: 20).transform;
        walk.speed = 1;
        // The money starts hidden, and its minimap marker is disabled.
        var money = Obj("Money", active: false, x: 10, z: 12);
        money.AddComponent<BoxCollider>();
        money.AddComponent<bl_MiniMapItem>().enabled = false;
        var collect = money.AddComponent<moneycollect>();
        collect.RichManChar = rich;
        collect.Lvl2MainChar = player;
        collect.LvlCompleteImage = complete;
        collect.Minimap = Obj("Minimap");
        collect.LeftAnalog = Obj("LeftAnalog").AddComponent<Image>();
        collect.LeftAnalogBg = Obj("LeftAnalogBg").AddComponent<Image>();
        var killer = Obj("RichTrigger", x: 10, z: 10);
        killer.AddComponent<BoxCollider>();
        killer.AddComponent<AudioSource>();
        var kill = killer.AddComponent<richkill>();
        kill.KillButton = Obj("Kill");
        kill.killB = kill.KillButton.AddComponent<Image>();
        var killButton = kill.KillButton.AddComponent<Button>();
        // The kill button starts with interactable off and is enabled only by code outside this
        // builder.
        killButton.interactable = false;
        killButton.onClick = kill.Killed;
        kill.RichPerson = rich;
        kill.Lvl2MainChar = player;
        kill.Dollar = money;
        kill.killRich = new AudioClip { name = "kill" };

        // The zone sits at (6,0,0), the same position as the Car.
        var park = Spot("ParkingZone", 6, 0).AddComponent<parkingscript>();
        park.car = car;
        park.im = complete;
        park.accelarate = Obj("accelarate");
        park.reverse = Obj("reverse");
        park.steerleft = Obj("steerleft");
        park.steerright = Obj("steerright");

        var plant = Spot("BombSpot", 0, -30).AddComponent<plantingscript>();
        plant.MainChar = player;
        // The bomb and the level end point start hidden.
        plant.bomb = Obj("bomb", active: false);
        plant.Lvl8EndPoint = Obj("Lvl8EndPoint", active: false);

        var alis = Obj("Alis", x: -10);
        alis.AddComponent<Animator>();
        alis.AddComponent<NavMeshAgent>().stoppingDistance = 2;
        var mayor = Obj("MayorTrigger", z: 10);
        mayor.AddComponent<BoxCollider>();
        var chase = mayor.AddComponent<MayorScript>();
        chase.Alis = alis;
        chase.Lvl3MainChar = player.transform;
        chase.Lvl9end = Obj("Lvl9end", active: false);

        var follower = Obj("Follower", z: -5);
        follower.AddComponent<NavMeshAgent>();
        follower.AddComponent<movingscript>().destcube = Obj("destcube", z: -15);
        var traffic = Obj("TrafficCar", z: 30);
        // A speed of 10 replaces the agent's default of 3.5.
        traffic.AddComponent<NavMeshAgent>().speed = 10;
        traffic.AddComponent<navcarscript>().vari = Points("CarPoint", 20, 30, 20, 50, 0, 50);
        var walker = Obj("Walker", x: -20);
        walker.AddComponent<Animator>();
        walker.AddComponent<NavMeshAgent>().speed = 2;
        walker.AddComponent<navscript>().vari = Points("WalkPoint", -20, 4, -24, 4, -24, 0);

        var convoText = Obj("ConvoText");
        convoText.AddComponent<Text>();
        var writer = convoText.AddComponent<WriteMyText>();
        // The OK button's handler lives on nextconvo2, which is added to the button's own object
        // afterwards, so onClick is set only once that script exists.
        var ok = Press("OK", null);
        var convo = ok.gameObject.AddComponent<nextconvo2>();
        convo.textobj = convoText;
        convo.Convo = new[] { "The rich man keeps his money close.", "Take it and get to the car.", "Then we talk about the mayor." };
        ok.onClick = convo.OkPressed2;
        // After typing a line, WriteMyText turns this button's interactable back on.
        writer.OkButton = ok;
        var timer = Obj("Timer");
        // The timer script writes to the Text on its own Timer object.
        timer.AddComponent<tiimescript>().text = timer.AddComponent<Text>();
    }
}
