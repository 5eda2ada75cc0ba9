/*
 * Moves a four-cell falling piece over a flat 241-slot grid in which a slot's index is column
 * times 20 plus row. Each Update reads the keyboard, then tries a sideways shift of 20 slots, a
 * quarter turn about cell d, and a one-row drop. Every move checks that FreezeB holds zero in each
 * target slot and is paced by its own frame counter. When the piece can no longer fall, its four
 * slots are written as 255 into FreezeB and isfreeze is set. The spawn step depends on timer being
 * zero, so it runs only once per instance.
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
    public class block5 : Microsoft.Xna.Framework.GameComponent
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
        /// A slot is free when it holds 0, and a locked cell holds 255. Update writes this grid
        /// only when the piece locks.
        /// </summary>
        public int[] FreezeB= new int[241];
        public bool isfreeze = true;
        /// <summary>
        /// Turn state 0 to 3. Across a full cycle each cell's offsets sum to zero.
        /// </summary>
        public int rotation = 0;
        public int a =0 , b = 0 , c = 0 , d =0, r = 255;


        public block5(Game game) : base(game)
        {
        }

        public override void Initialize()
        {
            isfreeze = false;

            base.Initialize();
        }

        public override void Update(GameTime gameTime)
        {
           
            // timer is incremented on every call below, so this spawn step runs only once.
            if (timer == 0)
            {
                // With x = 6 and y = 1, a = 102, b = 122 and c = 142 lie along row 2 in columns 5,
                // 6 and 7, and d = 121 sits above b in row 1.
                a = (x - 1) * 12 + (y + 1) * 20+2;
                b = (x - 1) * 12 + (y + 2) * 20+2;
                c = (x - 1) * 12 + (y + 3) * 20+2;
                d = (x - 1) * 12 + (y + 2) * 20+1;
            }
            timer2++;

            k1 = Keyboard.GetState();


            // A left move subtracts 20, and the guards keep every resulting index at 1 or more.
            if (a > 20 && c > 20 && b > 20 && d > 20 && k1.IsKeyDown(Keys.Left) && FreezeB[a - 20] == 0 && FreezeB[b - 20] == 0  && FreezeB[c - 20] == 0 && FreezeB[d - 20] == 0  )
            {
                // timer2 keeps rising while no key is held, so a new press moves at once and a
                // held key repeats every 11 frames.
                if(timer2>10)
                {
                    timer2 = 0;
                    a-=20;
                    b-=20;
                    c-=20;
                    d-=20;
                }
                  
            }
            // a < 220 stops a right move once a reaches column 11.
            if (a + 20 < FreezeB.Length && b + 20 < FreezeB.Length && c + 20< FreezeB.Length && d + 20 < FreezeB.Length && a < 220 && k1.IsKeyDown(Keys.Right) &&  FreezeB[a + 20] == 0  && FreezeB[b + 20] == 0 && FreezeB[c + 20] == 0 && FreezeB[d + 20] == 0 )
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
            if (k1.IsKeyDown(Keys.Up) && !isfreeze &&timer3>20  )

               
                {
                    // Turns need d's row, d % 20, above 2.
                    if(d + 1 < FreezeB.Length && d % 20 > 2)
                    {
                        // Cell d is the pivot and never moves. From spawn, state 0 to 1 gives a =
                        // 100, b = 101 and c = 102, a column-5 line whose middle cell sits beside
                        // d.
                        if (rotation == 0 && c - 40 > 0 && FreezeB[c - 40] == 0 && FreezeB[a-2] == 0 && FreezeB[b-21] == 0) 
                        {
                            timer3 = 0;
                            rotation = 1;
                            a-=2;
                            b-=21;
                            c-=40;
                        }
                    else if(b+19 < FreezeB.Length && a+40 <FreezeB.Length && rotation == 1 && FreezeB[a+40] == 0 &&  FreezeB[c-2] == 0  && FreezeB[b+19] == 0)
                    {
                        timer3 = 0;
                        rotation = 2;
                        a+=40;
                        b+=19;
                        c-=2;
                    }
                        else if (rotation == 2 && c + 40 < FreezeB.Length && FreezeB[c+40] == 0 &&  FreezeB[a+2] == 0 && FreezeB[b+21] == 0)
                        {
                            // States 2 and 3 negate the offsets of states 0 and 1, so four turns
                            // restore the spawn layout.
                            timer3 = 0;
                            a+=2;
                            b+=21;
                            c+=40;
                        rotation = 3;
                    }
                    else if (a-40 > 0 && b-19 > 0 && rotation == 3 && FreezeB[c+2] == 0 && FreezeB[a-40] == 0 && FreezeB[b-19] == 0)
                    {
                        timer3 = 0;
                        a-=40;
                        b-=19;
                        c+=2;
                        rotation = 0;
                    }
                }
            }
            timer++;
            // The piece locks once any cell index is a multiple of 20.
            if (a % 20 > 0 && b % 20 > 0 && c % 20 > 0 && d % 20 > 0 )
            {
                // The slot below each cell is its index plus 1. If any of those four is taken, the
                // piece locks in place.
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
                        // Gravity drops one row every 36 - Speed frames, for example every 30 with
                        // Speed 6. This step still applies when Down is held on a frame that is
                        // not a multiple of 10.
                        a++;
                        b++;
                        c++;
                        d++;

                    }

                }
                else
                {
                    // Locking writes 255 into all four slots and sets isfreeze, which blocks
                    // further turns.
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
