// The scene table: each scene that the scripts load, built from the game's own scripts with the
// values that the scene's inspector would give them. It holds no game logic.
using System;
using UnityEngine;

public static class Scenes
{
    /// <summary>
    /// The registration index of the MENU NEW scene, the only index here that has a name.
    /// </summary>
    public const int Menu = 9;

    /// <summary>
    /// Pairs each index and name with a builder that creates the scene's objects; Program calls
    /// this before Engine.Start, which can then be given either an index or a name. No scenes are
    /// registered between indices 2 and 9.
    /// </summary>
    public static void Register()
    {
        Engine.AddScene(0, "INTRO", Intro);
        // Level 1: the death bar is at z 150, the cannon at (150 + 300) / 2 = 225, and the finish
        // at 300.
        Engine.AddScene(1, "LIVELLO 1", () => Level(1, 150, 300));
        // Level 2: the cannon is at (200 + 20000) / 2 = 10100, with 999 dots between z 20 and
        // 19980.
        Engine.AddScene(2, "LIVELLO 2", () => Level(2, 200, 20000));
        Engine.AddScene(Menu, "MENU NEW", MenuNew);
        Engine.AddScene(10, "LOADING", () => Obj("Caricamento").AddComponent<Loading>());
        Engine.AddScene(11, "GARA", TwoPlayers);
        Engine.AddScene(12, "SERVER", ServerTools);
    }

    static void Intro()
    {
        // The lambda fills the fields that the inspector would set: a texture named intro and a
        // new GUISkin.
        Add<Begin>(Obj("Intro"), b => { b.intro = new Texture { name = "intro" }; b.mySkin = new GUISkin(); });
        Obj("Login").AddComponent<login_script>();
        Obj("Controls").AddComponent<Controls>();
        Obj("Difficulty").AddComponent<Difficulty>();
        Obj("Selettivo").AddComponent<DontDestroySelective>();
    }

    static void MenuNew()
    {
        Obj("Menu").AddComponent<CurrentMenu>();
        // The black marker starts at y 10, the height of the first item.
        Add<PlayMenu>(Obj("PlayMenu"), m => m.nero = Obj("NeroPlay", 0, 10).transform);
        // Items numbers the entries 1, 2 and 3 in the order given, so "Gioca" is selection 1.
        Items<SelectColor>("Gioca", "Opzioni", "Esci", (s, i) => { s.thisSelection = i; s.selected = Selected; s.unselected = Unselected; });
        Add<LevelMenu>(Obj("LevelMenu"), m => m.nero = Obj("NeroLevel", 0, 10).transform);
        Items<SelectColorLevel>("Livello 1", "Livello 2", "Indietro", (s, i) => { s.thisSelection = i; s.selected = Selected; s.unselected = Unselected; });
        Add<DifficultyMenu>(Obj("DifficultyMenu"), m => m.nero = Obj("NeroDifficulty", 0, 10).transform);
        Items<SelectColorDifficulty>("Lento", "Forte", "Furioso", (s, i) => { s.thisSelection = i; s.selected = Selected; s.unselected = Unselected; });
        Add<YesCursor>(Obj("Cursore"), c => c.cursorImage = new Texture2D { name = "cursore" });
    }

    /// <summary>
    /// Selected is the same amber as the score's colorgold.
    /// </summary>
    static readonly Color Selected = new Color(1, 0.8f, 0), Unselected = new Color(0.5f, 0.5f, 0.5f);

    /// <summary>
    /// Builds three menu items, each with a Renderer that starts in the Unselected colour. The
    /// Renderer is added before T, so it is already on the object when T is attached.
    /// </summary>
    static void Items<T>(string first, string second, string third, Action<T, int> set) where T : Component
    {
        string[] names = { first, second, third };
        for (int i = 0; i < 3; i++)
        {
            // Items are 10 apart from the top down: i = 0, 1 and 2 give y 10, 0 and -10.
            GameObject item = Obj(names[i], 0, 10 - 10 * i);
            item.AddComponent<Renderer>().material.color = Unselected;
            set(item.AddComponent<T>(), i + 1);
        }
    }

