/*
 * Scenario tests for tapping aimed objects. Each one builds a scene with SceneBuilder helpers,
 * taps an object or calls a script directly, then steps the engine with Host.Frame or Host.Run and
 * checks slots, notes, dialog, canvases and pause. Run counts 0.02-second frames, so 2.2 seconds
 * is 110 frames. New components get Awake and Start only inside a frame, so tests that call a
 * script's methods directly run one frame first.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static SceneBuilder;

/// <summary>A tap on what the aim hits, and the panels it opens.</summary>
public class TapJobTests
{
    /// <summary>
    /// Paused means timeScale exactly 0 and the joystick object inactive; unpaused needs timeScale
    /// 1 and the joystick active, so a half-undone pause fails.
    /// </summary>
    private static void AssertPaused(bool paused)
    {
        Assert.Equal(paused ? 0f : 1f, Time.timeScale);
        Assert.Equal(!paused, Joystick.activeSelf);
    }

    [Fact]
    public void PickUpShowsTheItemAndStoresItInTheFirstEmptySlot()
    {
        // Battery fills the first slot, so the new item is expected in the second slot, the first
        // Empty one, and not at the front.
        Hud("Battery");
        GameObject item = Obj("cable", "CojerIcon");
        Tap(item);
        Assert.Equal("cable", Find<Text>("InfoName").text);
        Assert.Equal("cable", Find<Image>("InfoImage").sprite.name);
        Assert.True(Find<Canvas>("ViewObject").enabled);
        Assert.Equal(new[] { "Battery", "cable", "Empty" }, SlotNames());
        // The picked-up object is destroyed, which the stub's == reports as null.
        Assert.True(item == null);
    }

    [Fact]
    public void LookingCloselyPausesUntilClosedAndTheCarHandsOverTheMap()
    {
        Hud();
        GameObject photo = Obj("Photo", "LookIcon");
        Tap(photo);
        PointLook look = Find<PointLook>("PointLook");
        Assert.True(look.GetComponent<Canvas>().enabled);
        Assert.Equal("Photo", Find<Image>("Picture").sprite.name);
        AssertPaused(true);
        Assert.True(photo == null);
        look.close();
        Assert.False(look.GetComponent<Canvas>().enabled);
        AssertPaused(false);

        // The map object exists before the car is tapped; the car's look is expected to remove it
        // and set InventoryButton.mapp at once, and the map is in the first slot once the panel is
        // closed.
        GameObject map = Obj("mapInterior");
        Tap(Obj("InteriorCar", "LookIcon"));
        Assert.True(map == null);
        Assert.True(InventoryButton.mapp);
        look.close();
        Assert.Equal("MapInCar", SlotNames()[0]);
    }

    [Fact]
    public void CluesAreWrittenOnceIntoTheFirstEmptyNote()
    {
        Hud();
        GameObject clue = Obj("Pista_Morgue", "LookIcon");
        Tap(clue);
        Assert.Equal(new[] { "201", "" }, NoteTexts());
        Assert.Equal("201 已记录到笔记", Dialog.text);
        Find<PointLook>("PointLook").close();
        // A second tap on the same clue leaves the notes as they were, so each clue is written at
        // most once.
        Tap(clue);
        Assert.Equal(new[] { "201", "" }, NoteTexts());

        // With both notes full there is no empty note, so nothing is written and the dialog stays
        // off.
        Hud();
        foreach (Text note in GameObject.Find("notesArray").GetComponentsInChildren<Text>())
            note.text = "7296";
        Tap(Obj("Pista_Morgue", "LookIcon"));
        Assert.Equal(new[] { "7296", "7296" }, NoteTexts());
        Assert.False(Dialog.enabled);

        Hud();
        Armario wardrobe = Add<Armario>("Armario");
        wardrobe.activa = true;
        // No tap is made here: the wardrobe is expected to write its clue within 2.2 seconds once
        // activa is set.
        Host.Run(2.2f);
        Assert.Equal(new[] { "1976", "" }, NoteTexts());
        Assert.Equal("1976 已记录到笔记", Dialog.text);

        Hud();
        // A note already holding 1976 blocks that clue even though the second note is empty, so
        // duplicates are found by the text already in any note.
        GameObject.Find("notesArray").GetComponentsInChildren<Text>()[0].text = "1976";
        Add<Armario>("Armario").activa = true;
        Host.Run(2.2f);
        Assert.Equal(new[] { "1976", "" }, NoteTexts());
        Assert.False(Dialog.enabled);
    }

    [Fact]
    public void LookPanelsOpenPausedAndTheMorgueNoteClosesAgain()
    {
        Hud();
        Canvas briefcase = Add<Canvas>("UImaletin");
        briefcase.enabled = false;
        Tap(Obj("Tapa_02", "LookIcon"));
        Assert.True(briefcase.enabled);
        AssertPaused(true);

        Hud();
        GameObject panel = Obj("PanelMorgue02");
        Canvas canvas = panel.AddComponent<Canvas>();
        canvas.enabled = false;
        panel.AddComponent<AudioSource>();
        Morgue02 morgue = panel.AddComponent<Morgue02>();
        Tap(Obj("NotaColor", "LookIcon"));
        Assert.True(canvas.enabled);
        Assert.False(Find<Canvas>("CanvasJohn").enabled);
        AssertPaused(true);
        // ExitPanel is expected to undo all three effects of the tap: the panel hides, CanvasJohn
        // returns and the pause ends.
        morgue.ExitPanel();
        Assert.False(canvas.enabled);
        Assert.True(Find<Canvas>("CanvasJohn").enabled);
        AssertPaused(false);
    }

    [Fact]
    public void SpokenHintsShowInBlackAndClearAfterThreeSeconds()
    {
        Hud();
        foreach (string name in new[] { "broken_pipe", "Key" })
        {
            // Each hint shows in black; after 3.1 seconds (155 frames) the dialog must be off,
            // empty and white again, so the reset restores the colour too.
            Tap(Obj(name, "InteractIcon"));
            Assert.True(Dialog.enabled);
            Assert.NotEqual("", Dialog.text);
            Assert.Equal(Color.black, Dialog.color);
            Host.Run(3.1f);
            Assert.False(Dialog.enabled);
            Assert.Equal("", Dialog.text);
            Assert.Equal(Color.white, Dialog.color);
        }
    }

    [Fact]
    public void RoomObjectsReactToATap()
    {
        Hud();
        GameObject painting = Obj("Cuadro_01", "InteractIcon");
        Rigidbody body = painting.AddComponent<Rigidbody>();
        body.isKinematic = true;
        // The tap is expected to make the painting's rigidbody non-kinematic and to clear the aim:
        // nombre empty and pointer hidden.
        Tap(painting);
        Assert.False(body.isKinematic);
        Raycast_pointer aim = Find<Raycast_pointer>("RayCast");
        Assert.Equal("", aim.nombre);
        Assert.False(aim.pointer.enabled);

        GameObject slides = Obj("Slides");
        Image slide = slides.AddComponent<Image>();
        slides.AddComponent<diapositivas>();
        slides.SetActive(false);
        GameObject projector = Obj("Mesa_Projector", "InteractIcon");
        projector.AddComponent<Projector>().slides = slides;
        Tap(projector);
        // Slides starts inactive. Sprite 1 is expected 0.1 s after the tap, 2 at 2.1 s and 16 at
        // 42.1 s, and a second tap deactivates the slides again.
        Host.Run(0.1f);
        Assert.Equal("1", slide.sprite.name);
        Host.Run(2f);
        Assert.Equal("2", slide.sprite.name);
        Host.Run(40f);
        Assert.Equal("16", slide.sprite.name);
        Tap(projector);
        Assert.False(slides.activeSelf);

        Armario wardrobe = Obj("Armario_2", "InteractIcon").AddComponent<Armario>();
        Tap(wardrobe.gameObject);
        // The wardrobe is expected to move toward negative x within a second and to lose its
        // BoxCollider only between 1 s and 2.1 s.
        float x = wardrobe.transform.position.x;
        Host.Run(1f);
        Assert.True(wardrobe.transform.position.x < x);
        Assert.NotNull(wardrobe.GetComponent<BoxCollider>());
        Host.Run(1.1f);
        Assert.Null(wardrobe.GetComponent<BoxCollider>());

        GameObject tv = Obj("TV", "InteractIcon");
        tv.AddComponent<Tele>();
        AudioSource sound = tv.AddComponent<AudioSource>();
        // The clip matters because the stub's Play leaves isPlaying false when there is no clip,
        // and no frame runs between the two taps to count it down.
        sound.clip = Clip(60f);
        Tap(tv);
        Assert.True(sound.isPlaying);
        Tap(tv);
        Assert.False(sound.isPlaying);
    }

    [Fact]
    public void TheCableRepairsTheLiftOnlyWhenCarried()
    {
        Hud("cable", "Battery");
        BoxCollider lift = Obj("Ascensor").AddComponent<BoxCollider>();
        GameObject puzzle = Obj("PuzzleCable", "InteractIcon");
        Tap(puzzle);
        // The cable is used up and the remaining items move forward, Battery to slot 0; the puzzle
        // object goes and the lift collider stays on.
        Assert.Equal(new[] { "Battery", "Empty", "Empty" }, SlotNames());
        Assert.True(puzzle == null);
        Assert.True(lift.enabled);

        Hud("Battery");
        lift = Obj("Ascensor").AddComponent<BoxCollider>();
        // Without the cable only the dialog message appears, and the lift's new collider is
        // expected off.
        Tap(Obj("PuzzleCable", "InteractIcon"));
        Assert.Equal("我需要找根电缆...", Dialog.text);
        Assert.False(lift.enabled);
    }

    [Fact]
    public void ThePentagramSummonsRebecahAtItsPosition()
    {
        Hud();
        Pentagram pentagram = Add<Pentagram>("PentagramPosition");
        pentagram.rebeckah = Obj("Rebeckah");
        Tap(Obj("PentagramCollider", "InteractIcon"));
        // The summoned object is looked up as REBECAH, a name other than the template's Rebeckah
        // or the "(Clone)" name the stub's Instantiate gives, and it must sit exactly at
        // PentagramPosition.
        Assert.Equal(pentagram.transform.position, GameObject.Find("REBECAH").transform.position);
    }

    [Fact]
    public void TheCarouselRunsOnABatteryThenGivesTheOfficeKey()
    {
        Hud();
        Tap(Obj("Carousel1", "InteractIcon"));
        Assert.Equal("没有电池。。我必须认真搜索一番", Dialog.text);

        Hud("Battery");
        GameObject lights = Obj("CLights");
        Light light = Add<Light>("Light", parent: lights);
        light.enabled = false;
        BoxCollider door = Obj("Room_03_subplanta").AddComponent<BoxCollider>();
        Renderer oxidised = Add<Renderer>("RefRep_13");
        Add<Renderer>("RefRep_18");
        Add<Renderer>("RefRep_19");
        Carousel carousel = Add<Carousel>("Horses", parent: Obj("carousel"));
        carousel.oxide = new Material();
        carousel.gameObject.AddComponent<AudioSource>().clip = Clip(1f);
        // The battery is used at the tap (slot 0 becomes Empty) and the light comes on at once.
        // With Clip(1f) on the horses, at 0.5 s they have turned and the door collider is off; by
        // 1.1 s the door is on again, the Office key fills slot 0 and RefRep_13 has the oxide.
        Tap(Obj("Carousel1", "InteractIcon"));
        Assert.Equal("Empty", SlotNames()[0]);
        Assert.True(light.enabled);
        Host.Run(0.5f);
        Assert.NotEqual(Quaternion.identity, carousel.transform.rotation);
        Assert.False(door.enabled);
        Host.Run(0.6f);
        Assert.True(door.enabled);
        Assert.Equal("Office key", SlotNames()[0]);
        Assert.Same(carousel.oxide, oxidised.material);

        // After a real scene load the new objects must show the oxide after one frame, so the
        // repaired state is expected to outlive the destroyed objects.
        UnityEngine.SceneManagement.SceneManager.LoadScene("Sub_Planta");
        oxidised = Add<Renderer>("RefRep_13");
        Add<Renderer>("RefRep_18");
        Add<Renderer>("RefRep_19");
        Material oxide = Add<Carousel>("Horses").oxide = new Material();
        Host.Frame(0.02f);
        Assert.Same(oxide, oxidised.material);
    }

    [Fact]
    public void TheSafeBoxOpensPausedWithTheJoystickOff()
    {
        Hud();
        Canvas safe = Add<Canvas>("canvasSafeBox");
        safe.enabled = false;
        Tap(Obj("SafeBox", "InteractIcon"));
        Assert.True(safe.enabled);
        Assert.False(Find<Canvas>("CanvasJohn").enabled);
        // Unlike AssertPaused, this expects the EasyJoystick component disabled, not the joystick
        // object inactive.
        Assert.False(Joystick.GetComponent<EasyJoystick>().enabled);
        Assert.Equal(0f, Time.timeScale);
    }

    [Fact]
    public void TheMorgueKeypadOpensEachDrawerOnlyWithItsCode()
    {
        Hud();
        GameObject pad = Obj("NumericPad_02");
        Canvas canvas = pad.AddComponent<Canvas>();
        canvas.enabled = false;
        NumericPad keys = Add<NumericPad>("Keys", parent: pad);
        keys.gameObject.AddComponent<AudioSource>();
        // Four boxes hold the typed digits, and the fifth is expected to show the status message.
        Text[] boxes = new Text[5];
        for (int i = 0; i < boxes.Length; i++)
            boxes[i] = Add<Text>("Box", parent: keys.gameObject);
        foreach ((string name, string code) in new[] { ("Morgue_01_CLOSED", "2476"), ("Morgue_02_CLOSED", "7296"), ("Morgue_03_CLOSED", "1976") })
        {
            GameObject drawer = Obj(name, "InteractIcon");
            Tap(drawer);
            Assert.True(canvas.enabled);
            AssertPaused(true);
            foreach (char digit in "12")
                keys.gameObject.SendMessage("button" + digit);
            // Typing 1, 2 and then delete drops only the last digit.
            keys.delete();
            Assert.Equal(new[] { "1", "", "", "" }, new[] { boxes[0].text, boxes[1].text, boxes[2].text, boxes[3].text });
            foreach (char digit in "234")
                keys.gameObject.SendMessage("button" + digit);
            // Adding 2, 3 and 4 makes 1234, which fits no drawer, so ok clears the entry and the
            // drawer stays.
            keys.ok();
            Assert.Equal("", boxes[0].text);
            Assert.False(drawer == null);
            foreach (char digit in code)
                keys.gameObject.SendMessage("button" + digit);
            keys.ok();
            // The right code destroys the closed drawer at once; the message follows within 0.4 s,
            // and the pad closes and unpauses within a further 2 s.
            Assert.True(drawer == null);
            Host.Run(0.4f);
            Assert.Equal("打开..", boxes[4].text);
            Host.Run(2f);
            Assert.False(canvas.enabled);
            AssertPaused(false);
        }

        Tap(Obj("Morgue_01_CLOSED", "InteractIcon"));
        // exit alone must close the pad and end the pause when nothing has been typed.
        keys.exit();
        Assert.False(canvas.enabled);
        AssertPaused(false);
    }

    [Fact]
    public void TheBriefcaseLockOpensAt2513()
    {
        Hud();
        GameObject padObject = Obj("numPadMaletin");
        Canvas canvas = padObject.AddComponent<Canvas>();
        canvas.enabled = false;
        padObject.AddComponent<AudioSource>();
        NumericPadMaletin pad = padObject.AddComponent<NumericPadMaletin>();
        Text label = Add<Text>("Label", parent: padObject);
        for (int i = 0; i < 4; i++)
        {
            pad.nums[i] = Add<Image>("num" + (i + 1), parent: padObject);
            pad.nums[i].sprite = Resources.Load<Sprite>("Sprites/num1");
        }
        Obj("Maletin").AddComponent<BoxCollider>();
        GameObject closedLid = Obj("Tapa_01", "InteractIcon");
        GameObject openLid = Obj("Tapa_02");
        MeshRenderer lid = openLid.AddComponent<MeshRenderer>();
        lid.enabled = false;
        openLid.AddComponent<BoxCollider>().enabled = false;
        Tap(closedLid);
        Assert.True(canvas.enabled);
        AssertPaused(true);
        pad.exit();
        Assert.False(canvas.enabled);
        AssertPaused(false);

        Tap(closedLid);
        // numN selects wheel N and NumNext steps it. From num1, one turn gives 2, four give 5,
        // five are expected to land on num1 again and two give 3, spelling 2513. The label is
        // checked empty before each wheel, so a partial code must not open the lock.
        foreach ((int wheel, int turns) in new[] { (1, 1), (2, 4), (3, 5), (4, 2) })
        {
            Assert.Equal("", label.text);
            padObject.SendMessage("num" + wheel);
            for (int i = 0; i < turns; i++)
                pad.NumNext();
        }
        Assert.Equal("num1", pad.nums[2].sprite.name);
        Assert.Equal("打开..", label.text);
        Assert.True(closedLid == null);
        Assert.True(lid.enabled);
        Assert.True(Tapa02.tap2);
        Host.Run(2.1f);
        Assert.False(canvas.enabled);
    }

    [Fact]
    public void TheBriefcaseGivesTheBatteryAndShowsThePhoto()
    {
        Hud();
        GameObject ui = Obj("UImaletin");
        Canvas canvas = ui.AddComponent<Canvas>();
        ui.AddComponent<AudioSource>();
        maletin briefcase = ui.AddComponent<maletin>();
        GameObject photo = Obj("MeFotoPanel");
        GameObject battery = Obj("pila");
        // One frame first, because Awake and Start run only inside a Host frame in this stub.
        Host.Frame(0.02f);
        briefcase.pila();
        Assert.Equal("Battery", SlotNames()[0]);
        Assert.True(battery == null);
        briefcase.MeFoto();
        Assert.True(photo.activeSelf);
        briefcase.exitFoto();
        Assert.False(photo.activeSelf);
        // The pause is set by hand because exit is called without a tap, so the test can see exit
        // undo it.
        Time.timeScale = 0f;
        Joystick.SetActive(false);
        briefcase.exit();
        Assert.False(canvas.enabled);
        AssertPaused(false);
    }

    [Fact]
    public void DoorsFadeToTheSceneOfTheirGateUnlessLocked()
    {
        foreach ((string door, string message) in new[] { ("closed", "门锁住了.."), ("closed_metallic", "破碎的.."), ("closed_Ascensor", "锁住了..") })
        {
            Hud();
            Tap(Obj(door, "DoorIcon"));
            Assert.Equal(message, Dialog.text);
            // 3.5 s is 175 frames; a locked door must leave the fade image off and no scene
            // loaded, so loadedLevelName stays null.
            Host.Run(3.5f);
            Assert.False(Find<FadeManager>("CanvasJohn").fadeImage.enabled);
            Assert.Null(Application.loadedLevelName);
        }
        foreach ((string gate, string tag, string scene) in new[] { ("Corridors_3", "DoorIcon", "Corridors"), ("Room_1A_Primera", "DoorIcon", "Primera_Planta"), ("Entrada_Hospital", "DoorIcon", "Entrada_Hospital"), ("Ascensor", "InteractIcon", "Ascensor") })
        {
            Hud();
            // mapp is set before each gate because Entrada_Hospital is expected to clear it while
            // the other gates keep it; otherwise the static would carry into the next pass.
            InventoryButton.mapp = true;
            Tap(Obj(gate, tag));
            Assert.True(Find<FadeManager>("CanvasJohn").fadeImage.enabled);
            Host.Run(3.5f);
            Assert.Equal(scene, Application.loadedLevelName);
            Assert.Equal(gate, FadeManager.Gate);
            Assert.Equal(gate != "Entrada_Hospital", InventoryButton.mapp);
        }
    }

    [Fact]
    public void KeyDoorsOpenOnlyWithTheirKey()
    {
        Hud("Office", "Battery");
        GameObject door = Obj("Office", "DoorKey");
        // The item and the door share the name Office; opening the door uses up the key, moves
        // Battery to slot 0 and removes the door object.
        Tap(door);
        Assert.True(door == null);
        Assert.Equal(new[] { "Battery", "Empty", "Empty" }, SlotNames());

        Hud("Battery");
        door = Obj("Office", "DoorKey");
        Tap(door);
        Assert.Equal("需要钥匙..", Dialog.text);
        Assert.False(door == null);
    }

    [Fact]
    public void TheLiftPanelMovesFromTheCurrentFloor()
    {
        NewScene();
        GameObject lift = Obj("Elevator");
        Animator anim = lift.AddComponent<Animator>();
        lift.AddComponent<AudioSource>();
        Ascensor.AscensorAnim panel = lift.AddComponent<Ascensor.AscensorAnim>();
        panel.panelMando = Obj("Panel");
        panel.Dialog = Obj("Dialog");
        panel.textodialogo = panel.Dialog.AddComponent<Text>();
        // One frame, so the panel's Awake and Start run before any button is pressed.
        Host.Frame(0.02f);
        // Each press sets the animator bool for its move and closes the panel: b2 gives floor 3,
        // then 0 from 3 is up2 to 1, b1 from 1 is down to 2, and 0 from 2 is up to 1. Bools set
        // earlier can still be true in the stub, so only the new one is checked.
        foreach ((string button, string move, int floor) in new[] { ("button_b2", "down2", 3), ("button_0", "up2", 1), ("button_b1", "down", 2), ("button_0", "up", 1) })
        {
            panel.panelMando.SetActive(true);
            lift.SendMessage(button);
            Assert.True(anim.GetBool(move));
            Assert.Equal(floor, panel.Floor);
            Assert.False(panel.panelMando.activeSelf);
        }
        foreach ((string button, string message) in new[] { ("button_1", "它不起作用！！"), ("button_3", "..It seems that this floor does not rise..!!") })
        {
            panel.Dialog.SetActive(false);
            // button_1 and button_3 don't move the lift: each shows its message, and the dialog
            // hides within 2.4 s (120 frames).
            lift.SendMessage(button);
            Assert.Equal(message, panel.textodialogo.text);
            Assert.True(panel.Dialog.activeSelf);
            Host.Run(2.4f);
            Assert.False(panel.Dialog.activeSelf);
        }
    }
}
