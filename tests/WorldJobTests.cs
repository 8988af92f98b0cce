/*
 * Drives the game's components through SceneBuilder's simulated frame loop, with one xUnit test
 * per feature: gates and arrival, scene loads, flashlight, weapon and item slots, health, enemy
 * chase and death, the burst pipe, timed dialogs and the ending screens. Private helpers build
 * recurring object groups (inventory HUD, health bar, a DF or Burnied enemy, an arrival point)
 * before the first frame runs. Tests then advance time with Host.Frame or Host.Run and fake
 * collisions with SendMessage, so the order of setup, frame and message matters. Some components
 * keep static state (BarraVida.Health, FadeManager.Gate, NoDestroy and Tapa02 flags), which tests
 * set or read directly.
 */
using enemies;
using JohnCowans;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;
using Xunit;
using static SceneBuilder;

/// <summary>The player, the enemies, the scenes and the world.</summary>
public class WorldJobTests
{
    /// <summary>
    /// Creates the inventory UI pieces used by the slot, medkit, candle and key tests: the
    /// selected-item image, two detail texts and the Inventory scroll view, whose enabled flag the
    /// medkit and candle tests check after a question closes.
    /// </summary>
    private static void InventoryHud()
    {
        Add<Image>("Selected", "Selected");
        Add<Text>("Detalles", "Detalles");
        Add<Text>("Detalles2", "Detalles2");
        Add<ScrollRect>("Inventory", "Inventory");
    }

    /// <summary>
    /// Puts a Scrollbar beside BarraVida so BarraVida.HealthBar has a size to read, and returns the
    /// percentage Text so callers can check the shown number, e.g. "75" for a health of 75.
    /// </summary>
    private static Text HealthBar()
    {
        Add<BarraVida>("HealthBar", "HealthBar").gameObject.AddComponent<Scrollbar>();
        return Add<Text>("Percent", "statusHealthpercent");
    }

    /// <summary>
    /// df selects the DF setup (object DF, a Range_DF child, StatusDF with a damage
    /// ParticleSystem); otherwise the Burnied setup (object BURNIED, a Range child, StatusBurnied)
    /// is built. Both share the animator, navigation, collider, chase and dissolve parts.
    /// </summary>
    private static GameObject Enemy(bool df, Vector3 at)
    {
        GameObject enemy = Obj(df ? "DF" : "BURNIED");
        enemy.transform.position = at;
        enemy.AddComponent<Animator>();
        enemy.AddComponent<AudioSource>();
        enemy.AddComponent<NavMeshAgent>();
        enemy.AddComponent<CapsuleCollider>();
        enemy.AddComponent<InterceptJohnDF>();
        // The dissolve component gets its own Material; the Body child below supplies the Renderer
        // whose colour alpha the death test reads.
        enemy.AddComponent<DissolveEnemie>().mat = new Material();
        Add<Renderer>("Body", parent: enemy);
        if (df)
        {
            Add<RangeInterceptorDF>("Range_DF", parent: enemy);
            enemy.AddComponent<StatusDF>().DamagedPartcle = enemy.AddComponent<ParticleSystem>();
        }
        else
        {
            Add<RangeInterceptor>("Range", parent: enemy);
            enemy.AddComponent<StatusBurnied>();
        }
        return enemy;
    }

    /// <summary>
    /// FadeManager.Gate is static and set before the Destination exists, so the next frame places
    /// the player by it; John is created last and returned for position checks.
    /// </summary>
    private static GameObject Arrival(string gate)
    {
        FadeManager.Gate = gate;
        GameObject arrival = Obj("Destination");
        arrival.AddComponent<AudioSource>();
        arrival.AddComponent<Destination>();
        return Obj("John", "Player");
    }

    [Fact]
    public void ArrivingPutsThePlayerAtTheGateOrTheSavedPlace()
    {
        // Gate names Room_0F_principal, one of two teleport objects; one frame later John stands
        // on it, fog height is 7, and the fade image, on during arrival, is off after 2.2 seconds.
        Hud();
        GlobalFog fog = Add<GlobalFog>("Camera", "MainCamera");
        Obj("Corridors_3", "teleport");
        GameObject gate = Obj("Room_0F_principal", "teleport");
        GameObject john = Arrival("Room_0F_principal");
        Host.Frame(0.02f);
        Assert.Equal(gate.transform.position, john.transform.position);
        Assert.Equal(7f, fog.height);
        Image fade = Find<FadeManager>("CanvasJohn").fadeImage;
        Assert.True(fade.enabled);
        Host.Run(2.2f);
        Assert.False(fade.enabled);

        // With LoadedGame set on StatusGame, the saved JohnPos wins over the Corridors_3 gate, and
        // the flag is reset to false once used.
        Hud();
        Obj("Corridors_3", "teleport");
        NoDestroy status = Find<NoDestroy>("StatusGame");
        status.LoadedGame = true;
        status.JohnPos = Obj("Saved");
        john = Arrival("Corridors_3");
        Host.Frame(0.02f);
        Assert.Equal(status.JohnPos.transform.position, john.transform.position);
        Assert.False(status.LoadedGame);
    }