    /// <summary>A single-player level: a Death bar to jump at deathZ, a Cannon halfway to the finish at finishZ, the ground ending 20 m past it.</summary>
    static void Level(int number, float deathZ, float finishZ)
    {
        GameObject colori = Obj("CAMERACOLORI");
        colori.tag = "MainCamera";
        colori.AddComponent<Camera>();
        Vignetting vignetting = colori.AddComponent<Vignetting>();
        colori.AddComponent<GlowEffect>();
        Obj("CAMERABN").AddComponent<Camera>();
        // The centre z is (finishZ + 10) / 2 and the depth is finishZ + 30, so the ground runs
        // from z -10 to finishZ + 20, with its top at y 0. For level 1, the centre 155 and depth
        // 330 give -10 to 320.
        Solid(Obj("Terreno", 0, -0.5f, (finishZ + 20 - 10) / 2), new Vector3(40, 1, finishZ + 30), false);

        // The runner starts 1 m above the ground's top at z 0. Valori measures distance from this
        // z.
        GameObject runner = Obj("Giocatore", 0, 1, 0);
        CharacterController cc = runner.AddComponent<CharacterController>();
        runner.AddComponent<CharacterMotor>();
        NewCon con = runner.AddComponent<NewCon>();
        // The input controller, boost and sonic boom all share this one NewCon and
        // CharacterController.
        Add<FPSInputControllerOneButton>(runner, f => f.NewCon = con);
        Add<Boost>(runner, b => { b.player1 = cc; b.NewCon = con; b.Vignetting = vignetting; });
        Add<SonicBoom>(runner, s => { s.player1 = cc; s.boomSound = Sound("Boom"); s.vento = Sound("Vento"); s.reverb1 = runner.AddComponent<AudioReverbFilter>(); });
        Valori valori = runner.AddComponent<Valori>();
        valori.giocatore = cc;

        GameObject model = Obj("Modello", 0, 1, 0);
        Animation animation = model.AddComponent<Animation>();
        // The clips are added under their own names, so the Animation can play them by name.
        AnimationClip capriola = new AnimationClip { name = "capriola", length = 0.5f }, salto = new AnimationClip { name = "salto", length = 0.3f };
        animation.AddClip(capriola, capriola.name);
        animation.AddClip(salto, salto.name);
        Add<Capriola>(model, c => { c.giocatore = cc; c.hr = capriola; c.AudioCapriola = Sound("Atterraggio"); });
        Add<AnimazioneSalto>(model, a => { a.giocatore = cc; a.salto = salto; });

        GameObject finish = Obj("Traguardo", 0, 5, finishZ);
        // The finish trigger spans y 0 to 10 across the 40 m track; FadeAndLoad sets impatto when
        // it is entered.
        Solid(finish, new Vector3(40, 10, 1), true);
        FadeAndLoad fade = finish.AddComponent<FadeAndLoad>();
        // The death bar is a trigger 2 m high, from y 0 to 2, carrying Death.
        Solid(Obj("Morte", 0, 1, deathZ), new Vector3(40, 2, 1), true).gameObject.AddComponent<Death>();
        GameObject cannon = Obj("Cannone", 0, 1, (deathZ + finishZ) / 2);
        Solid(cannon, new Vector3(40, 2, 1), true);
        cannon.AddComponent<AudioSource>();
        Add<Cannon>(cannon, c => c.potenza = 2);
        // One dot every 20 m before the finish: for level 1 that is z 20 to 280, 14 dots. Each is
        // tagged Puntini for DestroyNIgu.
        for (int z = 20; z < finishZ; z += 20)
        {
            GameObject dot = Obj("Puntino", 0, 1, z);
            dot.tag = "Puntini";
            Solid(dot, new Vector3(1, 1, 1), true);
            dot.AddComponent<Renderer>();
            dot.AddComponent<NewScore>();
        }

        GameObject score = Obj("Punteggio");
        Camera scoreCamera = Obj("CAMERAPUNTEGGIO").AddComponent<Camera>();
        // Passed to the score script as PushSession.
        ba push = score.AddComponent<ba>();
        Add<LoadAndScore_mysql>(score, l =>
        {
            l.mySkin = new GUISkin();
            l.livello = number;
            l.altezzamorte = -20;
            l.giocatore = runner.transform;
            l.scorecamera = scoreCamera;
            l.testovelocita = Text("Velocita");
            l.testodistanza = Text("Distanza");
            l.testobonus = Text("Bonus");
            l.testogold = Text("Gold");
            l.testopunti = Text("Punti");
            l.colorgold = new Color(1, 0.8f, 0);
            l.colorbonus = new Color(0, 0.6f, 1);
            l.FadeAndLoad = fade;
            l.PushSession = push;
        });
        // This is set after the score script is built. Valori.FixedUpdate reads
        // punteggioFinale.livellofinito without checking for null, so it must be set before the
        // first physics step.
        valori.punteggioFinale = score.GetComponent<LoadAndScore_mysql>();

        GameObject lights = Obj("ColoreScore");
        lights.AddComponent<Renderer>();
        Add<ColorScore>(lights, c => c.player1 = cc);
        // Its tag matches the one given to the dots.
        Add<DestroyNIgu>(Obj("Pulizia"), d => { d.player1 = runner.transform; d.tag1 = "Puntini"; });
        GameObject rules = Obj("Regole");
        rules.AddComponent<PauseTime>();
        rules.AddComponent<ResetTime>();
        rules.AddComponent<NoCursor>();
        GameObject fps = Obj("FPS");
        fps.AddComponent<GUIText>();
        fps.AddComponent<FPScounter>();
        Obj("Mirino").AddComponent<GUIratio>();
        Obj("Elica").AddComponent<Rotate>();
        GameObject balloon = Obj("Pallone", 5, 2, 100);
        balloon.AddComponent<Rigidbody>();
        balloon.AddComponent<ForceUp>();
        GameObject sky = Obj("Sfondo");
        // The backdrop's Renderer starts disabled; RenderOn sits on the same object.
        sky.AddComponent<Renderer>().enabled = false;
        sky.AddComponent<RenderOn>();
    }

