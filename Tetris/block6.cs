/*
 * Controls a skewed four-cell piece made of two offset pairs on the shared 241-slot grid. Each
 * frame it handles spawn, sideways moves paced by timer2, turning between two states paced by
 * timer3, gravity paced by timer and Speed, and settling into FreezeB. Slots step by 20 per column
 * and by 1 per row, so every move or turn is a fixed offset added to the indexes a, b, c and d.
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
    public class block6 : Microsoft.Xna.Framework.GameComponent
    {
        int timer = 0;
        int timer2 = 0;
        int timer3 = 0;
        int x = 6, y = 1;
        public int r = 255;
        public int[] cellAlpha = new int[241];
        public int[] FreezeB = new int[241];
        public bool isfreeze = true;
        public int a, b, c, d;
        public int Speed = 0;
        public int rotation = 0;
        KeyboardState k1, k2;
        public block6(Game game) : base(game) { }
        public override void Initialize()
        {
            isfreeze = false;
            base.Initialize();
        }
        public override void Update(GameTime gameTime)
        {
            if (timer == 0)
            {
                // The base is 100 from x = 6 and y = 1. a = 101 and b = 102 sit in column 5 at
                // rows 1 and 2, while c = 122 and d = 123 sit in column 6 at rows 2 and 3, one row
                // below the pair to their left.
                a = (x - 1) * 12 + (y + 1) * 20 + 1;
                b = (x - 1) * 12 + (y + 1) * 20 + 2;
                c = (x - 1) * 12 + (y + 2) * 20 + 2;
                d = (x - 1) * 12 + (y + 2) * 20 + 3;
            }
            timer2++;
            k1 = Keyboard.GetState();
            // Left needs every cell past slot 20 and a free target slot; the right branch also
            // needs a below 220.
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
            // b is the fixed centre of both turns, and each turn needs more than 20 frames since
            // the last.
            if (k1.IsKeyDown(Keys.Up) && !isfreeze && timer3 > 20 && d + 1 < FreezeB.Length)
            {
                if (rotation == 0)
                {
                    // Example from spawn: a moves +21 to 122, c moves -19 to 103 and d moves -40
                    // to 83. That gives 83 (column 4, row 3), 102 and 103 (column 5, rows 2 and 3)
                    // and 122 (column 6, row 2), so the piece now lies across three columns.
                    if (d - 40 > 0 && FreezeB[c - 19] == 0 && FreezeB[a + 21] == 0 && FreezeB[d - 40] == 0)
                    {
                        timer3 = 0;
                        rotation++;
                        a += 21;
                        d -= 40;
                        c -= 19;
                    }
                }
                else if (rotation == 1)
                {
                    // These offsets undo the first turn exactly, so the piece returns to its spawn
                    // shape around b.
                    if (d + 40 < FreezeB.Length && FreezeB[a - 21] == 0 && FreezeB[c + 19] == 0 && FreezeB[d + 40] == 0)
                    {
                        timer3 = 0;
                        rotation = 0;
                        a -= 21;
                        d += 40;
                        c += 19;
                    }
                }
            }
            timer++;
            // The piece settles when any cell index is a multiple of 20 or its slot at index + 1
            // is filled. Otherwise it falls one row every 10th frame with Down held, or every 36 -
            // Speed frames.
            if (a % 20 > 0 && b % 20 > 0 && c % 20 > 0 && d % 20 > 0)
                if (FreezeB[d + 1] == 0 && FreezeB[c + 1] == 0 && FreezeB[b + 1] == 0 && FreezeB[a + 1] == 0)
                {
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
                    // Writes 255 into the four slots, the marker LineChecker treats as filled.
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
