/*
 * Draws one frame of the game. While waitLoad is positive it shows a loading screen with a random
 * tip and a progress figure. Once loadGame is set, it draws the screen for the current gameState.
 * The in-game state builds its picture from a fixed sequence of SpriteBatch passes: world-space
 * ground and shadows, spit pools, depth-sorted characters and bullets, effects and damage numbers,
 * then a screen-space HUD. Besides drawing, it advances some shared Game1 state: the tank wave
 * timer, the blinking prompt, the end-screen counters and the end-screen menu, which can return to
 * the main menu and save statistics.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using System.Xml.Serialization;
using EasyStorage;
using System.IO.IsolatedStorage;

namespace nightofthefred
{
    /// <summary>
    /// This is the main type for your game.
    /// </summary>
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// Called by the framework once per frame. Everything after the loading overlay sits inside
        /// the loadGame block, so until loadGame is set only the loading screens are drawn.
        /// </summary>
        protected override void Draw(GameTime gameTime)
        {
            // Cleared first so the previous frame never shows through; the loading branch below
            // clears again to black.
            GraphicsDevice.Clear(Color.CornflowerBlue);
            // While waitLoad is positive, the loading screen is built with its own SpriteBatch and
            // font, separate from the shared spriteBatch field.
            if(waitLoad>0)
            {
                // This int local hides the member named random only inside this block; the random
                // used by the bullet code further down is a different member.
                int random = 0;
                  // A new Random is made on every drawn frame, so while waitLoad stays below 3 the
                  // chosen tip can change from one frame to the next.
                  Random generate = new Random();
                  // Next(11) returns 0 to 10, so values 0, 1 and 2 all pick the first message, a 3
                  // in 11 chance.
                  random = generate.Next(11);
                  // Only below 3 is text replaced; from 3 upward the field keeps whatever message
                  // it last held.
                  if (waitLoad < 3)
                  {
                      // The values 0 to 10 each map to exactly one message, so text is always set
                      // whenever this block runs.
                      if(random <=2)
                      {
                          text = "You should go follow us on Twitter whilst you are waiting... @WelvaBex";
                      }
                      if (random == 3)
                      {
                          text = "Go stick the Kettle on while you wait";
                      }
                      if (random == 4)
                      {
                          text = "It takes a while to load AWESOME";
                      }
                      if (random == 5)
                      {
                          text = "Just trying to find Fred, he ran away again";
                      }
                      if (random == 6)
                      {
                          text = "If you read this you smell";
                      }
                      if (random == 7)
                      {
                          text = "Shout POTATO to continue";
                      }
                      if (random == 8)
                      {
                          text = "Dawn of the Fred? More like BORED of the Fred!";
                      }
                      if (random == 9)
                      {
                          text = "Wash your hands";
                      }
                      if (random == 10)
                      {
                          text = "We are watching you...";
                      }
                      
                  }

                  // Black replaces the earlier blue clear as the backdrop behind the loading
                  // texture.
                  GraphicsDevice.Clear(Color.Black);
              // This batch is created, used and disposed within the same frame, so nothing of it
              // outlives the loading screen.
              SpriteBatch loadingBatch = new SpriteBatch(GraphicsDevice);
              // Content.Load hands back the cached asset after the first load of a name, so
              // calling it every frame does not read the file again.
              SpriteFont loadingFont = Content.Load<SpriteFont>("font1");
              loadingBatch.Begin();
              Texture2D LoadingScreen = Content.Load<Texture2D>("LoadingScreen");
              // The background texture is queued before the text, and this default Begin draws in
              // call order, so the text lies on top.
              loadingBatch.Draw(LoadingScreen, new Vector2(0f, 0f), Color.White);
              loadingBatch.DrawString(loadingFont, "LOADING", new Vector2(100f, 400f), Color.White);
              loadingBatch.DrawString(loadingFont, "This may take a few seconds... or possibly a lot of seconds", new Vector2(100f, 450f), Color.White);
              // The ?? keeps DrawString from receiving null on frames before any message has been
              // picked.
              loadingBatch.DrawString(loadingFont, text ?? "", new Vector2(100f, 500f), Color.White);
              loadingBatch.End();
              loadingBatch.Dispose();
            }
            // A second pass adds the progress figure under the tips, in its own batch so it lands
            // over the loading screen just drawn.
            if (waitLoad > 0)
            {
                SpriteBatch loadingBatch = new SpriteBatch(GraphicsDevice);
                SpriteFont loadingFont = Content.Load<SpriteFont>("font1");
                loadingBatch.Begin();

                // The four conditions exclude each other and cover every combination, so exactly
                // one figure shows: almostDone wins with 90%, then NewText2 gives 75%, then
                // NewText 50%, and with none set 10%.
                if(almostDone)
                {
                    loadingBatch.DrawString(loadingFont, "90%", new Vector2(100f, 600f), Color.Green);
                }
                if (NewText2 && !almostDone)
                {
                    loadingBatch.DrawString(loadingFont, "75%", new Vector2(100f, 600f), Color.Yellow);
                }
                if (NewText && !almostDone && !NewText2)
                {
                    loadingBatch.DrawString(loadingFont, "50%", new Vector2(100f, 600f), Color.Yellow);
                }
                if (!NewText && !almostDone && !NewText2)
                {
                    loadingBatch.DrawString(loadingFont, "10%", new Vector2(100f, 600f), Color.DarkRed);
                }

                loadingBatch.End();
                loadingBatch.Dispose();
            }
            // All menu screens share one Begin/End of the shared spriteBatch whatever the
            // gameState; the in-game view opens its own batches after this one ends.
            if (loadGame)
            {
                spriteBatch.Begin();

                // State 69 draws the options screen. The pointer shows the cursor, and a second,
                // horizontally flipped copy at x 670 marks the current gore level and music
                // setting.
                if (gameState == 69)
                {
                    spriteBatch.Draw(OptionMenu, new Vector2(0f, 0f), Color.White);
                    spriteBatch.Draw(Pointeroptionsmenu.Character, Pointeroptionsmenu.Position, Color.White);
                    // A gore of 1, 2 or 3 puts the marker at y 158, 194 or 234; any other value
                    // draws no gore marker. The rectangle uses the texture width for both its
                    // width and its height.
                    if (gore == 1)
                    {
                        spriteBatch.Draw(Pointeroptionsmenu.Character, new Rectangle(670, 158, Pointeroptionsmenu.Character.Width, Pointeroptionsmenu.Character.Width), null, Color.White, 0, new Vector2(0.0f, 0.0f), SpriteEffects.FlipHorizontally, 1);
                    }
                    if (gore == 2)
                    {
                        spriteBatch.Draw(Pointeroptionsmenu.Character, new Rectangle(670, 194, Pointeroptionsmenu.Character.Width, Pointeroptionsmenu.Character.Width), null, Color.White, 0, new Vector2(0.0f, 0.0f), SpriteEffects.FlipHorizontally, 1);
                    }
                    if (gore == 3)
                    {
                        spriteBatch.Draw(Pointeroptionsmenu.Character, new Rectangle(670, 234, Pointeroptionsmenu.Character.Width, Pointeroptionsmenu.Character.Width), null, Color.White, 0, new Vector2(0.0f, 0.0f), SpriteEffects.FlipHorizontally, 1);
                    }

                    // Music on marks y 350 and music off marks y 390, so exactly one music marker
                    // is drawn.
                    if (music == true)
                    {
                        spriteBatch.Draw(Pointeroptionsmenu.Character, new Rectangle(670, 350, Pointeroptionsmenu.Character.Width, Pointeroptionsmenu.Character.Width), null, Color.White, 0, new Vector2(0.0f, 0.0f), SpriteEffects.FlipHorizontally, 1);
                    }
                    else
                    {
                        spriteBatch.Draw(Pointeroptionsmenu.Character, new Rectangle(670, 390, Pointeroptionsmenu.Character.Width, Pointeroptionsmenu.Character.Width), null, Color.White, 0, new Vector2(0.0f, 0.0f), SpriteEffects.FlipHorizontally, 1);
                    }
                }
                // States 30, 20 and 2 each draw a single full-screen texture at the origin.
                if (gameState == 30)
                {
                    spriteBatch.Draw(beastM, new Vector2(0f, 0f), Color.White);
                }
                // State 12 draws the diary page; the statistics text appears only while the
                // diary's selection is 1.
                if (gameState == 12)
                {
                    spriteBatch.Draw(FredsDiary, new Vector2(0f, 0f), Color.White);

                    if (FredsBook.currentSelection == 1)
                    {
                        string seconds1 = (seconds / 60).ToString("00");
                        string minutes = (minute).ToString("00");
                        // Each statistic line sits 30 pixels below the one before it, starting at
                        // y 70, all at x 710.
                        spriteBatch.DrawString(font1, "Kills: " + kills, new Vector2(700f + 10, 70f), Color.Black);
                        spriteBatch.DrawString(font1, "Damage Dealt: " + damage, new Vector2(700f + 10, 100f), Color.Black);
                        spriteBatch.DrawString(font1, "Weapons Bought: " + bought, new Vector2(700f + 10, 130f), Color.Black);
                        spriteBatch.DrawString(font1, "Money Recieved: " + money, new Vector2(700f + 10, 160f), Color.Black);
                        spriteBatch.DrawString(font1, "Waves Completed: " + waves, new Vector2(700f + 10, 190f), Color.Black);
                        spriteBatch.DrawString(font1, "Max Wave Reached: " + maxWave, new Vector2(700f + 10, 220f), Color.Black);
                        spriteBatch.DrawString(font1, "Limbs Blown Sky High: " + limbsStats, new Vector2(700f + 10, 250f), Color.Black);
                    }
                }
                if (gameState == 20)
                {
                    spriteBatch.Draw(characterSelectT, new Vector2(0f, 0f), Color.White);
                }
                if (gameState == 10)
                {
                    // LogoTimer feeds all three colour channels, so the logo is black at zero and
                    // brightens as LogoTimer grows; the start screen below uses the same value.
                    spriteBatch.Draw(LogoScreen, new Vector2(0f, 0f), new Color(LogoTimer, LogoTimer, LogoTimer));
                }
                if (gameState == 11)
                {
                    spriteBatch.Draw(StartScreen, new Vector2(0f, 0f), new Color(LogoTimer, LogoTimer, LogoTimer));
                }
                if (gameState == 1)
                {
                    // screenNumber 1 to 5 picks one of five full menu images; any other value
                    // draws no menu background.
                    if (Mainmenu.screenNumber == 1)
                    {
                        spriteBatch.Draw(MainmenuScreen, new Vector2(0f, 0f), Color.White);
                    }
                    if (Mainmenu.screenNumber == 2)
                    {
                        spriteBatch.Draw(MainmenuScreen2, new Vector2(0f, 0f), Color.White);
                    }
                    if (Mainmenu.screenNumber == 3)
                    {
                        spriteBatch.Draw(MainmenuScreen3, new Vector2(0f, 0f), Color.White);
                    }
                    if (Mainmenu.screenNumber == 4)
                    {
                        spriteBatch.Draw(MainmenuScreen4, new Vector2(0f, 0f), Color.White);
                    }
                    if (Mainmenu.screenNumber == 5)
                    {
                        spriteBatch.Draw(MainmenuScreen5, new Vector2(0f, 0f), Color.White);
                    }
                    // Outside trial mode, Plaster is drawn with Palpha in all four channels, and
                    // Palpha rises once per drawn frame, so the image fades in the longer the menu
                    // stays up.
                    if (!Guide.IsTrialMode)
                    {
                        Palpha += 1;
                        spriteBatch.Draw(Plaster, new Vector2(448f, 324f), new Color(Palpha, Palpha, Palpha, Palpha));
                    }

                    // MM popup
                    spriteBatch.Draw(UpdateButton, new Vector2(10f, 10f), Color.White);
                    // The update overlay covers the whole screen and is queued after the menu, so
                    // it sits on top of it.
                    if (displayUpdate)
                    {
                        spriteBatch.Draw(screenUpdate, new Vector2(0f, 0f), Color.White);
                    }
                }
                // State 2 draws the map select background only; any cursor is drawn elsewhere.
                if (gameState == 2)
                {
                    spriteBatch.Draw(MapSelectScreen, new Vector2(0f, 0f), Color.White);
                }
                // Ends the menu batch; this End is reached whatever the gameState, including in
                // game.
                spriteBatch.End();
            //the game
            if (gameState == 0)
            {
                // The in-game view builds a fresh Camera every frame. Only zoom and camRot carry
                // over in fields, and every world-space batch below reuses this camera's
                // transformation.
                Camera camera1 = new Camera();
                camera1.Zoom = zoom;

                // Song6Instance is stopped again on every frame while awoken is true.
                if (awoken == true)
                {
                    Song6Instance.Stop();
                }

                // The camera follows the players except during the first 360 awokenTimer ticks
                // after awoken is set, when it looks at exileLoc instead. Each player view adds 50
                // and 75 plus the manual offsets movecamX and movecamY.
                if (awoken == false || awokenTimer > 360)
                {
                    if (isCoop == false)
                    {
                        camera1.Pos =
                        new Vector2(Player1.Position.X + 50 + movecamX, Player1.Position.Y + 75 + movecamY); //should be +75
                    }
                    // In co-op the camera centres on the midpoint while both players live: players
                    // at (100, 200) and (300, 400) give (250 + movecamX, 375 + movecamY).
                    if (isCoop == true)
                    {
                        if (Player1.Health > 0 && Player2.Health > 0)
                        {
                            camera1.Pos =
                            new Vector2((Player1.Position.X + Player2.Position.X) / 2 + 50 + movecamX, (Player1.Position.Y + Player2.Position.Y) / 2 + 75 + movecamY);
                        }

                        // These two checks run in order, so when both players are dead the second
                        // one wins and the camera goes back to Player1.
                        if (Player1.Health <= 0)
                        {
                            camera1.Pos =
                         new Vector2(Player2.Position.X + 50 + movecamX, Player2.Position.Y + 75 + movecamY);
                        }

                        if (Player2.Health <= 0)
                        {
                            camera1.Pos =
                         new Vector2(Player1.Position.X + 50 + movecamX, Player1.Position.Y + 75 + movecamY);
                        }
                    }
                }
                else
                {
                    // they have been awoken
                    if (awokenTimer < 180)
                    {
                        // Zoom grows by 0.0035 on each frame with awokenTimer below 180, so 180
                        // such frames add 0.63. Because zoom is a field, it keeps the larger value
                        // afterwards.
                        zoom += 0.0035f;
                    }
                    // This view adds movecamX but not movecamY. On level 2 it is replaced by a
                    // view 500 pixels lower.
                    camera1.Pos =
                        new Vector2(exileLoc.X + 50 + movecamX, exileLoc.Y + 75); //should be +75
                    if (currentlevel == 2)
                    {
                        camera1.Pos =
                       new Vector2(exileLoc.X + 50 + movecamX, exileLoc.Y + 75 + 500);
                    }
                }

                // Rotation comes from the camRot field and is set before the transformation is
                // fetched, so every world pass uses it.
                camera1.Rotation = camRot;
                // First world pass. It is Deferred, so sprites appear in call order: ground tiles,
                // level art, splats, gems and shadows, all under the camera transform.
                spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend, null, null, null, null, camera1.get_transformation(GraphicsDevice));
                if (currentlevel == 1)
                {

                    // Each row of ground tiles begins at its own threshold of i and spaces tiles
                    // 2000 apart. For the row at y -6000, i from 10 to 79 gives x = -16000 + (i -
                    // 10) * 2000, running from -16000 to 122000 in 70 tiles; the row at y 0 starts
                    // at i 40 and holds 40 tiles.
                    for (int i = 0; i < 80; i++) //width
                    {
                        // newMap1 swaps Grass for Dirt with the same layout.
                        if (newMap1 == false)
                        {
                            if (i >= 70)
                            {
                                spriteBatch.Draw(Grass, new Vector2(-16 * 1000 + (i - 10) * 2 * 1000, -10 * 1000), Color.White);
                            }

                            if (i >= 60)
                            {
                                spriteBatch.Draw(Grass, new Vector2(-16 * 1000 + (i - 60) * 2 * 1000, 4 * 1000), Color.White);
                            }

                            if (i >= 50)
                            {
                                spriteBatch.Draw(Grass, new Vector2(-16 * 1000 + (i - 50) * 2 * 1000, 2 * 1000), Color.White);
                            }

                            if (i >= 40)
                            {
                                spriteBatch.Draw(Grass, new Vector2(-16 * 1000 + (i - 40) * 2 * 1000, 0), Color.White);
                            }

                            if (i >= 30)
                            {
                                spriteBatch.Draw(Grass, new Vector2(-16 * 1000 + (i - 30) * 2 * 1000, -2 * 1000), Color.White);
                            }

                            if (i >= 20)
                            {
                                spriteBatch.Draw(Grass, new Vector2(-16 * 1000 + (i - 20) * 2 * 1000, -4 * 1000), Color.White);
                            }

                            if (i >= 10)
                            {
                                spriteBatch.Draw(Grass, new Vector2(-16 * 1000 + (i - 10) * 2 * 1000, -6 * 1000), Color.White);
                            }

                            if (i >= 0)
                            {
                                spriteBatch.Draw(Grass, new Vector2(-16 * 1000 + (i - 10) * 2 * 1000, -8 * 1000), Color.White); //NEW!!!
                            }
                        }
                        else
                        {
                            if (i >= 70)
                            {
                                spriteBatch.Draw(Dirt, new Vector2(-16 * 1000 + (i - 10) * 2 * 1000, -10 * 1000), Color.White);
                            }

                            if (i >= 60)
                            {
                                spriteBatch.Draw(Dirt, new Vector2(-16 * 1000 + (i - 60) * 2 * 1000, 4 * 1000), Color.White);
                            }

                            if (i >= 50)
                            {
                                spriteBatch.Draw(Dirt, new Vector2(-16 * 1000 + (i - 50) * 2 * 1000, 2 * 1000), Color.White);
                            }

                            if (i >= 40)
                            {
                                spriteBatch.Draw(Dirt, new Vector2(-16 * 1000 + (i - 40) * 2 * 1000, 0), Color.White);
                            }

                            if (i >= 30)
                            {
                                spriteBatch.Draw(Dirt, new Vector2(-16 * 1000 + (i - 30) * 2 * 1000, -2 * 1000), Color.White);
                            }

                            if (i >= 20)
                            {
                                spriteBatch.Draw(Dirt, new Vector2(-16 * 1000 + (i - 20) * 2 * 1000, -4 * 1000), Color.White);
                            }

                            if (i >= 10)
                            {
                                spriteBatch.Draw(Dirt, new Vector2(-16 * 1000 + (i - 10) * 2 * 1000, -6 * 1000), Color.White);
                            }

                            if (i >= 0)
                            {
                                spriteBatch.Draw(Dirt, new Vector2(-16 * 1000 + (i - 10) * 2 * 1000, -8 * 1000), Color.White); //NEW!!!
                            }
                        }
                    }
                    // Level art is drawn after the tiles so it covers them.
                    level1.draw(spriteBatch);
                }
                if (currentlevel == 2)
                {
                    // Level 2 uses the Grass layout only, with no newMap1 choice.
                    for (int i = 0; i < 80; i++) //width
                    {
                        if (i >= 70)
                        {
                            spriteBatch.Draw(Grass, new Vector2(-16 * 1000 + (i - 10) * 2 * 1000, -10 * 1000), Color.White);
                        }

                        if (i >= 60)
                        {
                            spriteBatch.Draw(Grass, new Vector2(-16 * 1000 + (i - 60) * 2 * 1000, 4 * 1000), Color.White);
                        }

                        if (i >= 50)
                        {
                            spriteBatch.Draw(Grass, new Vector2(-16 * 1000 + (i - 50) * 2 * 1000, 2 * 1000), Color.White);
                        }

                        if (i >= 40)
                        {
                            spriteBatch.Draw(Grass, new Vector2(-16 * 1000 + (i - 40) * 2 * 1000, 0), Color.White);
                        }

                        if (i >= 30)
                        {
                            spriteBatch.Draw(Grass, new Vector2(-16 * 1000 + (i - 30) * 2 * 1000, -2 * 1000), Color.White);
                        }

                        if (i >= 20)
                        {
                            spriteBatch.Draw(Grass, new Vector2(-16 * 1000 + (i - 20) * 2 * 1000, -4 * 1000), Color.White);
                        }

                        if (i >= 10)
                        {
                            spriteBatch.Draw(Grass, new Vector2(-16 * 1000 + (i - 10) * 2 * 1000, -6 * 1000), Color.White);
                        }

                        if (i >= 0)
                        {
                            spriteBatch.Draw(Grass, new Vector2(-16 * 1000 + (i - 10) * 2 * 1000, -8 * 1000), Color.White); //NEW!!!

                        }
                    }
                    // Level 2 art likewise goes on top of its tiles.
                    level2.draw(spriteBatch);
                }
                // Splats appear only when gore is above 1. Types 1 to 3 each pick their own
                // texture, and every other type value, including 0, uses Splat4.
                foreach (Splat splat in splats)
                {
                    if (gore > 1)
                    {
                        if (splat.Type == 1)
                        {
                            spriteBatch.Draw(Splat, splat.Position, Color.White);
                        }
                        else if (splat.Type == 2)
                        {
                            spriteBatch.Draw(Splat2, splat.Position, Color.White);
                        }
                        else if (splat.Type == 3)
                        {
                            spriteBatch.Draw(Splat3, splat.Position, Color.White);
                        }
                        else
                        {
                            spriteBatch.Draw(Splat4, splat.Position, Color.White);
                        }
                    }
                }

                //gemst
                foreach (Gems gem in gems)
                {
                    // Gems draw themselves in this ground pass, so they lie under every character
                    // drawn later.
                    gem.Draw(spriteBatch);
                }

                //shadows for things

                if (Player1.CurrentCharacter == "BigGuy")
                {
                    // Shadows are drawn in the ground pass, so characters from the later batches
                    // cover them. Each character offsets its shadow 130 below its position, with
                    // an x shift of 10, -2 or 7 depending on who it is.
                    spriteBatch.Draw(Shadow, new Vector2(Player1.Position.X + 10, Player1.Position.Y + 130), Color.White);
                }
                if (Player1.CurrentCharacter == "Dad")
                {
                    spriteBatch.Draw(Shadow, new Vector2(Player1.Position.X + 10, Player1.Position.Y + 130), Color.White);
                }
                if (Player1.CurrentCharacter == "Geek")
                {
                    spriteBatch.Draw(Shadow, new Vector2(Player1.Position.X -2, Player1.Position.Y + 130), Color.White);
                }
                if (Player1.CurrentCharacter == "Fred")
                {
                    spriteBatch.Draw(Shadow, new Vector2(Player1.Position.X + 7, Player1.Position.Y + 130), Color.White);
                }
                if (Player1.CurrentCharacter == "Mom")
                {
                    spriteBatch.Draw(Shadow, new Vector2(Player1.Position.X + 7, Player1.Position.Y + 130), Color.White);
                }
                // Player 2's checks end in a default shadow at +7, so any character name gets one.
                // Player 1's separate checks draw nothing for a name outside these five.
                if (isCoop == true)
                {
                    if (Player2.CurrentCharacter == "BigGuy")
                    {
                        spriteBatch.Draw(Shadow, new Vector2(Player2.Position.X + 10, Player2.Position.Y + 130), Color.White);
                    }
                    else if (Player2.CurrentCharacter == "Dad")
                    {
                        spriteBatch.Draw(Shadow, new Vector2(Player2.Position.X + 10, Player2.Position.Y + 130), Color.White);
                    }
                    else if (Player2.CurrentCharacter == "Geek")
                    {
                        spriteBatch.Draw(Shadow, new Vector2(Player2.Position.X - 2, Player2.Position.Y + 130), Color.White);
                    }
                    else if (Player2.CurrentCharacter == "Fred")
                    {
                        spriteBatch.Draw(Shadow, new Vector2(Player2.Position.X + 7, Player2.Position.Y + 130), Color.White);
                    }
                    else if (Player2.CurrentCharacter == "Mom")
                    {
                        spriteBatch.Draw(Shadow, new Vector2(Player2.Position.X + 7, Player2.Position.Y + 130), Color.White);
                    }

                    else
                    {
                        spriteBatch.Draw(Shadow, new Vector2(Player2.Position.X + 7, Player2.Position.Y + 130), Color.White);
                    }

                }
                foreach (Zombie zombie in zombies)
                {
                    // checkSpawn above 60 gates both the shadow and the sprite for zombies,
                    // screams, brutes, booms, regens and infects; spitters and tanks get their
                    // shadow every frame without that check.
                    if (zombie.checkSpawn > 60)
                    {
                        spriteBatch.Draw(Shadow, new Vector2(zombie.Position.X + 7, zombie.Position.Y + 140), Color.White);
                    }
                }
                foreach (Spitter spitter in spitters)
                {
                    spriteBatch.Draw(Shadow, new Vector2(spitter.Position.X + 7, spitter.Position.Y + 140), Color.White);
                }
                foreach (Scream scream in Screams)
                {
                    if (scream.checkSpawn > 60)
                    {
                        spriteBatch.Draw(Shadow, new Vector2(scream.Position.X + 7, scream.Position.Y + 140), Color.White);
                    }
                }
                foreach (Large large in brutes)
                {
                    if (large.checkSpawn > 60)
                    {
                        // Brutes, booms, exiles, regens and tanks use the larger Shadow2, each
                        // with its own offset.
                        spriteBatch.Draw(Shadow2, new Vector2(large.Position.X + 30, large.Position.Y + 180), Color.White);
                    }
                }
                foreach (Boom boom in booms)
                {
                    if (boom.checkSpawn > 60)
                    {
                        spriteBatch.Draw(Shadow2, new Vector2(boom.Position.X + 30, boom.Position.Y + 180), Color.White);
                    }
                }
                foreach (Exile ex in exile)
                {
                    // An exile's shadow is hidden while its teleport flag is set.
                    if (ex.teleport == false)
                    {
                        spriteBatch.Draw(Shadow2, new Vector2(ex.Position.X + 60, ex.Position.Y + 375), Color.White);
                    }
                }

                foreach (Regen rage in regens)
                {
                    if (rage.checkSpawn > 60)
                    {
                        spriteBatch.Draw(Shadow2, new Vector2(rage.Position.X + 32, rage.Position.Y + 230), Color.White);
                    }
                }

                foreach (Tank tan in tank)
                {
                    spriteBatch.Draw(Shadow2, new Vector2(tan.Position.X + 50, tan.Position.Y + 260), Color.White);
                }

                foreach (Limbs lim in limbs)
                {
                    if (gore > 1)
                    {
                        // Each limb offsets its shadow by its own shadowCast value, so the gap
                        // between limb and shadow varies per limb; like other gore, limb shadows
                        // need gore above 1.
                        spriteBatch.Draw(Shadow, new Vector2(lim.Position.X - 50, lim.Position.Y + lim.shadowCast), Color.White);
                    }
                }
                // Ending here flushes the ground pass; every later batch draws over it.
                spriteBatch.End();
                //spit pool
                spriteBatch.Begin(SpriteSortMode.BackToFront, null, null, null, null, null, camera1.get_transformation(GraphicsDevice));

                foreach (Goo spit1 in gooPool)
                {
                    // alpha goes into all four channels, which suits premultiplied alpha blending,
                    // so the pool fades evenly as alpha drops.
                    spriteBatch.Draw(SplatSpit1, spit1.Position, new Color(spit1.alpha, spit1.alpha, spit1.alpha, spit1.alpha));
                }
                foreach (SpitPool spit1 in spitPool)
                {
                    // Only types 0 and 1 are drawn, and both use SplatSpit1.
                    if (spit1.Type == 1)
                    {
                        spriteBatch.Draw(SplatSpit1, spit1.Position, new Color(spit1.alpha, spit1.alpha, spit1.alpha, spit1.alpha));
                    }
                    if (spit1.Type == 0)
                    {
                        spriteBatch.Draw(SplatSpit1, spit1.Position, new Color(spit1.alpha, spit1.alpha, spit1.alpha, spit1.alpha));
                    }
                }
                spriteBatch.End();

                // Main sprite pass, sorted FrontToBack by layer depth: sprites with larger depths
                // are drawn later and cover smaller ones. Vending machines and bullets pass a
                // depth taken from their Y, so things lower on the map overlap things above them.
                spriteBatch.Begin(SpriteSortMode.FrontToBack, BlendState.AlphaBlend, null, null, null, null, camera1.get_transformation(GraphicsDevice));
                //walls

                if (currentlevel == 1)
                {
                    level1Walls.draw(spriteBatch);
                }
                if (currentlevel == 2)
                {
                    level2Walls.draw(spriteBatch);
                }
                // Used machines switch to Vending2T, and both textures use depth Y + 120.
                foreach (Vending vend in vending)
                {
                    if (vend.Used == false)
                    {
                        spriteBatch.Draw(VendingT, vend.Position, null, Color.White, 0, new Vector2(0, 0), 1, SpriteEffects.None, vend.Position.Y + 120);
                    }
                    else
                    {
                        spriteBatch.Draw(Vending2T, vend.Position, null, Color.White, 0, new Vector2(0, 0), 1, SpriteEffects.None, vend.Position.Y + 120);
                    }
                }
                // Weapons are queued before bodies, but in this sorted pass depth, not call order,
                // decides overlap. A player at zero health draws neither a weapon nor a body.
                if (Player1.Health > 0)
                {
                    Player1.DrawWeapon(spriteBatch);
                }
                if (isCoop == true && Player2.Health > 0)
                {
                    Player2.DrawWeapon(spriteBatch);
                }
                foreach (Limbs lim in limbs)
                {
                    if (gore > 1)
                    {
                        lim.Draw(spriteBatch);
                    }
                }
                if (Player1.Health > 0)
                {
                    Player1.Draw(spriteBatch);
                }
                if (isCoop == true && Player2.Health > 0)
                {
                    Player2.Draw(spriteBatch);
                }

                // showVending puts the sell prompt 250 pixels left of the player chosen by
                // vendNumber and the buy prompt 200 pixels right of them, with the prices 200
                // pixels lower.
                if (showVending == true)
                {
                    if (vendNumber == 1)
                    {
                        spriteBatch.Draw(pressX, new Vector2(Player1.Position.X - 250, Player1.Position.Y + 0), Color.White);
                        spriteBatch.Draw(pressY, new Vector2(Player1.Position.X + 200, Player1.Position.Y + 0), Color.White);

                        // The buy price is always the fixed text $5000.
                        spriteBatch.DrawString(font2, "$5000", new Vector2(Player1.Position.X + 200, Player1.Position.Y + 200), Color.White);

                        if (Player1.Equipped == 4)
                        {
                            // The sell price is a quarter of the weapon's price, so 1000 shows
                            // $250. Equipped 4 refers to the current weapon, 2 to the second
                            // weapon, and 3 to the melee weapon, which shows N/A.
                            float sellPrice = Player1.CurrentPrice / 4;
                            spriteBatch.DrawString(font2, "$" + (int)sellPrice, new Vector2(Player1.Position.X - 250, Player1.Position.Y + 200), Color.White);
                        }

                        if (Player1.Equipped == 2)
                        {
                            float sellPrice = Player1.SecondPrice / 4;
                            spriteBatch.DrawString(font2, "$" + sellPrice, new Vector2(Player1.Position.X - 250, Player1.Position.Y + 200), Color.White);
                        }

                        if (Player1.Equipped == 3)
                        {
                            spriteBatch.DrawString(font2, "N/A", new Vector2(Player1.Position.X - 250, Player1.Position.Y + 200), Color.White);
                        }
                    }
                    if (vendNumber == 2)
                    {
                        spriteBatch.Draw(pressX, new Vector2(Player2.Position.X - 250, Player2.Position.Y + 0), Color.White);
                        spriteBatch.Draw(pressY, new Vector2(Player2.Position.X + 200, Player2.Position.Y + 0), Color.White);

                        spriteBatch.DrawString(font2, "$5000", new Vector2(Player2.Position.X + 200, Player2.Position.Y + 200), Color.White);

                        if (Player2.Equipped == 4)
                        {
                            float sellPrice = Player2.CurrentPrice / 4;
                            spriteBatch.DrawString(font2, "$" + (int)sellPrice, new Vector2(Player2.Position.X - 250, Player2.Position.Y + 200), Color.White);
                        }

                        if (Player2.Equipped == 2)
                        {
                            float sellPrice = Player2.SecondPrice / 4;
                            spriteBatch.DrawString(font2, "$" + sellPrice, new Vector2(Player2.Position.X - 250, Player2.Position.Y + 200), Color.White);
                        }
                    }
                }

                // Zombies are drawn only within a Distance of 3000 and only after checkSpawn
                // passes 60.
                foreach (Zombie zombie in zombies)
                {
                    if (zombie.Distance < 3000)
                    {
                        if (zombie.checkSpawn > 60)
                        {
                            zombie.Draw(spriteBatch);
                        }
                    }
                }

                // Spitters, exiles, tanks, sticks, brutes, booms, regens and screams draw on every
                // frame; only infects and zombies wait on checkSpawn here.
                foreach (Spitter spitter in spitters)
                {

                    spitter.Draw(spriteBatch);
                }


                foreach (Exile ex in exile)
                {

                    ex.Draw(spriteBatch);
                }
                foreach (Tank tan in tank)
                {

                    tan.Draw(spriteBatch);
                }


                foreach (Stick stick in sticks)
                {

                    stick.Draw(spriteBatch);
                }

                foreach (Infect infect in infects)
                {
                    if (infect.checkSpawn > 60)
                    {
                        infect.Draw(spriteBatch);
                    }
                }

                foreach (Large large in brutes)
                {
                    large.Draw(spriteBatch);
                }

                foreach (Boom boom in booms)
                {
                    boom.Draw(spriteBatch);
                }

                foreach (Regen regen in regens)
                {
                    regen.Draw(spriteBatch);
                }

                foreach (Scream scream in Screams)
                {
                    scream.Draw(spriteBatch);
                }

                foreach (Bullet bullet in bullets)
                {
                    // Bullets are skipped while time is 1 or less and while invisible. The origin
                    // is the texture centre, so rotation turns a bullet in place.
                    if (bullet.time > 1 && bullet.invisible == false)
                    {
                        if (bullet.fire == true)
                        {
                            // Fire bullets take a random rotation of 0 to 99 radians on every
                            // frame, so their direction flickers; like the other bullets they use
                            // depth Y + 50.
                            spriteBatch.Draw(bullet.Avatar, bullet.Position, null, Color.White, random.Next(100), new Vector2(bullet.Avatar.Width / 2, bullet.Avatar.Height / 2), 1f, SpriteEffects.FlipHorizontally, bullet.Position.Y + 50);
                        }
                        else
                        {
                            if (bullet.Rainbow == false)
                            {
                                spriteBatch.Draw(bullet.Avatar, bullet.Position, null, Color.White, bullet.Rotation, new Vector2(bullet.Avatar.Width / 2, bullet.Avatar.Height / 2), 1f, SpriteEffects.FlipHorizontally, bullet.Position.Y + 50);
                            }
                            else
                            {
                                // Rainbow bullets draw three channels of 100 to 354 each frame, so
                                // no channel falls below 100 and the tint changes every frame.
                                int ranRed = random.Next(255) + 100;
                                int ranGreen = random.Next(255) + 100;
                                int ranBlue = random.Next(255) + 100;
                                spriteBatch.Draw(bullet.Avatar, bullet.Position, null, new Color(ranRed, ranGreen, ranBlue), bullet.Rotation, new Vector2(bullet.Avatar.Width / 2, bullet.Avatar.Height / 2), 1f, SpriteEffects.FlipHorizontally, bullet.Position.Y + 50);
                            }
                        }
                    }
                }

                foreach (Spit spit in spits)
                {
                    // Spit uses depth 0, so in this FrontToBack pass it is drawn before every
                    // sprite with a larger depth and lies beneath them.
                    spriteBatch.Draw(spit.Avatar, spit.Position, null, Color.White, spit.Rotation, new Vector2(spit.Avatar.Width / 2, spit.Avatar.Height / 2), 1f, SpriteEffects.None, 0);
                }
                spriteBatch.End();

                // Effect pass, drawn over all characters: particle engines, the X prompt, damage
                // numbers and health pickups.
                spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend, null, null, null, null, camera1.get_transformation(GraphicsDevice));
                //blood pool

                boomEngine.Draw(spriteBatch);

                Player1HurtEngine.Draw(spriteBatch);
                if (isCoop == true)
                {
                    Player2HurtEngine.Draw(spriteBatch);
                }
                // The X prompt floats above the player named by displayXbuttonPlayer, 110 pixels
                // left and 210 up; any other value draws nothing.
                if (displayXbutton == true)
                {
                    if (displayXbuttonPlayer == 1)
                    {
                        spriteBatch.Draw(Xbutton, new Vector2(Player1.Position.X - 110, Player1.Position.Y - 210), Color.White);
                    }
                    if (displayXbuttonPlayer == 2)
                    {
                        spriteBatch.Draw(Xbutton, new Vector2(Player2.Position.X - 110, Player2.Position.Y - 210), Color.White);
                    }
                }

                if (gore > 1)
                {
                    // Blood particles follow the gore setting like splats and limbs do; the spit,
                    // gun and explosion engines always draw.
                    BloodEngine.Draw(spriteBatch);
                }
                SpitEngine.Draw(spriteBatch);
                GunEngine.Draw(spriteBatch);
                explosionEngine.Draw(spriteBatch);


                // Damage numbers are built from digit textures. Values 0 to 9 draw one digit at
                // the position. Values 10 to 24 draw two digits 30 pixels to either side, so 17
                // draws One at X - 30 and Seven at X + 30. Values of 25 and above all show 25, and
                // negative values draw nothing.
                foreach (DamageText damageT in damagetext)
                {
                    if (damageT.number == 0)
                    {
                        spriteBatch.Draw(Zero, damageT.Position, Color.White);
                    }
                    if (damageT.number == 1)
                    {
                        spriteBatch.Draw(One, damageT.Position, Color.White);
                    }
                    if (damageT.number == 2)
                    {
                        spriteBatch.Draw(Two, damageT.Position, Color.White);
                    }
                    if (damageT.number == 3)
                    {
                        spriteBatch.Draw(Three, damageT.Position, Color.White);
                    }
                    if (damageT.number == 4)
                    {
                        spriteBatch.Draw(Four, damageT.Position, Color.White);
                    }
                    if (damageT.number == 5)
                    {
                        spriteBatch.Draw(Five, damageT.Position, Color.White);
                    }
                    if (damageT.number == 6)
                    {
                        spriteBatch.Draw(Six, damageT.Position, Color.White);
                    }
                    if (damageT.number == 7)
                    {
                        spriteBatch.Draw(Seven, damageT.Position, Color.White);
                    }
                    if (damageT.number == 8)
                    {
                        spriteBatch.Draw(Eight, damageT.Position, Color.White);
                    }
                    if (damageT.number == 9)
                    {
                        spriteBatch.Draw(Nine, damageT.Position, Color.White);
                    }
                    if (damageT.number == 10) //10
                    {
                        spriteBatch.Draw(One, new Vector2(damageT.Position.X - 30, damageT.Position.Y), Color.White);
                        spriteBatch.Draw(Zero, new Vector2(damageT.Position.X + 30, damageT.Position.Y), Color.White);
                    }
                    if (damageT.number == 11)
                    {
                        spriteBatch.Draw(One, new Vector2(damageT.Position.X - 30, damageT.Position.Y), Color.White);
                        spriteBatch.Draw(One, new Vector2(damageT.Position.X + 30, damageT.Position.Y), Color.White);
                    }
                    if (damageT.number == 12)
                    {
                        spriteBatch.Draw(One, new Vector2(damageT.Position.X - 30, damageT.Position.Y), Color.White);
                        spriteBatch.Draw(Two, new Vector2(damageT.Position.X + 30, damageT.Position.Y), Color.White);
                    }
                    if (damageT.number == 13)
                    {
                        spriteBatch.Draw(One, new Vector2(damageT.Position.X - 30, damageT.Position.Y), Color.White);
                        spriteBatch.Draw(Three, new Vector2(damageT.Position.X + 30, damageT.Position.Y), Color.White);
                    }
                    if (damageT.number == 14)
                    {
                        spriteBatch.Draw(One, new Vector2(damageT.Position.X - 30, damageT.Position.Y), Color.White);
                        spriteBatch.Draw(Four, new Vector2(damageT.Position.X + 30, damageT.Position.Y), Color.White);
                    }
                    if (damageT.number == 15)
                    {
                        spriteBatch.Draw(One, new Vector2(damageT.Position.X - 30, damageT.Position.Y), Color.White);
                        spriteBatch.Draw(Five, new Vector2(damageT.Position.X + 30, damageT.Position.Y), Color.White);
                    }
                    if (damageT.number == 16)
                    {
                        spriteBatch.Draw(One, new Vector2(damageT.Position.X - 30, damageT.Position.Y), Color.White);
                        spriteBatch.Draw(Six, new Vector2(damageT.Position.X + 30, damageT.Position.Y), Color.White);
                    }
                    if (damageT.number == 17)
                    {
                        spriteBatch.Draw(One, new Vector2(damageT.Position.X - 30, damageT.Position.Y), Color.White);
                        spriteBatch.Draw(Seven, new Vector2(damageT.Position.X + 30, damageT.Position.Y), Color.White);
                    }
                    if (damageT.number == 18)
                    {
                        spriteBatch.Draw(One, new Vector2(damageT.Position.X - 30, damageT.Position.Y), Color.White);
                        spriteBatch.Draw(Eight, new Vector2(damageT.Position.X + 30, damageT.Position.Y), Color.White);
                    }
                    if (damageT.number == 19)
                    {
                        spriteBatch.Draw(One, new Vector2(damageT.Position.X - 30, damageT.Position.Y), Color.White);
                        spriteBatch.Draw(Nine, new Vector2(damageT.Position.X + 30, damageT.Position.Y), Color.White);
                    }
                    if (damageT.number == 20)
                    {
                        spriteBatch.Draw(Two, new Vector2(damageT.Position.X - 30, damageT.Position.Y), Color.White);
                        spriteBatch.Draw(Zero, new Vector2(damageT.Position.X + 30, damageT.Position.Y), Color.White);
                    }
                    if (damageT.number == 21)
                    {
                        spriteBatch.Draw(Two, new Vector2(damageT.Position.X - 30, damageT.Position.Y), Color.White);
                        spriteBatch.Draw(One, new Vector2(damageT.Position.X + 30, damageT.Position.Y), Color.White);
                    }
                    if (damageT.number == 22)
                    {
                        spriteBatch.Draw(Two, new Vector2(damageT.Position.X - 30, damageT.Position.Y), Color.White);
                        spriteBatch.Draw(Two, new Vector2(damageT.Position.X + 30, damageT.Position.Y), Color.White);
                    }
                    if (damageT.number == 23)
                    {
                        spriteBatch.Draw(Two, new Vector2(damageT.Position.X - 30, damageT.Position.Y), Color.White);
                        spriteBatch.Draw(Three, new Vector2(damageT.Position.X + 30, damageT.Position.Y), Color.White);
                    }
                    if (damageT.number == 24)
                    {
                        spriteBatch.Draw(Two, new Vector2(damageT.Position.X - 30, damageT.Position.Y), Color.White);
                        spriteBatch.Draw(Four, new Vector2(damageT.Position.X + 30, damageT.Position.Y), Color.White);
                    }
                    if (damageT.number >= 25)
                    {
                        spriteBatch.Draw(Two, new Vector2(damageT.Position.X - 30, damageT.Position.Y), Color.White);
                        spriteBatch.Draw(Five, new Vector2(damageT.Position.X + 30, damageT.Position.Y), Color.White);
                    }
                }


                foreach (HealthR heal in healthR)
                {
                    // Health pickups are queued last in this pass.
                    heal.Draw(spriteBatch);
                }

                // Ends the world passes; the next batch has no transform and works in screen
                // pixels.
                spriteBatch.End();

                //HUD GOES IN HERE!!!!!!! IN THIS SPRITE BATCH

                spriteBatch.Begin();
                // bloodscreen covers the screen with bloodscreenAlpha in all four channels and is
                // shown only with gore above 1.
                if(gore > 1)
                {
                    spriteBatch.Draw(bloodscreen, new Vector2(0f, 0f), new Color(bloodscreenAlpha, bloodscreenAlpha, bloodscreenAlpha, bloodscreenAlpha));
                }
                if (Mode48 == false)
                {
                    // Above 10 the live combo count shows. While comboAlpha is under 255 and
                    // comboAmount2 is at least 10, the finished combo, with its text and cash
                    // reward, fades at the same spot.
                    if (comboAmount > 10)
                    {
                        spriteBatch.DrawString(font2, "X" + comboAmount, new Vector2(30, 250), new Color(comboColourR, comboColourG, comboColourB, comboAlpha));
                    }
                    if (comboAlpha < 255 && comboAmount2 >= 10)
                    {
                        spriteBatch.DrawString(font2, "X" + comboAmount2, new Vector2(30, 250), new Color(comboColourR, comboColourG, comboColourB, comboAlpha));
                        spriteBatch.DrawString(font3, comboText ?? "", new Vector2(30, 310), new Color(comboColourR, comboColourG, comboColourB, comboAlpha));
                        spriteBatch.DrawString(font3, "$" + comboCash, new Vector2(30, 350), new Color(comboColourR, comboColourG, comboColourB, comboAlpha));
                    }
                }

                if (Mode48 == true)
                {
                    // Survival mode shows a minutes:seconds clock with two-digit fields, where
                    // seconds is divided by 60, so 300 shows as 05; the clock is hidden between
                    // waves.
                    string seconds1 = (seconds / 60).ToString("00");
                    string minutes = (minute).ToString("00");
                    if (betweenWave == false)
                    {
                        spriteBatch.DrawString(font1, "Survived: " + minutes + ":" + seconds1, new Vector2(560, 70), Color.White);
                    }
                }
                // During a normal wave the HUD shows the wave number, the count of enemies
                // remaining and any special or timed wave label.
                if (betweenWave == false && Mode48 == false)
                {
                    spriteBatch.DrawString(font1, "Wave: " + CurrentWave, new Vector2(600, 30), Color.White);


                    // Remaining subtracts 10 as well as the dead, so 40 spawned and 12 dead shows
                    // 18.
                    int remainings = AmountSpawned - 10 - AmountDead;

                    spriteBatch.DrawString(font1, "Remaining: " + remainings, new Vector2(600, 80), Color.White);
                    // The Special Wave label appears only on the listed wave numbers.
                    if (CurrentWave == 5 || CurrentWave == 10 || CurrentWave == 15 || CurrentWave == 25 || CurrentWave == 30 || CurrentWave == 35 || CurrentWave == 45)
                    {
                        spriteBatch.DrawString(font1, "Special Wave", new Vector2(640, 50), Color.White);
                    }

                    if (tankRound == true)
                    {
                        // The tank wave timer advances here in Draw, once per drawn frame while
                        // the game is not paused. The 120-second limit therefore counts frames
                        // divided by 60.
                        if (pause == false)
                        {
                            tankWaveTimer += 1;
                        }
                        // For example, a tankWaveTimer of 3600 gives 120 - 60 = 60 seconds
                        // remaining.
                        int timeRemain = 120 - tankWaveTimer / 60;
                        spriteBatch.DrawString(font1, "Time Remaining: " + timeRemain, new Vector2(600, 50), Color.White);

                        // At zero or below, AmountDead gains 100 and every per-kind enemy count is
                        // set to zero. Since tankWaveTimer keeps rising, this repeats on each
                        // drawn frame while the tank round lasts.
                        if (timeRemain <= 0)
                        {
                            AmountDead += 100;
                            zombieAmount = 0;
                            zombieAmountSpit = 0;
                            zombieAmountTank = 0;
                            zombieAmountBoom = 0;
                            zombieAmountBrute = 0;
                            zombieAmountRegen = 0;
                            zombieAmountSticks = 0;
                            zombieAmountScream = 0;
                            zombieAmountInfect = 0;
                        }
                    }
                    else
                    {
                        // Outside tank rounds the timer is held at 0, so the next tank round
                        // starts its count from 120.
                        tankWaveTimer = 0;
                    }
                }
                else
                {
                    //betweenWave
                    int between = 15 - waveTimer / 60;

                    // between counts down from 15 as waveTimer rises: 0 gives 15, 900 gives 0, and
                    // from 960 it is negative, which switches to the press-A prompt below. The
                    // banner is skipped before the first wave is complete.
                    if (CurrentWave > 1)
                    {
                        // The wave-complete banner starts fully opaque. Once between drops below
                        // 13, from a waveTimer of 180, alpha becomes 255 - (waveTimer - 120), so
                        // 180 gives 195 and 375 gives 0.
                        int wavecompleteAlpha = 255;
                        if (between < 13)
                        {
                            wavecompleteAlpha -= waveTimer - 120;
                        }

                        spriteBatch.Draw(wavecomplete, new Vector2(GraphicsDevice.Viewport.Bounds.Width / 2 - wavecomplete.Width / 2, GraphicsDevice.Viewport.Bounds.Height / 2 - 200), new Color(wavecompleteAlpha, wavecompleteAlpha, wavecompleteAlpha, wavecompleteAlpha));
                        // The wave number is drawn 220 pixels into the banner with the same alpha.
                        spriteBatch.DrawString(font2, "" + CurrentWave, new Vector2(GraphicsDevice.Viewport.Bounds.Width / 2 - wavecomplete.Width / 2 + 220, GraphicsDevice.Viewport.Bounds.Height / 2 - 200), new Color(wavecompleteAlpha, wavecompleteAlpha, wavecompleteAlpha, wavecompleteAlpha));
                    }

                    if (between >= 0)
                    {
                        // alphafade equals waveTimer, so the countdown text fades in from
                        // transparent as the timer rises.
                        int alphafade = 0;
                        alphafade += waveTimer;
                        //fade in

                        if (Mode48 == false)
                        {
                            spriteBatch.DrawString(font1, "Next Wave in: " + between, new Vector2(550, 30), new Color(alphafade, alphafade, alphafade, alphafade));
                        }
                        else
                        {
                            spriteBatch.DrawString(font1, "Game starts in: " + between, new Vector2(550, 30), new Color(alphafade, alphafade, alphafade, alphafade));
                        }
                    }
                    else
                    {
                        // waveFlash counts frames: below 12 the prompt is white, from 12 it is
                        // red, and on reaching 24 it returns to 0, giving a steady blink.
                        waveFlash += 1;
                        if (Mode48 == false)
                        {
                            if (waveFlash < 12)
                            {
                                spriteBatch.DrawString(font1, "Press A begin wave", new Vector2(510, 30), Color.White);
                            }
                            else
                            {
                                spriteBatch.DrawString(font1, "Press A begin wave", new Vector2(510, 30), Color.Red);
                                if (waveFlash >= 24)
                                {
                                    waveFlash = 0;
                                }
                            }
                        }
                        else
                        {
                            if (waveFlash < 12)
                            {
                                spriteBatch.DrawString(font1, "Press A begin game", new Vector2(510, 30), Color.White);
                            }
                            else
                            {
                                spriteBatch.DrawString(font1, "Press A begin game", new Vector2(510, 30), Color.Red);
                                if (waveFlash >= 24)
                                {
                                    waveFlash = 0;
                                }
                            }

                        }
                    }
                }

                // The Buttons image fades with buttonAlpha in all four channels.
                spriteBatch.Draw(Buttons, new Vector2(400f, 100f), new Color(buttonAlpha, buttonAlpha, buttonAlpha, buttonAlpha));

                Player1.DrawHUD(spriteBatch, font1);

                // Weapon wheel: the equipped slot is drawn in Gold and the other slots in dim
                // grey, all at half scale. Equipped 4 highlights the current weapon at x 142, 2
                // the second weapon at 210, and 3 the melee weapon, rotated 1.57 radians (about 90
                // degrees) and cut to a 185 by 149 source rectangle.
                spriteBatch.Draw(DPAD, new Vector2(80, 150), Color.White);
                if (Player1.Equipped == 4)
                {

                    spriteBatch.Draw(Player1.MeleeWeaponS.Texture, new Vector2((262 - Player1.CurrentWeapon.Character.Width / 2), 120), new Rectangle(0, 0, 185, 149), new Color(100, 100, 100, 100), 1.57f, new Vector2(0, 0), 0.5f, SpriteEffects.None, 1f);
                    spriteBatch.Draw(Player1.SecondWeapon.Character, new Vector2((210 - Player1.SecondWeapon.Character.Width / 2), 182), null, new Color(100, 100, 100, 100), 0f, new Vector2(0, 0), 0.5f, SpriteEffects.None, 1f);
                    spriteBatch.Draw(Player1.CurrentWeapon.Character, new Vector2((142 - Player1.CurrentWeapon.Character.Width / 2), 182), null, Color.Gold, 0f, new Vector2(0, 0), 0.5f, SpriteEffects.None, 1f);
                }
                else if (Player1.Equipped == 2)
                {
                    spriteBatch.Draw(Player1.MeleeWeaponS.Texture, new Vector2((262 - Player1.CurrentWeapon.Character.Width / 2), 120), new Rectangle(0, 0, 185, 149), new Color(100, 100, 100, 100), 1.57f, new Vector2(0, 0), 0.5f, SpriteEffects.None, 1f);
                    spriteBatch.Draw(Player1.CurrentWeapon.Character, new Vector2((142 - Player1.CurrentWeapon.Character.Width / 2), 182), null, new Color(100, 100, 100, 100), 0f, new Vector2(0, 0), 0.5f, SpriteEffects.None, 1f);
                    spriteBatch.Draw(Player1.SecondWeapon.Character, new Vector2((210 - Player1.SecondWeapon.Character.Width / 2), 182), null, Color.Gold, 0f, new Vector2(0, 0), 0.5f, SpriteEffects.None, 1f);
                }
                else if (Player1.Equipped == 3)
                {
                    spriteBatch.Draw(Player1.CurrentWeapon.Character, new Vector2((142 - Player1.CurrentWeapon.Character.Width / 2), 182), null, new Color(100, 100, 100, 100), 0f, new Vector2(0, 0), 0.5f, SpriteEffects.None, 1f);
                    spriteBatch.Draw(Player1.SecondWeapon.Character, new Vector2((210 - Player1.SecondWeapon.Character.Width / 2), 182), null, new Color(100, 100, 100, 100), 0f, new Vector2(0, 0), 0.5f, SpriteEffects.None, 1f);
                    spriteBatch.Draw(Player1.MeleeWeaponS.Texture, new Vector2((262 - Player1.CurrentWeapon.Character.Width / 2), 120), new Rectangle(0, 0, 185, 149), Color.Gold, 1.57f, new Vector2(0, 0), 0.5f, SpriteEffects.None, 1f);
                }

                // The Ring marks the equipped slot: 2 at (148, 184), 4 at (80, 184) and 3 at (115,
                // 150).
                if (Player1.Equipped == 2)
                {
                    spriteBatch.Draw(Ring, new Vector2(148, 184), Color.White);
                }

                if (Player1.Equipped == 4)
                {
                    spriteBatch.Draw(Ring, new Vector2(80, 184), Color.White);
                }

                if (Player1.Equipped == 3)
                {
                    spriteBatch.Draw(Ring, new Vector2(115, 150), Color.White);
                }
                if (isCoop == false)
                {
                    // The start prompt is shown only in single player.
                    spriteBatch.Draw(startplay, new Vector2(950, 10), Color.White);
                }
                if (isCoop == true)
                {
                    // Player 2's HUD repeats Player 1's layout shifted 1000 pixels to the right.
                    Player2.DrawHUD(spriteBatch, font1);

                    spriteBatch.Draw(DPAD, new Vector2(1080, 150), Color.White);
                    if (Player2.Equipped == 4)
                    {
                        spriteBatch.Draw(Player2.MeleeWeaponS.Texture, new Vector2((1262 - Player2.CurrentWeapon.Character.Width / 2), 120), new Rectangle(0, 0, 185, 149), new Color(100, 100, 100, 100), 1.57f, new Vector2(0, 0), 0.5f, SpriteEffects.None, 1f);
                        spriteBatch.Draw(Player2.SecondWeapon.Character, new Vector2((1210 - Player2.SecondWeapon.Character.Width / 2), 182), null, new Color(100, 100, 100, 100), 0f, new Vector2(0, 0), 0.5f, SpriteEffects.None, 1f);
                        spriteBatch.Draw(Player2.CurrentWeapon.Character, new Vector2((1142 - Player2.CurrentWeapon.Character.Width / 2), 182), null, Color.Gold, 0f, new Vector2(0, 0), 0.5f, SpriteEffects.None, 1f);
                    }
                    else if (Player2.Equipped == 2)
                    {
                        spriteBatch.Draw(Player2.MeleeWeaponS.Texture, new Vector2((1262 - Player2.CurrentWeapon.Character.Width / 2), 120), new Rectangle(0, 0, 185, 149), new Color(100, 100, 100, 100), 1.57f, new Vector2(0, 0), 0.5f, SpriteEffects.None, 1f);
                        spriteBatch.Draw(Player2.CurrentWeapon.Character, new Vector2((1142 - Player2.CurrentWeapon.Character.Width / 2), 182), null, new Color(100, 100, 100, 100), 0f, new Vector2(0, 0), 0.5f, SpriteEffects.None, 1f);
                        spriteBatch.Draw(Player2.SecondWeapon.Character, new Vector2((1210 - Player2.SecondWeapon.Character.Width / 2), 182), null, Color.Gold, 0f, new Vector2(0, 0), 0.5f, SpriteEffects.None, 1f);
                    }
                    else if (Player2.Equipped == 3)
                    {
                        spriteBatch.Draw(Player2.CurrentWeapon.Character, new Vector2((1142 - Player2.CurrentWeapon.Character.Width / 2), 182), null, new Color(100, 100, 100, 100), 0f, new Vector2(0, 0), 0.5f, SpriteEffects.None, 1f);
                        spriteBatch.Draw(Player2.SecondWeapon.Character, new Vector2((1210 - Player2.SecondWeapon.Character.Width / 2), 182), null, new Color(100, 100, 100, 100), 0f, new Vector2(0, 0), 0.5f, SpriteEffects.None, 1f);
                        spriteBatch.Draw(Player2.MeleeWeaponS.Texture, new Vector2((1262 - Player2.CurrentWeapon.Character.Width / 2), 120), new Rectangle(0, 0, 185, 149), Color.Gold, 1.57f, new Vector2(0, 0), 0.5f, SpriteEffects.None, 1f);
                    }

                    if (Player2.Equipped == 2)
                    {
                        spriteBatch.Draw(Ring, new Vector2(1148, 184), Color.White);
                    }

                    if (Player2.Equipped == 4)
                    {
                        spriteBatch.Draw(Ring, new Vector2(1080, 184), Color.White);
                    }

                    if (Player2.Equipped == 3)
                    {
                        spriteBatch.Draw(Ring, new Vector2(1115, 150), Color.White);
                    }
                }

                if (inShop == true || inShop2 == true)
                {
                    // The shop draws over the HUD when either player is in it.
                    shop.Draw(spriteBatch);
                }

                // Each pause selection from 1 to 4 has its own full-screen image; any other
                // selection draws none.
                if (pause == true)
                {
                    if (pausemenu.currentSelection == 1)
                    {
                        spriteBatch.Draw(Pausemenu, new Vector2(0f, 0f), Color.White);
                    }
                    if (pausemenu.currentSelection == 2)
                    {
                        spriteBatch.Draw(Pausemenu2, new Vector2(0f, 0f), Color.White);
                    }
                    if (pausemenu.currentSelection == 3)
                    {
                        spriteBatch.Draw(Pausemenu3, new Vector2(0f, 0f), Color.White);
                    }
                    if (pausemenu.currentSelection == 4)
                    {
                        spriteBatch.Draw(Pausemenu4, new Vector2(0f, 0f), Color.White);
                    }
                }

                // && binds tighter than ||, so the end screen shows when both players are dead,
                // when CurrentWave reaches 50, or when Player1 is dead in single player.
                if (Player1.Health <= 0 && Player2.Health <= 0 || CurrentWave >= 50 || (Player1.Health <= 0 && isCoop == false))
                {
                    // Vibration is stopped on all four pads.
                    GamePad.SetVibration(PlayerIndex.One, 0, 0);
                    GamePad.SetVibration(PlayerIndex.Two, 0, 0);
                    GamePad.SetVibration(PlayerIndex.Three, 0, 0);
                    GamePad.SetVibration(PlayerIndex.Four, 0, 0);
                    // Shooting is cleared on both players on every frame while the end screen is
                    // up.
                    Player1.Shooting = false;
                    Player2.Shooting = false;

                    string accuracyT = "";
                    // Accuracy is shown rounded up to the next multiple of ten. For example, 34
                    // shows "40%", and 90 to 100 shows "100%". Above 100 accuracyT stays empty.
                    if (accuracy2 < 10)
                    {
                        accuracyT = "10";
                    }
                    else if (accuracy2 < 20)
                    {
                        accuracyT = "20";
                    }
                    else if (accuracy2 < 30)
                    {
                        accuracyT = "30";
                    }
                    else if (accuracy2 < 40)
                    {
                        accuracyT = "40";
                    }
                    else if (accuracy2 < 50)
                    {
                        accuracyT = "50";
                    }
                    else if (accuracy2 < 60)
                    {
                        accuracyT = "60";
                    }
                    else if (accuracy2 < 70)
                    {
                        accuracyT = "70";
                    }
                    else if (accuracy2 < 80)
                    {
                        accuracyT = "80";
                    }
                    else if (accuracy2 < 90)
                    {
                        accuracyT = "90";
                    }
                    else if (accuracy2 <= 100)
                    {
                        accuracyT = "100";
                    }

                    // The shown totals count up toward the real ones. speedy is 1 plus one for
                    // every 100 of displayed money, so at 450 it is 5. Each total rises by speedy
                    // per frame and is then capped, so killed2 at 28 with killed at 30 goes to 33
                    // and then back to 30.
                    int speedy = 1;

                    speedy += moneyEarnt2 / 100;

                    if (accuracy2 < accuracy)
                    {
                        accuracy2 += speedy;
                    }

                    if (killed2 < killed)
                    {
                        killed2 += speedy;
                    }

                    if (damageDealt2 < damageDealt)
                    {
                        damageDealt2 += speedy;
                    }

                    if (moneyEarnt2 < moneyEarnt)
                    {
                        moneyEarnt2 += speedy;
                    }

                    if (accuracy2 > accuracy)
                    {
                        accuracy2 = accuracy;
                    }
                    if (killed2 > killed)
                    {
                        killed2 = killed;
                    }
                    if (damageDealt2 > damageDealt)
                    {
                        damageDealt2 = damageDealt;
                    }
                    if (moneyEarnt2 > moneyEarnt)
                    {
                        moneyEarnt2 = moneyEarnt;
                    }

                    // The figures are drawn in red at x 740, one row per statistic.
                    spriteBatch.Draw(EndGame, new Vector2(300, 100), Color.White);

                    spriteBatch.DrawString(font1, killed2 + "", new Vector2(740, 237), Color.Red);
                    spriteBatch.DrawString(font1, damageDealt2 + "", new Vector2(740, 311), Color.Red);

                    spriteBatch.DrawString(font1, accuracyT + "%", new Vector2(740, 376), Color.Red);

                    spriteBatch.DrawString(font1, moneyEarnt2 + "", new Vector2(740, 441), Color.Red);

                    // endGameTimer counts frames since the last pointer move and gates the next
                    // one.
                    endGameTimer += 1;

                    // Only Player1's pad drives this menu.
                    Vector2 distance = Player1.gamePad.ThumbSticks.Left;
                    ButtonState aButton = Player1.gamePad.Buttons.A;

                    // The *= also negates distance itself, but only these four locals are read
                    // afterwards. The stick must point mostly up or mostly down for a move to count.
                    float stickRight = distance.X, stickUp = distance.Y, stickLeft = distance.X *= -1, stickDown = distance.Y *= -1;

                    if (stickUp > stickRight && stickUp > stickLeft && stickUp > stickDown)
                    {
                        // A move needs more than 15 frames since the last one, so holding the
                        // stick steps about once every 16 frames. The pointer wraps, so moving up
                        // from 0 goes to 2.
                        if (endGameTimer > 15)
                        {
                            endGamePointer -= 1;
                            endGameTimer = 0;
                            ping.Play();
                            if (endGamePointer < 0)
                            {
                                endGamePointer = 2;
                            }
                        }
                    }


                    if (stickDown > stickUp && stickDown > stickRight && stickDown > stickLeft)
                    {
                        if (endGameTimer > 15)
                        {
                            endGamePointer += 1;
                            endGameTimer = 0;
                            ping.Play();
                            if (endGamePointer > 2)
                            {
                                endGamePointer = 0;
                            }
                        }
                    }

                    // Pointer 0 hands over to the pause menu with entry 2 already chosen, by
                    // setting pause, its selection and EnterPressed.
                    if (endGamePointer == 0)
                    {
                        spriteBatch.Draw(Pointer, new Vector2(540, 500), Color.White);
                        if (aButton == ButtonState.Pressed)
                        {
                            pause = true;
                            pausemenu.currentSelection = 2;
                            pausemenu.EnterPressed = true;
                        }

                    }
                    else if (endGamePointer == 1)
                    {
                        spriteBatch.Draw(Pointer, new Vector2(590, 536), Color.White);
                        // Entries 1 and 2 run the same steps: reset to wave 1 with the
                        // between-wave timer, unload myManager, stop every song, set reloadG,
                        // clear the world with RemoveEverything, reset the pause and main menus,
                        // go to gameState 1, set done and save the statistics.
                        if (aButton == ButtonState.Pressed)
                        {
                            CurrentWave = 1;
                            betweenWave = true;
                            waveTimer = 15;
                            myManager.Unload();

                            Song1Instance.Stop();
                            Song2Instance.Stop();

                            musicPlayer.Song2Instance.Stop();
                            musicPlayer.Song1Instance.Stop();

                            musicPlayer2.Song2Instance.Stop();
                            musicPlayer2.Song1Instance.Stop();

                            Song6Instance.Stop();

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
                            done = true;

                            SaveStats();
                        }
                    }
                    else if (endGamePointer == 2)
                    {
                        spriteBatch.Draw(Pointer, new Vector2(820, 570), Color.White);
                        // These are the same return-to-menu steps as entry 1, reached from the
                        // pointer at (820, 570).
                        if (aButton == ButtonState.Pressed)
                        {
                            CurrentWave = 1;
                            betweenWave = true;
                            waveTimer = 15;
                            myManager.Unload();

                            Song1Instance.Stop();
                            Song2Instance.Stop();

                            musicPlayer.Song2Instance.Stop();
                            musicPlayer.Song1Instance.Stop();

                            musicPlayer2.Song2Instance.Stop();
                            musicPlayer2.Song1Instance.Stop();

                            Song6Instance.Stop();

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
                            done = true;

                            SaveStats();
                        }
                    }
                }
                // When an end-screen choice has set done this frame, End is skipped here and done
                // is cleared for the next frame.
                if (done == false)
                {
                    spriteBatch.End();
                }
                else
                {
                    done = false;
                }
            }


            // While assignGamepad is false, the shared spriteBatch is disposed and replaced with a
            // new one. The current player number is then drawn over whatever this frame already
            // showed.
            if (assignGamepad == false)
            {
                spriteBatch.Dispose();
                spriteBatch = new SpriteBatch(GraphicsDevice);
                SpriteFont FontU = Content.Load<SpriteFont>("font1");
                spriteBatch.Begin();
                spriteBatch.DrawString(FontU, "PlayerNumber: " + Player1.PlayerNumber, new Vector2(100f, 100f), Color.White);
                spriteBatch.End();
            }

            // Lets the base Game draw its registered components; like everything after the loading
            // overlay, it is reached only while loadGame is set.
            base.Draw(gameTime);
            }
        }
    }
}