    static void TwoPlayers()
    {
        Obj("CAMERACOLORI").AddComponent<GlowEffect>();
        // The track's centre is z 500 and its depth 1100, so it runs from z -50 to 1050.
        Solid(Obj("Pista", 0, -0.5f, 500), new Vector3(40, 1, 1100), false);
        // Five decorations, at z 100, 300, 500, 700 and 900, all tagged Decorazioni.
        for (int z = 100; z <= 900; z += 200) Obj("Decorazione", 10, 0, z).tag = "Decorazioni";
        Transform p1 = Racer1(), p2 = Racer2();
        // The trails come from the TrailRenderers that Racer added.
        Add<BEGINLEVELAGAIN>(Obj("Giro"), b => { b.p1 = p1; b.p2 = p2; b.t1 = p1.GetComponent<TrailRenderer>(); b.t2 = p2.GetComponent<TrailRenderer>(); });
        // Only player 1's transform is given here.
        Add<DestroyNIgu>(Obj("Pulizia"), d => { d.player1 = p1; d.tag1 = "Decorazioni"; });
    }

    // The two racers, joined as the Player1 and Player2 scripts expect, each on its own button.
    static Transform Racer1()
    {
        // The racers start 4 m apart, at x -2 and x 2.
        GameObject r = Racer("Giocatore1", -2);
        CharacterController cc = r.GetComponent<CharacterController>();
        NewConPlayer1 con = r.AddComponent<NewConPlayer1>();
        r.AddComponent<CharacterMotorPlayer1>();
        Add<FPSInputControllerOneButtonPlayer1>(r, f => f.NewCon = con);
        // Each racer's Vignetting sits on its own camera object, so one racer's boost settings are
        // kept apart from the other's.
        Add<BoostPlayer1>(r, b => { b.player1 = cc; b.NewCon = con; b.Vignetting = Obj("CAMERA1").AddComponent<Vignetting>(); });
        // This is the ParticleEmitter that Racer added with emit off.
        Add<GravityJumpPlayer1>(r, g => { g.effect = r.GetComponent<ParticleEmitter>(); g.check = cc; g.NewCon = con; });
        Add<SaltoOKPlayer1>(r, s => { s.player1 = cc; s.saltoAudio = Sound("Salto1"); s.NewCon = con; });
        Add<SonicBoomPlayer1>(r, s => { s.player1 = cc; s.boomSound = Sound("Boom1"); s.vento = Sound("Vento1"); });
        return r.transform;
    }