    [Fact]
    public void WalkingIntoAGateLoadsItsScene()
    {
        Hud();
        GameObject gate = Obj("Corridors_3");
        gate.AddComponent<AudioSource>();
        gate.AddComponent<GateTrigger>();
        Host.Frame(0.02f);
        // A collider that is not the player's (Rock) must not start a load, even after 2.5
        // seconds.
        gate.SendMessage("OnTriggerEnter", Add<BoxCollider>("Rock"));
        Host.Run(2.5f);
        Assert.Null(Application.loadedLevelName);
        // The player entering gate Corridors_3 loads scene Corridors and stores the full gate name
        // in FadeManager.Gate, the value the arrival test feeds to Destination.
        gate.SendMessage("OnTriggerEnter", Add<BoxCollider>("John", "Player"));
        Host.Run(2.5f);
        Assert.Equal("Corridors", Application.loadedLevelName);
        Assert.Equal("Corridors_3", FadeManager.Gate);
    }

    /// <summary>
    /// onoff is the stored state ("", "On" or "Off") the first frame applies: "" comes up dark and
    /// "On" comes up lit.
    /// </summary>
    private static FlashLight Flashlight(string onoff)
    {
        InventoryHud();
        FlashLight flash = Add<FlashLight>("SlotFlash");
        flash.gameObject.AddComponent<AudioSource>();
        Add<Text>("State", parent: flash.gameObject);
        flash.light1 = Obj("Light1");
        flash.light2 = Obj("Light2");
        flash.Onoff = onoff;
        return flash;
    }

    /// <summary>
    /// Taken together, the first two checks need both lights on when lit and both off when not, so
    /// one light on with the other off fails either way; Active, the State text and Onoff must
    /// agree.
    /// </summary>
    private static void AssertLit(FlashLight flash, bool lit)
    {
        Assert.Equal(lit, flash.light1.activeSelf && flash.light2.activeSelf);
        Assert.Equal(!lit, !flash.light1.activeSelf && !flash.light2.activeSelf);
        Assert.Equal(lit, flash.Active);
        Assert.Equal(lit ? "开" : "关", flash.OnOff.text);
        Assert.Equal(lit ? "On" : "Off", flash.Onoff);
    }

    [Fact]
    public void TheFlashlightTogglesAndInteriorsSwitchItOn()
    {
        // Each ActiveLot call flips both lights, the flag and both texts.
        NewScene();
        FlashLight flash = Flashlight("");
        Host.Frame(0.02f);
        AssertLit(flash, false);
        flash.ActiveLot();
        AssertLit(flash, true);
        flash.ActiveLot();
        AssertLit(flash, false);

        NewScene();
        flash = Flashlight("On");
        Host.Frame(0.02f);
        AssertLit(flash, true);

        // In the Entrada_Hospital scene, an INTERIORS marker turns a flashlight stored as Off on
        // and moves the CameraRig to its interiors offset (0, 1, -2) in local space.
        SceneManager.LoadScene("Entrada_Hospital");
        flash = Flashlight("Off");
        CameraRig rig = Add<CameraRig>("CameraRig");
        rig.interiors = new Vector3(0f, 1f, -2f);
        Add<Exteriors>("INTERIORS");
        Host.Frame(0.02f);
        Assert.True(flash.Active);
        Assert.True(flash.light1.activeSelf);
        Assert.Equal(rig.interiors, rig.transform.localPosition);
    }

