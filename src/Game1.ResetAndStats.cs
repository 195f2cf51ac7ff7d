/*
 * Returns the game to a fresh-round state, and saves and restores a set of cumulative statistics.
 * RemoveEverything clears the timers, the per-round counters and every entity list, stops all
 * music, and then restores player health, cash, melee weapons and spawn positions before
 * restarting the first song at full volume. SaveStats writes nine integers, one per line, to a
 * file through Global.SaveDevice, and loadStats parses them back in the same order. The two
 * methods must therefore change together. Both methods swallow any exception.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using EasyStorage;

namespace nightofthefred
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// Resets round state without touching the cumulative statistics (kills, damage, money and
        /// the like) that SaveStats persists. The per-round counterparts, such as killed and
        /// damageDealt, are zeroed here instead.
        /// </summary>
        public void RemoveEverything()
        {
            minute = 0;
            seconds = 0;
            Mode48Timer = 0;
            Mode48TimerMax = 0;
            Mode48Timer2 = 0;
            Mode48Timer3 = 0;
            mode48Amount = 0;
            gameBegan = false;
            // Iterating over a ToList copy lets Remove run without changing the list being
            // enumerated. Removing each element leaves the list empty. The same pattern is used
            // for every collection below.
            foreach (Exile e in exile.ToList())
            {
                exile.Remove(e);
            }
            awoken = false;
            awokenTimer = 0;
            spawnExile = false;
            ExileSongInstance.Stop();
            done = false;
            killed = 0;
            damageDealt = 0;
            accuracy = 0;
            bulletsFired = 0;
            bulletsHit = 0;
            moneyEarnt = 0;
            // The Load, Load2 and Load3 calls run only when reloadG is set. Clearing the flag
            // afterwards means later resets skip them until something sets it again.
            if (reloadG == true)
            {
                Load();
                Load2();
                Load3();
                reloadG = false;
            }
            spawnMachines = false;
            foreach (Vending e in vending.ToList())
            {
                vending.Remove(e);
            }
            LoadGuns();
            isCoop = false;
            Player1.Health = 300;
            Player2.Health = 300;
            checkDead = false;
            superSpeed = false;
            Player1.Cash = 1000;
            Player1.Cash2 = 0;
            Player2.Cash = 1000;
            Player2.Cash2 = 0;
            inShop = false;
            inShop2 = false;
            isCoop = false;
            // Spawn points depend on currentlevel, and on level 1 also on newMap1. Any other level
            // leaves both players where they were.
            if (currentlevel == 2)
            {
                Player1.Position = new Vector2(-1445, -2433);
            }
            if (currentlevel == 1)
            {
                if (newMap1 == false)
                {
                    Player1.Position = new Vector2(3155, -4863);
                }
                else
                {
                    Player1.Position = new Vector2(8128, -5568);
                }
            }
            // Player2 spawns beside Player1. On level 2 it is 100 to the right (-1345 against
            // -1445). On the old level 1 map it is 100 to the left (3055 against 3155). On the new
            // map it is 100 to the right and 200 lower in Y (8228, -5768 against 8128, -5568).
            if (currentlevel == 2)
            {
                Player2.Position = new Vector2(-1345, -2433);
            }
            if (currentlevel == 1)
            {
                if (newMap1 == false)
                {
                    Player2.Position = new Vector2(3055, -4863);
                }
                else
                {
                    Player2.Position = new Vector2(8228, -5768);
                }
            }
            // Every song instance, including those on both music players, is stopped before
            // Song1Instance starts, so only that track is heard after a reset.
            Song1Instance.Stop();
            Song2Instance.Stop();
            musicPlayer.Song2Instance.Stop();
            musicPlayer.Song1Instance.Stop();
            musicPlayer2.Song2Instance.Stop();
            musicPlayer2.Song1Instance.Stop();
            Song6Instance.Stop();
            Song1Instance.Play();
            Song1Instance.Volume = 1;
            foreach (Vending v in vending)
            {
                v.Used = false;
            }

            foreach (Bullet e in bullets.ToList())
            {
                bullets.Remove(e);
            }

            foreach (Gems e in gems.ToList())
            {
                gems.Remove(e);
            }

            foreach (Zombie e in zombies.ToList())
            {
                zombies.Remove(e);
            }
            foreach (Large e in brutes.ToList())
            {
                brutes.Remove(e);
            }

            foreach (Spitter e in spitters.ToList())
            {
                spitters.Remove(e);
            }

            foreach (Tank e in tank.ToList())
            {
                tank.Remove(e);
            }

            foreach (Spit e in spits.ToList())
            {
                spits.Remove(e);
            }

            foreach (Stick e in sticks.ToList())
            {
                sticks.Remove(e);
            }
            foreach (Scream e in Screams.ToList())
            {
                Screams.Remove(e);
            }
            foreach (Regen e in regens.ToList())
            {
                regens.Remove(e);
            }
            foreach (Boom e in booms.ToList())
            {
                booms.Remove(e);
            }
            foreach (Infect e in infects.ToList())
            {
                infects.Remove(e);
            }
            foreach (SpitPool e in spitPool.ToList())
            {
                spitPool.Remove(e);
            }
            foreach (Limbs e in limbs.ToList())
            {
                limbs.Remove(e);
            }
            foreach (Splat e in splats.ToList())
            {
                splats.Remove(e);
            }

            // The per-type zombie counts are zeroed along with the emptied enemy lists, so the
            // counts and the lists agree again.
            AmountDead = 0;
            AmountSpawned = 0;
            zombieAmount = 0;
            zombieAmountSpit = 0;
            zombieAmountTank = 0;
            zombieAmountBoom = 0;
            zombieAmountBrute = 0;
            zombieAmountRegen = 0;
            zombieAmountSticks = 0;
            zombieAmountScream = 0;
            zombieAmountInfect = 0;
            displayLoad = false;
            // Only Player1's melee sprites are reset, to the Finger set for all four facings.
            Player1.MeleeWeaponE = FingerEast;
            Player1.MeleeWeaponW = FingerWest;
            Player1.MeleeWeaponN = FingerNorth;
            Player1.MeleeWeaponS = FingerSouth;
        }

        /// <summary>
        /// Persists the cumulative statistics. The write order here is the file format that
        /// loadStats expects.
        /// </summary>
        private void SaveStats()
        {
            try
            {
                // If the save device is not ready, nothing is written and no error is raised.
                if (Global.SaveDevice.IsReady)
                {
                    // SaveAsync is given a callback that receives the stream. The StreamWriter's
                    // using block flushes and disposes that stream when the nine lines are
                    // written.
                    Global.SaveDevice.SaveAsync(Global.containerName, Global.fileName_options,
                        stream =>
                        {
                            using (StreamWriter writer = new StreamWriter(stream))
                            {
                                // Each value goes on its own line. Adding, removing or reordering
                                // a line here requires the same change in loadStats.
                                writer.WriteLine(kills);
                                writer.WriteLine(damage);
                                writer.WriteLine(money);
                                writer.WriteLine(bought);
                                writer.WriteLine(minute2);
                                writer.WriteLine(seconds2);
                                writer.WriteLine(waves);
                                writer.WriteLine(maxWave);
                                writer.WriteLine(limbsStats);
                            }
                        }
                    );
                }
            }
            catch { }
        }
        /// <summary>
        /// Restores the statistics written by SaveStats. When no file exists, every field keeps its
        /// current value.
        /// </summary>
        private void loadStats()
        {
            try
            {
                if (Global.SaveDevice.FileExists(Global.containerName, Global.fileName_options) == true)
                {
                    Global.SaveDevice.Load(Global.containerName, Global.fileName_options,
                        stream =>
                        {
                            using (StreamReader reader = new StreamReader(stream))
                            {
                                // int.Parse throws on a null (missing) or non-numeric line. Any
                                // fields already assigned by the lines before it keep their newly
                                // read values.
                                kills = int.Parse(reader.ReadLine());
                                damage = int.Parse(reader.ReadLine());
                                money = int.Parse(reader.ReadLine());
                                bought = int.Parse(reader.ReadLine());
                                minute2 = int.Parse(reader.ReadLine());
                                seconds2 = int.Parse(reader.ReadLine());
                                waves = int.Parse(reader.ReadLine());
                                maxWave = int.Parse(reader.ReadLine());
                                limbsStats = int.Parse(reader.ReadLine());
                            }
                        }
                    );
                }
            }
            catch { }
        }
    }
}
