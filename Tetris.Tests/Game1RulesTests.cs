/*
 * Drives Game1 through Player to check rules the job tests lean on: Continue does nothing before a
 * game starts, the preview matches the piece that spawns next for each nextPiece value, and the
 * fall speed follows the score.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace Tetris.Tests
{
    /// <summary>The rules of Game1 that the jobs rest on, beside those the job tests cover.</summary>
    public class Game1RulesTests
    {
        [Fact]
        public void ContinueIsRefusedBeforeTheFirstGame()
        {
            using var player = new Player().Open();
            player.Click(Player.ContinueTab);
            Assert.True(player.Get<bool>("RunningMenu"));
        }

        [Fact]
        public void ThePreviewShowsThePieceThatSpawnsNextForEachOfTheSevenKinds()
        {
            using var player = new Player().Open();
            player.Click(Player.NewGameTab);
            var kinds = new HashSet<System.Type>();
            for (int count = 1; count <= 7; count++)
            {
                // Setting nextPiece before a frame decides the preview drawn in it; freezing the
                // current piece makes the following frame spawn that piece, so the drawn preview
                // and the spawned cells can be compared.
                player.Set("nextPiece", count);
                player.Frames(1);
                int[] preview = Enumerable.Range(1, 16).Where(cell => player.Pixel(Player.PreviewCentre(cell)) == Player.BlockColor).ToArray();
                player.Piece.isfreeze = true;
                player.Frames(1);
                // Preview cells are numbered with 4 rows per column and board cells with 20, so
                // Shape gets each its own row count.
                Assert.Equal(Bench.Shape(preview, 4), Bench.Shape(Bench.Cells(player.Piece), 20));
                kinds.Add(player.Piece.GetType());
            }
            Assert.Equal(7, kinds.Count);
        }

        [Fact]
        public void TheFallSpeedStepsUpEveryTenPoints()
        {
            using var player = new Player().Open();
            player.Click(Player.NewGameTab);
            // Score 19 gives speed 5 and score 20 gives 10, so a step lies between those two
            // scores.
            foreach (var (score, speed) in new[] { (19, 5), (20, 10) })
            {
                player.Line.Score = score;
                player.Piece.isfreeze = true;
                player.Frames(1);
                Assert.Equal(speed, player.Piece.Speed);
            }
        }
    }
}
