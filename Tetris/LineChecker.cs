/*
 * Finds complete lines in a shared 241-slot grid, clears them, adds to Score and plays a cue
 * through XACT. Slots step by 20 across 12 columns and by 1 down a column, so one line is the
 * slots i, i+20, … i+220. Blocks must be assigned before the first Update, and Initialize must run
 * first because Update uses the audio objects it builds.
 */
#region Using Statements
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
#endregion

namespace Tetris
{
    /// <summary>
    /// This is a game component that implements IUpdateable.
    /// </summary>
    public class LineChecker : Microsoft.Xna.Framework.GameComponent
    {
        AudioEngine engine;
        SoundBank soundBank;
        WaveBank waveBank;
        public int Score;
        /// <summary>
        /// 255 marks a filled slot, the same value the piece components write into FreezeB when a
        /// piece settles.
        /// </summary>
        public int[] Blocks;
        public LineChecker(Game game)
            : base(game)
        {
        }
        public override void Initialize()
        {
            // XACT needs the engine first; the sound bank and wave bank are built against it
            // before any cue can play.
            engine = new AudioEngine("Content\\Audio\\music.xgs");
            soundBank = new SoundBank(engine, @"Content\Audio\Sound Bank.xsb");
            waveBank = new WaveBank(engine, @"Content\Audio\Wave Bank.xwb");
            base.Initialize();
        }
        public override void Update(GameTime gameTime)
        {
            engine.GetCategory("Ding").SetVolume(0.7f);
            // The inner walk moves one column per step while slots hold 255, so reaching column 11
            // (j from 220 to 239) means every slot of the line is filled. Example: i = 5 needs
            // slots 5, 25, … 225 all at 255.
            for (int i = 0; i < 21; i++)
                for (int j = i; j < 241 && Blocks[j] == 255; j += 20)
                    if (j > 219)
                    {
                        // Start 20 reaches 220 with one step still to go, so its line counts only
                        // when the walk also reaches 240, the extra last slot.
                        if (i == 20)
                        {
                            if (j == 240)
                            {

                                Score++;
                                soundBank.PlayCue("ding");
                                // Clears each slot of the line, then moves every filled slot above
                                // it, from row i-1 up to row 1, one step down. b rises, so each
                                // cell lands in a slot that was just emptied; row 0 is never
                                // moved.
                                for (int a = i; a < 241; a += 20)
                                {
                                    Blocks[a] = 0;
                                    for (int b = 1; b < i; b++)
                                    {
                                        if (Blocks[a - b] == 255)
                                        {
                                            Blocks[a - b] = 0;
                                            Blocks[a - b + 1] = 255;
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            Score++;
                            soundBank.PlayCue("ding");
                            for (int a = i; a < 241; a += 20)
                            {
                                Blocks[a] = 0;
                                for (int b = 1; b < i; b++)
                                {
                                    if (Blocks[a - b] == 255)
                                    {
                                        Blocks[a - b] = 0;
                                        Blocks[a - b + 1] = 255;
                                    }
                                }
                            }
                        }
                    }
            // XACT needs this call every frame for cues to play.
            engine.Update();
            base.Update(gameTime);
        }
    }
}