    [Fact]
    public void TheWeaponSlotSwitchesBetweenPipeNoWeaponAndAxe()
    {
        // With the saved name Bow, the slot leaves its text at the placeholder "Equip", keeps the
        // axe hidden and both John models active. An empty saved name runs the Start, Change, Axe,
        // Change cycle below.
        foreach (string saved in new[] { "", "Bow" })
        {
            NewScene();
            InventoryHud();
            GameObject john1 = Obj("John1", "John1"), john2 = Obj("John2", "John2");
            john1.AddComponent<Animator>();
            john2.AddComponent<Animator>();
            Button attack = Add<Button>("Attack", "botonAttack");
            GameObject axe = Obj("FireAxe", "FireAxe"), pipe = Obj("SteelPipe", "SteelPipe");
            Change_John slot = Add<Change_John>("SlotWeapon");
            slot.gameObject.AddComponent<AudioSource>();
            Text equip = Add<Text>("Equip", parent: slot.gameObject);
            slot.nomArm = saved;
            Host.Frame(0.02f);
            if (saved == "Bow")
            {
                Assert.Equal("Equip", equip.text);
                Assert.False(axe.activeSelf);
                Assert.True(john1.activeSelf && john2.activeSelf);
                continue;
            }
            // Expectations come from nomArm after each step: "Empty" means unarmed, which shows
            // John2 instead of John1 and disables the attack button. The axe shows only after Axe,
            // the pipe whenever armed otherwise. The first label appears after Axe or after a
            // Change that leaves the slot Empty.
            foreach (string action in new[] { "Start", "Change", "Axe", "Change" })
            {
                // Start is the state left by the first frame, so no message is sent for it.
                if (action != "Start")
                    slot.gameObject.SendMessage(action);
                bool armed = slot.nomArm != "Empty";
                Assert.Equal(armed, john1.activeSelf);
                Assert.Equal(!armed, john2.activeSelf);
                Assert.Equal(armed, attack.interactable);
                Assert.Equal(action == "Axe", axe.activeSelf);
                if (armed)
                    Assert.Equal(action != "Axe", pipe.activeSelf);
                Assert.Equal(action == "Change" && !armed || action == "Axe" ? "未 装 备" : "已 装 备", equip.text);
            }
        }
    }

    [Fact]
    public void AMedkitRefillsHealthOnlyWhileOneIsLeft()
    {
        NewScene();
        InventoryHud();
        Text percent = HealthBar();
        GameObject question = Obj("Question", "HealthQuestion");
        GameObject john = Obj("John", "Player");
        Animator anim = john.AddComponent<Animator>();
        john.AddComponent<StatusJohn>();
        GameObject slot = Obj("SlotBotiquin");
        slot.AddComponent<AudioSource>();
        Add<Text>("Count", parent: slot);
        SlotBotiquin medkits = slot.AddComponent<SlotBotiquin>();
        medkits.Canti = 1;
        QuestionHealth answer = slot.AddComponent<QuestionHealth>();
        Host.Frame(0.02f);
        question.SetActive(false);
        ScrollRect scroll = Find<ScrollRect>("Inventory");
        // Health is lowered by 60 and the injured flag set, so a refill has something to undo.
        BarraVida.Damaged(60);
        anim.SetBool("injured", true);

        // With one medkit left, ActiveHealth opens the question and stops inventory scrolling; No
        // closes it, restores scrolling and keeps the count at 1.
        medkits.ActiveHealth();
        Assert.True(question.activeSelf);
        Assert.False(scroll.enabled);
        answer.QuestionNo();
        Assert.False(question.activeSelf);
        Assert.True(scroll.enabled);
        Assert.Equal(1, medkits.Canti);

        // Yes spends the medkit (1 → 0), restores health to 100 with bar size 1 and text "100",
        // and clears injured.
        medkits.ActiveHealth();
        answer.QuestionYes();
        Assert.Equal(0, medkits.Canti);
        Assert.Equal(100, BarraVida.Health);
        Assert.Equal(1f, BarraVida.HealthBar.size);
        Assert.Equal("100", percent.text);
        Assert.False(anim.GetBool("injured"));

        // With none left, ActiveHealth no longer opens the question.
        medkits.ActiveHealth();
        Assert.False(question.activeSelf);
    }

