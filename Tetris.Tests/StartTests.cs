/*
 * Runs a plain Game1 rather than Player for three frames and checks the start state: a 1024 by 768
 * back buffer, the loaded texture and font, the music cue playing, and the menu up.
 */
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Xunit;

namespace Tetris.Tests
{
    public class StartTests
    {
        [Fact]
        public void TheGameLoadsItsContentAndSoundAndRunsWithTheMenuUp()
        {
            // FreshSound lets this game open sound again after earlier games in the same process.
            Player.FreshSound();
            using (Game1 game = new Game1())
            {
                for (int i = 0; i < 3; i++)
                    game.RunOneFrame();
                Assert.Equal(1024, game.GraphicsDevice.PresentationParameters.BackBufferWidth);
                Assert.Equal(768, game.GraphicsDevice.PresentationParameters.BackBufferHeight);
                Assert.Equal(31, Player.Get<Texture2D>(game, "SpriteTexture").Width);
                Assert.NotNull(Player.Get<SpriteFont>(game, "Nastaliq"));
                Assert.Equal(1, Player.Playing(Player.Get<AudioEngine>(game, "engine"), "music"));
                Assert.True(Player.Get<bool>(game, "RunningMenu"));
                Assert.True(Player.Get<bool>(game, "NewOrContinue"));
            }
        }
    }
}
