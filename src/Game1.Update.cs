/*
 * Advances the game one frame at a time. The override reads the keyboard, turns it into four
 * controller states through KeyboardGamePad and hands them to the public Update, which keeps this
 * frame's and last frame's states so that each button press counts once. While waitLoad is set,
 * each drawn frame runs the next loading step and nothing else moves. After loading, gameState
 * picks the screen: 10 logo, 11 start, 1 main menu, 2 map choice, 20 character choice, 69 options,
 * 12 and 30 screens that B leaves, and 0 the round. In a round, an open pause menu or shop takes
 * the whole frame; otherwise UpdateRound handles pausing, opening the shop, a second player
 * joining, the wave countdown or Mode48's timer, and fading goo.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Input = Microsoft.Xna.Framework.Input;

namespace nightofthefred
{
    /// <summary>
    /// Moves the game between the screens that Draw shows, one frame at a time.
    /// </summary>
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// The same five names, in the same order, as the character textures LoadContent loads.
        /// Left and right step through this array with wraparound.
        /// </summary>
        static readonly string[] characterNames = { "BigGuy", "Dad", "Geek", "Fred", "Mom" };
        // The options rows that Draw marks: gore 1, 2 and 3, then music on and off.
        static readonly int[] optionRows = { 158, 194, 234, 350, 390 };

        // The four controllers by PlayerIndex, this frame and the last, so a press counts once.
        GamePadState[] pads = new GamePadState[4];
        GamePadState[] lastPads = new GamePadState[4];

        // Set by every drawn frame; the loading steps wait for it.
        bool loadingShown;

        /// <summary>
        /// XNA calls BeginDraw just before each Draw, so loadingShown becoming true means a frame,
        /// with its loading percentage, has been drawn since the last loading step.
        /// </summary>
        protected override bool BeginDraw()
        {
            loadingShown = true;
            return base.BeginDraw();
        }

        /// <summary>
        /// Reads the keyboard once and gives it to KeyboardGamePad for each of the four PlayerIndex
        /// values. The public overload does the rest, so a frame can also be run with states taken
        /// from elsewhere.
        /// </summary>
        protected override void Update(GameTime gameTime)
        {
            KeyboardState keys = Keyboard.GetState();
            GamePadState[] states = new GamePadState[4];
            for (int i = 0; i < 4; i++)
            {
                states[i] = KeyboardGamePad.GetState((PlayerIndex)i, keys);
            }
            Update(gameTime, keys, states);
            base.Update(gameTime);
        }

        /// <summary>
        /// Runs one frame on the given keyboard and the four controllers' states, by PlayerIndex.
        /// </summary>
        public void Update(GameTime gameTime, KeyboardState keys, GamePadState[] states)
        {
            // Keeps the previous array and takes the caller's. A caller must pass a new array each
            // frame: passing the same array again would make lastPads and pads one array, and no
            // Pressed test could ever be true.
            lastPads = pads;
            pads = states;
            // The players' gamePad is refreshed from their index every frame, which covers Player1
            // being moved to another controller on the start screen.
            Player1.gamePad = pads[(int)Player1.PlayerNumber];
            Player2.gamePad = pads[(int)Player2.PlayerNumber];

            // While loading, no gameState is handled, and frames that come between two draws do
            // nothing at all.
            if (waitLoad > 0)
            {
                // One loading step a drawn frame, so Draw shows each percentage, and picks its
                // message on the frames while waitLoad is below 3.
                if (loadingShown)
                {
                    loadingShown = false;
                    // waitLoad counts up 2, 3 and 4 through Load, Load2 and Load3. On the fourth
                    // step it reaches 5 and is then set to 0, so loading ends after four drawn
                    // frames.
                    waitLoad++;
                    if (!NewText)
                    {
                        Load();
                        NewText = true;
                    }
                    else if (!NewText2)
                    {
                        Load2();
                        NewText2 = true;
                    }
                    else if (!almostDone)
                    {
                        Load3();
                        almostDone = true;
                    }
                    else
                    {
                        // LoadGuns arms the players that LoadContent built, so it must run after
                        // LoadContent.
                        LoadGuns();
                        loadGame = true;
                        waitLoad = 0;
                    }
                }
            }
            else if (gameState == 10)
            {
                // The logo fades in to full brightness, holds for a second, then the start screen
                // fades in the same way.
                LogoTimer++;
                // 255 fade frames plus 60 held frames, so the switch comes on the frame LogoTimer
                // reaches 316.
                if (LogoTimer > 255 + 60)
                {
                    LogoTimer = 0;
                    gameState = 11;
                }
            }
            else if (gameState == 11)
            {
                // LogoTimer was reset to 0 when the logo ended; here it climbs to 255 and stays
                // there while the screen waits for a press.
                if (LogoTimer < 255)
                {
                    LogoTimer++;
                }
                // The lowest-numbered controller with Start or A down this frame, whether newly
                // pressed or held, becomes Player1's and from then on drives every menu.
                for (int i = 0; i < 4; i++)
                {
                    if (pads[i].Buttons.Start == ButtonState.Pressed || pads[i].Buttons.A == ButtonState.Pressed)
                    {
                        Player1.PlayerNumber = (PlayerIndex)i;
                        Player1.gamePad = pads[i];
                        assignGamepad = true;
                        // Lifetime statistics are loaded once a player is known, before the main
                        // menu opens.
                        loadStats();
                        Mainmenu.enterWait = 0;
                        gameState = 1;
                        break;
                    }
                }
            }
            else if (gameState == 1)
            {
                Mainmenu.Update(Player1.gamePad);
                konami.Update(Player1.gamePad);
                // Y toggles displayUpdate only on a new press, so holding it down flips it just
                // once.
                if (Pressed(Input.Buttons.Y))
                {
                    displayUpdate = !displayUpdate;
                }
                if (Mainmenu.EnterPressed)
                {
                    Mainmenu.EnterPressed = false;
                    // Entries 1 to 5 lead to map choice, options (with the pointer's enterWait
                    // reset), screen 12, screen 30, and Exit.
                    switch (Mainmenu.currentSelection)
                    {
                        case 1: gameState = 2; break;
                        case 2: gameState = 69; Pointeroptionsmenu.enterWait = 0; break;
                        case 3: gameState = 12; break;
                        case 4: gameState = 30; break;
                        case 5: Exit(); break;
                    }
                }
            }
            else if (gameState == 2)
            {
                // X picks level 2, and A or Y picks level 1, with Y also setting newMap1. If X and
                // Y are pressed on the same frame, level 2 is chosen and newMap1 is still set.
                if (Pressed(Input.Buttons.A) || Pressed(Input.Buttons.Y) || Pressed(Input.Buttons.X))
                {
                    currentlevel = Pressed(Input.Buttons.X) ? 2 : 1;
                    newMap1 = Pressed(Input.Buttons.Y);
                    gameState = 20;
                }
                else if (Pressed(Input.Buttons.B))
                {
                    gameState = 1;
                }
            }
            else if (gameState == 20)
            {
                // If the current name is not in the list, IndexOf gives -1: right then gives (−1 +
                // 1) % 5 = 0, BigGuy, and left gives (−1 + 4) % 5 = 3, Fred.
                int character = Array.IndexOf(characterNames, Player1.CurrentCharacter);
                if (Pressed(Input.Buttons.DPadLeft) || Pressed(Input.Buttons.LeftThumbstickLeft))
                {
                    Player1.CurrentCharacter = characterNames[(character + characterNames.Length - 1) % characterNames.Length];
                }
                if (Pressed(Input.Buttons.DPadRight) || Pressed(Input.Buttons.LeftThumbstickRight))
                {
                    Player1.CurrentCharacter = characterNames[(character + 1) % characterNames.Length];
                }
                if (Pressed(Input.Buttons.A))
                {
                    // A starts the round from wave 1 and moves to gameState 0. B goes back to map
                    // choice and leaves currentlevel as it was.
                    StartRound();
                    gameState = 0;
                }
                else if (Pressed(Input.Buttons.B))
                {
                    gameState = 2;
                }
            }
            else if (gameState == 69)
            {
                Pointeroptionsmenu.Update(Player1.gamePad);
                // currentSelection runs from 1 to 5, so it is shifted to an index from 0 to 4; for
                // example, selection 4 puts the pointer at y 350.
                Pointeroptionsmenu.Position = new Vector2(600, optionRows[Pointeroptionsmenu.currentSelection - 1]);
                if (Pointeroptionsmenu.EnterPressed)
                {
                    Pointeroptionsmenu.EnterPressed = false;
                    // Selections 1 to 3 set gore to that number, 4 turns music on and 5 turns it
                    // off. Settings change only on Enter; moving the pointer alone changes
                    // nothing.
                    if (Pointeroptionsmenu.currentSelection <= 3)
                    {
                        gore = Pointeroptionsmenu.currentSelection;
                    }
                    else
                    {
                        music = Pointeroptionsmenu.currentSelection == 4;
                    }
                }
                if (Pressed(Input.Buttons.B))
                {
                    gameState = 1;
                }
            }
            else if (gameState == 12 || gameState == 30)
            {
                // Screens 12 and 30 take no input except B, which returns to the main menu.
                if (Pressed(Input.Buttons.B))
                {
                    gameState = 1;
                }
            }
            else if (gameState == 0)
            {
                UpdateRound(gameTime, keys);
            }

            // Starting or resetting a round plays Song1; with music off it stops at once.
            if (music == false)
            {
                Song1Instance.Stop();
            }
        }

        bool Pressed(Input.Buttons button)
        {
            return Pressed(Player1.PlayerNumber, button);
        }

        /// <summary>
        /// True only on the frame a button goes from up to down on that controller. A button held
        /// for 30 frames counts on the first of them only.
        /// </summary>
        bool Pressed(PlayerIndex index, Input.Buttons button)
        {
            return pads[(int)index].IsButtonDown(button) && lastPads[(int)index].IsButtonUp(button);
        }

        /// <summary>
        /// The pause menu and the shop each take the whole frame and return early, so while either
        /// is open the wave timer, the Mode48 timer and the goo all stand still.
        /// </summary>
        void UpdateRound(GameTime gameTime, KeyboardState keys)
        {
            if (pause)
            {
                pausemenu.Update(Player1.gamePad);
                if (pausemenu.EnterPressed)
                {
                    pausemenu.EnterPressed = false;
                    switch (pausemenu.currentSelection)
                    {
                        case 1:
                            pause = false;
                            break;
                        case 2:
                            StartRound();
                            pause = false;
                            break;
                        case 3:
                            BackToMainMenu();
                            break;
                        case 4:
                            // Quitting from the pause menu saves the lifetime statistics before
                            // Exit.
                            SaveStats();
                            Exit();
                            break;
                    }
                }
                return;
            }

            if (inShop || inShop2)
            {
                UpdateShop(gameTime, keys);
                return;
            }

            // Either player's Start pauses the game, but Player2's only counts once isCoop is set.
            // The pause menu reopens on its first entry.
            if (Pressed(Input.Buttons.Start) || isCoop && Pressed(Player2.PlayerNumber, Input.Buttons.Start))
            {
                pause = true;
                pausemenu.currentSelection = 1;
                pausemenu.enterWait = 0;
                return;
            }
            // Player1's Back is checked first, so if both players press it on the same frame only
            // Player1 shops. The shop takes over from the next frame.
            if (Pressed(Input.Buttons.Back))
            {
                inShop = true;
            }
            else if (isCoop && Pressed(Player2.PlayerNumber, Input.Buttons.Back))
            {
                inShop2 = true;
            }

            if (!isCoop)
            {
                for (int i = 0; i < 4; i++)
                {
                    // Any controller other than Player1's can join with Start. The pause test
                    // above ignores Player2 until isCoop is set, so the joining press does not
                    // also pause the game, and because Pressed needs a new press it cannot pause
                    // on the next frame either.
                    if (i != (int)Player1.PlayerNumber && Pressed((PlayerIndex)i, Input.Buttons.Start))
                    {
                        isCoop = true;
                        Player2.PlayerNumber = (PlayerIndex)i;
                        Player2.gamePad = pads[i];
                        break;
                    }
                }
            }

            if (betweenWave)
            {
                // Integer division makes the test below true from waveTimer 960 on. At 959, 15 −
                // 15 = 0 is not below 0; at 960, 15 − 16 = −1 is.
                waveTimer++;
                // Draw shows "Press A begin" once the 15 second countdown is past. The timer
                // starts again from 0, where Draw's countdown is still transparent: in Mode48
                // Draw keeps drawing it through the round.
                if (15 - waveTimer / 60 < 0 && Pressed(Input.Buttons.A))
                {
                    betweenWave = false;
                    waveTimer = 0;
                }
            }
            else if (Mode48)
            {
                // The survival timer counts frames; 3600 of them, a minute at 60 a second.
                seconds++;
                if (seconds >= 3600)
                {
                    seconds = 0;
                    minute++;
                }
            }

            // Loops over a copy from ToList so that faded goo can be removed from gooPool during
            // the loop. A goo is removed once its alpha is 0 or less.
            foreach (Goo goo in gooPool.ToList())
            {
                goo.Update(gameTime);
                if (goo.alpha <= 0)
                {
                    gooPool.Remove(goo);
                }
            }
        }

        /// <summary>
        /// Runs the shop for the player who opened it: it sees that player's cash and controller,
        /// and what it asks for (cash taken, a weapon bought, the shop closed) is done here.
        /// </summary>
        void UpdateShop(GameTime gameTime, KeyboardState keys)
        {
            // inShop means Player1 opened the shop; otherwise inShop2 means Player2 did.
            Player player = inShop ? Player1 : Player2;
            // The shop is given the player's current cash before its Update. It answers only with
            // flags and an amount, which are applied to that player here.
            shop.playerCash = player.Cash;
            shop.Update(gameTime, keys, player.gamePad);
            // takeCash is cleared right after the deduction, so each charge is taken once.
            // takeCashAmount is left unchanged for the Buy calls below.
            if (shop.takeCash)
            {
                player.Cash -= shop.takeCashAmount;
                shop.takeCash = false;
            }

            // Each Buy and BuyMelee call tests and clears its own flag. The gun calls record
            // shop.takeCashAmount, the amount just charged, as that slot's price.
            Buy(ref shop.BuyGlock, player, Glock); Buy(ref shop.BuyMagnum, player, Magnum); Buy(ref shop.BuyDeagle, player, Deagle);
            Buy(ref shop.BuySilenced, player, Silenced); Buy(ref shop.BuyRevolver, player, Revolver); Buy(ref shop.BuyRAF, player, RAF);
            Buy(ref shop.BuyLazer, player, Lazer); Buy(ref shop.BuyTiny, player, Tiny); Buy(ref shop.BuySnipe, player, Snipe);
            Buy(ref shop.BuyAK, player, AK); Buy(ref shop.BuyM16, player, M16); Buy(ref shop.BuyFamas, player, Famas);
            Buy(ref shop.BuyM1, player, M1); Buy(ref shop.BuyPulse, player, Pulse); Buy(ref shop.BuyScar, player, Scar);
            Buy(ref shop.BuyAuto, player, Auto); Buy(ref shop.BuyCane, player, Cane); Buy(ref shop.BuyBeast, player, Beast);
            Buy(ref shop.BuyLazerS, player, LazerS); Buy(ref shop.BuyNormS, player, NormS); Buy(ref shop.BuyRanger, player, Ranger);
            Buy(ref shop.BuySpaz, player, Spaz); Buy(ref shop.BuySawn, player, Sawn);
            Buy(ref shop.BuyMP40, player, MP40); Buy(ref shop.BuyMP5, player, MP5); Buy(ref shop.BuyLazerSub, player, LazerSub);
            Buy(ref shop.BuyP90, player, P90); Buy(ref shop.BuySkorp, player, Skorp); Buy(ref shop.BuyUzi, player, Uzi);
            Buy(ref shop.BuyBarret, player, Barret); Buy(ref shop.BuyIntervention, player, Intervention); Buy(ref shop.BuyCannon, player, Cannon);
            Buy(ref shop.BuySnipersmg, player, Snipersmg); Buy(ref shop.BuyLazersniper, player, Lazersniper);
            Buy(ref shop.BuyGatling, player, Gatling); Buy(ref shop.BuyGatlingShotty, player, GatlingShotty); Buy(ref shop.BuyRocket, player, Rocket);
            Buy(ref shop.BuyJavalin, player, Javalin); Buy(ref shop.BuyFlak, player, Flak); Buy(ref shop.BuyBigCannon, player, BigCannon);
            Buy(ref shop.BuyBeastR, player, BeastR);
            Buy(ref shop.BuyLmgClip, player, LmgClip); Buy(ref shop.BuyLmgNorm, player, LmgNorm); Buy(ref shop.BuyLmgLazer, player, LmgLazer);
            Buy(ref shop.BuyPir, player, Pir); Buy(ref shop.BuyRazor, player, Razor); Buy(ref shop.BuyHarpoon, player, Harpoon);
            Buy(ref shop.BuyCross, player, Cross); Buy(ref shop.BuyAcid, player, Acid); Buy(ref shop.BuyHyper, player, Hyper);
            Buy(ref shop.BuyBrick, player, Brick); Buy(ref shop.BuyFlame, player, Flame);
            Buy(ref shop.BuyToast, player, Toast); Buy(ref shop.BuyNerf, player, Nerf); Buy(ref shop.BuyRay, player, Ray);
            Buy(ref shop.BuyWater, player, Water); Buy(ref shop.BuyRain, player, Rain);
            BuyMelee(ref shop.BuyAxe, player, AxeEast, AxeWest, AxeNorth, AxeSouth);
            BuyMelee(ref shop.BuyGolf, player, GolfEast, GolfWest, GolfNorth, GolfSouth);
            BuyMelee(ref shop.BuyCricket, player, CricketEast, CricketWest, CricketNorth, CricketSouth);

            // Closing the shop clears both flags, whichever player had it open.
            if (shop.closeShop)
            {
                shop.closeShop = false;
                inShop = false;
                inShop2 = false;
            }
        }

        /// <summary>
        /// A bought gun goes into the slot in hand, the second one when it is equipped and the
        /// first otherwise, at the price just paid.
        /// </summary>
        void Buy(ref bool flag, Player player, Weapon weapon)
        {
            // flag is passed by ref, so clearing it here clears the shop's own flag and each
            // purchase is applied once. bought adds to the lifetime count.
            if (flag)
            {
                flag = false;
                bought++;
                // Only Equipped == 2 picks the second slot. Any other value, including the 4 that
                // LoadGuns starts with, replaces CurrentWeapon.
                if (player.Equipped == 2)
                {
                    player.SecondWeapon = weapon;
                    player.SecondPrice = shop.takeCashAmount;
                }
                else
                {
                    player.CurrentWeapon = weapon;
                    player.CurrentPrice = shop.takeCashAmount;
                }
            }
        }

        /// <summary>
        /// All four facings are swapped together, so a player never holds facings from two
        /// different melee weapons. Unlike Buy, no price is recorded.
        /// </summary>
        void BuyMelee(ref bool flag, Player player, Melee east, Melee west, Melee north, Melee south)
        {
            if (flag)
            {
                flag = false;
                bought++;
                player.MeleeWeaponE = east;
                player.MeleeWeaponW = west;
                player.MeleeWeaponN = north;
                player.MeleeWeaponS = south;
            }
        }

        /// <summary>A fresh round from wave 1, counting down before A begins it.</summary>
        void StartRound()
        {
            // Callers set gameState themselves: the character select moves to 0 after this, while
            // the pause menu's restart stays in the round. waveTimer 0 starts the first wave's
            // countdown from the beginning.
            RemoveEverything();
            CurrentWave = 1;
            betweenWave = true;
            waveTimer = 0;
        }

        /// <summary>The pause menu's way back to the main menu: the end screen's reset.</summary>
        void BackToMainMenu()
        {
            CurrentWave = 1;
            betweenWave = true;
            waveTimer = 15;
            // Unloads what Load, Load2, Load3 and LoadGuns loaded through myManager, while the
            // assets loaded through Content stay. reloadG is set alongside, and waitLoad is left
            // at 0, so the staged loading does not start again here.
            myManager.Unload();
            reloadG = true;
            RemoveEverything();
            pausemenu.currentSelection = 1;
            pausemenu.enterWait = 0;
            pause = false;
            gameState = 1;
            Mainmenu.currentSelection = 1;
            Mainmenu.Wait2 = 0;
            Mainmenu.BPressed = false;
            Mainmenu.EnterPressed = false;
            // Lifetime statistics are saved last, after the round has been cleared.
            SaveStats();
        }
    }
}