    [Fact]
    public void ACandleHitsOnlyTheEnemiesInRange()
    {
        NewScene();
        InventoryHud();
        GameObject question = Obj("Question", "CandleQuestion");
        GameObject john = Obj("John", "Player");
        john.AddComponent<StatusJohn>();
        john.AddComponent<AttackE>();
        // The Burnied enemy stands 2 units ahead and the DF one 4 units behind; only the near one
        // may react to the candle.
        Animator near = Enemy(false, john.transform.position + new Vector3(0f, 0f, 2f)).GetComponent<Animator>();
        Animator far = Enemy(true, john.transform.position + new Vector3(0f, 0f, -4f)).GetComponent<Animator>();
        GameObject slot = Obj("SlotCandle");
        slot.AddComponent<AudioSource>();
        Text count = Add<Text>("Count", parent: slot);
        SlotCandle candles = slot.AddComponent<SlotCandle>();
        candles.Canti = 2;
        QuestionCandle answer = slot.AddComponent<QuestionCandle>();
        Host.Frame(0.02f);

        // No closes the question without using a candle: the count stays 2 and nobody is hurt.
        answer.QuestionNo();
        Assert.False(question.activeSelf);
        Assert.Equal(2, candles.Canti);
        Assert.False(near.GetBool("burnied_damage"));

        // Yes needs the question open again. It hits the near Burnied, spares the far DF, shows
        // "1" left, closes the question and re-enables scrolling.
        question.SetActive(true);
        answer.QuestionYes();
        Assert.True(near.GetBool("burnied_damage"));
        Assert.False(far.GetBool("DamageDF"));
        Assert.Equal("1", count.text);
        Assert.False(question.activeSelf);
        Assert.True(Find<ScrollRect>("Inventory").enabled);
    }

    [Fact]
    public void HitsLowerHealthUntilJohnDies()
    {
        NewScene();
        Text percent = HealthBar();
        GameObject john = Obj("John", "Player");
        Animator anim = john.AddComponent<Animator>();
        StatusJohn status = john.AddComponent<StatusJohn>();
        Collider body = john.AddComponent<BoxCollider>();
        GameObject[] hazards = { Obj("Attack DF"), Obj("Attack Burnied"), Obj("Fire") };
        hazards[0].AddComponent<AttackDF>();
        hazards[1].AddComponent<BurniedAttack>();
        hazards[2].AddComponent<FireDamage>();
        foreach (GameObject hazard in hazards)
            hazard.AddComponent<AudioSource>();
        Host.Frame(0.02f);

        // A Rock does no damage; health stays at 100.
        hazards[0].SendMessage("OnTriggerEnter", Add<BoxCollider>("Rock"));
        Assert.Equal(100, BarraVida.Health);
        // One hit each from the DF attack, the Burnied attack and the fire takes 30 in total:
        // health 70, bar 0.7, text "70", injured on, John still alive.
        foreach (GameObject hazard in hazards)
            hazard.SendMessage("OnTriggerEnter", body);
        Assert.Equal(70, BarraVida.Health);
        Assert.Equal(0.7f, BarraVida.HealthBar.size, 3);
        Assert.Equal("70", percent.text);
        Assert.True(anim.GetBool("injured"));
        Assert.False(status.Jdead);

        // Eight more fire hits take health to 0, empty the bar and mark John dead; 2 seconds later
        // DeadScene loads.
        for (int i = 0; i < 8; i++)
            hazards[2].SendMessage("OnTriggerEnter", body);
        Assert.True(status.Jdead);
        Assert.Equal(0, BarraVida.Health);
        Assert.Equal(0f, BarraVida.HealthBar.size);
        Assert.True(anim.GetBool("dead"));
        Host.Run(2f);
        Assert.Equal("DeadScene", Application.loadedLevelName);
    }

    [Fact]
    public void EnemiesChaseTheLivingPlayerAndAttackWhenItIsAhead()
    {
        foreach (bool df in new[] { true, false })
        {
            NewScene();
            GameObject john = Obj("John", "Player");
            john.AddComponent<Animator>();
            StatusJohn status = john.AddComponent<StatusJohn>();
            Collider body = john.AddComponent<BoxCollider>();
            // The enemy is 3 units ahead on +z; after one frame it faces -z, toward John, and does
            // not attack from there.
            GameObject enemy = Enemy(df, john.transform.position + new Vector3(0f, 0f, 3f));
            Animator anim = enemy.GetComponent<Animator>();
            NavMeshAgent agent = enemy.GetComponent<NavMeshAgent>();
            GameObject range = GameObject.Find(df ? "Range_DF" : "Range");
            Host.Frame(0.02f);
            Assert.True(Vector3.Distance(new Vector3(0f, 0f, -1f), enemy.transform.forward) < 0.001f);
            Assert.False(anim.GetBool("attack"));

            // In range, a staying Rock changes nothing. The player staying sets the agent's
            // destination to John and starts walking; exiting sends the destination back to the
            // enemy's own position and stops walking.
            range.SendMessage("OnTriggerEnter", body);
            range.SendMessage("OnTriggerStay", Add<BoxCollider>("Rock"));
            Assert.False(anim.GetBool("walk"));
            range.SendMessage("OnTriggerStay", body);
            Assert.Equal(john.transform.position, agent.destination);
            Assert.True(anim.GetBool("walk"));
            range.SendMessage("OnTriggerExit", body);
            Assert.Equal(enemy.transform.position, agent.destination);
            Assert.False(anim.GetBool("walk"));
            // A dead John is ignored even while he is in range.
            status.Jdead = true;
            range.SendMessage("OnTriggerStay", body);
            Assert.False(anim.GetBool("walk"));
            Assert.Equal(enemy.transform.position, agent.destination);

            // With John alive and the enemy moved to 0.9 units away, the next frame starts an
            // attack for both kinds.
            status.Jdead = false;
            enemy.transform.position = john.transform.position + new Vector3(0f, 0f, 0.9f);
            Host.Frame(0.02f);
            Assert.True(anim.GetBool("attack"));
        }
    }

