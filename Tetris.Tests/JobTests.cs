/*
 * Drives the whole game through Player, with mouse hovers, clicks and held keys, and checks each
 * job a player sees by pixels, playing cues, board cells and Game1 fields read by reflection.
 * PlayStraightPiece starts the piece tests from one known upright straight piece, so cell numbers
 * can be written out by hand. DropUntilLocked holds Down one frame at a time until the piece
 * reports isfreeze.
 */
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace Tetris.Tests
{
    /// <summary>What a player does, one test a job (the start is in StartTests).</summary>
    public class JobTests
    {
        static readonly Color Coral = new Color(255, 127, 80);

        /// <summary>Starts a game whose first piece is the straight one, upright in column 5, rows 0 to 3.</summary>
        static Player PlayStraightPiece()
        {
            var player = new Player().Open();
            player.Set("nextPiece", 4);
            player.Click(Player.NewGameTab);
            Assert.Equal(new[] { 101, 102, 103, 104 }, Bench.Cells(player.Piece));
            return player;
        }

        /// <summary>Holds Down until the piece locks.</summary>
        static void DropUntilLocked(Player player, dynamic piece)
        {
            // The 300-frame cap stops a piece that never locks from hanging the test; the
            // assertions after it then fail instead.
            for (int frame = 0; frame < 300 && !piece.isfreeze; frame++)
                player.Frames(1, Keys.Down);
        }

        [Fact]
        public void HoveringATabTurnsItCoralAndEnteringNewGameOrExitDingsOnce()
        {
            using var player = new Player().Open();
            player.Mouse(Player.NewGameTab, false);
            player.Frames(5);
            // Judged by which point turns coral after each hover, (380, 280) lies on the New Game
            // tab's drawing and (380, 440) on Exit's.
            Assert.Equal(Coral, player.Pixel(new Point(380, 280)));
            Assert.Equal(Color.White, player.Pixel(new Point(380, 360)));
            Assert.Equal(1, player.Playing("ding"));
            player.Mouse(Player.ExitTab, false);
            player.Frames(5);
            Assert.Equal(Coral, player.Pixel(new Point(380, 440)));
            Assert.Equal(Color.White, player.Pixel(new Point(380, 280)));
            // Playing counts cues playing at the same time, so a count of two means the first ding
            // is still playing after the second hover.
            Assert.Equal(2, player.Playing("ding"));
        }

        [Fact]
        public void NewGameClearsTheSharedBoardZeroesTheScoreAndPiecesFall()
        {
            using var player = new Player().Open();
            int[] board = player.Board;
            // Cells 240 and 21 and the score are set before New Game so the checks below can show
            // that it empties this same array in place, and that the board, the line checker and
            // the piece all still share it.
            board[240] = board[21] = 255;
            player.Line.Score = 7;
            player.Click(Player.NewGameTab);
            Assert.False(player.Get<bool>("RunningMenu"));
            Assert.Same(board, player.Board);
            Assert.Same(board, player.Line.Blocks);
            Assert.Same(board, player.Piece.FreezeB);
            Assert.All(board, cell => Assert.Equal(0, cell));
            Assert.Equal(0, player.Line.Score);
            int[] before = Bench.Cells(player.Piece);
            player.Frames(40);
            int[] after = Bench.Cells(player.Piece);
            // Cell numbers run down each column of 20, so every cell one greater means the piece
            // fell exactly one row in those 40 frames.
            Assert.Equal(before.Select(cell => cell + 1), after);
        }

        [Fact]
        public void ArrowsMoveRotateAndDropThePieceWhichLocksAndTheNextSpawns()
        {
            using var player = PlayStraightPiece();
            dynamic piece = player.Piece;
            // A column is 20 cells: held Left takes the piece from column 5 to column 3 in 22
            // frames, and 11 frames of Right bring it back one, to column 4.
            player.Frames(22, Keys.Left);
            Assert.Equal(new[] { 61, 62, 63, 64 }, Bench.Cells(piece));
            player.Frames(11, Keys.Right);
            Assert.Equal(new[] { 81, 82, 83, 84 }, Bench.Cells(piece));
            // It turns on the first frame and not again within 21; gravity drops it a row at frame 36.
            player.Frames(21, Keys.Up);
            // After the turn the piece lies flat in row 2 over columns 5 down to 2.
            Assert.Equal(new[] { 103, 83, 63, 43 }, Bench.Cells(piece));
            DropUntilLocked(player, piece);
            // Cells 60, 80, 100 and 120 are row 19 of columns 2 to 5, so the flat piece locked on
            // the floor.
            Assert.Equal(new[] { 60, 80, 100, 120 }, Bench.Filled(player.Board));
            // The next piece appears only on the frame after the lock.
            player.Frames(1);
            Assert.NotSame(piece, player.Piece);
            Assert.False(player.Piece.isfreeze);
        }

        [Fact]
        public void AFullRowClearsTheCellsAboveDropAndTheScoreGoesUpWithADing()
        {
            using var player = PlayStraightPiece();
            dynamic piece = player.Piece;
            int[] board = player.Board;
            // Cell column * 20 + 20 is row 19, so this fills the bottom row in every column but 5;
            // cell 19 is column 0, row 18, and sits above the row that will clear.
            for (int column = 0; column < 12; column++)
                if (column != 5)
                    board[column * 20 + 20] = 255;
            board[19] = 255;
            DropUntilLocked(player, piece);
            player.Frames(1);
            Assert.Equal(1, player.Line.Score);
            // The ding is counted on the line checker's own engine field, reached by reflection,
            // and not on the game's engine.
            var engine = typeof(LineChecker).GetField("engine", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            Assert.Equal(1, Player.Playing((AudioEngine)engine.GetValue(player.Line), "ding"));
            // After the upright piece completes row 19 in column 5 and that row clears, cell 19
            // drops to 20 and the piece's cells 117 to 119 drop to 118 to 120.
            Assert.Equal(new[] { 20, 118, 119, 120 }, Bench.Filled(board));
        }

        [Fact]
        public void EscapeOpensTheMenuAndStopsTheMusicAndContinueResumes()
        {
            using var player = PlayStraightPiece();
            dynamic piece = player.Piece;
            var music = Player.Cues(player.Get<AudioEngine>("engine")).Single(cue => cue.Name == "music");
            Assert.True(music.IsPlaying);
            player.Frames(1, Keys.Escape);
            Assert.True(player.Get<bool>("RunningMenu"));
            Assert.False(music.IsPlaying);
            player.Click(Player.ContinueTab);
            Assert.False(player.Get<bool>("RunningMenu"));
            // Continue brings back the same piece object, so play resumes where it stopped.
            Assert.Same(piece, player.Piece);
        }

        [Fact]
        public void ALockedCellInTheTopRowEndsTheGameAndNewGameStartsOver()
        {
            using var player = PlayStraightPiece();
            // Cell 201 is column 10, row 0, the top row; it is set straight into the board, with
            // no piece locking there, and one frame is enough to end the game.
            player.Board[201] = 255;
            player.Frames(1);
            Assert.True(player.Get<bool>("RunningMenu"));
            Assert.Equal(Color.Silver, player.Pixel(new Point(380, 200)));
            // After game over Continue is refused, as it is before the first game; only New Game
            // restarts, and it clears cell 201.
            player.Click(Player.ContinueTab);
            Assert.True(player.Get<bool>("RunningMenu"));
            player.Click(Player.NewGameTab);
            Assert.False(player.Get<bool>("RunningMenu"));
            Assert.Equal(0, player.Board[201]);
        }

        [Fact]
        public void TheCreditsShowWhileTheButtonIsHeldOnTheirTab()
        {
            using var player = new Player().Open();
            // The panel point shows the colour (117, 160, 179) only while the left button stays
            // down on the Credits tab.
            var panel = new Point(480, 620);
            player.Mouse(Player.CreditsTab, true);
            player.Frames(2);
            Assert.Equal(new Color(117, 160, 179), player.Pixel(panel));
            player.Mouse(Player.CreditsTab, false);
            player.Frames(1);
            Assert.NotEqual(new Color(117, 160, 179), player.Pixel(panel));
        }

        [Fact]
        public void ClickingExitClosesTheGame()
        {
            using var player = new Player().Open();
            bool exiting = false;
            // The Exiting event is the visible result of the Exit click; the flag records that it
            // fired.
            player.Exiting += (sender, args) => exiting = true;
            player.Click(Player.ExitTab);
            Assert.True(exiting);
        }
    }
}
