/*
 * Checks single turns by putting a spawned piece at chosen cells and rotation and pressing Up for
 * one frame. The cases cover a turn blocked by a filled cell, a filled cell the turn does not
 * enter, and turns refused at the bottom row where a cell would pass into the next column.
 */
using System;
using Xunit;
using Microsoft.Xna.Framework.Input;

namespace Tetris.Tests
{
    public class RotationTests
    {
        /// <summary>Puts a piece at the given cells and rotation, with Up free to act, and presses Up once.</summary>
        static dynamic Turn(Player game, Type kind, int rotation, int[] cells, int? filled)
        {
            var board = new int[241];
            dynamic piece = Bench.Spawn(game, kind, board);
            Bench.Frames(piece, 20);
            piece.a = cells[0]; piece.b = cells[1]; piece.c = cells[2]; piece.d = cells[3];
            piece.rotation = rotation;
            if (filled.HasValue)
                board[filled.Value] = 255;
            Bench.Frames(piece, 1, Keys.Up);
            return piece;
        }

        [Theory]
        [InlineData(typeof(block1), new[] { 212, 211, 210, 232 }, 192)]
        [InlineData(typeof(block3), new[] { 112, 111, 110, 92 }, 132)]
        [InlineData(typeof(block5), new[] { 109, 89, 69, 90 }, 110)]
        public void TheTurnThatWouldPutBIntoAFilledCellIsRefused(Type kind, int[] cells, int cellOfB)
        {
            using var game = new Player();
            // With cellOfB filled, the turn from rotation 2 is refused whole; with it free, b
            // lands on that very cell and rotation becomes 3, so that one cell is what blocked the
            // turn.
            dynamic refused = Turn(game, kind, 2, cells, cellOfB);
            Assert.Equal(cells, Bench.Cells(refused));
            Assert.Equal(2, refused.rotation);
            dynamic turned = Turn(game, kind, 2, cells, null);
            Assert.Equal(cellOfB, turned.b);
            Assert.Equal(3, turned.rotation);
        }

        [Theory]
        [InlineData(0, new[] { 111, 112, 113, 91 }, 110, new[] { 111, 131, 151, 112 })]
        [InlineData(1, new[] { 111, 131, 151, 112 }, 150, new[] { 111, 110, 109, 131 })]
        public void AFilledCellThatNoCellOfTheTurnEntersDoesNotStopIt(int rotation, int[] cells, int filled, int[] after)
        {
            using var game = new Player();
            dynamic turned = Turn(game, typeof(block1), rotation, cells, filled);
            Assert.Equal(after, Bench.Cells(turned));
            Assert.Equal(rotation + 1, turned.rotation);
        }

        [Theory]
        [InlineData(typeof(block1), 3, new[] { 119, 99, 79, 118 })]
        [InlineData(typeof(block3), 3, new[] { 119, 139, 159, 118 })]
        [InlineData(typeof(block4), 1, new[] { 139, 119, 99, 79 })]
        [InlineData(typeof(block4), 1, new[] { 140, 120, 100, 80 })]
        public void NoTurnTakesACellPastTheBottomRowIntoTheNextColumn(Type kind, int rotation, int[] cells)
        {
            using var game = new Player();
            dynamic refused = Turn(game, kind, rotation, cells, null);
            Assert.Equal(cells, Bench.Cells(refused));
            Assert.Equal(rotation, refused.rotation);
            int[] higher = Array.ConvertAll(cells, cell => cell - 2);
            Assert.Equal(0, Turn(game, kind, rotation, higher, null).rotation);
        }
    }
}
