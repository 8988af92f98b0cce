// Does the engine's part of starting the game on the engine stand-in: builds the objects a first
// scene holds, runs frames, taps a locked door and an open one, and builds the scene it leads to.
using System;
using UnityEngine;
using UnityEngine.UI;

const int usable = 8; // the layer the aim casts against

GameObject Make(string name, string tag = "Untagged", Transform parent = null)
{
    GameObject g = new GameObject(name) { tag = tag };
    g.transform.SetParent(parent);
    return g;
}

void Hud()
{
    GameObject canvasJohn = Make("CanvasJohn", "CanvasJohn");
    canvasJohn.AddComponent<Canvas>();
    canvasJohn.AddComponent<FadeManager>().fadeImage = Make("Fade", parent: canvasJohn.transform).AddComponent<Image>();
}

void Door(string name, float x)
{
    GameObject door = Make(name, "DoorIcon");
    door.layer = usable;
    door.transform.position = new Vector3(x, 0f, 5f);
    door.AddComponent<BoxCollider>();
}

// The first scene: the HUD, the player, the aim, the tap button and two doors.
Hud();
Make("Dialogs").AddComponent<Text>();
GameObject notes = Make("notesArray");
for (int i = 0; i < 3; i++)
    Make("Note", parent: notes.transform).AddComponent<Text>();
SlotStandard slots = Make("StandarSlot").AddComponent<SlotStandard>();
slots.slots = new Image[4];
for (int i = 0; i < slots.slots.Length; i++)
{
    slots.slots[i] = Make("Slot", parent: slots.transform).AddComponent<Image>();
    slots.slots[i].sprite = Resources.Load<Sprite>("Sprites/Empty");
}
GameObject view = Make("ViewObject", "ViewObject");
view.AddComponent<Canvas>().enabled = false;
view.AddComponent<ViewObjects>();
Make("InfoName", parent: view.transform).AddComponent<Text>();
Make("InfoImage", parent: view.transform).AddComponent<Image>();
GameObject look = Make("PointLook", "PointLook");
look.AddComponent<Canvas>();
look.AddComponent<PointLook>();
Make("Picture", parent: look.transform).AddComponent<Image>();
Make("FollowUp", parent: look.transform).AddComponent<Image>();
Make("Joystick", "Joystick").AddComponent<EasyJoystick>();
Make("StatusGame", "StatusGame").AddComponent<NoDestroy>();
Make("John", "Player");
Raycast_pointer aim = Make("RayCast", "RayCast").AddComponent<Raycast_pointer>();
aim.pointer = Make("Pointer").AddComponent<Image>();
aim.distance = 10f;
aim.objects = 1 << usable;
GameObject tapButton = Make("TapButton");
Pointers pointers = tapButton.AddComponent<Pointers>();
tapButton.AddComponent<AudioSource>();
Door("closed", 0f);
Door("Corridors_3", 10f);
Host.Run(0.1f);

// Aim at a door for a frame, then tap, as the tap button does.
void Tap(float x)
{
    aim.transform.position = new Vector3(x, 0f, 0f);
    Host.Frame(0.02f);
    pointers.PulsePointer();
}

Tap(0f);
Console.WriteLine("closed door: " + GameObject.Find("Dialogs").GetComponent<Text>().text);

Tap(10f);
while (Application.loadedLevelName != "Corridors")
    Host.Frame(0.02f);
Console.WriteLine("loaded scene: " + Application.loadedLevelName + ", gate: " + FadeManager.Gate);

// The arrival scene: the player comes in at the teleport named after the gate.
Hud();
GameObject john = Make("John", "Player");
GameObject gate = Make("Corridors_3", "teleport");
gate.transform.position = new Vector3(12f, 0f, -4f);
GameObject arrival = Make("Destination");
arrival.AddComponent<Destination>();
arrival.AddComponent<AudioSource>();
Host.Run(0.1f);
Console.WriteLine("player at " + john.transform.position + ", gate at " + gate.transform.position);