    [Fact]
    public void TubeHitsKillAnEnemyOnceItsHealthIsGone()
    {
        // Burnied survives 4 tube hits and dies on the 5th; DF survives 7 and dies on the 8th.
        foreach ((bool df, int hits) in new[] { (false, 4), (true, 7) })
        {
            NewScene();
            Obj("John", "Player").AddComponent<StatusJohn>();
            // Another enemy of the same kind, first in the scene, keeps its range.
            GameObject other = Enemy(df, new Vector3(0f, -50f, 0f)), enemy = Enemy(df, new Vector3(0f, 50f, 0f));
            Collider tube = Add<BoxCollider>("Pipe", "Tube");
            Host.Frame(0.02f);
            // A collider without the Tube tag is not counted as a hit.
            enemy.SendMessage("OnTriggerEnter", Add<BoxCollider>("Rock"));
            Host.Run(1.1f);
            for (int i = 0; i < hits; i++)
            {
                enemy.SendMessage("OnTriggerEnter", tube);
                // Within the immunity second: ignored.
                if (i == 0)
                    enemy.SendMessage("OnTriggerEnter", tube);
                // The 1.1-second pause outlasts the immunity, so each pass counts exactly one hit
                // and the death comes exactly on hit number hits + 1.
                Host.Run(1.1f);
            }
            Assert.NotNull(enemy.GetComponent<InterceptJohnDF>());

            // The killing hit removes the chase component and the capsule collider at once and
            // sets the death bool for that kind.
            enemy.SendMessage("OnTriggerEnter", tube);
            Assert.Null(enemy.GetComponent<InterceptJohnDF>());
            Assert.Null(enemy.GetComponent<CapsuleCollider>());
            Assert.True(enemy.GetComponent<Animator>().GetBool(df ? "DeadDF" : "burnied_dead"));
            // After 2 seconds the body has begun to dissolve (alpha at most 0.9); 3 seconds later
            // the enemy is destroyed. For DF, the other enemy's range child must still exist.
            Host.Run(2f);
            Assert.InRange(enemy.GetComponentInChildren<Renderer>().material.color.a, 0f, 0.9f);
            Host.Run(3f);
            Assert.True(enemy == null);
            Assert.True(!df || other.GetComponentInChildren<RangeInterceptorDF>() != null);
        }
    }

    [Fact]
    public void TheEnemyManagerNamesEnemiesInOrder()
    {
        // EnemyManager renames each enemy to its upper-case kind plus a per-kind index in scene
        // order: BURNIED 0, BURNIED 1, NECRO 0.
        NewScene();
        GameObject[] burnieds = { Obj("Burnied", "Burnied"), Obj("Burnied", "Burnied") };
        GameObject necro = Obj("Necro", "Necro");
        Add<EnemyManager>("EnemyManager");
        Host.Frame(0.02f);
        Assert.Equal("BURNIED 0", burnieds[0].name);
        Assert.Equal("BURNIED 1", burnieds[1].name);
        Assert.Equal("NECRO 0", necro.name);
    }

