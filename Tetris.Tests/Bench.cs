using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace Tetris.Tests
{
    /// <summary>Pieces set up as Game1 sets them up, on a shared board, updated one frame at a time.</summary>
    static class Bench
    {
        public static readonly Type[] Kinds =
            { typeof(block1), typeof(block2), typeof(block3), typeof(block4), typeof(block5), typeof(block6), typeof(block7) };

        /// <summary>A new piece after its first frame, which places it at its spawn cells.</summary>
        public static dynamic Spawn(Game game, Type kind, int[] board, int speed = 0)
        {
            dynamic piece = Activator.CreateInstance(kind, game);
            piece.FreezeB = board;
            piece.Speed = speed;
            piece.Initialize();
            Frames(piece, 1);
            return piece;
        }

        public static void Frames(dynamic piece, int count, params Keys[] held)
        {
            Player.Hold(held);
            for (int i = 0; i < count; i++)
                piece.Update(new GameTime());
            Player.Hold();
        }

        public static int[] Cells(object piece)
        {
            dynamic cells = piece;
            return new int[] { cells.a, cells.b, cells.c, cells.d };
        }

        /// <summary>The occupied cells of a board, in order.</summary>
        public static int[] Filled(int[] board) => Enumerable.Range(0, 241).Where(cell => board[cell] == 255).ToArray();

        /// <summary>The cells as (column, row), moved to the top-left corner, for comparing shapes.</summary>
        public static string Shape(int[] cells, int rows)
        {
            int left = cells.Min(cell => (cell - 1) / rows), top = cells.Min(cell => (cell - 1) % rows);
            return string.Join(" ", cells.Select(cell => ((cell - 1) / rows - left, (cell - 1) % rows - top)).OrderBy(point => point));
        }
    }
}
