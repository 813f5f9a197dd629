// The host's part: builds in code the two scenes that Unity would load from scene files.
// Sprites, clips and texts are blank placeholders named after what they stand for.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    // The objects of the loaded scene by name.
    public static readonly Dictionary<string, GameObject> Objects = new Dictionary<string, GameObject>();

    /// <summary>
    /// Index 0 is the menu and 1 the room. Host loads index 0 first, and a load by build index runs
    /// the matching builder.
    /// </summary>
    public static void Register()
    {
        Engine.Scenes[0] = Menu;
        Engine.Scenes[1] = Room;
    }

    static void Menu()
    {
        Objects.Clear();
        // The MainCamera tag is what lets Camera.main return this camera.
        var camera = Make("Main Camera", Vector3.zero, "MainCamera").AddComponent<Camera>();
        var menuObject = Make("Menu");
        var menu = menuObject.AddComponent<MenuController>();
        menuObject.AddComponent<AudioSource>();
        menu.playAnimator = menuObject.AddComponent<Animator>();
        menu.music = Make("Music").AddComponent<AudioSource>();
        menu.cursor1 = Make("Cursor");
        menu.cursor1.AddComponent<CanvasFollow>().camPos = camera.transform;
        menu.cursor2 = Make("Cursor Pressed", active: false);
        // Play and About are trigger spheres of radius 0.1, one unit ahead of the camera and 0.4
        // apart vertically. The menu cursor, kept one unit ahead by Pointer, can overlap them
        // there.
        menu.playDetect = Trigger("Play", new Vector3(0, 0.2f, 1), null, 0.1f).AddComponent<PlayAboutCollisionDetect>();
        menu.aboutDetect = Trigger("About", new Vector3(0, -0.2f, 1), null, 0.1f).AddComponent<PlayAboutCollisionDetect>();
        menu.title = Make("Title");
        menu.playText = Text("Play Text");
        menu.aboutText = Text("About Text");
        // Both About pages start hidden.
        menu.aboutTheGame = new[] { Make("About 1", active: false), Make("About 2", active: false) };
        // The menu cursor starts active but no field holds it; it is still reachable by name
        // through Objects.
        Pointer("Menu Cursor", camera, true);
    }

    static void Room()
    {
        Objects.Clear();
        // Tagged GameController; this one object carries both GameManager and Loadin.
        var controller = Make("GameController", Vector3.zero, "GameController");
        var gm = controller.AddComponent<GameManager>();
        controller.AddComponent<Loadin>();
        gm.lockMouse = true;
        gm.blkRender = Sprite("black");
        gm.keyIcon = Make("Key Icon", active: false);
        gm.file2 = Make("File Icon", active: false);
        gm.dim = Make("Dim", active: false);
        gm.renderedText = Text("Rendered Text", false);
        gm.renderedImages = Make("Rendered Image", active: false).AddComponent<Image>();
        gm.lamp = Make("Lamp");
        gm.lampFlicker = Make("Lamp Flicker", active: false);
        // Around(180, 3) puts the door straight behind the origin, three units away, at (0, 0,
        // -3).
        gm.Door = Make("Door", Around(180, 3));
        gm.gameEnd = Make("Game End", active: false);
        gm.gameEndBlk = Make("Game End Black", active: false);
        gm.playerDead = Make("Player Dead", active: false);
        gm.gameName = Make("Game Name", active: false);
        gm.endText = Text("End Text", false).gameObject;

        var player = Make("Player");
        // The camera is parented to Player, and both sit at the origin that the interactables are
        // placed around.
        var cameraObject = Make("Main Camera", Vector3.zero, "MainCamera", player);
        var camera = cameraObject.AddComponent<Camera>();
        cameraObject.AddComponent<CameraController>().sensitivity = 1;
        var aim = cameraObject.AddComponent<CameraRaycast>();
        aim.objectText = Text("Object Text");
        // The crosshair starts shown and the hand cursor hidden.
        aim.cursorImage1 = Make("Crosshair");
        aim.cursorImage2 = Make("Hand Cursor", active: false);
        var chair = Make("Chair").AddComponent<ChairCameraFollow>();
        chair.cameraPlayer = cameraObject;
        chair.chairAudio = Clips("chair creak", 2);
        chair.gameObject.AddComponent<AudioSource>();

        // Interactables sit two units from the origin at the given bearing; the computer, at 0, is
        // straight ahead at (0, 0, 2).
        var computer = Interactable("Computer", 0).AddComponent<ComputerInteraction>();
        computer.computerSetup = Make("Computer Setup");
        computer.computerSetup2 = Make("Computer Setup 2", active: false);
        computer.ceilingLight = Make("Ceiling Light");
        computer.ceilingBladesAnim = Make("Ceiling Fan").AddComponent<Animator>();
        computer.objectImage = Sprites("computer", 11);
        computer.desc = Texts("computer text", 8);
        computer.turnOn = Clip("computer on");
        computer.powerOut = Clip("power out");
        computer.mouseClick = Clip("mouse click");
        computer.keyClick = Clips("key click", 2);
        computer.recycleOptionText = Text("Recycle Bin Text");
        computer.databaseOptionText = Text("Database Text");
        computer.monitorOn = Make("Monitor On", active: false);
        computer.monitorOff = Make("Monitor Off");
        computer.computerCanvas = Make("Computer Canvas", active: false);
        // The computer's cursor starts inactive and maps the mouse through the room camera rather
        // than a menu camera.
        computer.moveableCursor = Pointer("Computer Cursor", camera, false);
        computer.enterPassword = Make("Enter Password", active: false);
        computer.databasePassField = Text("Password Field");
        computer.enterFileCode = Make("Enter File Code", active: false);
        computer.fileCodeField = Text("File Code Field");
        // Builds the Recycle Bin and Database hitboxes in one pass. Both are triggers of radius
        // 0.08 and children of the camera, with Recycle Bin 0.3 above Database. On each one,
        // exactly one of isRecycle and isDatabase is true.
        foreach (var isRecycle in new[] { true, false })
        {
            // Make sets the parent before the position, so these are world positions. The camera
            // is still at the origin and unrotated at this point, so they equal the local offsets.
            var option = Trigger(isRecycle ? "Recycle Bin" : "Database", new Vector3(-0.4f, isRecycle ? 0.2f : -0.1f, 1), cameraObject, 0.08f)
                .AddComponent<ComputerOptionHitbox>();
            option.compInt = computer;
            option.recycleOptionText = computer.recycleOptionText;
            option.databaseOptionText = computer.databaseOptionText;
            option.isRecycle = isRecycle;
            option.isDatabase = !isRecycle;
        }

        // Basic derives the sprite "mouse" and the text "mouse text" from the name. Of the Basic
        // objects, disableOnDark is set on this one only.
        Basic("Mouse", 30).disableOnDark = true;
        var photo = Interactable("Desk Photo", 60).AddComponent<DeskPhotoInteraction>();
        photo.objectImage = Sprites("desk photo", 3);
        photo.desc = Texts("desk photo text", 2);
        var lockBox = Interactable("Lock Box", 90).AddComponent<LockBoxInteraction>();
        lockBox.objectImage = Sprites("lock box", 2);
        lockBox.desc = Texts("lock box text", 4);
        var safe = Interactable("Safe", 120).AddComponent<SafeInteraction>();
        safe.objectImage = Sprites("safe", 2);
        safe.desc = "safe text";
        safe.buttonPress = Clips("safe button", 2);
        safe.safeOpen = Clip("safe open");
        safe.pistolPickup = Clip("pistol pickup");
        // Safe Empty is placed at the safe's own spot, Around(120, 2), and starts hidden.
        safe.safeEmpty = Make("Safe Empty", Around(120, 2), active: false);
        safe.safeRendered = Make("Safe Rendered", active: false);
        safe.safeCodeText = Text("Safe Code");
        safe.safeCodeText.text = "ENTER CODE";
        var trash = Interactable("Trash Can", 150).AddComponent<TrashCanInteraction>();
        trash.objectImage = Sprites("trash can", 2);
        trash.desc = Texts("trash can text", 4);
        var vcr = Interactable("VCR", 240).AddComponent<VCRInteraction>();
        vcr.objectImage = Sprites("vcr", 3);
        vcr.desc = Texts("vcr text", 3);
        var caseFile = Interactable("Case File", 270).AddComponent<CaseFileInteraction>();
        caseFile.objectImage = Sprite("case file");
        caseFile.incident = "case file incident";
        caseFile.notes = "case file notes";
        var clipboard = Interactable("Clipboard", 300).AddComponent<ClipBoardInteraction>();
        clipboard.objectImage = Sprite("clipboard");
        clipboard.desc = Texts("clipboard text", 1);
        clipboard.examples = "clipboard examples";
        // Alarm Clock and Alarm share the spot at 330 degrees. The Basic one starts shown and the
        // Alarm interaction starts hidden; GameManager gets them as alarmOff and alarmOn.
        gm.alarmOff = Basic("Alarm Clock", 330).gameObject;
        var alarm = Interactable("Alarm", 330, false).AddComponent<AlarmInteraction>();
        alarm.click = Make("Alarm Click").AddComponent<AudioSource>();
        alarm.objectImage = Sprite("alarm");
        alarm.offimage = Sprite("alarm off");
        alarm.desc = "alarm text";
        gm.alarmOn = alarm.gameObject;

        // The object named "..." starts hidden at 210 degrees. It gets a Renderer so the engine
        // tracks whether the camera sees it, and GameManager holds it as FACE.
        var faceObject = Interactable("...", 210, false);
        var face = faceObject.AddComponent<FACE>();
        face.objectRenderer = faceObject.AddComponent<Renderer>();
        face.bodyFall = Make("Body Fall").AddComponent<AudioSource>();
        face.spookyMusic = Make("Spooky Music").AddComponent<AudioSource>();
        face.spotLight = Make("Spot Light");
        face.faceRender = Sprite("face");
        faceObject.AddComponent<billboard>();
        gm.FACE = faceObject;

        // Painting and its eyes share one spot, 165 degrees and three units out at height 0.5, and
        // each is given the other. The eyes start hidden.
        var painting = Make("Painting", Around(165, 3, 0.5f));
        painting.AddComponent<Renderer>();
        var eyes = Make("Painting Eyes", Around(165, 3, 0.5f), active: false);
        eyes.AddComponent<Renderer>();
        painting.AddComponent<Painting>().eyePainting = eyes;
        eyes.AddComponent<PaintingEyes>().painting = painting;

        // The revolver starts hidden and is handed to GameManager as gun.
        var revolver = Make("Revolver", active: false);
        var shoot = revolver.AddComponent<RevolverShoot>();
        shoot.flash = Make("Muzzle Flash", active: false);
        shoot.misFire = Clip("misfire");
        shoot.fire = Clip("gunshot");
        revolver.AddComponent<Animator>();
        revolver.AddComponent<AudioSource>();
        gm.gun = revolver;
    }

    /// <summary>
    /// Objects start active unless told otherwise. The parent is set before the position, so
    /// position is always in world space. Registering by name overwrites any earlier object of that
    /// name in Objects.
    /// </summary>
    static GameObject Make(string name, Vector3 position = default, string tag = "Untagged", GameObject parent = null, bool active = true)
    {
        var o = new GameObject(name) { tag = tag };
        o.transform.parent = parent?.transform;
        o.transform.position = position;
        o.SetActive(active);
        Objects[name] = o;
        return o;
    }

    // A point on the circle around the player, clockwise from straight ahead.
    static Vector3 Around(float degrees, float distance, float height = 0) =>
        Quaternion.Euler(0, degrees, 0) * Vector3.forward * distance + new Vector3(0, height, 0);

    /// <summary>
    /// Every interactable is tagged Interactable and sits two units out. Each has a solid sphere
    /// collider of radius 0.3 and its own AudioSource.
    /// </summary>
    static GameObject Interactable(string name, float degrees, bool active = true)
    {
        var o = Make(name, Around(degrees, 2), "Interactable", active: active);
        o.AddComponent<Collider>().radius = 0.3f;
        o.AddComponent<AudioSource>();
        return o;
    }

    /// <summary>
    /// Sprite and text names come from the lower-cased name: "Alarm Clock" gives the sprite "alarm
    /// clock" and the text "alarm clock text".
    /// </summary>
    static BasicInteraction Basic(string name, float degrees)
    {
        var basic = Interactable(name, degrees).AddComponent<BasicInteraction>();
        basic.objectImage = Sprite(name.ToLower());
        basic.desc = name.ToLower() + " text";
        return basic;
    }

    /// <summary>
    /// Unlike the colliders of Interactable, this one is a trigger, so overlaps with it are
    /// reported.
    /// </summary>
    static GameObject Trigger(string name, Vector3 position, GameObject parent, float radius)
    {
        var o = Make(name, position, parent: parent);
        var collider = o.AddComponent<Collider>();
        collider.radius = radius;
        collider.isTrigger = true;
        return o;
    }

    // A cursor that follows the mouse one unit in front of the camera.
    static GameObject Pointer(string name, Camera camera, bool active)
    {
        // Tagged Cursor. Its small non-trigger sphere of radius 0.01 is what overlaps the trigger
        // hitboxes.
        var o = Make(name, tag: "Cursor", active: active);
        var mouse = o.AddComponent<MouseController>();
        mouse.cam = camera;
        mouse.camDistance = 1;
        o.AddComponent<Collider>().radius = 0.01f;
        return o;
    }

    /// <summary>
    /// Placeholders carry only a name; Sprites("computer", 11) gives "computer 0" through "computer
    /// 10".
    /// </summary>
    static Text Text(string name, bool active = true) => Make(name, active: active).AddComponent<Text>();

    static Sprite Sprite(string name) => new Sprite { name = name };

    static Sprite[] Sprites(string name, int count) => Enumerable.Range(0, count).Select(i => Sprite($"{name} {i}")).ToArray();

    /// <summary>
    /// Texts are plain strings numbered from 0, such as "vcr text 0" to "vcr text 2".
    /// </summary>
    static string[] Texts(string name, int count) => Enumerable.Range(0, count).Select(i => $"{name} {i}").ToArray();

    static AudioClip Clip(string name) => new AudioClip { name = name };

    static AudioClip[] Clips(string name, int count) => Enumerable.Range(0, count).Select(i => Clip($"{name} {i}")).ToArray();
}