    [Fact]
    public void BurstingThePipePutsOutTheFireAndOpensTheRoom()
    {
        NewScene();
        GameObject pipe = Obj("pipe");
        ParticleSystem water = Add<ParticleSystem>("WaterTorrent");
        water.gameObject.AddComponent<AudioSource>();
        // Eight playing flame systems sit under Flames1 to Flames8, and the burst must stop all of
        // them.
        ParticleSystem[] flames = new ParticleSystem[8];
        for (int i = 0; i < flames.Length; i++)
        {
            flames[i] = Add<ParticleSystem>("Flame", parent: Obj("Flames" + (i + 1)));
            flames[i].Play();
        }
        GameObject fire = Obj("Fire"), smokes = Obj("Smokes"), fireKey = Obj("Key_Fire"), key = Obj("Key", "InteractIcon");
        Obj("AmbientLight");
        Add<AudioSource>("AmbientFire");
        BoxCollider gate = Add<BoxCollider>("Room_0C_principal");
        gate.enabled = false;
        GameObject broken = Obj("Broken pipe");
        broken.AddComponent<AudioSource>();
        broken.AddComponent<BoxCollider>();
        broken.AddComponent<GolpeTuberia>();
        Host.Frame(0.02f);
        // Smoke starts hidden after the first frame.
        Assert.False(smokes.activeSelf);

        // Only a Tube-tagged collider bursts the pipe; a Rock leaves the water off.
        broken.SendMessage("OnTriggerEnter", Add<BoxCollider>("Rock"));
        Assert.False(water.isPlaying);
        broken.SendMessage("OnTriggerEnter", Add<BoxCollider>("Axe", "Tube"));
        Assert.True(water.isPlaying);
        // 2.1 seconds later the flames have stopped, Fire is destroyed, smoke shows and the key is
        // retagged CojerIcon, but the Room_0C_principal gate stays disabled.
        Host.Run(2.1f);
        Assert.All(flames, flame => Assert.False(flame.isPlaying));
        Assert.True(fire == null);
        Assert.True(smokes.activeSelf);
        Assert.Equal("CojerIcon", key.tag);
        Assert.False(gate.enabled);
        // After 6 more seconds the pipe, the fire key and the flame holders are gone, and the gate
        // collider is enabled.
        Host.Run(6f);
        Assert.True(pipe == null && fireKey == null);
        Assert.Null(GameObject.Find("Flames1"));
        Assert.True(gate.enabled);
    }

    [Fact]
    public void TimedHintsShowAndClearOnTime()
    {
        NewScene();
        Text dialog = Add<Text>("Dialogs");
        GameObject hint = Obj("Hint");
        hint.AddComponent<DialogsDestruct>();
        // DialogsDestruct writes a non-empty hint within 1.1 seconds, clears it 5 seconds later
        // and destroys its own object.
        Host.Run(1.1f);
        Assert.True(dialog.enabled);
        Assert.NotEqual("", dialog.text);
        Host.Run(5f);
        Assert.Equal("", dialog.text);
        Assert.True(hint == null);

        // DialogsTime reacts only to the player leaving its trigger. It shows dialogo in red for
        // time (2 seconds), then clears the text and restores white.
        DialogsTime exitHint = Add<DialogsTime>("Exit hint");
        exitHint.dialogo = "Run!";
        exitHint.time = 2f;
        Host.Frame(0.02f);
        exitHint.gameObject.SendMessage("OnTriggerExit", Add<BoxCollider>("Rock"));
        Assert.Equal("", dialog.text);
        exitHint.gameObject.SendMessage("OnTriggerExit", Add<BoxCollider>("John", "Player"));
        Assert.Equal("Run!", dialog.text);
        Assert.Equal(Color.red, dialog.color);
        Host.Run(2.1f);
        Assert.Equal("", dialog.text);
        Assert.Equal(Color.white, dialog.color);

        // displayImportant starts with its canvas hidden. By 4.1 seconds it shows the canvas,
        // pauses time and disables the joystick; resumeImportant undoes both and destroys the
        // object.
        GameObject important = Obj("importantLag");
        Canvas notice = important.AddComponent<Canvas>();
        notice.enabled = false;
        displayImportant display = important.AddComponent<displayImportant>();
        EasyJoystick joystick = Add<EasyJoystick>("Move_Turn_Joystick");
        Add<Display>("Display");
        Host.Run(4.1f);
        Assert.True(notice.enabled);
        Assert.Equal(0f, Time.timeScale);
        Assert.False(joystick.enable);
        display.resumeImportant();
        Assert.Equal(1f, Time.timeScale);
        Assert.True(joystick.enable);
        Assert.True(important == null);
    }

