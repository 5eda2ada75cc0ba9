/*
 * Moves one four-cell falling piece over a flat 241-slot grid in which a slot's index is column
 * times 20 plus row, so a left or right move changes the index by 20 and a fall by 1. Each Update
 * reads the keyboard, then tries a sideways shift, a quarter turn about cell a, and a one-row
 * drop. Each step has its own frame counter and needs every target slot in FreezeB to be zero.
 * When the piece cannot drop, its four slots are set to 255 and isfreeze is raised. Nothing here
 * resets timer, so the spawn step runs once per instance.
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
    public class block3 : Microsoft.Xna.Framework.GameComponent
    {

        private KeyboardState k1;
        private KeyboardState k2;
        public int Speed = 0;
        private int x = 6, y = 1 ;
        private int timer = 0;
        private int timer2 = 0;
        private int timer3 = 0;
        public int[] cellAlpha = new int[241];
        /// <summary>
        /// Occupancy grid: 0 is free and a locked cell holds 255. Update reads it before every move
        /// and writes it only when the piece locks.
        /// </summary>
        public int[] FreezeB= new int[241];
        public bool isfreeze = true;
        public int rotation = 0;
        public int a =0 , b = 0 , c = 0 , d =0, r = 255;


        public block3(Game game) : base(game)
        {
        }

        public override void Initialize()
        {
            isfreeze = false;

            base.Initialize();
        }

        public override void Update(GameTime gameTime)
        {
           
            // timer grows by one on every call further down, so this block runs only on the first
            // Update.
            if (timer == 0)
            {
                // With x = 6 and y = 1 this gives a = 101, b = 102 and c = 103, which are column
                // 5, rows 1 to 3, and d = 121, which is column 6, row 1, beside the top cell.
                a = (x - 1) * 12 + (y + 1) * 20+1;
                b = (x - 1) * 12 + (y + 1) * 20+2;
                c = (x - 1) * 12 + (y + 1) * 20+3;
                d = (x - 1) * 12 + (y + 2) * 20+1;
            }
            timer2++;

            k1 = Keyboard.GetState();


            // Each index must exceed 20, so after subtracting 20 it stays at 1 or more.
            if (a > 20 && c > 20 && b > 20 && d > 20 && k1.IsKeyDown(Keys.Left) && FreezeB[a - 20] == 0 && FreezeB[b - 20] == 0  && FreezeB[c - 20] == 0 && FreezeB[d - 20] == 0  )
            {
                // timer2 keeps counting while no key is held, so a fresh press moves at once, and
                // a held key repeats every 11 frames.
                if(timer2>10)
                {
                    timer2 = 0;
                    a-=20;
                    b-=20;
                    c-=20;
                    d-=20;
                }
                  
            }
            // The bounds checks keep every target below 241, and a < 220 stops the move once a is
            // in column 11.
            if (a + 20 < FreezeB.Length && b + 20 < FreezeB.Length && c + 20< FreezeB.Length && d + 20 < FreezeB.Length&& a < 220 && k1.IsKeyDown(Keys.Right) &&  FreezeB[a + 20] == 0  && FreezeB[b + 20] == 0 && FreezeB[c + 20] == 0 && FreezeB[d + 20] == 0 )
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
            if (k1.IsKeyDown(Keys.Up) && !isfreeze &&timer3>20 &&a % 20 > 2  )

               
                {
                    if(d + 1 < FreezeB.Length)
                    {
                        // Cell a is the pivot and never moves. From spawn, turning to state 1
                        // gives b = 81, c = 61 and d = 102: a row across columns 5, 4 and 3, with
                        // d below a.
                        if (rotation == 0 && c - 42 > 0 && FreezeB[c - 42] == 0 && FreezeB[d-19] == 0 && FreezeB[b-21] == 0) 
                        {
                            timer3 = 0;
                            rotation = 1;
                        d-=19;
                        b-=21;
                        c-=42;
                    }
                    else if(rotation == 1 && FreezeB[c+38] == 0 &&  FreezeB[d-21] == 0  && FreezeB[b+19] == 0)
                    {
                        timer3 = 0;
                        rotation = 2;
                        d-=21;
                        b+=19;
                        c+=38;
                    }
                        else if (rotation == 2 && c + 42 < FreezeB.Length && FreezeB[c+42] == 0 &&  FreezeB[d+19] == 0 && FreezeB[b+21] == 0)
                        {
                            // State 2 applies the negation of state 0's offsets, and state 3
                            // negates state 1's, so four turns restore the spawn layout.
                            timer3 = 0;
                        d+=19;
                            b+=21;
                            c+=42;
                        rotation = 3;
                    }
                    else if (rotation == 3 && a % 20 < 19 && FreezeB[c-38] == 0 && FreezeB[d+21] == 0 && FreezeB[b-19] == 0)
                    {
                        timer3 = 0;
                        d+=21;
                        b-=19;
                        c-=38;
                     rotation = 0;
                    }
                }
            }
            timer++;
            // The piece locks as soon as any cell index is a multiple of 20.
            if (a % 20 > 0 && b % 20 > 0 && c % 20 > 0 && d % 20 > 0 )
            {
                if (FreezeB[d + 1] == 0 && FreezeB[c + 1] == 0 && FreezeB[b + 1] == 0 && FreezeB[a + 1] == 0)
                {
                    if (timer % 10 == 0 && k1.IsKeyDown(Keys.Down) )
                    {

                        a++;
                        b++;
                        c++;
                        d++;


                    }
                    else if (timer % (36-Speed) == 0 )
                    {
                        // Gravity drops one row every 36 - Speed frames, for example every 36 with
                        // Speed 0. It still applies on frames where Down is held but timer is not
                        // a multiple of 10.
                        a++;
                        b++;
                        c++;
                        d++;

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
