/*
 * Moves an S-shaped four-cell piece on the shared flat layout, where +1 is one row down and ±20 is
 * one column sideways. It spawns with a=101 and b=102 in column 5, rows 1 to 2, and c=122 and
 * d=123 in column 6, rows 2 to 3. Each Update applies the same order as the other piece classes:
 * spawn once, throttled left or right, a two-state turn around b, then gravity. Once the piece can
 * fall no further, its cells are written into FreezeB as 255.
 */
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework;

namespace Tetris
{
    public class block6 : GameComponent
    {
        KeyboardState k1, k2;
        /// <summary>
        /// x and y only set the spawn cells. timer, timer2 and timer3 pace falling, sideways steps
        /// and turns.
        /// </summary>
        int x = 6, y = 1, timer = 0, timer2 = 0,timer3=0;
        public int[] cellAlpha = new int[241];
        public int[] FreezeB = new int[241];
        public int Speed = 0;
        public bool isfreeze = true;
        public int rotation = 0;
        public int a = 0, b = 0, c = 0, d = 0;
        public int r = 255;
        public block6(Game game)
            : base(game)
        { 
        }

        public override void Initialize()
        {
            isfreeze = false;
            base.Initialize();
        }

        public override void Update(GameTime gameTime)
        {
            // This branch runs on the first frame only, because timer is incremented at the end of
            // every frame.
            if (timer == 0)
            {
                a = ((x - 1) * 12) + ((y + 1) * 20) + 1;
                b = ((x - 1) * 12) + ((y + 1) * 20) + 2;
                c = ((x - 1) * 12) + ((y + 2) * 20) + 2;
                d = ((x - 1) * 12) + ((y + 2) * 20) + 3;
            }
            
            timer2++;
            k1 = Keyboard.GetState();
            // Every cell must be beyond column 0 and have a free cell 20 lower. The timer2 gate
            // allows one step per 11 frames, shared with Right.
            if (a > 20 && c > 20 && b > 20 && d > 20 && k1.IsKeyDown(Keys.Left) == true && FreezeB[a - 20] == 0 && FreezeB[b - 20] == 0 && FreezeB[c - 20] == 0 && FreezeB[d - 20] == 0)
            {
                if (timer2 > 10)
                {
                    timer2 = 0;
                    a -= 20;
                    b -= 20;
                    c -= 20;
                    d -= 20;
                }
            }
            // Each index +20 must stay below 241 before FreezeB is read, which keeps the piece
            // within column 11.
            if (a + 20 < FreezeB.Length && b + 20 < FreezeB.Length && c + 20 < FreezeB.Length && d + 20 < FreezeB.Length &&
                a < 220 && k1.IsKeyDown(Keys.Right) == true && FreezeB[a + 20] == 0 && FreezeB[b + 20] == 0 && FreezeB[c + 20] == 0 && FreezeB[d + 20] == 0)
            {
                if (timer2 > 10)
                {
                    timer2 = 0;
                    a += 20;
                    b += 20;
                    c += 20;
                    d += 20;
                }
            }

            timer3++;
            // Turning leaves b in place and is allowed once per 21 frames, only while the piece
            // has not locked.
            if (k1.IsKeyDown(Keys.Up) == true && isfreeze == false && timer3 > 20)
            {
                if (d + 1 < FreezeB.Length)
                {
                    // State 0 is a=b-1, c=b+20, d=b+21; state 1 is a=b+20, c=b+1, d=b-19. From the
                    // spawn this gives a=122, c=103 and d=83: d moves to column 4 and a to column
                    // 6. d-40 > 0 keeps the new index inside the array.
                    if (rotation == 0 && d - 40 > 0 && FreezeB[c- 19] == 0 && FreezeB[a+21]==0 && FreezeB[d-40]==0)
                    {
                        timer3 = 0;
                        rotation = 1;
                        a += 21;
                        d -= 40;
                        c -= 19;
                    }
                    else if (rotation == 1 && d + 40 < FreezeB.Length && FreezeB[a - 21] == 0 && FreezeB[c + 19] == 0 && FreezeB[d + 40] == 0)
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
            // If any cell's index is divisible by 20 it is on row 20, the bottom, so the piece
            // locks. It also locks when the cell below any part is filled.
            if ((a % 20) > 0 && (b % 20) > 0 && (c % 20) > 0 && (d % 20) > 0)
            {
                if (FreezeB[d + 1] == 0 && FreezeB[c + 1] == 0 && FreezeB[b + 1] == 0 && FreezeB[a + 1] == 0)
                {
                    // With Down held the piece falls every 10th frame. Otherwise it falls every
                    // (36 - Speed)th frame; for example, Speed 0 gives every 36th frame.
                    if (timer % 10 == 0 && k1.IsKeyDown(Keys.Down) == true)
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
                    // Locking stores 255 at a to d so that later checks, including LineChecker's
                    // row scan, see these cells as filled.
                    FreezeB[a] = 255;
                    FreezeB[c] = 255;
                    FreezeB[d] = 255;
                    FreezeB[b] = 255;
                    isfreeze = true;
                }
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
