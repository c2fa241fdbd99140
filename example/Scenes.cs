// The scenes of the build order, built in code as the editor would hold them: plain objects named
// after the fields that point at them, in their starting state.
using System.Linq;
using SWS;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.Events;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Engine.LoadNow calls this while its loading flag is set, so no script is woken until the
    /// whole scene exists and every field below has been set.
    /// </summary>
    public static void Build(string scene)
    {
        switch (scene)
        {
            case "MainMenu":
                var menu = Add<mainmenu>("mainmenu");
                menu.settingsDia = Obj("settingsDia", false);
                menu.musicoff = Obj("musicoff");
                menu.musicon = Obj("musicon");
                menu.ExitMenu = Obj("ExitMenu", false);
                menu.HyzapPaneloff = Obj("HyzapPaneloff");
                Add<staticVar>("staticVar");
                break;
            case "CharacterSelection":
                var characters = Add<vehicleSelection>("vehicleSelection");
                // With 3 locked, this makes Vehicles[0] to Vehicles[3], Canvas1 to Canvas3, and
                // prices 100, 200 and 300.
                Shop(characters, 3);
                foreach (var vehicle in characters.Vehicles)
                {
                    vehicle.AddComponent<vehicleRotate>();
                    // The tyre is an active child named, for example, "Vehicles[0].tyre", so it is
                    // shown or hidden with its vehicle.
                    Obj(vehicle.name + ".tyre", true, vehicle).AddComponent<tyreRotation>();
                }
                Obj("Player").tag = "Player";
                Add<VehicleSelectionLookAt>("VehicleSelectionLookAt").transform.position = new Vector3(3, 2, -4);
                break;
            case "LevelSelection":
                var levels = Add<LevelSelection>("LevelSelection");
                // All ten lock images start shown. Of the two Level objects, only Level[0] starts
                // shown.
                levels.LockImages = Objs("LockImages", 10, 10);
                levels.Level = Objs("Level", 2, 1);
                levels.Loading = Obj("Loading", false);
                // LoadBar is a child of the hidden Loading object, so it appears only once Loading
                // is switched on.
                levels.Loading.AddComponent<LoadingBar>().LoadBar = Obj("LoadBar", true, levels.Loading).AddComponent<Image>();
                levels.btnPre = Obj("btnPre");
                levels.btnNxt = Obj("btnNxt");
                levels.audioClick = Add<AudioSource>("audioClick");
                levels.audioButton = Add<AudioSource>("audioButton");
                levels.buttonSound = new AudioClip { name = "buttonSound" };
                break;
            case "FightSelection":
                var fights = Add<fightSelection>("fightSelection");
                Shop(fights, 9);
                // All four Players start hidden.
                fights.Players = Objs("Players", 4, 0);
                fights.LockImages = Objs("LockImages", 10, 10);
                break;
            case "Paths":
                // Two legs of 10 units each, 20 in all, with a right-angle turn at (0, 0, 10).
                var path = new[] { new Vector3(0, 0, 0), new Vector3(0, 0, 10), new Vector3(10, 0, 10) };
                var walker = Add<splineMove>("walker");
                walker.waypoints = path;
                walker.gameObject.AddComponent<CameraInputDemo>();
                var stepper = Add<splineMove>("stepper");
                stepper.waypoints = path;
                stepper.gameObject.AddComponent<Animator>();
                stepper.gameObject.AddComponent<PathInputDemo>();
                var trigger = Add<EventCollisionTrigger>("trigger");
                trigger.transform.position = new Vector3(-10, 0, 0);
                trigger.myEvent = new UnityEvent();
                // The trigger sits at (-10, 0, 0). nearNPC is 3 units away and farNPC about 22.4
                // (the length of (20, 0, -10)), so the two NPCs lie at very different distances
                // from it.
                trigger.myEvent.AddListener(() => trigger.ApplyForce(50));
                Npc("nearNPC", new Vector3(-7, 0, 0));
                Npc("farNPC", new Vector3(10, 0, -10));
                var indicator = Add<PathIndicator>("PathIndicator");
                indicator.transform.eulerAngles = new Vector3(0, 90, 0);
                Obj("particles", true, indicator.gameObject).AddComponent<ParticleSystem>();
                var spinner = Add<RotationHelper>("spinner");
                spinner.duration = 2;
                spinner.rotation = 90;
                break;
            default:
                // Host and Engine.Load accept only names in the build order, so this branch gets
                // only Game1 and "1" to "10".
                Fight();
                break;
        }
    }

    /// <summary>
    /// Game1 and the level scenes "1" to "10". The win and lose dialogs carry a GamePlay of their
    /// own for their buttons, created before the round's GamePlay so that `call GamePlay.X` finds
    /// the round's.
    /// </summary>
    static void Fight()
    {
        var won = Dialog("LevelComplete");
        won.AddComponent<lvlComp>().CompDia = Objs("CompDia", 2, 0, won);
        var lost = Dialog("LevelFail");
        lost.AddComponent<lvlose>().LoseDia = Objs("LoseDia", 2, 0, lost);
        var rounds = Add<RSpriteManager>("RSpriteManager");
        // Each banner is stored in its field and then given a RoundSpriteOff. All three start
        // hidden.
        foreach (var banner in new[] { rounds.Round1 = Obj("Round1", false), rounds.Round2 = Obj("Round2", false), rounds.FinalRound = Obj("FinalRound", false) })
        {
            banner.AddComponent<RoundSpriteOff>();
        }
        // Each side gets two round markers, and both start shown.
        rounds.PR = Objs("PR", 2, 2);
        rounds.ER = Objs("ER", 2, 2);
        var game = Add<GamePlay>("GamePlay");
        game.pauseDia = Obj("pauseDia", false);
        game.touchControl = Obj("touchControl");
        game.HUD = Obj("HUD");
        game.ui = Obj("ui");
        game.fader = Add<UIFader>("fader");
        // UIFader reads its CanvasGroup only when a fade starts, so a fader without one would fail
        // on its first fade.
        game.fader.gameObject.AddComponent<CanvasGroup>();
        var player = Obj("Player");
        player.tag = "Player";
        player.transform.position = new Vector3(2, 0, 4);
        Add<followlook>("Camera").transform.position = new Vector3(0, 3, -6);
    }

    /// <summary>
    /// An NPC that walks two units to and fro until it is stopped.
    /// </summary>
    static void Npc(string name, Vector3 position)
    {
        var npc = Obj(name);
        npc.transform.position = position;
        // The first waypoint is 2 units along +z and the second is the start, so the NPC goes out
        // and back.
        npc.AddComponent<navMove>().waypoints = new[] { position + new Vector3(0, 0, 2), position };
        npc.AddComponent<NavMeshAgent>();
        // The trigger collider lets Physics.OverlapSphere find the NPC, and the Rigidbody takes
        // the explosion velocity.
        npc.AddComponent<Collider>().isTrigger = true;
        npc.AddComponent<Rigidbody>();
    }

    static GameObject Dialog(string name)
    {
        var dialog = Obj(name, false);
        var buttons = dialog.AddComponent<GamePlay>();
        // pauseDia and ui both point at the dialog itself, so this GamePlay's buttons act on their
        // own dialog.
        buttons.pauseDia = buttons.ui = dialog;
        buttons.fader = dialog.AddComponent<UIFader>();
        dialog.AddComponent<CanvasGroup>();
        return dialog;
    }

    /// <summary>
    /// The parts that the character and fight screens share: Vehicles (one more than the locked
    /// ones, the first shown), the dialogs, lock overlays Canvas1 to CanvasN, the coin label and
    /// prices of 100 coins times n.
    /// </summary>
    static void Shop(MonoBehaviour shop, int locked)
    {
        var type = shop.GetType();
        // The fields are found by name on the script's own type, so one method fills both screen
        // scripts. A missing field name makes GetField return null, and SetValue then throws.
        type.GetField("Vehicles").SetValue(shop, Objs("Vehicles", locked + 1, 1));
        type.GetField("loading").SetValue(shop, Obj("loading", false));
        type.GetField("insufficientDia").SetValue(shop, Obj("insufficientDia", false));
        type.GetField("txtCoins").SetValue(shop, Add<Text>("txtCoins"));
        for (int n = 1; n <= locked; n++)
        {
            type.GetField("Canvas" + n).SetValue(shop, Obj("Canvas" + n));
            // The price is an int, 100 times n: n = 3 gives 300.
            type.GetField("Bike" + n + "Price").SetValue(shop, 100 * n);
        }
    }

    static GameObject Obj(string name, bool active = true, GameObject parent = null)
    {
        var o = new GameObject(name);
        o.SetActive(active);
        if (parent != null) o.transform.parent = parent.transform;
        return o;
    }

    /// <summary>
    /// The first `active` objects are shown: Objs("Level", 2, 1) makes Level[0] shown and Level[1]
    /// hidden.
    /// </summary>
    static GameObject[] Objs(string name, int count, int active, GameObject parent = null) =>
        Enumerable.Range(0, count).Select(i => Obj(name + "[" + i + "]", i < active, parent)).ToArray();

    /// <summary>
    /// The new object is always active, with one component of type T.
    /// </summary>
    static T Add<T>(string name) where T : Component, new() => Obj(name).AddComponent<T>();
}
