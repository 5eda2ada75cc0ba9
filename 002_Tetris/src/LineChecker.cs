/*
 * Finds full rows in the board array Blocks, empties them, moves the filled cells above each one
 * down by one row, adds a point per row and plays a cue. Blocks uses the same layout as the piece
 * classes. Column c holds rows 1 to 20 at indices c*20+1 to c*20+20, across 12 columns, and 255
 * marks a filled cell. Initialize must run first to load the XACT audio, and Blocks must be given
 * at least 241 entries before Update runs. Update then scans the board once per frame and updates
 * the audio engine.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;

namespace Tetris
{
    public class LineChecker : GameComponent
    {
        AudioEngine engine;
        SoundBank soundBank;
        WaveBank waveBank;
        public int[] Blocks;
        public int Score = 0;

        public LineChecker(Game game)
            : base(game)
        {

        }

        public override void Initialize()
        {
            engine = new AudioEngine("Content\\Audio\\music.xgs");
            soundBank = new SoundBank(engine, "Content\\Audio\\Sound Bank.xsb");
            waveBank = new WaveBank(engine, "Content\\Audio\\Wave Bank.xwb");

            base.Initialize();
        }

        public override void Update(GameTime gameTime)
        {
            // The Ding category volume is set again on every frame, before any cue can start.
            engine.GetCategory("Ding").SetVolume(.7f);

            // Row i is tested by walking i, i+20, i+40 and so on across the columns while each
            // cell is 255. Reaching an index past 219 means the last column was reached, so all 12
            // cells are filled. For rows 1 to 19 that last cell is 220+i; for example, row 5 ends
            // at 225.
            for (int i = 0; i < 21; i++)
            {
                for (int n = i; n < 241 && Blocks[n] == 255; n += 20)
                {
                    if (n > 219)
                    {
                        // Row 20 is the bottom row: its cells are 20, 40 up to 240. Index 220 is
                        // only its eleventh cell, so the row counts as full only when the walk
                        // reaches 240.
                        if (i == 20)
                        {
                            if (n == 240)
                            {
                                Score += 1;
                                soundBank.PlayCue("ding");

                                // Each cell of the row is emptied. Then the 255 cells above it in
                                // the same column move down one index, nearest first (n3 = 1 is
                                // row i-1). Going nearest first puts each moved cell into a slot
                                // that was just emptied, so no cell moves twice. For example,
                                // clearing row 5 in column 2 (n2 = 45) checks 44, 43, 42 and 41.
                                for (int n2 = i; n2 < 241; n2 += 20)
                                {
                                    Blocks[n2] = 0;

                                    for (int n3 = 1; n3 < i; n3++)
                                    {
                                        if (Blocks[n2 - n3] == 255)
                                        {
                                            Blocks[n2 - n3] = 0;
                                            Blocks[n2 - n3 + 1] = 255;
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Each full row gives one point and one cue. Two full rows in one
                            // frame score 2, because rows are checked in order and clearing one
                            // row shifts only the rows above it.
                            Score += 1;
                            soundBank.PlayCue("ding");

                            for (int n2 = i; n2 < 241; n2 += 20)
                            {
                                Blocks[n2] = 0;

                                for (int n3 = 1; n3 < i; n3++)
                                {
                                    if (Blocks[n2 - n3] == 255)
                                    {
                                        Blocks[n2 - n3] = 0;
                                        Blocks[n2 - n3 + 1] = 255;
                                    }
                                }
                            }

                        }
                    }
                }
            }
            // The XACT engine is updated every frame so that started cues keep playing.
            engine.Update();
            base.Update(gameTime);
        }
    }
}