    [Fact]
    public void TheDemoEndsWithTheGrownPictureAndOneFadeToTheMenu()
    {
        // After 12 seconds the picture is 1596 wide and MainMenu has loaded through the
        // FadeManager on EndOfdemo.
        NewScene();
        GameObject end = Obj("EndOfdemo");
        end.AddComponent<FadeManager>().fadeImage = end.AddComponent<Image>();
        Image picture = Add<Image>("Picture", parent: Add<EndDemo>("EndDemo").gameObject);
        Host.Run(12f);
        Assert.Equal(1596f, picture.rectTransform.sizeDelta.x);
        Assert.Equal("MainMenu", Application.loadedLevelName);
    }

    [Fact]
    public void TheDeathScreenWritesJohnIsDeadInAGrowingFont()
    {
        NewScene();
        // No text at 1.4 seconds, the full line by 1.6, and a larger font 0.2 seconds after that.
        Text text = Add<Text>("Text", parent: Add<fades.DeadScene>("DeadScene").gameObject);
        Host.Run(1.4f);
        Assert.Equal("", text.text);
        Host.Run(0.2f);
        Assert.Equal("J o h n  i s  d e a d...", text.text);
        int size = text.fontSize;
        Host.Run(0.2f);
        Assert.True(text.fontSize > size);
    }

    [Fact]
    public void TheSceneFadeLoadsTheSceneAndFadesBack()
    {
        NewScene();
        // Only JohnTrigg's collider starts the fade; the Crate creates no Fader. One second in,
        // the Fader shows red at about half alpha; at two seconds Credits has loaded and the Fader
        // has survived the load; two seconds later it is gone.
        fades.EndScene end = Add<fades.EndScene>("End");
        end.scene = "Credits";
        end.MyColor = Color.red;
        end.JohnTrigg = Obj("JohnTrigg");
        Host.Frame(0.02f);
        end.gameObject.SendMessage("OnTriggerEnter", Add<BoxCollider>("Crate"));
        Assert.Null(GameObject.Find("Fader"));
        end.gameObject.SendMessage("OnTriggerEnter", end.JohnTrigg.AddComponent<BoxCollider>());
        Host.Run(1f);
        Color shown = GameObject.Find("Fader").GetComponent<Image>().color;
        Assert.Equal(1f, shown.r);
        Assert.InRange(shown.a, 0.5f, 0.7f);
        Host.Run(1f);
        Assert.Equal("Credits", Application.loadedLevelName);
        Assert.NotNull(GameObject.Find("Fader"));
        Host.Run(2f);
        Assert.Null(GameObject.Find("Fader"));
    }

    [Fact]
    public void TheHealthBarFollowsHealth()
    {
        NewScene();
        // Health is static and set before the bar exists, so the first frame shows 0.75 and "75".
        BarraVida.Health = 75;
        Text percent = HealthBar();
        Host.Frame(0.02f);
        Assert.Equal(0.75f, BarraVida.HealthBar.size);
        Assert.Equal("75", percent.text);
        // Damaged(25) takes 75 to 50. HealthEnd empties the bar but leaves the text at "50", and
        // HealthUp fills both back to 100.
        BarraVida.Damaged(25);
        Assert.Equal(0.5f, BarraVida.HealthBar.size);
        Assert.Equal("50", percent.text);
        BarraVida.HealthEnd();
        Assert.Equal(0f, BarraVida.HealthBar.size);
        Assert.Equal("50", percent.text);
        BarraVida.HealthUp();
        Assert.Equal(1f, BarraVida.HealthBar.size);
        Assert.Equal("100", percent.text);
    }

    [Fact]
    public void TheOldKeyPickedUpByHandGoesToTheFirstFreeStandarSlot()
    {
        Hud();
        Image[] slots = new Image[3];
        for (int i = 0; i < 3; i++)
        {
            // Slot 0 holds the Battery sprite and the others the empty StandarSlot sprite, so the
            // key must land in slot 1.
            slots[i] = Add<Image>("KeySlot", "StandarSlot");
            slots[i].sprite = Resources.Load<Sprite>(i == 0 ? "Sprites/Battery" : "Sprites/StandarSlot");
        }
        GameObject key = Add<Key>("Key").gameObject;
        Host.Frame(0.02f);
        // A Rock does not pick up the key: the view canvas stays hidden and the key remains.
        key.SendMessage("OnTriggerEnter", Add<BoxCollider>("Rock"));
        Assert.False(Find<Canvas>("ViewObject").enabled);
        Assert.True(key != null);
        // The ManoJohn hand picks it up. The info panel shows its name and the Old_Key sprite,
        // slot 1 takes that sprite, the view canvas opens and the key object is destroyed.
        key.SendMessage("OnTriggerEnter", Add<BoxCollider>("Hand", "ManoJohn"));
        Assert.Equal("旧钥匙", Find<Text>("InfoName").text);
        Assert.Equal("Old_Key", Find<Image>("InfoImage").sprite.name);
        Assert.Equal(new[] { "Battery", "Old_Key", "StandarSlot" }, System.Array.ConvertAll(slots, s => s.sprite.name));
        Assert.True(Find<Canvas>("ViewObject").enabled);
        Assert.True(key == null);

        // With every slot filled, the key is not stored and stays.
        slots[2].sprite = slots[0].sprite;
        key = Add<Key>("Key").gameObject;
        Host.Frame(0.02f);
        key.SendMessage("OnTriggerEnter", Add<BoxCollider>("Hand", "ManoJohn"));
        Assert.True(key != null);
    }

