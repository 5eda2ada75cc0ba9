/*
 * Runs each of the seven piece kinds on its own through Bench, without the game loop, and checks
 * walls, blocked moves and turns, locking and fall timing. Column and Row split a cell number as
 * cell = column * 20 + row + 1.
 */
using System.Linq;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace Tetris.Tests
{
    /// <summary>The rules every one of the seven piece kinds keeps.</summary>
    public class PieceTests
    {
        static int Column(int cell) => (cell - 1) / 20;
        static int Row(int cell) => (cell - 1) % 20;
        static int LeftColumn(object piece) => Bench.Cells(piece).Min(Column);
        static int RightColumn(object piece) => Bench.Cells(piece).Max(Column);
        static int TopRow(object piece) => Bench.Cells(piece).Min(Row);

        [Fact]
        public void MovesStopAtColumnZeroAndColumnElevenWithTheShapeKept()
        {
            using var game = new Player();
            foreach (var kind in Bench.Kinds)
            {
                dynamic piece = Bench.Spawn(game, kind, new int[241]);
                string shape = Bench.Shape(Bench.Cells(piece), 20);
                // The 150 frames of a held key carry the piece to the wall, where it must stop
                // with its shape unchanged.
                Bench.Frames(piece, 150, Keys.Left);
                Assert.Equal(0, LeftColumn(piece));
                Assert.Equal(shape, Bench.Shape(Bench.Cells(piece), 20));
                Bench.Frames(piece, 150, Keys.Right);
                Assert.Equal(11, RightColumn(piece));
                Assert.Equal(shape, Bench.Shape(Bench.Cells(piece), 20));
            }
        }

        [Fact]
        public void MovesAndTurnsIntoFilledCellsAreRefused()
        {
            using var game = new Player();
            foreach (var kind in Bench.Kinds)
            {
                var board = new int[241];
                // At speed 33 the 20 frames bring the piece down away from its spawn; speed 0 is
                // then set before the one checked frame.
                dynamic piece = Bench.Spawn(game, kind, board, speed: 33);
                Bench.Frames(piece, 20);
                piece.Speed = 0;
                int[] cells = Bench.Cells(piece);
                for (int cell = 1; cell < 241; cell++)
                    board[cell] = cells.Contains(cell) ? 0 : 255;
                Bench.Frames(piece, 1, Keys.Left, Keys.Right, Keys.Up);
                Assert.Equal(cells, Bench.Cells(piece));
                Assert.Equal(0, piece.rotation);
            }
        }

        [Fact]
        public void APieceLocksOnTheFloorOrOnAFilledCellAndWritesItsCellsIntoTheBoard()
        {
            using var game = new Player();
            foreach (var kind in Bench.Kinds)
                foreach (int floor in new[] { 20, 12 })
                {
                    var board = new int[241];
                    // With floor 20 this loop never runs and the piece lands on the bottom; with
                    // floor 12 row 12 is filled in every column and the piece must rest with its
                    // lowest cell in row 11.
                    for (int column = 0; column < 12 && floor < 20; column++)
                        board[column * 20 + floor + 1] = 255;
                    dynamic piece = Bench.Spawn(game, kind, board);
                    for (int frame = 0; frame < 300 && !piece.isfreeze; frame++)
                        Bench.Frames(piece, 1, Keys.Down);
                    int[] cells = Bench.Cells(piece);
                    Assert.Equal(floor - 1, cells.Max(Row));
                    // Leaving out the filled floor row, the board must hold exactly the piece's
                    // four cells.
                    Assert.Equal(cells.OrderBy(cell => cell), Bench.Filled(board).Where(cell => Row(cell) != floor));
                }
        }

        [Fact]
        public void APieceFallsARowEveryThirtySixLessSpeedFrames()
        {
            using var game = new Player();
            foreach (var kind in Bench.Kinds)
            {
                // At speed 30 the piece falls its first row within the next 5 frames and its
                // second on the 11th frame, 6 frames later, which is 36 less 30.
                dynamic piece = Bench.Spawn(game, kind, new int[241], speed: 30);
                int top = TopRow(piece);
                Bench.Frames(piece, 5);
                Assert.Equal(top + 1, TopRow(piece));
                Bench.Frames(piece, 5);
                Assert.Equal(top + 1, TopRow(piece));
                Bench.Frames(piece, 1);
                Assert.Equal(top + 2, TopRow(piece));
            }
        }
    }
}