    static Transform Racer2()
    {
        GameObject r = Racer("Giocatore2", 2);
        CharacterController cc = r.GetComponent<CharacterController>();
        NewConPlayer2 con = r.AddComponent<NewConPlayer2>();
        r.AddComponent<CharacterMotorPlayer2>();
        Add<FPSInputControllerOneButtonPlayer2>(r, f => f.NewCon = con);
        Add<BoostPlayer2>(r, b => { b.player1 = cc; b.NewCon = con; b.Vignetting = Obj("CAMERA2").AddComponent<Vignetting>(); });
        Add<GravityJumpPlayer2>(r, g => { g.effect = r.GetComponent<ParticleEmitter>(); g.check = cc; g.NewCon = con; });
        Add<SaltoOKPlayer2>(r, s => { s.player1 = cc; s.saltoAudio = Sound("Salto2"); s.NewCon = con; });
        Add<SonicBoomPlayer2>(r, s => { s.player1 = cc; s.boomSound = Sound("Boom2"); s.vento = Sound("Vento2"); });
        return r.transform;
    }

    /// <summary>
    /// Adds the parts that both racers share. Racer1 and Racer2 fetch these with GetComponent, so
    /// this must run before their scripts are added.
    /// </summary>
    static GameObject Racer(string name, float x)
    {
        GameObject r = Obj(name, x, 1, 0);
        r.AddComponent<CharacterController>();
        r.AddComponent<TrailRenderer>();
        r.AddComponent<ParticleEmitter>().emit = false;
        return r;
    }

    static void ServerTools()
    {
        GameObject scores = Obj("Punteggi");
        scores.AddComponent<GUIText>();
        scores.AddComponent<HSController>();
        // Following the enums' naming rule, these filters send difficulty 2 and level 2, which is
        // scene 1 plus one.
        Add<GUIscoreOnline>(Obj("Classifica"), g => { g.mySkin = new GUISkin(); g.difficulty = difficulty.D2Lento; g.level = level.L2Livello1; });
        Obj("Sessione").AddComponent<Startsession>();
        Obj("Twitter").AddComponent<Twitter>();
        Obj("Data").AddComponent<DATE>();
        // The walker stands on a 100 by 100 m floor whose top is at y 0.
        Solid(Obj("Pavimento", 0, -0.5f, 0), new Vector3(100, 1, 100), false);
        GameObject walker = Obj("Camminatore", 0, 1, 0);
        walker.AddComponent<FPSWalker>();
    }

    static GameObject Obj(string name, float x = 0, float y = 0, float z = 0)
    {
        GameObject o = new GameObject(name);
        o.transform.position = new Vector3(x, y, z);
        return o;
    }

    /// <summary>
    /// Adds the component and runs set on it before returning, so the fields are filled in before
    /// the next object is built.
    /// </summary>
    static T Add<T>(GameObject o, Action<T> set) where T : Component
    {
        T c = o.AddComponent<T>();
        set(c);
        return c;
    }

    /// <summary>
    /// Trigger boxes only report entry; boxes that are not triggers are solid ground.
    /// </summary>
    static BoxCollider Solid(GameObject o, Vector3 size, bool trigger)
    {
        BoxCollider box = o.AddComponent<BoxCollider>();
        box.size = size;
        box.isTrigger = trigger;
        return box;
    }

    /// <summary>
    /// Each sound gets its own object, named after it.
    /// </summary>
    static AudioSource Sound(string name) { return Obj(name).AddComponent<AudioSource>(); }

    /// <summary>
    /// The Renderer is added before the TextMesh.
    /// </summary>
    static TextMesh Text(string name)
    {
        GameObject o = Obj(name);
        o.AddComponent<Renderer>();
        return o.AddComponent<TextMesh>();
    }
}
