/*
 * Runs the same per-frame loop as the other piece components, here for four cells in a straight
 * line. The piece spawns vertical in column 5, moves sideways, turns between two states, falls,
 * and settles into FreezeB as 255. Unlike block1, sideways moves also require isfreeze to be
 * false, so a settled piece ignores Left and Right. The counters timer, timer2 and timer3 pace
 * falling, sideways moves and turning.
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
    public class block4 : Microsoft.Xna.Framework.GameComponent
    {
        int timer = 0;
        int timer2 = 0;
        int timer3 = 0;
        int x = 6, y = 1;
        public int[] cellAlpha = new int[241];
        public int[] FreezeB = new int[241];
        public bool isfreeze = true;
        public int Speed = 0;
        public int r = 255;
        public int a, b, c, d;
        public int rotation = 0;
        KeyboardState k1, k2;
        public block4(Game game) : base(game) { }
        public override void Initialize()
        {
            isfreeze = false;
            base.Initialize();
        }
        public override void Update(GameTime gameTime)
        {
            if (timer == 0)
            {
                // With x = 6 and y = 1 the base is 60 + 40 = 100, so a to d are slots 101 to 104,
                // rows 1 to 4 of column 5.
                a = (x - 1) * 12 + (y + 1) * 20 + 1;
                b = (x - 1) * 12 + (y + 1) * 20 + 2;
                c = (x - 1) * 12 + (y + 1) * 20 + 3;
                d = (x - 1) * 12 + (y + 1) * 20 + 4;
            }
            timer2++;
            k1 = Keyboard.GetState();
            // Shifts one column (20 slots) only when all four target slots in FreezeB are empty
            // and more than 10 frames have passed since the last shift.
            if (a > 20 && c > 20 && b > 20 && d > 20 && k1.IsKeyDown(Keys.Left) && FreezeB[a - 20] == 0 && FreezeB[b - 20] == 0 && FreezeB[c - 20] == 0 && FreezeB[d - 20] == 0 && !isfreeze && timer2 > 10)
            {
                timer2 = 0;
                a -= 20; b -= 20; c -= 20; d -= 20;
            }
            else if (a + 20 < FreezeB.Length && b + 20 < FreezeB.Length && c + 20 < FreezeB.Length && d + 20 < FreezeB.Length && a < 220 && k1.IsKeyDown(Keys.Right) && FreezeB[a + 20] == 0 && FreezeB[b + 20] == 0 && FreezeB[c + 20] == 0 && FreezeB[d + 20] == 0 && !isfreeze && timer2 > 10)
            {
                // a < 220 keeps a out of column 11 before it moves one column right.
                timer2 = 0;
                a += 20; b += 20; c += 20; d += 20;
            }
            timer3++;
            // Both turns keep b fixed and need more than 20 frames since the last turn.
            if (k1.IsKeyDown(Keys.Up) && !isfreeze && timer3 > 20 && d + 1 < FreezeB.Length)
            {
                if (rotation == 0)
                {
                    // From vertical cells a to d, a moves one column right and one row down (+21),
                    // c one column left and one row up (-21), and d two columns left and two rows
                    // up (-42), giving a horizontal line through b. Example: 101 to 104 become a =
                    // 122, b = 102, c = 82, d = 62.
                    if (d - 42 > 0 && a + 21 < FreezeB.Length && FreezeB[c - 21] == 0 && FreezeB[a + 21] == 0 && FreezeB[d - 42] == 0)
                    {
                        timer3 = 0;
                        rotation++;
                        a += 21;
                        d -= 42;
                        c -= 21;
                    }
                }
                else if (rotation == 1)
                {
                    // The exact inverse of state 0, so repeated Up toggles between the two shapes.
                    // b stays two rows above the bottom row, or d would pass into the next column.
                    if (b % 20 > 0 && b % 20 < 19 && a - 21 > 0 && d + 42 < FreezeB.Length && FreezeB[a - 21] == 0 && FreezeB[c + 21] == 0 && FreezeB[d + 42] == 0)
                    {
                        timer3 = 0;
                        rotation = 0;
                        a -= 21;
                        d += 42;
                        c += 21;
                    }
                }
            }
            timer++;
            // A cell whose index is a multiple of 20, or whose slot at index + 1 is filled, stops
            // the fall, and all four cells are copied into FreezeB.
            if (a % 20 > 0 && b % 20 > 0 && c % 20 > 0 && d % 20 > 0)
                if (FreezeB[d + 1] == 0 && FreezeB[c + 1] == 0 && FreezeB[b + 1] == 0 && FreezeB[a + 1] == 0)
                {
                    // With Down held, a step happens every 10th frame; otherwise a step happens
                    // every 36 - Speed frames, so Speed must stay below 36.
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
                    // 255 is the marker LineChecker counts as filled.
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
