/*
 * Moves a straight four-cell piece on the same flat board. It spawns upright, with a to d on rows
 * 1 to 4 of column 5 (indices 101 to 104). Each frame follows the same order as block1: spawn
 * once, throttled sideways moves, turning, then gravity or locking. Here the piece turns between
 * two states around b, and its sideways moves also stop once isfreeze is true. Collisions are
 * checked only against FreezeB, and locking writes the four cells there as 255.
 */
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework;

namespace Tetris
{
    public class block4 : GameComponent
    {
        KeyboardState k1, k2;
        /// <summary>
        /// x and y only feed the spawn formula. The three timers pace gravity, sideways moves and
        /// turning.
        /// </summary>
        int x = 6, y = 1, timer = 0, timer2 = 0, timer3 = 0;
        public int[] cellAlpha = new int[241];
        public int[] FreezeB = new int[241];
        public int Speed = 0;
        public bool isfreeze = true;
        public int rotation = 0;
        public int a = 0, b = 0, c = 0,d=0;
        public int r = 255;
        public block4(Game game)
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
            // This runs only on the first frame, because timer is incremented afterwards. For
            // example, a = 60 + 40 + 1 = 101, which is column 5, row 1.
            if (timer == 0)
            {
                a = ((x - 1) * 12) + ((y + 1) * 20) + 1;
                b = ((x - 1) * 12) + ((y + 1) * 20) + 2;
                c = ((x - 1) * 12) + ((y + 1) * 20) + 3;
                d = ((x - 1) * 12) + ((y + 1) * 20) + 4;
            }
            timer2++;
            k1 = Keyboard.GetState();
            // Left is refused if any cell is in column 0 (index 20 or less), if a cell 20 lower is
            // filled, or if the piece has locked. It moves at most once per 11 frames.
            if (a > 20 && c > 20 && b > 20 && d > 20 && k1.IsKeyDown(Keys.Left) == true && FreezeB[a - 20] == 0 && FreezeB[b - 20] == 0 && FreezeB[c - 20] == 0 && FreezeB[d - 20] == 0 && isfreeze == false)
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

            // The bound checks keep each index +20 inside the 241-entry array before FreezeB is
            // read.
            if (a + 20 < FreezeB.Length && b + 20 < FreezeB.Length && c + 20 < FreezeB.Length && d + 20 < FreezeB.Length &&
                a < 220 && k1.IsKeyDown(Keys.Right)== true && FreezeB[a + 20] == 0 && FreezeB[b + 20] == 0 && FreezeB[c + 20] == 0 && FreezeB[d + 20] == 0 && isfreeze==false)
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
            // b stays fixed while the piece turns. timer3 > 20 allows one turn per 21 frames.
            if (k1.IsKeyDown(Keys.Up) == true && isfreeze==false && timer3 > 20)
            {
                if (d + 1 < FreezeB.Length)
                {
                    // Upright to flat: a=b+20, c=b-20, d=b-40, so the piece lies on b's row across
                    // four columns. From the spawn this gives a=122, b=102, c=82 and d=62, which
                    // is row 2 across columns 3 to 6. d-42 > 0 keeps the new d a valid index.
                    if (rotation == 0 && d - 42 > 0 && a+21<FreezeB.Length && FreezeB[c-21]==0 && FreezeB[a+21]==0 && FreezeB[d - 42] == 0)
                    {
                        timer3 = 0;
                        rotation = 1;
                        a += 21;
                        d -= 42;
                        c -= 21;
                    }
                    else if (rotation == 1 && b % 20 > 0 && b % 20 < 19 && a - 21 > 0 && d + 42 < FreezeB.Length && FreezeB[a - 21] == 0 && FreezeB[c + 21] == 0 && FreezeB[d + 42] == 0)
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
            // A cell whose index is divisible by 20 is on the bottom row. Either that or a filled
            // cell directly below any part makes the piece lock.
            if ((a % 20) > 0 && (b % 20) > 0 && (c % 20) > 0 && (d % 20) > 0)
            {
                if (FreezeB[d+1] == 0 && FreezeB[c+1] == 0 && FreezeB[b+1] == 0 && FreezeB[a + 1] == 0)
                {
                    // Down gives one step every 10 frames. Otherwise the piece falls every (36 -
                    // Speed) frames; for example, Speed 6 gives every 30th frame.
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
                    // The four cells become 255 in FreezeB, and isfreeze stops both moving and
                    // turning.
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
