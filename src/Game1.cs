/*
 * Sets up a 480 by 432 window, loads shared textures, font and sounds into global fields, and
 * creates the first game screen. Each frame it either quits on Escape or passes the keyboard state
 * to the current screen. Drawing clears to black and renders that screen scaled three times with
 * point sampling, so play coordinates of 160 by 144 fill the window.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace BelroBex
{
    public class Game1 : Game
    {
        GraphicsDeviceManager graphics;
        public Game1()
        {
            graphics = new GraphicsDeviceManager(this);
            graphics.PreferredBackBufferWidth = 480;
            graphics.PreferredBackBufferHeight = 432;
            Content.RootDirectory = "Content";
            // This is set in the constructor, before LoadContent runs, because AudioManager.Load
            // reaches Content through Globals.game.
            Globals.game = this;
        }
        protected override void LoadContent()
        {
            Globals.spriteBatch = new SpriteBatch(GraphicsDevice);
            Globals.HUDBackground = new Texture2D(GraphicsDevice, 1, 1);
            Globals.HUDBackground.SetData(new Color[] { Color.DarkSlateBlue });
            Globals.BarFill = new Texture2D(GraphicsDevice, 1, 1);
            Globals.BarFill.SetData(new Color[] { Color.LimeGreen });
            Globals.Bar = Content.Load<Texture2D>("Texture\\Bar");
            Globals.HUD = Content.Load<Texture2D>("Texture\\HUD");
            Globals.English = Content.Load<SpriteFont>("Font\\English");
            AudioManager.Load();
            ScreenManager.shmupScreen = new ShmupScreen();
        }
        protected override void Update(GameTime gameTime)
        {
            KeyboardState keys = Keyboard.GetState();
            if (keys.IsKeyDown(Keys.Escape))
            {
                Exit();
            }
            else
            {
                // The current screen is read again each frame, because a lost game replaces it
                // with a new screen.
                ScreenManager.shmupScreen.Update(keys);
            }
            base.Update(gameTime);
        }
        protected override void Draw(GameTime gameTime)
        {
            GraphicsDevice.Clear(Color.Black);
            Globals.spriteBatch.Begin(SpriteSortMode.Deferred, null, SamplerState.PointClamp, null, null, null, Matrix.CreateScale(3));
            ScreenManager.shmupScreen.Draw();
            Globals.spriteBatch.End();
            base.Draw(gameTime);
        }
    }
}
