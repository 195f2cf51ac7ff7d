/*
 * Sets up the game's starting state. Fields hold settings and the wave, level, zoom and colour
 * values. The constructor fixes a 1280x720 back buffer and hooks the Konami code events to a
 * shared konamiCode flag. Initialize then creates a second content manager, gamer services, music
 * players and empty entity lists before handing over to the framework's own initialization.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using EasyStorage;
namespace nightofthefred
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        bool Mode48 = true;
        string text = "";
        int gore = 2;
        bool music = true;
        /// <summary>
        /// These colour and alpha values begin at 255, the top of the 0–255 range of a byte colour
        /// channel, so they start at full strength.
        /// </summary>
        int comboColourR = 255;
        int comboColourG = 255;
        int comboColourB = 255;
        int comboAlpha = 255;
        int buttonAlpha = 255;
        int gameState = 10;
        bool SpawnNewZombie = true;

        int CurrentWave = 1;
        bool betweenWave = true;

        float zoom = 0.45f;
        int currentlevel = 1;

        KonamiCode konami = new KonamiCode();
        public Game1()
        {
            graphics = new GraphicsDeviceManager(this);
            Content.RootDirectory = "Content";
            graphics.PreferredBackBufferWidth = 1280;
            graphics.PreferredBackBufferHeight = 720;
            // Both handlers write the same konamiCode flag, so a wrong entry after a right one
            // turns the flag off again.
            konami.CodeEnteredRight += new CodeEnteredEventHandler(konami_CodeEnteredRight);
            konami.CodeEnteredWrong += new CodeEnteredEventHandler(konami_CodeEnteredWrong);
        }

        void konami_CodeEnteredWrong(object sender, EventArgs e)
        {
            konamiCode = false;
        }

        void konami_CodeEnteredRight(object sender, EventArgs e)
        {
            konamiCode = true;
        }


        protected override void Initialize()
        {
            // This second ContentManager shares the main one's services and root folder, so assets
            // loaded through it can be unloaded apart from Content.
            myManager = new ContentManager(Content.ServiceProvider, Content.RootDirectory);

            // A component added here, before base.Initialize, is initialized along with the game.
            Components.Add(new GamerServicesComponent(this));
            musicPlayer = new Music();
            musicPlayer2 = new Music();
            healthR = new List<HealthR>();
            vending = new List<Vending>();
            explosion = new List<Explosion>();
            gems = new List<Gems>();
            Screams = new List<Scream>();
            spits = new List<Spit>();
            spitPool = new List<SpitPool>();
            random = new Random();
            bullets = new List<Bullet>();
            zombies = new List<Zombie>();
            spitters = new List<Spitter>();
            tank = new List<Tank>();
            exile = new List<Exile>();
            brutes = new List<Large>();
            sticks = new List<Stick>();
            booms = new List<Boom>();
            regens = new List<Regen>();
            limbs = new List<Limbs>();
            splats = new List<Splat>();
            damagetext = new List<DamageText>();
            infects = new List<Infect>();
            gooPool = new List<Goo>();


            // base.Initialize initializes components and then calls LoadContent, so every list
            // above already exists, empty, when content loading runs.
            base.Initialize();
        }
    }
}
