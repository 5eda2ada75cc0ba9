/*
 * Runs a falling-block game on a 12-column by 20-row grid kept in 241-element int arrays, where a
 * cell's index is column*20 + row + 1 and 255 marks a filled cell. Update either handles the
 * mouse-driven menu or, once play starts, rebuilds per-cell alpha from the frozen grid, replaces a
 * landed piece component with a new one chosen by nextPiece, and overlays the active piece's four
 * cells. The piece components and the LineChecker hold references to one shared grid array, so a
 * piece that freezes writes straight into what LineChecker and Draw read. Draw renders scrolling
 * side decorations, the grid, a 4x4 preview of the next piece, the score, the menu and a cursor.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace Tetris
{
    public class Game1 : Microsoft.Xna.Framework.Game
    {
        AudioEngine engine;
        SoundBank soundBank;
        WaveBank waveBank;
        MouseState ms;
        GraphicsDeviceManager graphics;
        SpriteBatch spriteBatch;
        /// <summary>
        /// Game1 re-reads this component's Blocks array as the frozen grid every playing frame, and
        /// its Score drives both the score text and the speed given to new pieces.
        /// </summary>
        LineChecker line;
        /// <summary>
        /// Only the field selected by lastone is live; the others stay null until nextPiece first
        /// picks them, which is why every access to them is guarded by a lastone check.
        /// </summary>
        block2 piece2;
        block1 piece1;
        block3 piece3;
        block4 piece4;
        block5 piece5;
        block6 piece6;
        SpriteFont Nastaliq;
        block7   piece7;
        /// <summary>
        /// Next(1, 8) returns 1 to 7, one value per piece type.
        /// </summary>
        Random blockchooser;

        float menuVolume = 1.0f;
        float rot = 0f;
        float xNavarP;
        bool RunningMenu = true;
        bool Creditshow = false;
        bool NewOrContinue = true;
        bool GameStarted = false;
        public int Score = 0;
        int     nextPiece;
        string  output;
        int timer = 0;
        /// <summary>
        /// Y offset of the vertically scrolling side stripes; Update wraps it at 75 to match the
        /// 75-pixel spacing of the stripe tiles in Draw.
        /// </summary>
        Vector2 navarLpos = new Vector2(180, 0);
        /// <summary>
        /// Starts at 1 because the constructor creates piece2 as the first active piece.
        /// </summary>
        int lastone=1;
        /// <summary>
        /// Indices 1 to 16 hold the 4x4 preview, as column*4 + row + 1; index 0 is never drawn.
        /// </summary>
        int[] nextblockdata = new int[17];
        /// <summary>
        /// Alpha per grid cell for Draw: 0 hides the cell and 255 shows it; index 0 is never drawn.
        /// </summary>
        int[] cellAlpha = new int[241];
        /// <summary>
        /// Frozen grid: 255 where a landed block sits, 0 where empty; pieces and LineChecker are
        /// handed this same array rather than copies.
        /// </summary>
        int[] FreezedBlocks = new int[241];
        int[] BlocksColorR = new int[241];
        Texture2D NavarL;
        Texture2D NavarR;
        Texture2D Menu;
        Texture2D MenuTab;
        Texture2D SpriteTexture;
        Texture2D NextBlockTexture;
        Texture2D BG;
        Texture2D NextB;
        Texture2D NextB2;
        Texture2D NavarP;
        Texture2D BackCircle;
        Texture2D Cursor;
        Texture2D Credit;
        bool start=false;
        bool NewGameDing=false;
        /// <summary>
        /// Plays the hover ding once per entry into the Exit tab, the same way NewGameDing does for
        /// the New Game tab.
        /// </summary>
        bool ExitDing=false;
        /// <summary>
        /// Builds the first piece, piece2, on the shared grid before Initialize runs; the
        /// LineChecker made here is replaced in Initialize by the one that is added to Components.
        /// </summary>
        public Game1()
        {
            line = new LineChecker(this);
            line.Blocks = FreezedBlocks;
            blockchooser = new System.Random();
            graphics = new GraphicsDeviceManager(this);
            Content.RootDirectory = "Content";
            graphics.PreferredBackBufferWidth = 1024;
            graphics.PreferredBackBufferHeight = 768;
            for (int i = 0; i < FreezedBlocks.Length; i++)
            {
                FreezedBlocks[i] = 0;
            }
            start = true;
            piece2 = new block2(this);
            piece2.FreezeB = FreezedBlocks;
            // block2 falls one row every 36 - Speed frames, so 35 makes this opening piece fall
            // one row per frame.
            piece2.Speed = 35;
            Components.Add(piece2);
        }

        /// <summary>
        /// Loads the block texture, opens the XACT audio engine with its sound and wave banks,
        /// registers the LineChecker and picks the first preview piece.
        /// </summary>
        protected override void Initialize()
        {
            SpriteTexture = Content.Load<Texture2D>("textures//block");
            engine = new AudioEngine(@"Content\Audio\music.xgs");
            soundBank = new SoundBank(engine, @"Content\Audio\Sound Bank.xsb");
            waveBank = new WaveBank(engine, @"Content\Audio\Wave Bank.xwb");
            line = new LineChecker(this); line.Blocks = FreezedBlocks;
            Components.Add(line);
            // Chosen before play so the preview has a piece to show and the first spawn has a
            // type.
            nextPiece = blockchooser.Next(1, 8);
            
            
            base.Initialize();
        }

        /// <summary>
        /// Loads every texture and the score font that Draw uses; the back buffer size was already
        /// set in the constructor.
        /// </summary>
        protected override void LoadContent()
        {
            graphics.PreferredBackBufferWidth = 1024;
            graphics.PreferredBackBufferHeight = 768;
            NextBlockTexture = Content.Load<Texture2D>("textures//nextBT");
            spriteBatch = new SpriteBatch(GraphicsDevice);
            SpriteTexture = Content.Load<Texture2D>("textures//block");
            BG = Content.Load<Texture2D>("textures//BG");
            NextB = Content.Load<Texture2D>("textures//nextB");
            NextB2 = Content.Load<Texture2D>("textures//nextB2");
            NavarL = Content.Load<Texture2D>("textures//navarL");
            NavarR = Content.Load<Texture2D>("textures//navarR");
            NavarP = Content.Load<Texture2D>("textures//navarP");
            Menu = Content.Load<Texture2D>("textures//MenuCon");
            BackCircle = Content.Load<Texture2D>("textures//Back");
            MenuTab = Content.Load<Texture2D>("textures//MenuTab");
            Nastaliq = Content.Load<SpriteFont>("textures//Nastaliq");
            Cursor = Content.Load<Texture2D>("textures//cr");
            Credit = Content.Load<Texture2D>("textures/Credites");
          

        }

        protected override void UnloadContent()
        {
           
        }

        /// <summary>
        /// Runs in order: game-over check, menu input, game step, then decoration animation and
        /// audio upkeep.
        /// </summary>
        protected override void Update(GameTime gameTime)
        {

            // Index i*20 + 1 is row 0 of column i, e.g. 61 for column 3; any filled top cell ends
            // the game and reopens the menu with Continue disabled.
            for (int i = 0; i < 12; i++)
            {
                if (FreezedBlocks[i * 20 + 1] == 255)
                {
                    RunningMenu = true;
                    NewOrContinue = true;
                }
            }
            ms = Mouse.GetState();
            
            // Starts the music cue again whenever the previous one has finished.
            if (!soundBank.IsInUse)
            {
                soundBank.PlayCue("music");
            }
            if (RunningMenu)
            {
                // The credits image shows only while the button is held over the Credits tab.
                if (ms.X > 370 && ms.X < 614 && ms.Y > 350 && ms.Y < 431)
                {
                    if (ms.LeftButton == ButtonState.Pressed)
                    {
                        Creditshow = true;
                    }
                    else Creditshow = false;
                }
                else Creditshow = false;
                // Continue works only when NewOrContinue is false, that is, after a game has been
                // started and not ended.
                if (ms.X > 370 && ms.X < 614 && ms.Y > 190 && ms.Y < 271 && !NewOrContinue)
                {
                    if (ms.LeftButton == ButtonState.Pressed)
                    {
                        RunningMenu = false;
                    }   
                }
                if (ms.X > 370 && ms.X < 614 && ms.Y > 270 && ms.Y < 351)
                {
                    // NewGameDing is set again each frame the mouse is outside this tab, so the
                    // ding plays once per hover instead of every frame.
                    if (NewGameDing)
                    {
                        soundBank.PlayCue("ding");
                        NewGameDing = false;
                    }
                    if (ms.LeftButton == ButtonState.Pressed)
                    {
                        // Marks the current piece frozen so the spawn branch replaces it on the
                        // next playing frame, and points FreezedBlocks at that piece's array so
                        // the loop below clears the grid shared with the pieces.
                        line.Score = 0;
                        NewOrContinue = false;
                        RunningMenu = false;
                        if (lastone == 1)
                        {

                            piece2.isfreeze = true;

                            FreezedBlocks = piece2.FreezeB;

                        }
                        if (lastone == 2)
                        {

                            piece1.isfreeze = true;

                            FreezedBlocks = piece1.FreezeB;

                        }
                        if (lastone == 3)
                        {
                            piece3.isfreeze = true;

                            FreezedBlocks = piece3.FreezeB;

                        }
                        if (lastone == 4)
                        {
                            piece4.isfreeze = true;

                            FreezedBlocks = piece4.FreezeB;
                        }
                        if (lastone == 5)
                        {

                            piece5.isfreeze = true;

                            FreezedBlocks = piece5.FreezeB;
                        }
                        if (lastone == 6)
                        {

                            piece6.isfreeze = true;

                            FreezedBlocks = piece6.FreezeB;
                        }
                        if (lastone == 7)
                        {
                            piece7.isfreeze = true;

                            FreezedBlocks = piece7.FreezeB;
                        }
                        for (int i = 0; i < 241; i++)
                        {
                            cellAlpha[i] = 0;
                            FreezedBlocks[i] = 0;
                            BlocksColorR[i] = 0;
                        }
                    }
                }
                else
                {
                    NewGameDing = true;                   
                }
                if (ms.X > 370 && ms.X < 614 && ms.Y > 430 && ms.Y < 511)
                {
                    if (ExitDing)
                    {
                        soundBank.PlayCue("ding");
                        ExitDing = false;
                    }
                    if (ms.LeftButton == ButtonState.Pressed)
                    {
                        // Clicking the Exit tab closes the game at once.
                        this.Exit();
                    }
                }
                else
                {
                    ExitDing = true;
                }

            }
            // start is set in the constructor and never cleared, so this branch runs whenever the
            // menu is closed.
            if (!RunningMenu && start)
            {
                // On the first playing frame the grid is cleared and the piece2 built in the
                // constructor is disposed.
                if (!GameStarted)
                {
                    for (int i = 0; i < 241; i++)
                    {
                        cellAlpha[i]=0;
                        FreezedBlocks[i]=0;
                        BlocksColorR[i]=0;
                    }
                    GameStarted=true;
                    piece2.Dispose();
                }
                if (!soundBank.IsInUse)
                {
                    soundBank.PlayCue("music");
                }
                timer++;
                // Escape reopens the menu without touching NewOrContinue, so Continue stays
                // enabled, and stops the Default audio category.
                if (Keyboard.GetState().IsKeyDown(Keys.Escape))
                {
                    RunningMenu = true;
                    engine.GetCategory("Default").Stop(AudioStopOptions.AsAuthored);
                }
                // cellAlpha and BlocksColorR are rebuilt every frame from the frozen grid, then the
                // moving piece's cells are added on top.
                for (int i = 0; i < 241; i++)
                {
                    BlocksColorR[i]=0;
                }
                for (int i = 0; i < 241; i++)
                {
                    if (FreezedBlocks[i] == 0)
                    {
                        cellAlpha[i] = 0;
                    }
                    else
                    {
                        BlocksColorR[i] = 255;
                        cellAlpha[i] = 255;

                    }
                }
                // lastone records which piece field is active (1 = piece2, 2 = piece1, ... 7 =
                // piece7); a landed active piece is disabled and removed, and a new one spawned from
                // nextPiece.
                if (lastone == 1 && piece2.isfreeze || lastone == 2 && piece1.isfreeze || lastone == 3 && piece3.isfreeze || lastone == 4 && piece4.isfreeze || lastone == 5 && piece5.isfreeze || lastone == 6 && piece6.isfreeze || lastone == 7 && piece7.isfreeze)
                {
                    if (lastone == 1) { piece2.Enabled = false; Components.Remove(piece2); }
                    if (lastone == 2) { piece1.Enabled = false; Components.Remove(piece1); }
                    if (lastone == 3) { piece3.Enabled = false; Components.Remove(piece3); }
                    if (lastone == 4) { piece4.Enabled = false; Components.Remove(piece4); }
                    if (lastone == 5) { piece5.Enabled = false; Components.Remove(piece5); }
                    if (lastone == 6) { piece6.Enabled = false; Components.Remove(piece6); }
                    if (lastone == 7) { piece7.Enabled = false; Components.Remove(piece7); }

                    // Takes LineChecker's current array before spawning so the new piece shares
                    // the same grid.
                    FreezedBlocks = line.Blocks;
                    // The nextPiece-to-field mapping is not in order: nextPiece 1 spawns piece1, 2
                    // spawns piece3, 3 spawns piece2, and so on, setting lastone to match.
                    if (nextPiece == 1)
                    {
                        piece1 = new block1(this);
                        piece1.FreezeB = FreezedBlocks;
                        // Speed is the score rounded down to a multiple of 10, then halved: Score
                        // 47 gives (47 - 7) / 2 = 20, so a block2 would fall every 36 - 20 = 16
                        // frames.
                        piece1.Speed = (line.Score - (line.Score % 10)) / 2;
                        Components.Add(piece1);
                        lastone = 2;
                    }
                    if (nextPiece == 3)
                    {
                        piece2 = new block2(this);
                        piece2.FreezeB = FreezedBlocks;
                        piece2.Speed = (line.Score - (line.Score % 10)) / 2;
                        Components.Add(piece2);
                        lastone = 1;
                    }
                    if (nextPiece == 2)
                    {
                        piece3 = new block3(this);
                        piece3.FreezeB = FreezedBlocks;
                        piece3.Speed = (line.Score - (line.Score % 10)) / 2;
                        Components.Add(piece3);
                        lastone = 3;
                    }
                    if (nextPiece == 4)
                    {
                        piece4 = new block4(this);
                        piece4.FreezeB = FreezedBlocks;
                        piece4.Speed = (line.Score - (line.Score % 10)) / 2;
                        Components.Add(piece4);
                        lastone = 4;
                    }
                    if (nextPiece == 5)
                    {
                        piece5 = new block5(this);
                        piece5.FreezeB = FreezedBlocks;
                        piece5.Speed = (line.Score - (line.Score % 10)) / 2;
                        Components.Add(piece5);
                        lastone = 5;
                    }
                    if (nextPiece == 6)
                    {
                        piece6 = new block6(this);
                        piece6.FreezeB = FreezedBlocks;
                        piece6.Speed = (line.Score - (line.Score % 10)) / 2;
                        Components.Add(piece6);
                        lastone = 6;
                    }
                    if (nextPiece == 7)
                    {
                        piece7 = new block7(this);
                        piece7.FreezeB = FreezedBlocks;
                        piece7.Speed = (line.Score - (line.Score % 10)) / 2;
                        Components.Add(piece7);
                        lastone = 7;
                    }
                    // Chosen only after the spawn, so the preview always shows the piece after the
                    // active one.
                    nextPiece = blockchooser.Next(1, 8);
                }

                // Only piece type 1 also sets BlocksColorR for its cells; the others mark only
                // cellAlpha, which is what Draw uses as alpha.
                if (lastone == 1)
                {
                    cellAlpha[piece2.a] = 255;
                    cellAlpha[piece2.b] = 255;
                    cellAlpha[piece2.c] = 255;
                    cellAlpha[piece2.d] = 255;

                    BlocksColorR[piece2.a] = 255;
                    BlocksColorR[piece2.b] = 255;
                    BlocksColorR[piece2.c] = 255;
                    BlocksColorR[piece2.d] = 255;
                }
                if (lastone == 2)
                {
                    cellAlpha[piece1.a] = 255;
                    cellAlpha[piece1.b] = 255;
                    cellAlpha[piece1.c] = 255;
                    cellAlpha[piece1.d] = 255;
                }
                if (lastone == 3)
                {
                    cellAlpha[piece3.a] = 255;
                    cellAlpha[piece3.b] = 255;
                    cellAlpha[piece3.c] = 255;
                    cellAlpha[piece3.d] = 255;
                }
                if (lastone == 4)
                {
                    cellAlpha[piece4.a] = 255;
                    cellAlpha[piece4.b] = 255;
                    cellAlpha[piece4.c] = 255;
                    cellAlpha[piece4.d] = 255;
                }
                if (lastone == 5)
                {
                    cellAlpha[piece5.a] = 255;
                    cellAlpha[piece5.b] = 255;
                    cellAlpha[piece5.c] = 255;
                    cellAlpha[piece5.d] = 255;
                }
                if (lastone == 6)
                {
                    cellAlpha[piece6.a] = 255;
                    cellAlpha[piece6.b] = 255;
                    cellAlpha[piece6.c] = 255;
                    cellAlpha[piece6.d] = 255;
                }
                if (lastone == 7)
                {
                    cellAlpha[piece7.a] = 255;
                    cellAlpha[piece7.b] = 255;
                    cellAlpha[piece7.c] = 255;
                    cellAlpha[piece7.d] = 255;
                }

                // Keeps Game1's grid reference pointing at whatever array LineChecker holds after
                // this frame's piece updates.
                FreezedBlocks = line.Blocks;
            }

            /////Navard
            if (navarLpos.Y > 75)
            {
                navarLpos.Y = 0;
            }
            navarLpos.Y += 0.1f;
            // Horizontal stripe offset, wrapped at 28 to match the 28-pixel spacing of those tiles
            // in Draw.
            xNavarP += 0.05f;
            if (xNavarP > 28)
            {
                xNavarP = 0;
            }
            // The XACT audio engine needs Update every frame for cues to play.
            engine.Update();
            // Angle in radians for the rotating decorations and the menu circle.
            rot += 0.0005f;
            /////Navard
            if (navarLpos.Y > 75)
            {
                navarLpos.Y = 0;
            }
            engine.GetCategory("Menu").SetVolume(menuVolume);
            base.Update(gameTime);
        }
            
            
        /// <summary>
        /// Draws in three batches: the playfield, the menu when open, and the cursor last so it
        /// sits on top.
        /// </summary>
        protected override void Draw(GameTime gameTime)
        {
            GraphicsDevice.Clear(Color.Wheat);
            int j=0;
            int k=0;
            Rectangle SpriteRec = new Rectangle(850,750,300,300);
            Rectangle SecondSpriteRec = new Rectangle(150, 750, 300, 300);
            Rectangle ThirdSpriteRec = new Rectangle(110,100,300,300);
            Rectangle FourthSpriteRec = new Rectangle(900, 100, 300, 300);
            // NonPremultiplied blending lets the alpha byte of each Color fade the texture
            // directly, so a cell alpha of 0 makes it invisible.
            spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.NonPremultiplied);
            spriteBatch.Draw(BG, new Vector2(190, 0), Color.White);

            // Starting at -1 adds a tile above the screen that fills the gap as the offset grows
            // toward 75.
            for (int i = -1; i < 10; i++)
            {
                spriteBatch.Draw(NavarL,new Vector2(navarLpos.X,75*i+navarLpos.Y), Color.White);
            }
            for (int i = -1; i < 25; i++)
            {
                spriteBatch.Draw(NavarP, new Vector2(i * 28+150+xNavarP, 700), Color.White);
            }
            for (int i = -1; i < 15; i++)
            {
                // Subtracting the offset scrolls the right stripes opposite to the left ones.
                spriteBatch.Draw(NavarR, new Vector2(navarLpos.X+585, 75 * i -navarLpos.Y), Color.White);
            }


            // Four decorations turn with rot or -rot about origin (150, 150).
            spriteBatch.Draw(NextB,SpriteRec,null,Color.Wheat,rot, new Vector2(150, 150),SpriteEffects.None,0);
            spriteBatch.Draw(NextB, SecondSpriteRec, null, Color.Wheat, -rot, new Vector2(150, 150), SpriteEffects.None, 0);
            spriteBatch.Draw(NextB2, ThirdSpriteRec, null, Color.Wheat, -rot, new Vector2(150, 150), SpriteEffects.None, 0);
            spriteBatch.Draw(NextB2, FourthSpriteRec, null, Color.Wheat, -rot, new Vector2(150, 150), SpriteEffects.None, 0);
            // j follows the grid numbering: column i, row z is i*20 + z + 1, e.g. column 2 row 5
            // is index 46, drawn at (388, 205).
            for (int i = 0; i < 12; i++)
            {
                
                for (int z = 0; z < 20; z++)
                {
                    j++;

                   

                    Color color =new Color(255,255,255,cellAlpha[j]);
                    Vector2 position = new Vector2((i * 31)+326, (z * 31)+50);
                    spriteBatch.Draw(SpriteTexture, position, color);
                }
            }
            // k runs 1 to 16 as column*4 + row + 1; each step zeroes cell k and then writes the
            // pattern for nextPiece, so cell k is final when drawn. nextPiece 1 marks 6, 10, 11
            // and 12: column 1 row 1 plus column 2 rows 1 to 3.
            for (int i = 0; i < 4; i++)
            {
               
               
                for (int z = 0; z < 4; z++)
                {
                     k++;
                     nextblockdata[k]=0;
                     if (nextPiece == 7)
                     {
                         nextblockdata[11] = 255;
                         nextblockdata[10] = 255;
                         nextblockdata[7] = 255;
                         nextblockdata[8] = 255;
                     }
                     if (nextPiece == 1)
                     {
                         nextblockdata[6] = 255;
                         nextblockdata[10] = 255;
                         nextblockdata[11] = 255;
                         nextblockdata[12] = 255;
                     }
                     if (nextPiece == 5)
                     {
                         nextblockdata[7] = 255;
                         nextblockdata[11] = 255;
                         nextblockdata[15] = 255;
                         nextblockdata[10] = 255;
                     }
                     if (nextPiece == 2)
                     {
                         nextblockdata[14] = 255;
                         nextblockdata[10] = 255;
                         nextblockdata[11] = 255;
                         nextblockdata[12] = 255;
                     }
                     if (nextPiece == 6)
                     {
                         nextblockdata[15] = 255;
                         nextblockdata[16] = 255;
                         nextblockdata[11] = 255;
                         nextblockdata[10] = 255;
                     }
                     if (nextPiece == 4)
                     {
                         nextblockdata[12] = 255;
                         nextblockdata[9] = 255;
                         nextblockdata[11] = 255;
                         nextblockdata[10] = 255;
                     }
                     if (nextPiece == 3)
                     {
                         nextblockdata[12] = 255;
                         nextblockdata[11] = 255;
                         nextblockdata[8] = 255;
                         nextblockdata[7] = 255;
                     }
                    Color color = new Color(255,255,255, nextblockdata[k]);
                    Vector2 position = new Vector2((i * 20) + 60, (z * 20) + 50);
                    spriteBatch.Draw(NextBlockTexture,position, color);



                }
            }
            // Using half the measured text size as origin centres the score on (900, 100).
            Vector2 fontPos = new Vector2(900, 100);
            output = line.Score.ToString();
            Vector2 FontOrigin = Nastaliq.MeasureString(output) / 2;
            spriteBatch.DrawString(Nastaliq, output, fontPos,Color.Red,0f,FontOrigin, 1f, SpriteEffects.None, 1.0f);


            
            spriteBatch.End();

            if (RunningMenu)
            {
                spriteBatch.Begin();
                
                Rectangle menuBC = new Rectangle(500, 400, 717, 717);
                // Origin (358, 358) is about half of the 717-pixel size, so the circle spins about
                // its centre at (500, 400).
                spriteBatch.Draw(BackCircle, menuBC, null, Color.Wheat, rot, new Vector2(358, 358), SpriteEffects.None, 0);

                // Continue is coral when hovered and usable, silver when disabled by
                // NewOrContinue, otherwise white.
                if (ms.X > 370 && ms.X < 614 && ms.Y > 190 && ms.Y < 271 && !NewOrContinue)
                {
                    spriteBatch.Draw(MenuTab, new Vector2(370, 190), Color.Coral);
                }else
                    if (NewOrContinue)
                    {
                        spriteBatch.Draw(MenuTab, new Vector2(370, 190), Color.Silver);
                    }
                    else
                    {
                        spriteBatch.Draw(MenuTab, new Vector2(370, 190), Color.White);
                    }
                
                if (ms.X > 370 && ms.X < 614 && ms.Y > 270 && ms.Y < 351)
                {
                    spriteBatch.Draw(MenuTab, new Vector2(370, 270), Color.Coral);
                }else
                {
                    spriteBatch.Draw(MenuTab, new Vector2(370, 270), Color.White);
                }
                
                if (ms.X > 370 && ms.X < 614 && ms.Y > 350 && ms.Y < 431)
                {
                    spriteBatch.Draw(MenuTab, new Vector2(370, 350), Color.Coral);
                }else
                {
                    spriteBatch.Draw(MenuTab, new Vector2(370, 350), Color.White);
                }
                
                if (ms.X > 370 && ms.X < 614 && ms.Y > 430 && ms.Y < 511)
                {
                    spriteBatch.Draw(MenuTab, new Vector2(370, 430), Color.Coral);
                }
                else
                {
                    spriteBatch.Draw(MenuTab, new Vector2(370, 430), Color.White);
                }
                spriteBatch.Draw(Menu, new Vector2(250, 150), Color.Wheat);
                if (Creditshow)
                {
                    spriteBatch.Draw(Credit, new Vector2(370, 540), Color.Wheat);
                }
                spriteBatch.End();
            }
            spriteBatch.Begin();
            spriteBatch.Draw(Cursor, new Vector2(ms.X, ms.Y), Color.Gold);

            spriteBatch.End();
            base.Draw(gameTime);
        }
    }
               


        
}
