/*
 * Moves a 2x2 piece down the shared 12x20 grid, whose cell index is column*20 + row + 1, as a game
 * component; its fields a, b, c and d hold the piece's four cell indices for Game1 to draw. Each
 * Update handles Left and Right moves, then either drops the piece one row or, if it is on the
 * bottom row or a filled cell is below, writes 255 into FreezeB at its four cells and sets
 * isfreeze so Game1 replaces it.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace Tetris
{
    public class block2 : Microsoft.Xna.Framework.GameComponent
    {
        KeyboardState k1;
        KeyboardState k2;
        public int Speed = 0;
        /// <summary>
        /// x and y pick the spawn spot; timer counts frames for falling, timer2 throttles sideways
        /// moves.
        /// </summary>
        int x = 6, y = 1, timer = 0, timer2 = 0;
        public int[] cellAlpha = new int[241];
        public int[] FreezeB = new int[241];
        public bool isfreeze=true;
        public int rotation = 0;

        public int a = 0;
        public int b = 0;
        public int c = 0;
        public int d = 0;

        public int a1 = 0;
        public int b1 = 0;
        public int c1 = 0;
        public int d1 = 0;

        public int a2 = 0;
        public int b2 = 0;
        public int c2 = 0;
        public int d2 = 0;

        public int ar1 = 0;
        public int br1 = 0;
        public int cr1 = 0;
        public int dr1 = 0;

        public int r=255;
          

        public block2(Game game) : base(game) { }

        public override void Initialize()
        {
            isfreeze=false;
            base.Initialize();
        }
        public override void Update(GameTime gameTime)
        {     
          // Runs on the first Update only: x = 6, y = 1 gives a = 101 and b = 102 (column 5, rows
          // 0 and 1) and c = 121, d = 122 (column 6).
          if (timer == 0)
            {
                a = ((x - 1) * 12) + ((y + 1) * 20) + 1;
                b = ((x - 1) * 12) + ((y + 1) * 20) + 2;
                c = ((x - 1) * 12) + ((y + 2) * 20) + 1;
                d = ((x - 1) * 12) + ((y + 2) * 20) + 2;
            }
            timer2++;
            k1 = Keyboard.GetState();
            // Subtracting 20 moves one column left; a > 20 keeps the piece out of column 0 and
            // timer2 allows one move per 11 frames.
            if (a > 20 && k1.IsKeyDown(Keys.Left) && FreezeB[a - 20] == 0 && FreezeB[b - 20] == 0 && FreezeB[c - 20] == 0 && FreezeB[d - 20] == 0)
            {
                if (timer2 > 10)
                {
                    timer2 = 0;
                    a -= 20; b -= 20; c -= 20; d -= 20;
                }
            }
            // a < 200 keeps a at column 9 or less, so c and d never pass column 11.
            if (a + 20 < FreezeB.Length && b + 20 < FreezeB.Length && c + 20 < FreezeB.Length && d + 20 < FreezeB.Length && a < 200 && k1.IsKeyDown(Keys.Right) && FreezeB[a + 20] == 0 && FreezeB[b + 20] == 0 && FreezeB[c + 20] == 0 && FreezeB[d + 20] == 0)
            {

                if (timer2 > 10)
                {
                    timer2 = 0;
                    a += 20; b += 20; c += 20; d += 20;
                }
            }
            timer++;
            // Index % 20 is 0 only on row 19, so a cell on the bottom row skips to the freeze
            // branch.
            if (a % 20 > 0 && b % 20 > 0 && c % 20 > 0 && d % 20 > 0)                                                                                  
            {
                if (FreezeB[d + 1] == 0 && FreezeB[c+ 1] == 0 && FreezeB[b + 1] == 0 && FreezeB[a+ 1] == 0)
                {
                    if (timer % 10 == 0 && k1.IsKeyDown(Keys.Down))
                    {
                        a++;
                        b++;
                        c++;
                        d++;
                    }
                    else
                    {
                        // Without Down held, the piece falls once every 36 - Speed frames, e.g.
                        // every 36 frames at Speed 0.
                        if (timer % (36 - Speed) == 0)
                        {
                            a++;
                            b++;
                            c++;
                            d++;
                        }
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
