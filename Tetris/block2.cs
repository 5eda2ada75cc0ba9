using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;


namespace Tetris 
{
    /// <summary>
    /// Falling 2x2 piece. Cells a and b form the left column and c and d the right one, each as top
    /// then bottom, in the board's column * 20 + row + 1 numbering.
    /// </summary>
    public class block2 : Microsoft.Xna.Framework.GameComponent 
    {
        int x = 6;                        // مکانیابی بلاک در تختهء اولیه
        int y = 1;
        public int Speed;
        int timer;
        int timer2;
        public int[] cellAlpha = new int[241];           //  این آرایه مقآدیر رنگی شدن بلاک در تختهء اولیهء بازی را مشخص می کند
        /// <summary>
        /// This is replaced by Game1 with the shared board array, so writes here mark cells on the
        /// real board.
        /// </summary>
        public int[] FreezeB = new int[241];           //   وضعیت منجمد شده بلاکها را تعین می کنند
        public int rotation;
        /// <summary>
        /// Starts true and is set to false in Initialize. Game1 reads it to detect landing and then
        /// spawn the next piece.
        /// </summary>
        public bool isfreeze = true;                        // در صورتی که خانه های مسدود نبودند و بلاک منجمد نشده باشد برابر با صفر است            
        public int r = 255;
        public int a;
        public int b;
        public int c;
        public int d;
        public int a1;
        public int b1;
        public int c1;
        public int d1;
        public int a2;
        public int b2;
        public int c2;
        public int d2;
        public int ar1;
        public int br1;
        public int cr1;
        public int dr1;
        //Declare and define two keyboard states.
        private KeyboardState k1, k2;

        public block2(Game game)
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
            // Only on the first Update. With x = 6 and y = 1 this gives a = 5 * 12 + 2 * 20 + 1 =
            // 101, b = 102, c = 121 and d = 122.
            if (timer == 0)
            {
                a = (x - 1) * 12 + (y + 1) * 20 + 1;
                b = (x - 1) * 12 + (y + 1) * 20 + 2;
                c = (x - 1) * 12 + (y + 2) * 20 + 1;
                d = (x - 1) * 12 + (y + 2) * 20 + 2;
            }
            timer2 = timer2 + 1;

            //get the current state of the keyboard
            k1 = Keyboard.GetState();

            //if the player has pressed the left key,
            //update the player's horizontal position
            if (a > 20)
            {
                // a > 20 keeps the piece off column 0. timer2 > 10 limits sideways moves to one
                // step every 11 frames while the key is held.
                if (k1.IsKeyDown(Keys.Left) && FreezeB[a - 20] == 0 && FreezeB[b - 20] == 0 && FreezeB[c - 20] == 0 && FreezeB[d - 20] == 0 && timer2 > 10) { timer2 = 0; a -= 20; b -= 20; c -= 20; d -= 20; }
            }


            // a < 200 keeps the left column at column 9 or less, so the right column can still
            // move into column 11 and stay inside the board.
            if (a + 20 < FreezeB.Length && b + 20 < FreezeB.Length && c + 20 < FreezeB.Length && d + 20 < FreezeB.Length && a < 200)
            {
                if (k1.IsKeyDown(Keys.Right) && FreezeB[a + 20] == 0 && FreezeB[b + 20] == 0 && FreezeB[c + 20] == 0 && FreezeB[d + 20] == 0 && timer2 > 10) { timer2 = 0; a += 20; b += 20; c += 20; d += 20; }
            }



            timer = timer + 1;
            // Index % 20 == 0 is the bottom row, so this asks whether every cell still has a row
            // beneath it.
            if ((a % 20 > 0) && (b % 20 > 0) && (c % 20 > 0) && (d % 20 > 0))      //  بر رسی نبودن موانع در پایین بالک
            {
                if ((FreezeB[d + 1] == 0) && (FreezeB[c + 1] == 0) && (FreezeB[b + 1] == 0) && (FreezeB[a + 1] == 0))
                {


                    // Holding Down drops one row every 10 frames in place of the speed-based rate.
                    if (timer % 10 == 0 && (k1.IsKeyDown(Keys.Down)))
                    {
                        a = a + 1;
                        b = b + 1;
                        c = c + 1;
                        d = d + 1;
                    }
                    else if (timer % (36 - Speed) == 0)
                    {
                        a = a + 1;
                        b = b + 1;
                        c = c + 1;
                        d = d + 1;
                    }



                    // حرکت به سمت پایین بلاک بر حسب سرعت بازی
                }
                else
                {
                    // Blocked below: write the four cells into the shared board and flag the
                    // landing for Game1.
                    FreezeB[a] = 255;
                    FreezeB[c] = 255;                    // اظافه کردن به خانه های مسدود
                    FreezeB[d] = 255;
                    FreezeB[b] = 255;
                    isfreeze = true;
                }              // در صورت وجود مانع در پایین بلاک ان را مسدود کنمید
            }
            else                                              //  در صورت رسیدن به پایین بلاک ان را مسدود کنید
            {
                FreezeB[a] = 255;
                FreezeB[c] = 255;
                FreezeB[d] = 255;
                FreezeB[b] = 255;
                isfreeze = true;
            };
            k2 = Keyboard.GetState();
            base.Update(gameTime);
        }



    }
}
