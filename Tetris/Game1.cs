/*
 * Runs a falling-block puzzle game on a 12-column by 20-row board, stored as a flat array of 241
 * entries where cell index = column * 20 + row + 1 and index 0 is unused. Update either drives a
 * mouse menu (continue, new game, credits, exit) or, during play, rebuilds per-cell alpha values
 * from the frozen cells and the active piece's four cell indexes. When the active piece reports
 * isfreeze, Update removes that piece component, creates the next piece class from nextPiece,
 * hands it the board array held by the LineChecker, and sets its Speed from line.Score. Draw
 * renders the scrolling backdrop, the board, a 4x4 next-piece preview, the score, the menu overlay
 * and a mouse cursor, in that order.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace Tetris
{
    public class Game1 : Microsoft.Xna.Framework.Game
    {
        GraphicsDeviceManager graphics;
        SpriteBatch spriteBatch;
        /// <summary>
        /// Board and score keeper. It is given the same FreezedBlocks array as the pieces, and
        /// line.Score sets both the displayed score and each new piece's Speed.
        /// </summary>
        LineChecker line;
        block2 piece2;
        block1 piece1;
        block3 piece3;
        block4 piece4;
        block5 piece5;
        block6 piece6;
        SpriteFont Nastaliq;
        block7 piece7;
        /// <summary>
        /// Random.Next(1, 8) returns 1 to 7 inclusive, one value for each of the seven piece
        /// classes.
        /// </summary>
        Random blockchooser;
        /// <summary>
        /// Rotation angle in radians for the spinning background disks. It grows by 0.0005 each
        /// Update and is never wrapped.
        /// </summary>
        private float rot; 
        /// <summary>
        /// Horizontal scroll offset of the bottom strip. It cycles from 0 to 28, the spacing of
        /// that strip's tiles, so the repeating pattern looks continuous.
        /// </summary>
        float xNavarP=0;
        /// <summary>
        /// Preview choice for the next piece, from 1 to 7. It selects both the class that spawns
        /// and the preview pattern in Draw.
        /// </summary>
        int nextPiece;
        /// <summary>
        /// Play logic in Update runs only while this is true, and it is set once in the
        /// constructor.
        /// </summary>
        bool start;
        string output;
        AudioEngine engine;
        SoundBank soundBank;
        WaveBank waveBank;
        /// <summary>
        /// Tells which piece field is currently falling: 1 means piece2, 2 means piece1, and 3 to 7
        /// match piece3 to piece7. It starts at 1 because the constructor creates piece2.
        /// </summary>
        int lastone = 1;
        public int Score;
        Texture2D NavarL, NavarR, Menu, MenuTab;
        /// <summary>
        /// Vertical scroll offset of the side strips, in pixels. It cycles from 0 to 75, the height
        /// of one strip tile.
        /// </summary>
        Vector2 navarLpos = new Vector2(180, 0);

        /// <summary>
        /// Arming flags for the hover sounds. A flag is set while the cursor is outside its box and
        /// cleared after the ding plays. Creditshow is true only while the left button is held over
        /// the credits box.
        /// </summary>
        bool NewGameDing, ExitDing, Creditshow;
        /// <summary>
        /// Preview cells 1 to 16 for the 4x4 next-piece grid, with index 0 unused. Each value is
        /// the alpha used for that preview cell.
        /// </summary>
        int[] nextblockdata = new int[17];
        /// <summary>
        /// Volume applied to the "Menu" audio category on every Update.
        /// </summary>
        float menuVolume = 1.0f;
        MouseState ms;
        Texture2D SpriteTexture;
        Texture2D NextBlockTexture;
        Texture2D BG, NextB, NextB2, NavarP, BackCircle,Cursor, Credit;
        int timer;
        int[] cellAlpha = new int[241];                              //  مشخص میکند که هر خانه از تختهء بانی تتریس رنگی شده با خیر
        int[] FreezedBlocks = new int[241];                      //    مشخص میکند کدام خانه از تختهء بانی تتریس مسدود شده یا خیر

        /// <summary>
        /// Set to 255 for occupied cells and for piece2's cells during play. Draw never reads it.
        /// </summary>
        int[] BlocksColorR = new int[241];
        bool RunningMenu = true;
        /// <summary>
        /// True before the first game and after a game over. Draw then shows the Continue tab in
        /// silver, and Update ignores clicks on it.
        /// </summary>
        bool NewOrContinue = true;
        /// <summary>
        /// Makes the board reset and the disposal of the first piece happen once, on the first
        /// Update in which play runs.
        /// </summary>
        bool GameStarted = false;

        public Game1()
            : base()
        {
            // The LineChecker shares FreezedBlocks by reference, so pieces that freeze cells write
            // into the array it holds.
            line = new LineChecker(this);
            line.Blocks = FreezedBlocks;
            blockchooser = new Random();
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
            // The starting piece also gets the same array. With Speed 35, block2's fall interval
            // of 36 - Speed frames becomes one cell per frame.
            piece2.FreezeB = FreezedBlocks;
            piece2.Speed = 35;
            Components.Add(piece2);
            graphics.IsFullScreen = true;
         }

        protected override void Initialize()
        {
            // Audio uses XACT project files: a global settings file, a sound bank that holds cues
            // such as "music" and "ding", and a wave bank with the audio data.
            SpriteTexture = Content.Load<Texture2D>("textures//block");
            engine = new AudioEngine(@"Content\Audio\music.xgs");
            soundBank = new SoundBank(engine, @"Content\Audio\Sound Bank.xsb");
            waveBank = new WaveBank(engine, @"Content\Audio\Wave Bank.xwb");
            // A second LineChecker replaces the one made in the constructor, is bound to the same
            // board array, and is added to Components so it updates every frame.
            line = new LineChecker(this);
            line.Blocks = FreezedBlocks;
            Components.Add(line);
            // The first preview is chosen here, so Draw already has a value to show on the first
            // frame.
            nextPiece = blockchooser.Next(1, 8);
            base.Initialize();
        }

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
            Nastaliq = Content.Load<SpriteFont>(@"textures//Nastaliq");
            Cursor = Content.Load<Texture2D>("textures//cr");
            Credit = Content.Load<Texture2D>("textures/Credites");
            
            
        }

        protected override void UnloadContent()
        {
        }

        protected override void Update(GameTime gameTime)
        {
            for (int i = 0; i < 12; i++)
            {
                // The top cell of column i is at index i * 20 + 1, so column 3 checks cell 61. Any
                // frozen top cell ends the game. Play returns to the menu with Continue disabled,
                // and it stays there until New Game is clicked.
                if (FreezedBlocks[i * 20 + 1] == 255)
                {
                    RunningMenu = true;
                    NewOrContinue = true;
                }
            }
            ms = Mouse.GetState();
            // The music cue starts again whenever the bank reports that nothing is playing, which
            // makes it loop.
            if (!soundBank.IsInUse)
            {
                soundBank.PlayCue("music");
            }
            if (RunningMenu)
            {
                // Each menu button is a 244 by 81 pixel box at x 371 to 613. The hit tests use
                // strict bounds, so neighbouring boxes such as 191 to 270 and 271 to 350 do not
                // overlap.
                if (ms.X > 370 && ms.X < 614 && ms.Y > 350 && ms.Y < 431)
                { if (ms.LeftButton == ButtonState.Pressed) { Creditshow = true; } else { Creditshow = false; } }
                else { Creditshow = false; }
                // Continue only hides the menu. The board and the active piece are kept as they
                // were when Escape was pressed.
                if (ms.X > 370 && ms.X < 614 && ms.Y > 190 && ms.Y < 271 && !NewOrContinue && ms.LeftButton == ButtonState.Pressed)
                {
                    RunningMenu = false;
                }
                if (ms.X > 370 && ms.X < 614 && ms.Y > 270 && ms.Y < 351)
                {
                    // NewGameDing is rearmed only when the cursor leaves the box, so the hover
                    // sound plays once per entry rather than every frame.
                    if (NewGameDing)
                    {
                        soundBank.PlayCue("ding");
                        NewGameDing = false;
                    }
                    if (ms.LeftButton == ButtonState.Pressed)
                    {
                        // A new game resets the score. It marks the current piece as frozen, so
                        // the spawn branch below replaces it on the next play frame, and it takes
                        // that piece's board array.
                        line.Score = 0;
                        NewOrContinue = false;
                        RunningMenu = false;
                        if (lastone == 1) { piece2.isfreeze = true; FreezedBlocks = piece2.FreezeB; }
                        if (lastone == 2) { piece1.isfreeze = true; FreezedBlocks = piece1.FreezeB; }

                        if (lastone == 3) { piece3.isfreeze = true; FreezedBlocks = piece3.FreezeB; }
                        if (lastone == 4) { piece4.isfreeze = true; FreezedBlocks = piece4.FreezeB; }
                        if (lastone == 5) { piece5.isfreeze = true; FreezedBlocks = piece5.FreezeB; }
                        if (lastone == 6) { piece6.isfreeze = true; FreezedBlocks = piece6.FreezeB; }
                        if (lastone == 7) { piece7.isfreeze = true; FreezedBlocks = piece7.FreezeB; }
                        // The board is cleared in place, not reallocated, so every component that
                        // holds this same array sees the empty board.
                        for (int i = 0; i < 241; i++)
                        {
                            cellAlpha[i] = 0;
                            FreezedBlocks[i] = 0;
                            BlocksColorR[i] = 0;
                        }
                    }
                }
                else { NewGameDing = true; }
                if (ms.X > 370 && ms.X < 614 && ms.Y > 430 && ms.Y < 511)
                {
                    if (ExitDing)
                    {
                        soundBank.PlayCue("ding");
                        ExitDing = false;
                    }
                    if (ms.LeftButton == ButtonState.Pressed)
                    {
                        Exit();
                    }
                }
                else { ExitDing = true; }

            }
            if ((!RunningMenu) && start)
            {
                if (!GameStarted)
                {
                    // This clears the board again on first entry into play. The constructor's
                    // piece2 is then disposed, but lastone is still 1 and the New Game click
                    // marked piece2 frozen, so the spawn branch below replaces it in this same
                    // frame.
                    for (int i = 0; i < 241; i++)
                    {
                        cellAlpha[i] = 0;
                        FreezedBlocks[i] = 0;
                        BlocksColorR[i] = 0;
                    }
                    GameStarted = true;
                    piece2.Dispose();
                }

                if (!soundBank.IsInUse)
                {
                    soundBank.PlayCue("music");
                }
                timer = timer + 1;

                // Escape opens the menu but leaves NewOrContinue false, so Continue stays
                // available. Stopping the "Default" category silences the cues in it until the
                // music check starts them again.
                if (Keyboard.GetState().IsKeyDown(Keys.Escape))
                {
                    RunningMenu = true;
                    engine.GetCategory("Default").Stop(AudioStopOptions.AsAuthored);
                }
                for (int i = 0; i < 241; i++)
                {
                    BlocksColorR[i] = 0;
                }
                int countlayer;
                // The alpha map is rebuilt from scratch every frame. Frozen cells get 255 and
                // empty cells get 0, so cleared or moved cells never leave stale pixels.
                for (countlayer = 0; countlayer < 241; countlayer = countlayer + 1)
                {

                    if (FreezedBlocks[countlayer] == 0)             //  در صورتی که من مقدار نگیرم چیزی داخلی ان در نظر نمی گیرد
                    {
                        cellAlpha[countlayer] = 0;
                    }
                    else
                    {
                        BlocksColorR[countlayer] = 255;
                        cellAlpha[countlayer] = 255;
                    }
                }


                // The spawn runs only when the piece named by lastone has reported isfreeze. Each
                // block2 sets that when its cells cannot move down any further.
                if ((piece2.isfreeze && (lastone == 1)) ||
                    ((lastone == 2) && piece1.isfreeze) ||
                    ((lastone == 3) && piece3.isfreeze) ||
                    ((lastone == 4) && piece4.isfreeze) ||
                    ((lastone == 5) && piece5.isfreeze) ||
                    ((lastone == 6) && piece6.isfreeze) ||
                    ((lastone == 7) && piece7.isfreeze))
                {
                    // The frozen piece is disabled and removed from Components so it stops reading
                    // the keyboard and no longer moves the cells it has written.
                    if (lastone == 1) { piece2.Enabled = false; Components.Remove(piece2); }
                    if (lastone == 2) { piece1.Enabled = false; Components.Remove(piece1); }
                    if (lastone == 3) { piece3.Enabled = false; Components.Remove(piece3); }
                    if (lastone == 4) { piece4.Enabled = false; Components.Remove(piece4); }
                    if (lastone == 5) { piece5.Enabled = false; Components.Remove(piece5); }
                    if (lastone == 6) { piece6.Enabled = false; Components.Remove(piece6); }
                    if (lastone == 7) { piece7.Enabled = false; Components.Remove(piece7); }
                    // The board is fetched from the LineChecker again before the new piece gets
                    // it, so the piece uses whatever array the checker currently holds.
                    FreezedBlocks = line.Blocks;
                    // The mapping of nextPiece to piece class is not in order: 1 gives block1, 2
                    // gives block3 and 3 gives block2. The preview shapes in Draw follow nextPiece,
                    // not the class number.
                    if (nextPiece == 1)
                    {
                        piece1 = new block1(this);
                        piece1.FreezeB = FreezedBlocks;
                        // The score is rounded down to a multiple of 10 and then halved. For
                        // example, Score 37 gives (37 - 7) / 2 = 15. For block2 this means a fall
                        // every 36 - 15 = 21 frames.
                        piece1.Speed = (line.Score - line.Score % 10) / 2;
                        Components.Add(piece1);
                        lastone = 2;
                    }
                    if (nextPiece == 3)
                    {
                        piece2 = new block2(this);
                        piece2.FreezeB = FreezedBlocks;
                        piece2.Speed = (line.Score - line.Score % 10) / 2;
                        Components.Add(piece2);
                        lastone = 1;
                    }
                    if (nextPiece == 2)
                    {
                        piece3 = new block3(this);
                        piece3.FreezeB = FreezedBlocks;
                        piece3.Speed = (line.Score - line.Score % 10) / 2;
                        Components.Add(piece3);
                        lastone = 3;
                    }
                    if (nextPiece == 4)
                    {
                        piece4 = new block4(this);
                        piece4.FreezeB = FreezedBlocks;
                        piece4.Speed = (line.Score - line.Score % 10) / 2;
                        Components.Add(piece4);
                        lastone = 4;
                    }
                    if (nextPiece == 5)
                    {
                        piece5 = new block5(this);
                        piece5.FreezeB = FreezedBlocks;
                        piece5.Speed = (line.Score - line.Score % 10) / 2;
                        Components.Add(piece5);
                        lastone = 5;
                    }
                    if (nextPiece == 6)
                    {
                        piece6 = new block6(this);
                        piece6.FreezeB = FreezedBlocks;
                        piece6.Speed = (line.Score - line.Score % 10) / 2;
                        Components.Add(piece6);
                        lastone = 6;
                    }
                    if (nextPiece == 7)
                    {
                        piece7 = new block7(this);
                        piece7.FreezeB = FreezedBlocks;
                        piece7.Speed = (line.Score - line.Score % 10) / 2;
                        Components.Add(piece7);
                        lastone = 7;
                    }
                    // The next piece is drawn only after a spawn, so the preview stays the same
                    // for the whole life of the current piece.
                    nextPiece = blockchooser.Next(1, 8);
                }

                // The active piece's four cell indexes a, b, c and d are lit after the frozen
                // cells. This shows the falling piece even though its cells are not yet in
                // FreezedBlocks.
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
                // The board reference is taken from the LineChecker again at the end of each play
                // frame.
                FreezedBlocks = line.Blocks;
            }

            // The offset wraps at 75, the tile height, then grows 0.1 pixels per frame. A full
            // cycle takes about 750 frames.
            if (navarLpos.Y > 75)
                navarLpos.Y = 0;
            navarLpos.Y += 0.1f;
            xNavarP += 0.05f;
            if (xNavarP > 28)
                xNavarP = 0;
            // The XACT engine needs an Update call every frame for cue playback and category
            // changes to take effect.
            engine.Update();
            rot += 0.0005f;
            if (navarLpos.Y > 75)
                navarLpos.Y = 0;
            engine.GetCategory("Menu").SetVolume(menuVolume);
            // The base call updates the registered components, which are the LineChecker and the
            // active piece, after the game logic above.
            base.Update(gameTime);
        }

        protected override void Draw(GameTime gameTime)
        {
            GraphicsDevice.Clear(Color.Wheat);
            int block = 0;
            int nextblock = 0;
            // Each destination rectangle is placed at its center point, because the origin (150,
            // 150) is half of the 300-pixel size, so the disks spin in place.
            Rectangle SpriteRec = new Rectangle(850, 750, 300, 300);
            Rectangle SecondSpriteRec = new Rectangle(150, 750, 300, 300);
            Rectangle ThirdSpriteRec = new Rectangle(110, 100, 300, 300);
            Rectangle FourthSpriteRec = new Rectangle(900, 100, 300, 300);

            // Non-premultiplied blending, so that a cell tinted with alpha 0 is not drawn.
            spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.NonPremultiplied);
            // The background is drawn first, so everything drawn later in this batch appears on
            // top of it.
            spriteBatch.Draw(BG, new Vector2(190, 0), Color.White);


            // The loop starts at -1 so a tile covers the gap at the top as the offset scrolls from
            // 0 to 75.
            for (int i = -1; i < 10; i++)
            {
                spriteBatch.Draw(NavarL, new Vector2(navarLpos.X, 75 * i + navarLpos.Y), Color.White);

            }


            for (int i = -1; i < 25; i++)
            {
                spriteBatch.Draw(NavarP, new Vector2(i * 28 + 150 + xNavarP, 700), Color.White);

            }


            for (int i = -1; i < 15; i++)
            {
                // The right strip subtracts the offset, so it scrolls in the opposite direction to
                // the left strip.
                spriteBatch.Draw(NavarR, new Vector2(navarLpos.X + 585, 75 * i - navarLpos.Y), Color.White);

            }

            spriteBatch.Draw(NextB, SpriteRec, null,
                             Color.Wheat, rot, new Vector2(150, 150), SpriteEffects.None, 0);
            // The disks use opposite signs of rot, so they turn in opposite directions.
            spriteBatch.Draw(NextB, SecondSpriteRec, null,
                             Color.Wheat, -rot, new Vector2(150, 150), SpriteEffects.None, 0);
            spriteBatch.Draw(NextB2, ThirdSpriteRec, null,
                             Color.Wheat, -rot, new Vector2(150, 150), SpriteEffects.None, 0);
            spriteBatch.Draw(NextB2, FourthSpriteRec, null,
                             Color.Wheat, -rot, new Vector2(150, 150), SpriteEffects.None, 0);

            // این فور هم رنگ ها هم جایگاه بلاک ها را در در تختهء اولیهء برنامه مشخص می کند

            int column, row;
            // Columns are the outer loop, so block = column * 20 + row + 1 matches the column-major
            // board layout. Each cell is 31 pixels from (326, 50).
            for (column = 0; column < 12; column = column + 1)
            {
                for (row = 0; row < 20; row = row + 1)
                {
                    // The counter is incremented before use, so indexes run from 1 to 240 and
                    // index 0 is skipped. Column 0, row 0 reads cell 1. Column 1, row 0 reads cell
                    // 21.
                    block = block + 1;
                    Color spriteColor = new Color(
                        255,
                        255,
                        255,
                        cellAlpha[block]
                        );
                    Vector2 spritePosition = new Vector2(column * 31 + 326, row * 31 + 50);
                    spriteBatch.Draw(SpriteTexture, spritePosition, spriteColor);
                }
            }
            // In the preview loop, i is the x column and j is the y row, so cell index = i * 4 + j
            // + 1 at 20-pixel spacing from (60, 50). For example, nextPiece 7 lights cells 7, 8,
            // 10 and 11, which are (i 1, j 2), (1, 3), (2, 1) and (2, 2).
            for (int i = 0; i < 4; i++)
            {
                for (int j = 0; j < 4; j++)
                {
                    nextblock = nextblock + 1;

                    // به نمایش در اوردن بلاک بعد در بالاترین سمت چپ صفحه

                    nextblockdata[nextblock] = 0;
                    // The shape's cells are written again on every pass after the current cell is
                    // reset. A shape cell therefore keeps 255 when its own pass resets it and then
                    // draws it.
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
                    Color spriteColor = new Color(
                        255,
                        255,
                        255,
                        nextblockdata[nextblock]
                        );
                    Vector2 spritePosition = new Vector2(i * 20 + 60, j * 20 + 50);
                    spriteBatch.Draw(NextBlockTexture, spritePosition, spriteColor);
                }
            }
            // The score is centered on (900, 100), because the origin is half of the measured
            // string size.
            Vector2 fontPos = new Vector2(900, 100);
            // کد مربوط بسه نمایش دادن امتیازی که در طول بازی گرفته می شود
            output = line.Score.ToString();

            // تعیین فاصله از وسط صفحه بازی
            Vector2 FontOrigin = Nastaliq.MeasureString(output) / 2;
            spriteBatch.DrawString(Nastaliq, output, fontPos, Color.Red,
                0, FontOrigin, 1.0f, SpriteEffects.None, 1);
            spriteBatch.End();
            // The menu uses a second batch with default blending, drawn after the board, so it
            // covers the game.
            if (RunningMenu)
            {
                spriteBatch.Begin();
                Rectangle MenuBack = new Rectangle(500, 400, 717, 717);
                spriteBatch.Draw(BackCircle, MenuBack, null, Color.Wheat, rot, new Vector2(358, 358), SpriteEffects.None, 0);
                // The Continue tab is coral on hover only when Continue is available. It is silver
                // when disabled and white otherwise.
                if (ms.X > 370 && ms.X < 614 && ms.Y > 190 && ms.Y < 271 && !NewOrContinue)
                {
                    spriteBatch.Draw(MenuTab, new Vector2(370, 190), Color.Coral);
                }
                else if (NewOrContinue)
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
                }
                else
                {
                    spriteBatch.Draw(MenuTab, new Vector2(370, 270), Color.White);
                }
                if (ms.X > 370 && ms.X < 614 && ms.Y > 350 && ms.Y < 431)
                {
                    spriteBatch.Draw(MenuTab, new Vector2(370, 350), Color.Coral);
                }
                else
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
                // The menu labels texture is drawn after the tabs, so it lies on top of their
                // tinted backgrounds.
                spriteBatch.Draw(Menu, new Vector2(250, 150), Color.Wheat);
                if (Creditshow) { spriteBatch.Draw(Credit, new Vector2(370, 540), Color.Wheat); }
                spriteBatch.End();
            }
             // The cursor gets its own final batch so it is drawn above both the game and the
             // menu.
             spriteBatch.Begin();
             spriteBatch.Draw(Cursor, new Vector2(ms.X, ms.Y), Color.Gold);
             spriteBatch.End();
            base.Draw(gameTime);
         }
    }
}
