using System;
using Xunit;
using Microsoft.Xna.Framework.Input;

namespace Tetris.Tests
{
    public class RotationTests
    {
        /// <summary>Puts a piece at the given cells in rotation 2, with Up free to act, and presses Up once.</summary>
        static dynamic TurnFromRotationTwo(Player game, Type kind, int[] cells, int? filled)
        {
            var board = new int[241];
            dynamic piece = Bench.Spawn(game, kind, board);
            Bench.Frames(piece, 20);
            piece.a = cells[0]; piece.b = cells[1]; piece.c = cells[2]; piece.d = cells[3];
            piece.rotation = 2;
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
            dynamic refused = TurnFromRotationTwo(game, kind, cells, cellOfB);
            Assert.Equal(cells, Bench.Cells(refused));
            Assert.Equal(2, refused.rotation);
            dynamic turned = TurnFromRotationTwo(game, kind, cells, null);
            Assert.Equal(cellOfB, turned.b);
            Assert.Equal(3, turned.rotation);
        }
    }
}
