// The host's part: lays out in code what a level scene holds, as its scene file would (Unity itself
// is not here; see README.md).
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds a level's objects in code and keeps them in its fields, so the caller can add targets,
/// fire and read the HUD afterwards.
/// </summary>
public class LevelScene
{
    /// <summary>
    /// head holds only the head made by the latest Target call.
    /// </summary>
    public GameObject player, rifle, bulletPrefab, hud, actionCamera, head;
    public Gun gun;
    public GuiScript gui;
    public General general;
    public LevelTimer levelTimer;
    public DxCanvasManager canvas;

    /// <summary>
    /// The parent is set before the position, so x, y and z are world coordinates even for a child;
    /// with no parent, or a destroyed one, the object is a root.
    /// </summary>
    public static GameObject Make(string name, float x = 0, float y = 0, float z = 0, GameObject parent = null)
    {
        var made = new GameObject(name);
        made.transform.parent = parent ? parent.transform : null;
        made.transform.position = new Vector3(x, y, z);
        return made;
    }

    /// <summary>
    /// The object is deactivated before any component is added to it, so components added later get
    /// no Awake or OnEnable until it is activated.
    /// </summary>
    public static GameObject Hidden(string name, GameObject parent = null)
    {
        var made = Make(name, parent: parent);
        made.SetActive(false);
        return made;
    }

    /// <summary>Loads the scene of that build index, then lays out the player, the rifle, the HUD and
    /// the level's managers.</summary>
    public LevelScene(int buildIndex)
    {
        Application.LoadLevel(buildIndex);
        PlayerLoop.RunFrame(0);
        player = Make("Player", 0, 1.5f, 0);
        // Attackers finds the player through this tag.
        player.tag = "Player";
        player.AddComponent<CapsuleCollider>();
        actionCamera = Make("ActionCamera", parent: player);
        player.AddComponent<PlayerHealth>().shaker = actionCamera;
        actionCamera.AddComponent<CameraSHake>().camera1 = actionCamera;
        // The rifle is made at the player's own position. The muzzle below sits half a unit ahead
        // of it along world z.
        rifle = Make("Rifle", 0, 1.5f, 0, player);
        gun = rifle.AddComponent<Gun>();
        gun.muzzle = Make("Muzzle", 0, 1.5f, 0.5f, rifle).transform;
        // The prefab stays inactive and unparented, so its AS_Bullet is never woken.
        // Gun.FireButton clones it at the muzzle, and each clone becomes active.
        bulletPrefab = Hidden("Bullet");
        gun.bullet = bulletPrefab;
        bulletPrefab.AddComponent<AS_Bullet>();

        hud = Make("Canvas");
        canvas = hud.AddComponent<DxCanvasManager>();
        // The panels made by Hidden start off. Program reports the outcome from which of
        // CompleteUI and FailUI is active after the run, so neither may start shown.
        canvas.timegiven = Hidden("TimeGiven", hud);
        canvas.healthGiven = Hidden("HealthGiven", hud);
        canvas.HealthBar = Make("HealthBar", parent: hud).AddComponent<Image>();
        canvas.Scoring = Make("Score", parent: hud).AddComponent<Text>();
        canvas.timerBox = Make("Timer", parent: hud).AddComponent<Text>();
        canvas.counterbox = Make("Counter", parent: hud).AddComponent<Text>();
        canvas.cashtext = Make("Cash", parent: hud).AddComponent<Text>();
        canvas.DistanceToTarget = Make("Distance", parent: hud).AddComponent<Text>();
        canvas.TouchSensitivityPanel = Hidden("TouchSensitivityPanel", hud);
        canvas.SensButton = Make("SensButton", parent: hud);
        canvas.Pauseui = Hidden("PauseUI", hud);
        canvas.CompleteUI = Hidden("CompleteUI", hud);
        canvas.FailUI = Hidden("FailUI", hud);
        canvas.QuitUI = Hidden("QuitUI", hud);
        canvas.timerbonus = Make("TimerBonus", parent: hud).AddComponent<Text>();
        canvas.totalreward = Make("TotalReward", parent: hud).AddComponent<Text>();

        // General, GuiScript and LevelTimer share this one object. GuiScript gets the object
        // itself as generalScript, not the General component.
        var manager = Make("GameManager");
        general = manager.AddComponent<General>();
        general.Gun1 = Make("Gun1", parent: rifle);
        general.Gun2 = Make("Gun2", parent: rifle);
        general.Gun3 = Make("Gun3", parent: rifle);
        general.Gun4 = Make("Gun4", parent: rifle);
        general.Zoomer = Make("Zoomer", parent: hud).AddComponent<Image>();
        general.Zoomer.gameObject.AddComponent<Scrollbar>();
        general.Touchpad = Make("Touchpad", parent: hud);
        general.Touchpad.AddComponent<TouchControlsKit.TouchpadBase>();
        general.Ruler = Make("Ruler", parent: hud);
        general.Zoomrect = Make("ZoomRect", parent: hud);
        general.GunScript = rifle;

        gui = manager.AddComponent<GuiScript>();
        gui.Gunn = rifle;
        gui.ActionCameraa = actionCamera;
        gui.generalScript = manager;
        gui.ZoomRect = general.Zoomrect;
        // LevelTimer below reuses this same sound object as countaudio.
        gui.buttonsound = Make("ButtonSound", parent: manager);
        gui.buttonsound.AddComponent<AudioSource>();

        levelTimer = manager.AddComponent<LevelTimer>();
        levelTimer.countaudio = gui.buttonsound;
    }

    /// <summary>A target that walks its path to a destination, with a head the rifle can hit.</summary>
    public GameObject Target(float x, float z, float toX, float toZ, float speed, out GameObject destination)
    {
        destination = Make("Destination", toX, 0, toZ);
        var target = Make("Target", x, 0, z);
        target.AddComponent<DamageManager>();
        target.AddComponent<Animation>();
        var mover = target.AddComponent<BezierMover>();
        // The path has one point, so the mover heads straight for the destination.
        mover.path = new[] { destination.transform };
        mover.speed = speed;
        head = Make("Head", x, 1.7f, z, target);
        head.AddComponent<Hit_Head>();
        general.Enemy = target;
        return target;
    }

    /// <summary>
    /// Steps one frame length at a time until the total reaches seconds. Run(1) gives about 50
    /// frames of 0.02 s; the count can be one off because the float sum of 0.02 steps is not exact.
    /// </summary>
    public static void Run(float seconds, float frame = 0.02f)
    {
        for (float run = 0; run < seconds; run += frame)
        {
            PlayerLoop.RunFrame(frame);
        }
    }

    /// <summary>The player aims the rifle at what is given and presses the fire button.</summary>
    public void FireAt(GameObject aim)
    {
        // Only the muzzle turns. The bullet clone takes the muzzle's position and rotation, so it
        // starts out facing the centre of aim. FireButton also raises Gun.shot.
        gun.muzzle.LookAt(aim.transform);
        gun.FireButton();
    }
}
