/*
 * Shows a single hint image centred on the screen, fades it over maxAge Update calls, and then
 * exits the game. The component starts disabled and hidden, so it only runs once something sets
 * Enabled and Visible.
 */
using AirSuP.SceneSinglePlayer;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using System;
using System.Linq;

namespace AirSuP.SceneStart
{
    public class VerwalterAbbruch : DrawableGameComponent
    {

        #region Fields
 
        ContentManager content;


        Texture2D txt_hinweis;

        SpriteBatch spriteBatch;

        Int32 timeAlive = 0;
        Int32 maxAge = 400;

        Boolean introFertig = false;

        Color ModColor = Color.White;

        #endregion

        #region Initialization


        public VerwalterAbbruch(Game game)
            : base(game)
        {
            Visible = false;
            Enabled = false;

        }

        /// <summary>
        /// Overriden from DrawableGameComponent.
        /// </summary>
        public override void Initialize()
        {
            // initialize content manager
            content = new ContentManager(Game.Services);

            content.RootDirectory = "Content";

            spriteBatch = new SpriteBatch(Game.GraphicsDevice);
            base.Initialize();



        }

        /// <summary>
        /// Loads the hint graphic.
        /// </summary>
        protected override void LoadContent()
        {

            txt_hinweis = content.Load<Texture2D>("Images/hinweis");

            base.LoadContent();
        }

        #endregion

        #region Update and Draw

        public override void Update(GameTime gameTime)
        {

            // Set on the Update where timeAlive reaches maxAge; the next Update exits and returns.
            if (introFertig)
            {

                ((Spiel)Game).exitGame();
                return;
            }

            timeAlive++;

            if (timeAlive < maxAge)
            {
                // All four colour components take 1 - timeAlive / maxAge, so the image darkens and
                // turns transparent together; at 200 of 400 each component is 0.5.
                Single alpha = (Single)timeAlive / (Single)maxAge;
                Single intens = 1 - alpha;

                ModColor = new Color(new Vector4(intens, intens, intens, intens));
            }
            else
            {
                // ModColor keeps its last value, 1 - 399/400, for the frames until exit.
                introFertig = true;
               
            }
            base.Update(gameTime);
        }


        public override void Draw(GameTime gameTime)
        {

            Vector2 pos = new Vector2(GraphicsDevice.Viewport.Width / 2, GraphicsDevice.Viewport.Height / 2);

            // Subtracts half the texture size so the image centre sits at the viewport centre.
            pos = pos - new Vector2(txt_hinweis.Width / 2, txt_hinweis.Height / 2);

            spriteBatch.Begin();

            spriteBatch.Draw(txt_hinweis, pos, ModColor);

            spriteBatch.End();

            base.Draw(gameTime);
        }
        #endregion


    }
}
