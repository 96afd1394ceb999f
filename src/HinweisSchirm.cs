/*
 * Shows one notice image centred on screen and switches to the menu when X is pressed. Spiel
 * creates it disabled and hidden, turns it on through aktiviereHinweisSchirm and off through
 * aktiviereVerwalterMenue, and supplies the gamepad states it reads each frame.
 */
#region Using-Direktiven

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Storage;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

#endregion

using AirSuP;

namespace AirSuP
{
    public class HinweisSchirm : DrawableGameComponent
    {
        #region Fields

        ContentManager content;
        SpriteBatch spriteBatch;

        Texture2D txt_hinweis;

        #endregion

        #region Initialization

        /// <summary>
        /// Starts disabled and invisible, so it neither updates nor draws until Spiel switches it
        /// on.
        /// </summary>
        public HinweisSchirm(Game game)
            : base(game)
        {
            this.Visible = false;
            this.Enabled = false;
        }


        /// <summary>
        /// Load graphics content for the game.
        /// </summary>
        public override void Initialize()
        {
            content = new ContentManager(Game.Services);
            content.RootDirectory = "Content";

            spriteBatch = new SpriteBatch(GraphicsDevice);

            // base.Initialize runs LoadContent, so the content manager and sprite batch must exist
            // before this call.
            base.Initialize();
        }

        protected override void LoadContent()
        {
            txt_hinweis = content.Load<Texture2D>("Images/hinweis_noProfile");

            base.LoadContent();
        }

        #endregion

        public override void Update(GameTime gameTime)
        {
            Spiel meinSpiel = (Spiel)Game;
            GamePadState gpStateAktuell = meinSpiel.MyGamePadStateAktuell;
            GamePadState gpStateVorher = meinSpiel.MyGamePadStateVorher;

            GamePadButtons buttonsAktuell = gpStateAktuell.Buttons;

            // Reacts only on the frame X goes from released to pressed, so holding the button
            // switches to the menu once.
            if (buttonsAktuell.X == ButtonState.Pressed)
            {
                if (gpStateVorher.Buttons.X == ButtonState.Released)
                {
                    meinSpiel.aktiviereVerwalterMenue();
                }
            }

            base.Update(gameTime);
        }

        public override void Draw(GameTime gameTime)
        {
            Texture2D textur = txt_hinweis;

            Vector2 textPos;
            textPos = new Vector2(GraphicsDevice.Viewport.Width / 2, GraphicsDevice.Viewport.Height / 2);
            // Centres the image with integer halves, e.g. a 1280x720 viewport and a 400x200
            // texture give (640,360)-(200,100) = (440,260).
            textPos -= new Vector2(textur.Width / 2, textur.Height / 2);


            spriteBatch.Begin();

            spriteBatch.Draw(textur, textPos, Color.White);

            spriteBatch.End();

            base.Draw(gameTime);
        }
    }
}
