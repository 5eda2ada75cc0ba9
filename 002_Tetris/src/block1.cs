/*
 * Moves one falling four-cell piece, shaped like an L, on the board. A cell's index is column*20 +
 * row, so +1 moves a cell down and ±20 moves it sideways. On its first call, Update places the
 * piece. On every call it then tries, in order, a throttled sideways move, a turn through four
 * states around cell a, and gravity. Target cells are tested only against FreezeB, where settled
 * cells are 255. The piece's own cells are not written there until it locks, so a move may land on
 * them. When the piece cannot fall, its four cells become 255 and isfreeze turns true.
 */
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework;

namespace Tetris
{
    public class block1 : GameComponent
    {
        KeyboardState k1, k2;
        /// <summary>
        /// x and y only set the spawn position. timer counts frames for gravity, timer2 throttles
        /// sideways moves and timer3 throttles turning.
        /// </summary>
        int x = 6, y = 1,timer=0,timer2=0,timer3=0;
        public int[] cellAlpha = new int[241];
        public int[] FreezeB = new int[241];
        /// <summary>
        /// Starts false after Initialize and turns true when the piece locks. Turning is refused
        /// while it is true.
        /// </summary>
        public bool isfreeze = true;
        public int rotation = 0;
        public int a = 0, b = 0, c = 0, d = 0;
        public int Speed=0;
        public int r = 255;

        public block1(Game game)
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
            // timer is 0 only on the first call, because it is incremented every frame, so the
            // spawn is set once. With x=6 and y=1, a=121, b=122 and c=123 fill column 6, rows 1 to
            // 3, and d=101 sits in column 5, row 1.
            if (timer == 0)
            {
                a = ((x - 1) * 12) + ((y + 2) * 20) + 1;
                b = ((x - 1) * 12) + ((y + 2) * 20) + 2;
                c = ((x - 1) * 12) + ((y + 2) * 20) + 3;
                d = ((x - 1) * 12) + ((y + 1) * 20) + 1;
            }

            timer2++;
            k1 = Keyboard.GetState();
            // Left needs every cell past column 0 (index above 20) and each cell 20 lower to be
            // free. timer2 > 10 limits a held key to one step per 11 frames, and Right shares the
            // same counter.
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
            // Right needs every target below 241 (column 11 at most) and free in FreezeB.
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
            // a stays fixed while the piece turns. a%20 > 2 keeps a on row 3 or lower, so offsets
            // such as c = a-2 stay in a's column. timer3 > 20 allows one turn per 21 frames.
            if (k1.IsKeyDown(Keys.Up) == true && isfreeze == false && timer3 > 20 && a % 20 > 2)
            {
                if (d + 1 < FreezeB.Length)
                {
                    // The offsets from a for each state are: state 0 is b=a+1, c=a+2, d=a-20;
                    // state 1 is b=a+20, c=a+40, d=a+1; state 2 is b=a-1, c=a-2, d=a+20; state 3
                    // is b=a-20, c=a-40, d=a-1. For example, with a=123 in state 0, state 1 gives
                    // b=143, c=163 and d=124.
                    if (rotation == 0 && c + 38 < FreezeB.Length && FreezeB[c + 38] == 0 && FreezeB[d + 21] == 0 && FreezeB[b + 19] == 0)
                    {
                        timer3 = 0;
                        rotation = 1;
                        d += 21;
                        b += 19;
                        c += 38;
                    }
                    else if (rotation == 1 && c - 42 > 0 && FreezeB[c - 42] == 0 && FreezeB[b - 21] == 0 && FreezeB[d + 19] == 0)
                    {
                        timer3 = 0;
                        rotation = 2;
                        d += 19;
                        b -= 21;
                        c -= 42;
                    }
                    else if (rotation == 2 && c - 38 > 0 && FreezeB[c - 38] == 0 && FreezeB[d - 21] == 0 && FreezeB[b - 19] == 0)
                    {
                        timer3 = 0;
                        d -= 21;
                        b -= 19;
                        c -= 38;
                        rotation = 3;
                    }
                    else if (rotation == 3 && a % 20 < 19 && FreezeB[c + 42] == 0 && FreezeB[d - 19] == 0 && FreezeB[b + 21] == 0)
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
            // An index divisible by 20 is on row 20, the bottom. If any cell is there, or the cell
            // below any cell is filled, the piece locks instead of falling.
            if ((a % 20) > 0 && (b % 20) > 0 && (c % 20) > 0 && (d % 20) > 0)
            {
                if (FreezeB[d + 1] == 0 && FreezeB[c + 1] == 0 && FreezeB[b + 1] == 0 && FreezeB[a + 1] == 0)
                {
                    // Holding Down drops the piece one row every 10th frame. Otherwise gravity
                    // drops it every (36 - Speed)th frame, so Speed 0 gives every 36th frame and
                    // Speed 16 every 20th. Speed must stay below 36, since 36 makes the divisor
                    // zero.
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
                    // Locking writes 255 into FreezeB at the four current cells. isfreeze then
                    // blocks further turns.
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
