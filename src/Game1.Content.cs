/*
 * Declares the state that every part of Game1 shares, and loads the assets in two groups.
 * LoadContent runs once. Through Content it loads the fonts and textures that the title screens,
 * menus and shop need. It then builds both players, the menus, levels and particle engines, the
 * shop's tiles and the song instances, chooses where saves go, and sets waitLoad so Update begins
 * the staged load. Update then calls Load, Load2, Load3 and LoadGuns in that order, one for each
 * drawn frame, and each loads through myManager. BackToMainMenu unloads myManager, so it drops
 * only what those four steps loaded, while the assets loaded through Content stay for the whole
 * run.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using EasyStorage;

namespace nightofthefred
{
    /// <summary>
    /// The fields the game shares, and the content it loads: LoadContent loads what the menus
    /// and the shop draw through Content; Load, Load2 and Load3 load the round's content through
    /// myManager, one loading-screen step each, and LoadGuns makes the weapons.
    /// </summary>
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        GraphicsDeviceManager graphics;
        SpriteBatch spriteBatch;
        /// <summary>
        /// Holds the round's assets from Load through LoadGuns. BackToMainMenu unloads this
        /// manager, which leaves the menu and shop assets loaded through Content in place.
        /// </summary>
        ContentManager myManager;
        Random random;
        Shop shop;
        /// <summary>
        /// Player2 is built at once but takes part only after a second controller presses Start
        /// during a round, which sets isCoop and Player2's PlayerNumber.
        /// </summary>
        Player Player1, Player2;
        Menu Mainmenu, pausemenu, FredsBook;
        MenuPointer Pointeroptionsmenu;
        Music musicPlayer, musicPlayer2;
        Level level1, level2, level1Walls, level2Walls;
        ParticleEngine boomEngine, BloodEngine, SpitEngine, GunEngine, explosionEngine, Player1HurtEngine, Player2HurtEngine;

        SpriteFont font1, font2, font3;
        Texture2D LogoScreen, StartScreen, MainmenuScreen, MainmenuScreen2, MainmenuScreen3, MainmenuScreen4, MainmenuScreen5, MapSelectScreen, characterSelectT, OptionMenu, FredsDiary, beastM, Plaster, UpdateButton, screenUpdate;
        Texture2D Grass, Dirt, Shadow, Shadow2, Splat, Splat2, Splat3, Splat4, SplatSpit1, VendingT, Vending2T;
        Texture2D pressX, pressY, Xbutton, bloodscreen, wavecomplete, Zero, One, Two, Three, Four, Five, Six, Seven, Eight, Nine;
        Texture2D Buttons, DPAD, Ring, startplay, Pausemenu, Pausemenu2, Pausemenu3, Pausemenu4, EndGame, Pointer;
        SoundEffect ping;
        SoundEffectInstance Song1Instance, Song2Instance, Song6Instance, ExileSongInstance;

        Weapon Glock, Magnum, Deagle, Silenced, Revolver, RAF, Lazer, Tiny, Snipe, AK, M16, Famas, M1, Pulse, Scar, Auto, Cane, Beast, LazerS, NormS, Ranger, Spaz, Sawn, MP40, MP5, LazerSub, P90, Skorp, Uzi, Barret, Intervention, Cannon, Snipersmg, Lazersniper, Gatling, GatlingShotty, Rocket, Javalin, Flak, BigCannon, BeastR, LmgClip, LmgNorm, LmgLazer, Pir, Razor, Harpoon, Cross, Acid, Hyper, Brick, Flame, Toast, Nerf, Ray, Water, Rain;
        Melee FingerEast, FingerWest, FingerNorth, FingerSouth, AxeEast, AxeWest, AxeNorth, AxeSouth, GolfEast, GolfWest, GolfNorth, GolfSouth, CricketEast, CricketWest, CricketNorth, CricketSouth;

        List<HealthR> healthR;
        List<Vending> vending;
        List<Explosion> explosion;
        List<Gems> gems;
        List<Scream> Screams;
        List<Spit> spits;
        List<SpitPool> spitPool;
        List<Bullet> bullets;
        List<Zombie> zombies;
        List<Spitter> spitters;
        List<Tank> tank;
        List<Exile> exile;
        List<Large> brutes;
        List<Stick> sticks;
        List<Boom> booms;
        List<Regen> regens;
        List<Limbs> limbs;
        List<Splat> splats;
        List<DamageText> damagetext;
        List<Infect> infects;
        List<Goo> gooPool;

        // Loading screen and title screens.
        int waitLoad;
        /// <summary>
        /// These record which staged loading steps have run: NewText after Load, NewText2 after
        /// Load2 and almostDone after Load3. loadGame is set once LoadGuns has finished.
        /// </summary>
        bool NewText, NewText2, almostDone, loadGame;
        /// <summary>
        /// LogoTimer counts frames on the logo and start screens. Update runs it up to 316 on the
        /// logo, then from 0 up to 255 on the start screen.
        /// </summary>
        int LogoTimer, Palpha;
        bool assignGamepad, displayUpdate, konamiCode, newMap1, reloadG;

        // The round.
        bool pause, inShop, inShop2, isCoop, gameBegan, checkDead, superSpeed, done, displayLoad;
        bool awoken, spawnExile, spawnMachines, showVending, displayXbutton, tankRound;
        int waveTimer, waveFlash, tankWaveTimer, awokenTimer, vendNumber, displayXbuttonPlayer, bloodscreenAlpha;
        int minute, seconds, Mode48Timer, Mode48TimerMax, Mode48Timer2, Mode48Timer3, mode48Amount;
        int AmountDead, AmountSpawned, zombieAmount, zombieAmountSpit, zombieAmountTank, zombieAmountBoom, zombieAmountBrute, zombieAmountRegen, zombieAmountSticks, zombieAmountScream, zombieAmountInfect;
        int comboAmount, comboAmount2, comboCash;
        string comboText;
        float movecamX, movecamY, camRot;
        Vector2 exileLoc;

        // The end screen counts the round's figures up from 0 (the ones ending in 2).
        int endGamePointer, endGameTimer;
        int killed, killed2, damageDealt, damageDealt2, accuracy, accuracy2, moneyEarnt, moneyEarnt2, bulletsFired, bulletsHit;

        // Lifetime statistics, kept by SaveStats and loadStats.
        int kills, damage, money, bought, minute2, seconds2, waves, maxWave, limbsStats;

        /// <summary>
        /// Runs once, before the first Update. The players are built here so that Update can read
        /// their gamePad from the very first frame, and so that LoadGuns, on a later drawn frame,
        /// can arm them.
        /// </summary>
        protected override void LoadContent()
        {
            spriteBatch = new SpriteBatch(GraphicsDevice);
            font1 = Content.Load<SpriteFont>("font1");
            LogoScreen = Content.Load<Texture2D>("LogoScreen");
            StartScreen = Content.Load<Texture2D>("StartScreen");
            MainmenuScreen = Content.Load<Texture2D>("MainmenuScreen");
            MainmenuScreen2 = Content.Load<Texture2D>("MainmenuScreen2");
            MainmenuScreen3 = Content.Load<Texture2D>("MainmenuScreen3");
            MainmenuScreen4 = Content.Load<Texture2D>("MainmenuScreen4");
            MainmenuScreen5 = Content.Load<Texture2D>("MainmenuScreen5");
            MapSelectScreen = Content.Load<Texture2D>("MapSelectScreen");
            characterSelectT = Content.Load<Texture2D>("characterSelectT");
            OptionMenu = Content.Load<Texture2D>("OptionMenu");
            FredsDiary = Content.Load<Texture2D>("FredsDiary");
            beastM = Content.Load<Texture2D>("beastM");
            Plaster = Content.Load<Texture2D>("Plaster");
            UpdateButton = Content.Load<Texture2D>("UpdateButton");
            screenUpdate = Content.Load<Texture2D>("screenUpdate");

            // Each character's texture is stored under its own name, and Player gets the whole
            // set. The character select in Update steps through characterNames, which holds the
            // same five names in the same order, so a name added here can only be chosen once
            // characterNames has it as well.
            Dictionary<string, Texture2D> characters = new Dictionary<string, Texture2D>();
            foreach (string name in new[] { "BigGuy", "Dad", "Geek", "Fred", "Mom" })
            {
                characters[name] = Content.Load<Texture2D>(name);
            }
            Player1 = new Player(PlayerIndex.One, characters, new Vector2(30, 20));
            Player2 = new Player(PlayerIndex.Two, characters, new Vector2(1030, 20));

            // The counts match the choices Update handles: five main menu entries, four pause
            // entries, and five option rows for the pointer, which optionRows places.
            Mainmenu = new Menu(5);
            pausemenu = new Menu(4);
            FredsBook = new Menu(1);
            Pointeroptionsmenu = new MenuPointer(5, Content.Load<Texture2D>("Pointer"));
            level1 = new Level();
            level2 = new Level();
            level1Walls = new Level();
            level2Walls = new Level();
            boomEngine = new ParticleEngine();
            BloodEngine = new ParticleEngine();
            SpitEngine = new ParticleEngine();
            GunEngine = new ParticleEngine();
            explosionEngine = new ParticleEngine();
            Player1HurtEngine = new ParticleEngine();
            Player2HurtEngine = new ParticleEngine();

            // LoadShop hands font1 to the shop, so it must run after font1 has been loaded above.
            LoadShop();

            // Each CreateInstance gives an independent instance, so the game's own Song1 and Song2
            // and each music player's copies can be played and stopped separately. When music is
            // off, Update stops only the game's Song1Instance.
            SoundEffect song1 = Content.Load<SoundEffect>("Song1");
            SoundEffect song2 = Content.Load<SoundEffect>("Song2");
            Song1Instance = song1.CreateInstance();
            Song2Instance = song2.CreateInstance();
            musicPlayer.Song1Instance = song1.CreateInstance();
            musicPlayer.Song2Instance = song2.CreateInstance();
            musicPlayer2.Song1Instance = song1.CreateInstance();
            musicPlayer2.Song2Instance = song2.CreateInstance();
            Song6Instance = Content.Load<SoundEffect>("Song6").CreateInstance();
            ExileSongInstance = Content.Load<SoundEffect>("ExileSong").CreateInstance();

            // A save device that is already set (by a test) is kept.
            if (Global.SaveDevice == null)
            {
                // Saves go into a nightofthefred folder under the user's local application data
                // folder.
                Global.SaveDevice = new FolderSaveDevice(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "nightofthefred"));
            }

            // The loading screen shows from the first frame; Update loads one step a frame.
            waitLoad = 1;
        }

        /// <summary>
        /// Fills the shop's textures, sounds and the tiles of every category. Each category numbers
        /// its rows from 0, so two tiles given the same row in one category would get the same
        /// position.
        /// </summary>
        void LoadShop()
        {
            shop = new Shop();
            shop.font1 = font1;
            shop.PlayerHud = Content.Load<Texture2D>("PlayerHud");
            shop.LeftMenu = Content.Load<Texture2D>("LeftMenu");
            shop.Whatbuying = Content.Load<Texture2D>("Whatbuying");
            shop.AreSure = Content.Load<Texture2D>("AreSure");
            shop.Selection = Content.Load<Texture2D>("Selection");
            shop.TileSelection = Content.Load<Texture2D>("TileSelection");
            shop.ding = Content.Load<SoundEffect>("ding");
            shop.blip = Content.Load<SoundEffect>("blip");

            // Each category's first tile starts in the selection band (y 95 to 115); the rest
            // follow 150 apart, a multiple of the 10-pixel scroll step.
            shop.Pistol1 = Tile("Glock", 200, 0);
            shop.Pistol2 = Tile("Magnum", 800, 1);
            shop.Pistol3 = Tile("Deagle", 1000, 2);
            shop.Pistol4 = Tile("Silenced", 400, 3);
            shop.Pistol5 = Tile("Revolver", 600, 4);
            shop.Pistol6 = Tile("RAF", 1200, 5);
            shop.Pistol7 = Tile("Lazer", 2500, 6);
            shop.Pistol8 = Tile("Tiny", 300, 7);
            shop.Pistol9 = Tile("Snipe", 1500, 8);
            shop.Assault1 = Tile("AK", 2500, 0);
            shop.Assault2 = Tile("M16", 2200, 1);
            shop.Assault3 = Tile("Famas", 2800, 2);
            shop.Assault4 = Tile("M1", 1800, 3);
            shop.Assault5 = Tile("Pulse", 4500, 4);
            shop.Assault6 = Tile("Scar", 3200, 5);
            shop.Shotgun1 = Tile("Auto", 3000, 0);
            shop.Shotgun2 = Tile("Cane", 1500, 1);
            shop.Shotgun3 = Tile("Beast", 4000, 2);
            shop.Shotgun4 = Tile("LazerS", 4500, 3);
            shop.Shotgun5 = Tile("NormS", 1200, 4);
            shop.Shotgun6 = Tile("Ranger", 2000, 5);
            shop.Shotgun7 = Tile("Spaz", 2600, 6);
            shop.Shotgun8 = Tile("Sawn", 900, 7);
            shop.SMG1 = Tile("MP40", 1400, 0);
            shop.SMG2 = Tile("MP5", 1800, 1);
            shop.SMG3 = Tile("LazerSub", 3500, 2);
            shop.SMG4 = Tile("P90", 2400, 3);
            shop.SMG5 = Tile("Skorp", 1100, 4);
            shop.SMG6 = Tile("Uzi", 1300, 5);
            shop.Sniper1 = Tile("Barret", 4000, 0);
            shop.Sniper2 = Tile("Intervention", 3500, 1);
            shop.Sniper3 = Tile("Cannon", 5000, 2);
            shop.Sniper4 = Tile("Snipersmg", 3000, 3);
            shop.Sniper5 = Tile("Lazersniper", 6000, 4);
            shop.Heavy1 = Tile("Gatling", 7000, 0);
            shop.Heavy2 = Tile("GatlingShotty", 8000, 1);
            shop.Heavy3 = Tile("Rocket", 6500, 2);
            shop.Heavy4 = Tile("Javalin", 7500, 3);
            shop.Heavy5 = Tile("Flak", 6000, 4);
            shop.Heavy6 = Tile("BigCannon", 9000, 5);
            shop.Heavy7 = Tile("BeastR", 10000, 6);
            shop.LMG1 = Tile("LmgClip", 4000, 0);
            shop.LMG2 = Tile("LmgNorm", 3500, 1);
            shop.LMG3 = Tile("LmgLazer", 6000, 2);
            shop.Wierd1 = Tile("Pir", 2000, 0);
            shop.Wierd2 = Tile("Razor", 3000, 1);
            shop.Wierd3 = Tile("Harpoon", 3500, 2);
            shop.Wierd4 = Tile("Cross", 2500, 3);
            shop.Wierd5 = Tile("Acid", 4000, 4);
            shop.Wierd6 = Tile("Hyper", 5000, 5);
            shop.Wierd7 = Tile("Brick", 500, 6);
            shop.Wierd8 = Tile("Flame", 4500, 7);
            shop.Wonderful1 = Tile("Toast", 8000, 0);
            shop.Wonderful2 = Tile("Nerf", 6000, 1);
            shop.Wonderful3 = Tile("Ray", 9000, 2);
            shop.Wonderful4 = Tile("Water", 7000, 3);
            shop.Wonderful5 = Tile("Rain", 10000, 4);
            // The melee tiles use the names Axe, Golf and Cricket. LoadGuns builds these only as
            // four facings each, never as a single Weapon.
            shop.Melee1 = Tile("Axe", 1500, 0);
            shop.Melee2 = Tile("Golf", 1000, 1);
            shop.Melee3 = Tile("Cricket", 1200, 2);
        }

        /// <summary>
        /// Loads the texture named "Tile" followed by the name, and places the tile at x 400 and y
        /// 105 + 150 × row. For example, row 0 sits at 105 and row 3 at 555.
        /// </summary>
        Tiles Tile(string name, int price, int row)
        {
            return new Tiles(Content.Load<Texture2D>("Tile" + name), new Vector2(400, 105 + row * 150), name, price);
        }

        /// <summary>The ground, splats, shadows and vending machines.</summary>
        void Load()
        {
            // A new batch, so a reset run from inside Draw leaves the one that frame began; the
            // old one is disposed, as Draw does when it replaces it.
            spriteBatch.Dispose();
            spriteBatch = new SpriteBatch(GraphicsDevice);
            // Runs on the first loading step, after the loading screen has been drawn once. Every
            // texture from here on comes through myManager.
            Grass = myManager.Load<Texture2D>("Grass");
            Dirt = myManager.Load<Texture2D>("Dirt");
            Shadow = myManager.Load<Texture2D>("Shadow");
            Shadow2 = myManager.Load<Texture2D>("Shadow2");
            Splat = myManager.Load<Texture2D>("Splat");
            Splat2 = myManager.Load<Texture2D>("Splat2");
            Splat3 = myManager.Load<Texture2D>("Splat3");
            Splat4 = myManager.Load<Texture2D>("Splat4");
            SplatSpit1 = myManager.Load<Texture2D>("SplatSpit1");
            VendingT = myManager.Load<Texture2D>("VendingT");
            Vending2T = myManager.Load<Texture2D>("Vending2T");
        }

        /// <summary>The round's fonts, prompts, overlays and damage digits.</summary>
        void Load2()
        {
            // Second loading step; font2 and font3 stay null until it has run.
            font2 = myManager.Load<SpriteFont>("font2");
            font3 = myManager.Load<SpriteFont>("font3");
            pressX = myManager.Load<Texture2D>("pressX");
            pressY = myManager.Load<Texture2D>("pressY");
            Xbutton = myManager.Load<Texture2D>("Xbutton");
            bloodscreen = myManager.Load<Texture2D>("bloodscreen");
            wavecomplete = myManager.Load<Texture2D>("wavecomplete");
            Zero = myManager.Load<Texture2D>("Zero");
            One = myManager.Load<Texture2D>("One");
            Two = myManager.Load<Texture2D>("Two");
            Three = myManager.Load<Texture2D>("Three");
            Four = myManager.Load<Texture2D>("Four");
            Five = myManager.Load<Texture2D>("Five");
            Six = myManager.Load<Texture2D>("Six");
            Seven = myManager.Load<Texture2D>("Seven");
            Eight = myManager.Load<Texture2D>("Eight");
            Nine = myManager.Load<Texture2D>("Nine");
        }

        /// <summary>The HUD, the pause menu and the end screen.</summary>
        void Load3()
        {
            Buttons = myManager.Load<Texture2D>("Buttons");
            DPAD = myManager.Load<Texture2D>("DPAD");
            Ring = myManager.Load<Texture2D>("Ring");
            startplay = myManager.Load<Texture2D>("startplay");
            Pausemenu = myManager.Load<Texture2D>("Pausemenu");
            Pausemenu2 = myManager.Load<Texture2D>("Pausemenu2");
            Pausemenu3 = myManager.Load<Texture2D>("Pausemenu3");
            Pausemenu4 = myManager.Load<Texture2D>("Pausemenu4");
            EndGame = myManager.Load<Texture2D>("EndGame");
            // Pointer is loaded again here through myManager, separate from the copy
            // Pointeroptionsmenu got through Content, so unloading myManager leaves the options
            // pointer's texture alone.
            Pointer = myManager.Load<Texture2D>("Pointer");
            ping = myManager.Load<SoundEffect>("ping");
        }

        /// <summary>
        /// Makes every weapon the shop sells and the four facings of each melee weapon, then gives
        /// both players the starting ones: the Glock and the silenced pistol, and the finger.
        /// </summary>
        void LoadGuns()
        {
            // Gun("AK") loads the asset named AK, while the shop's tile for it is TileAK. The gun
            // and its tile are matched only by UpdateShop's Buy calls.
            Glock = Gun("Glock"); Magnum = Gun("Magnum"); Deagle = Gun("Deagle"); Silenced = Gun("Silenced");
            Revolver = Gun("Revolver"); RAF = Gun("RAF"); Lazer = Gun("Lazer"); Tiny = Gun("Tiny"); Snipe = Gun("Snipe");
            AK = Gun("AK"); M16 = Gun("M16"); Famas = Gun("Famas"); M1 = Gun("M1"); Pulse = Gun("Pulse"); Scar = Gun("Scar");
            Auto = Gun("Auto"); Cane = Gun("Cane"); Beast = Gun("Beast"); LazerS = Gun("LazerS"); NormS = Gun("NormS");
            Ranger = Gun("Ranger"); Spaz = Gun("Spaz"); Sawn = Gun("Sawn");
            MP40 = Gun("MP40"); MP5 = Gun("MP5"); LazerSub = Gun("LazerSub"); P90 = Gun("P90"); Skorp = Gun("Skorp"); Uzi = Gun("Uzi");
            Barret = Gun("Barret"); Intervention = Gun("Intervention"); Cannon = Gun("Cannon"); Snipersmg = Gun("Snipersmg"); Lazersniper = Gun("Lazersniper");
            Gatling = Gun("Gatling"); GatlingShotty = Gun("GatlingShotty"); Rocket = Gun("Rocket"); Javalin = Gun("Javalin");
            Flak = Gun("Flak"); BigCannon = Gun("BigCannon"); BeastR = Gun("BeastR");
            LmgClip = Gun("LmgClip"); LmgNorm = Gun("LmgNorm"); LmgLazer = Gun("LmgLazer");
            Pir = Gun("Pir"); Razor = Gun("Razor"); Harpoon = Gun("Harpoon"); Cross = Gun("Cross"); Acid = Gun("Acid");
            Hyper = Gun("Hyper"); Brick = Gun("Brick"); Flame = Gun("Flame");
            Toast = Gun("Toast"); Nerf = Gun("Nerf"); Ray = Gun("Ray"); Water = Gun("Water"); Rain = Gun("Rain");

            // Each melee weapon is four objects, one for each facing, and BuyMelee swaps all four
            // at once.
            FingerEast = Facing("FingerEast"); FingerWest = Facing("FingerWest"); FingerNorth = Facing("FingerNorth"); FingerSouth = Facing("FingerSouth");
            AxeEast = Facing("AxeEast"); AxeWest = Facing("AxeWest"); AxeNorth = Facing("AxeNorth"); AxeSouth = Facing("AxeSouth");
            GolfEast = Facing("GolfEast"); GolfWest = Facing("GolfWest"); GolfNorth = Facing("GolfNorth"); GolfSouth = Facing("GolfSouth");
            CricketEast = Facing("CricketEast"); CricketWest = Facing("CricketWest"); CricketNorth = Facing("CricketNorth"); CricketSouth = Facing("CricketSouth");

            // Both players are given the same Weapon and Melee objects, so any change made to one
            // of these objects shows for both players.
            foreach (Player player in new[] { Player1, Player2 })
            {
                player.CurrentWeapon = Glock;
                player.SecondWeapon = Silenced;
                player.CurrentPrice = 0;
                player.SecondPrice = 0;
                player.Equipped = 4;
                player.MeleeWeaponE = FingerEast;
                player.MeleeWeaponW = FingerWest;
                player.MeleeWeaponN = FingerNorth;
                player.MeleeWeaponS = FingerSouth;
            }
        }

        /// <summary>
        /// Gun and Facing both load through myManager, so they must run after myManager is set, and
        /// their textures go when myManager is unloaded.
        /// </summary>
        Weapon Gun(string name)
        {
            return new Weapon(myManager.Load<Texture2D>(name));
        }

        Melee Facing(string name)
        {
            return new Melee(myManager.Load<Texture2D>(name));
        }
    }
}
