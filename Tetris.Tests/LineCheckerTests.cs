/*
 * Runs LineChecker on its own, on hand-built boards, one Update at a time, and checks which rows
 * it clears and how the score moves. Row builds the cell numbers of one row across the 12 columns,
 * leaving out the columns given.
 */
using System.Linq;
using Microsoft.Xna.Framework;
using Xunit;

namespace Tetris.Tests
{
    public class LineCheckerTests
    {
        /// <summary>The line checker on a board with the given cells filled, after one frame.</summary>
        static (LineChecker, int[]) Check(Game game, params int[] filled)
        {
            var board = new int[241];
            foreach (int cell in filled)
                board[cell] = 255;
            var line = new LineChecker(game) { Blocks = board };
            line.Initialize();
            line.Update(new GameTime());
            return (line, board);
        }

        static int[] Row(int row, params int[] except) =>
            Enumerable.Range(0, 12).Where(column => !except.Contains(column)).Select(column => column * 20 + row + 1).ToArray();

        [Fact]
        public void AFullRowClearsAndTheCellsAboveDropExactlyOneRow()
        {
            using var game = new Player();
            // Row 10 is full; 68 and 70 (column 3, rows 7 and 9) lie above it and drop one row to
            // 69 and 71, while 56 (column 2, row 15) lies below it and stays.
            var (line, board) = Check(game, Row(10).Concat(new[] { 68, 70, 56 }).ToArray());
            Assert.Equal(1, line.Score);
            Assert.Equal(new[] { 56, 69, 71 }, Bench.Filled(board));
        }

        [Fact]
        public void TheBottomRowClearsOnlyWithTheLastColumnFilled()
        {
            using var game = new Player();
            // Row 19 without column 11 stays; cell 240, column 11 row 19, is the last index of the
            // board and completes the row.
            var (line, board) = Check(game, Row(19, 11));
            Assert.Equal(0, line.Score);
            Assert.Equal(Row(19, 11), Bench.Filled(board));
            board[240] = 255;
            line.Update(new GameTime());
            Assert.Equal(1, line.Score);
            Assert.Empty(Bench.Filled(board));
        }

        [Fact]
        public void ARowWithOneGapStays()
        {
            using var game = new Player();
            var (line, board) = Check(game, Row(5, 7));
            Assert.Equal(0, line.Score);
            Assert.Equal(Row(5, 7), Bench.Filled(board));
        }
    }
}
