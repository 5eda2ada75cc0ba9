/*
 * Drives one falling four-cell piece over a 241-slot grid, reading the keyboard each frame to
 * shift it across columns, rotate it and speed its fall. The piece is held as four slot indexes a,
 * b, c and d, where adding 20 moves one column right and adding 1 moves one row down. FreezeB
 * holds settled cells as 255. When the piece can fall no further, its cells are written there and
 * isfreeze is set. Frame counters pace every action, so all rates depend on how often Update runs.
 */
#region Using Statements
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
#endregion

namespace Tetris
{
    public class block1 : Microsoft.Xna.Framework.GameComponent
    {
        int timer = 0;
        int timer2 = 0;
        int timer3 = 0;
        /// <summary>
        /// Spawn column and row, used only for the first position.
        /// </summary>
        int x = 6, y = 1;
        public int rotation = 0;
        public int[] cellAlpha = new int[241];
        public int[] FreezeB = new int[241];
        public bool isfreeze = true;
        public int r = 255;
        public int a, b, c, d;
        /// <summary>
        /// Subtracted from the 36-frame fall period, so it must stay below 36, or the modulus
        /// divides by zero or goes negative.
        /// </summary>
        public int Speed = 0;
        KeyboardState k1, k2;
        public block1(Game game) : base(game) { }
        public override void Initialize()
        {
            isfreeze = false;
            base.Initialize();
        }
        public override void Update(GameTime gameTime)
        {
            // timer is 0 only before its first increment, so the spawn is set once. With x = 6 and
            // y = 1 the base is 60: a = 121, b = 122 and c = 123 are three stacked cells in column
            // 6, and d = 101 sits left of a in column 5.
            if (timer == 0)
            {
                a = (x - 1) * 12 + (y + 2) * 20 + 1;
                b = (x - 1) * 12 + (y + 2) * 20 + 2;
                c = (x - 1) * 12 + (y + 2) * 20 + 3;
                d = (x - 1) * 12 + (y + 1) * 20 + 1;
            }
            // timer2 paces sideways moves: a shift needs more than 10 frames since the last one,
            // so a held key shifts once every 11 frames.
            timer2++;
            k1 = Keyboard.GetState();
            if (a > 20 && c > 20 && b > 20 && d > 20 && k1.IsKeyDown(Keys.Left) && FreezeB[a - 20] == 0 && FreezeB[b - 20] == 0 && FreezeB[c - 20] == 0 && FreezeB[d - 20] == 0 && timer2 > 10)
            {
                timer2 = 0;
                a -= 20; b -= 20; c -= 20; d -= 20;
            }
            else if (a + 20 < FreezeB.Length && b + 20 < FreezeB.Length && c + 20 < FreezeB.Length && d + 20 < FreezeB.Length && a < 220 && k1.IsKeyDown(Keys.Right) && FreezeB[a + 20] == 0 && FreezeB[b + 20] == 0 && FreezeB[c + 20] == 0 && FreezeB[d + 20] == 0 && timer2 > 10)
            {
                timer2 = 0;
                a += 20; b += 20; c += 20; d += 20;
            }
            timer3++;
            // Each turn moves b, c and d a quarter turn about a, which never moves, and needs more
            // than 20 frames since the last turn. Offset 19 is one column right and one row up, 21
            // is one column right and one row down, and 38 and 42 are twice those. a % 20 > 2
            // keeps a low enough for state 2, where c sits two rows above a.
            if (k1.IsKeyDown(Keys.Up) && !isfreeze && timer3 > 20 && a % 20 > 2 && d + 1 < FreezeB.Length)
            {
                if (rotation == 0)
                {
                    // Example from spawn: c becomes 123 + 38 = 161, b becomes 122 + 19 = 141 and d
                    // becomes 101 + 21 = 122, giving a row of three cells in columns 6 to 8 with d
                    // just below a.
                    if (c + 38 < FreezeB.Length && FreezeB[c + 38] == 0 && FreezeB[d + 21] == 0 && FreezeB[b + 19] == 0)
                    {
                        timer3 = 0;
                        rotation++;
                        d += 21;
                        b += 19;
                        c += 38;
                    }
                }
                else if (rotation == 1)
                {
                    if (c - 42 > 0 && FreezeB[c - 42] == 0 && FreezeB[b - 21] == 0 && FreezeB[d + 19] == 0)
                    {
                        timer3 = 0;
                        rotation++;
                        d += 19;
                        b -= 21;
                        c -= 42;
                    }
                }
                else if (rotation == 2)
                {
                    if (c - 38 > 0 && FreezeB[c - 38] == 0 && FreezeB[d - 21] == 0 && FreezeB[b - 19] == 0)
                    {
                        timer3 = 0;
                        d -= 21;
                        b -= 19;
                        c -= 38;
                        rotation++;
                    }
                }
                else if (rotation == 3)
                {
                    // a % 20 < 19 keeps c, which goes two rows below a, inside a's column.
                    if (a % 20 < 19 && c + 42 < FreezeB.Length && FreezeB[c + 42] == 0 && FreezeB[d - 19] == 0 && FreezeB[b + 21] == 0)
                    {
                        timer3 = 0;
                        d -= 19;
                        b += 21;
                        c += 42;
                        rotation = 0;
                    }
                }
            }
            timer++;
            // Only the current slots are tested: a cell whose index is a multiple of 20, or whose
            // slot at index + 1 is filled, makes the piece settle.
            if (a % 20 > 0 && b % 20 > 0 && c % 20 > 0 && d % 20 > 0)
                if (FreezeB[d + 1] == 0 && FreezeB[c + 1] == 0 && FreezeB[b + 1] == 0 && FreezeB[a + 1] == 0)
                {
                    // With Down held, a step happens on frames where timer is a multiple of 10;
                    // otherwise a step happens every 36 - Speed frames, for example every 36
                    // frames at Speed 0 or every 16 at Speed 20.
                    if (timer % 10 == 0 && k1.IsKeyDown(Keys.Down))
                    {
                        a++;
                        b++;
                        c++;
                        d++;
                    }
                    else if (timer % (36 - Speed) == 0)
                    {
                        a++;
                        b++;
                        c++;
                        d++;
                    }
                }
                else
                {
                    // Settling marks all four cells in FreezeB, and nothing in Update clears
                    // isfreeze again.
                    FreezeB[a] = 255;
                    FreezeB[c] = 255;
                    FreezeB[d] = 255;
                    FreezeB[b] = 255;
                    isfreeze = true;
                }
            else
            {
                FreezeB[a] = 255;
                FreezeB[c] = 255;
                FreezeB[d] = 255;
                FreezeB[b] = 255;
                isfreeze = true;
            }
            k2 = Keyboard.GetState();
            base.Update(gameTime);
        }
    }
}
