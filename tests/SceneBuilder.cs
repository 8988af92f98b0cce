using System.Linq;
using JohnCowans;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the objects a scene would hold, found by the names and tags the scripts use, and taps
/// as the tap button does.
/// </summary>
static class SceneBuilder
{
    private static float nextX;
    private static Raycast_pointer aim;
    private static Pointers pointers;
    public static GameObject Joystick;

    /// <summary>An empty engine, with the static state the scripts keep across loads reset.</summary>
    public static void NewScene()
    {
        Host.Clear();
        FadeManager.Gate = null;
        InventoryButton.mapp = false;
        Carousel.isOxide = false;
        Tapa02.tap2 = false;
        NoDestroy.endDoor = false;
        BarraVida.Health = 100;
    }

    /// <summary>Each object stands apart on x, so a ray aimed at one crosses no other.</summary>
    public static GameObject Obj(string name, string tag = "Untagged", GameObject parent = null)
    {
        GameObject g = new GameObject(name) { tag = tag };
        g.transform.position = new Vector3(nextX += 3f, 0f, 0f);
        g.transform.SetParent(parent?.transform);
        return g;
    }

    public static T Add<T>(string name, string tag = "Untagged", GameObject parent = null) where T : Component, new()
    {
        return Obj(name, tag, parent).AddComponent<T>();
    }

    public static T Find<T>(string name) { return GameObject.Find(name).GetComponent<T>(); }

    public static Text Dialog { get { return Find<Text>("Dialogs"); } }

    public static string[] SlotNames() { return Find<SlotStandard>("StandarSlot").slots.Select(s => s.sprite.name).ToArray(); }

    public static string[] NoteTexts() { return GameObject.Find("notesArray").GetComponentsInChildren<Text>().Select(t => t.text).ToArray(); }

    public static AudioClip Clip(float seconds) { return AudioClip.Create("clip", (int)(seconds * 1000), 1, 1000, false); }

    /// <summary>A new scene with the HUD Pointers finds at Start: three slots holding items, two notes.</summary>
    public static void Hud(params string[] items)
    {
        NewScene();
        GameObject canvasJohn = Obj("CanvasJohn", "CanvasJohn");
        canvasJohn.AddComponent<Canvas>();
        canvasJohn.AddComponent<FadeManager>().fadeImage = Add<Image>("Fade", parent: canvasJohn);
        Add<Text>("Dialogs");
        GameObject notes = Obj("notesArray");
        Add<Text>("Note", parent: notes);
        Add<Text>("Note", parent: notes);
        SlotStandard slots = Add<SlotStandard>("StandarSlot");
        slots.slots = new Image[3];
        for (int i = 0; i < 3; i++)
        {
            slots.slots[i] = Add<Image>("Slot", parent: slots.gameObject);
            slots.slots[i].sprite = Resources.Load<Sprite>("Sprites/" + (i < items.Length ? items[i] : "Empty"));
        }
        GameObject view = Obj("ViewObject", "ViewObject");
        view.AddComponent<Canvas>().enabled = false;
        view.AddComponent<ViewObjects>();
        Add<Text>("InfoName", parent: view);
        Add<Image>("InfoImage", parent: view);
        GameObject look = Obj("PointLook", "PointLook");
        look.AddComponent<Canvas>();
        look.AddComponent<PointLook>();
        Add<Image>("Picture", parent: look);
        Add<Image>("FollowUp", parent: look);
        Joystick = Obj("Joystick", "Joystick");
        Joystick.AddComponent<EasyJoystick>();
        Add<NoDestroy>("StatusGame", "StatusGame");
        aim = Add<Raycast_pointer>("RayCast", "RayCast");
        aim.pointer = Add<Image>("Pointer");
        aim.distance = 5f;
        aim.objects = -1;
        pointers = Add<Pointers>("TapButton");
        pointers.gameObject.AddComponent<AudioSource>();
    }

    /// <summary>Aims at the target for a frame, then taps.</summary>
    public static void Tap(GameObject target)
    {
        if (target.GetComponent<Collider>() == null)
            target.AddComponent<BoxCollider>();
        aim.transform.position = target.transform.position - new Vector3(0f, 0f, 2f);
        Host.Frame(0.02f);
        pointers.PulsePointer();
    }
}