    [Fact]
    public void SmallPartsDoTheirOneThing()
    {
        NewScene();
        Action_Button action = Add<Action_Button>("John");
        Animator anim = action.gameObject.AddComponent<Animator>(), anim2 = action.animJohn2 = Add<Animator>("John2");
        Displacement strip = Add<Displacement>("Strip");
        strip.transform.position = new Vector3(500f, 403.5f, 0f);
        GameObject coat = Obj("Coat");
        Cloth[] cloths = { Add<Cloth>("Sleeve", parent: coat), Add<Cloth>("Hood", parent: coat) };
        coat.AddComponent<ClothCollision>();
        CapsuleCollider clothing = Add<CapsuleCollider>("Clothing");
        ItemDatabase database = Add<ItemDatabase>("Database");
        borrar alpha = Add<borrar>("Alpha");
        Text alphaText = Add<Text>("AlphaText", parent: alpha.gameObject);
        BoxCollider endDoor = Add<BoxCollider>("EndDoor");
        endDoor.gameObject.AddComponent<EndDoor>();
        Host.Frame(0.02f);

        // Action sets action on John's animator and accion on John2's.
        action.Action();
        Assert.True(anim.GetBool("action") && anim2.GetBool("accion"));
        // The strip starts at x = 500. A one-finger drag of 50 moves it to 540, and a drag of 5
        // moves it by 4; a two-finger touch moves nothing. Drags of 1000 and -2000 stop at 1189
        // and 177.6, so the position is bounded at both ends.
        foreach ((float drag, int fingers, float x) in new[] { (50f, 1, 540f), (50f, 2, 540f), (1000f, 1, 1189f), (-2000f, 1, 177.6f), (5f, 1, 181.6f) })
        {
            Host.touches = new Touch[fingers];
            Host.touches[0].deltaPosition = new Vector2(drag, 0f);
            Host.Frame(0.02f);
            Assert.Equal(x, strip.transform.position.x);
        }
        // ClothCollision gives every child Cloth the Clothing capsule as its first collider. The
        // database holds the single item SpriteFlashLight, and the first end door is disabled
        // before NoDestroy.endDoor is set below.
        Assert.All(cloths, cloth => Assert.Same(clothing, cloth.capsuleColliders[0]));
        Assert.Equal("SpriteFlashLight", Assert.Single(database.items).itemName);
        Assert.False(endDoor.enabled);

        // borrar writes the alpha it is given to its text, and its object survives the scene load.
        alpha.alphata(0.5f);
        SceneManager.LoadScene("Next");
        Assert.Equal("0.5", alphaText.text);
        Assert.False(alpha == null);

        // With both static flags set, a new end door enables itself, Tapa_01 is destroyed, and the
        // open lid's renderer and collider are switched on.
        NoDestroy.endDoor = true;
        Tapa02.tap2 = true;
        endDoor = Add<BoxCollider>("EndDoor");
        endDoor.gameObject.AddComponent<EndDoor>();
        GameObject closedLid = Obj("Tapa_01"), openLid = Obj("Tapa_02");
        MeshRenderer lid = openLid.AddComponent<MeshRenderer>();
        lid.enabled = false;
        openLid.AddComponent<BoxCollider>().enabled = false;
        openLid.AddComponent<Tapa02>();
        Host.Frame(0.02f);
        Assert.True(endDoor.enabled);
        Assert.True(closedLid == null);
        Assert.True(lid.enabled && openLid.GetComponent<BoxCollider>().enabled);
    }
}
