/*
 * Checks, by pixel, what the screen shows three frames into a new game: each board cell is
 * block-coloured exactly when the falling piece holds it, and the preview shows one piece.
 */
using System.Linq;
using Xunit;

namespace Tetris.Tests
{
    public class BoardDrawingTests
    {
        [Fact]
        public void OnlyTheFallingPieceAndThePreviewPieceAreDrawn()
        {
            using var player = new Player().Open();
            player.Click(Player.NewGameTab);
            player.Frames(3);
            int[] cells = Bench.Cells(player.Piece);
            for (int cell = 1; cell <= 240; cell++)
                Assert.Equal(cells.Contains(cell) ? Player.BlockColor : Player.BoardColor, player.Pixel(Player.CellCentre(cell)));
            // A 4-by-4 preview grid with exactly four lit cells shows one whole piece.
            int[] preview = Enumerable.Range(1, 16).Where(cell => player.Pixel(Player.PreviewCentre(cell)) == Player.BlockColor).ToArray();
            Assert.Equal(4, preview.Length);
        }
    }
}
