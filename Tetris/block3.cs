/*
 * Moves one four-cell falling piece through a 12-column, 20-row grid kept as a flat array, where
 * index 20*column + row (row 1 at the top, row 20 at the bottom) names a cell, so ±20 shifts one
 * column and +1 drops one row. Each Update reads the keyboard, then shifts cells a, b, c and d
 * left or right, or through four rotation states, but only when the target cells in FreezeB are
 * zero. It then lets the piece fall on a timer, and when the piece can fall no further it writes
 * its cells into FreezeB as 255 and sets isfreeze.
 */
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework;

namespace Tetris
{
    /// <summary>
    /// This is a game component that implements IUpdateable.
    /// </summary>
    public class block3 : Microsoft.Xna.Framework.GameComponent
    {
        public int Speed = 0;
        /// <summary>
        /// x and y only feed the spawn positions on the first Update; with 6 and 1 they give a =
        /// 101.
        /// </summary>
        int x = 6; int y = 1;
        //To calc the distance in the block:
        public int[] cellAlpha = new int[12 * 20 + 1];
        /// <summary>
        /// Occupancy grid where zero means empty and 255 a locked cell; its 241 entries fit indices
        /// 1 to 240, the largest being column 11, row 20.
        /// </summary>
        public int[] FreezeB = new int[12 * 20 + 1];
        public bool isfreeze = true; //tell us when the block is freeze.
        public int r = 255;
        int timer; //for the blocks speed.
        /// <summary>
        /// timer2 limits sideways moves to one per 11 frames and timer3 limits rotations to one per
        /// 21; rotation counts the states 0 to 3.
        /// </summary>
        int timer2; int timer3; public int rotation;
        public int a = 0, b = 0, c = 0, d = 0;

        KeyboardState k1; KeyboardState k2;  //Keyboard States

        public block3(Game game)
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
            // timer is zero only before its first increment, so the spawn cells are set once: a =
            // 5*12 + 2*20 + 1 = 101, b = 102 and c = 103 stack down column 5, and d = 121 sits
            // beside a in column 6.
            if (timer == 0)
            {
                a = (x - 1) * 12 + (y + 1) * 20 + 1;
                b = (x - 1) * 12 + (y + 1) * 20 + 2;
                c = (x - 1) * 12 + (y + 1) * 20 + 3;
                d = (x - 1) * 12 + (y + 2) * 20 + 1;
            }
            timer2++;
            k1 = Keyboard.GetState();
            // Every cell must exceed 20 so that index - 20 stays positive, which keeps the piece
            // out of column 0.
            if (a > 20 && c > 20 && b > 20 && d > 20
                && k1.IsKeyDown(Keys.Left) && FreezeB[a - 20] == 0
                && FreezeB[b - 20] == 0 && FreezeB[c - 20] == 0
                && FreezeB[d - 20] == 0 && timer2 > 10) //left
            {
                timer2 = 0;
                a -= 20; b -= 20; c -= 20; d -= 20;
            }
            // The bounds tests come first so that no FreezeB read runs past index 240; a < 220
            // keeps a out of the last column.
            if (a + 20 < FreezeB.Length && b + 20 < FreezeB.Length && c + 20 < FreezeB.Length
                && d + 20 < FreezeB.Length && a < 220 && k1.IsKeyDown(Keys.Right)
                && FreezeB[a + 20] == 0 && FreezeB[b + 20] == 0 && FreezeB[c + 20] == 0
                && FreezeB[d + 20] == 0 && timer2 > 10) //right
            {
                timer2 = 0; a += 20; b += 20; c += 20; d += 20;
            }
            timer3++;
            // The row of a must be 3 or more, so the upward offsets below stay inside its column.
            if (k1.IsKeyDown(Keys.Up) && isfreeze == false
                && timer3 > 20 && a % 20 > 2 && d + 1 < FreezeB.Length)  //rotate
            {

                // Offsets of 19 and 21 move one column and one row together, and 42 or 38 move two
                // of each, while a stays put. The offsets of 0→1 and 2→3 cancel, as do those of
                // 1→2 and 3→0, so four rotations return every cell to its start.
                if (rotation == 0
                    && c - 42 > 0 && FreezeB[c - 42] == 0
                    && FreezeB[d - 19] == 0
                    && FreezeB[b - 21] == 0)
                {
                    timer3 = 0; rotation = 1;
                    d -= 19;
                    b -= 21;
                    c -= 42;
                }
                else
                    if (rotation == 1 && FreezeB[c + 38] == 0
                        && FreezeB[d - 21] == 0 && FreezeB[b + 19] == 0)
                    {
                        timer3 = 0; rotation = 2;
                        d -= 21;
                        b += 19;
                        c += 38;
                    }
                    else
                        if (rotation == 2 && c + 42 < FreezeB.Length
                            && FreezeB[c + 42] == 0 && FreezeB[d + 19] == 0
                            && FreezeB[b + 21] == 0)
                        {
                            timer3 = 0;
                            d += 19;
                            b += 21;
                            c += 42; rotation = 3;
                        }
                        else
                            if (rotation == 3 && a % 20 < 19 && FreezeB[c - 38] == 0
                                && FreezeB[d + 21] == 0
                                && FreezeB[b - 19] == 0)
                            {
                                timer3 = 0;
                                d += 21; b -= 19; c -= 38; rotation = 0;
                            }
            }

            timer++;
            // A cell whose index is a multiple of 20 is on the bottom row; this test also keeps
            // index + 1 within 240 for the reads below.
            if (a % 20 > 0 && b % 20 > 0 && c % 20 > 0 && d % 20 > 0) //if the block is not in the first columm.
            {
                // for faster move (down):
                if (FreezeB[d + 1] == 0 && FreezeB[c + 1] == 0 && FreezeB[b + 1] == 0
                    && FreezeB[a + 1] == 0)
                {
                    // Holding Down drops a row every 10th frame; otherwise the drop comes every
                    // (36 - Speed) frames, so Speed 0 gives 36, and a Speed of 36 would divide by
                    // zero.
                    if (timer % 10 == 0 && (k1.IsKeyDown(Keys.Down)))
                    {
                        a++; b++; c++; d++;
                    }
                    else
                        if (timer % (36 - Speed) == 0)
                        {
                            a++; b++; c++; d++;
                        }
                }
                else
                {
                    // Something is filled directly below, so the four current cells are locked
                    // into FreezeB and isfreeze is raised.
                    FreezeB[a] = 255; FreezeB[c] = 255; FreezeB[d] = 255;
                    FreezeB[b] = 255;
                    isfreeze = true; //Appeared new block.
                }
            }
            else //block wont to move because we columm block first.
            {
                FreezeB[a] = 255; FreezeB[c] = 255; FreezeB[d] = 255;
                FreezeB[b] = 255;
                isfreeze = true;
            }
            k2 = Keyboard.GetState();
            base.Update(gameTime);
        }
    }
}
