/*
 * Shows a sequence of splash images centred on the screen, each fading over
 * Konstanten.StartScreensTTL Update calls, and then hands over to Spiel.spielEinstieg. Only one
 * image is loaded, so the sequence ends after that one. Like the hint screen, it starts disabled
 * and hidden.
 */
using AirSuP.SceneSinglePlayer;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using System;
using System.Collections.Generic;
using System.Linq;

namespace AirSuP.SceneStart
{
    public class VerwalterStart : DrawableGameComponent
    {

        #region Fields


        ContentManager content;

        List<Texture2D> texturen = new List<Texture2D>();

        /// <summary>
        /// Index into texturen of the image being shown; Draw reads it, so it has to stay below
        /// texturen.Count.
        /// </summary>
        Int32 aktuelleTextur = 0;


        SpriteBatch spriteBatch;

        Int32 timeAlive = 0;
        Int32 maxAge = Konstanten.StartScreensTTL;

        Boolean introFertig = false;

        Color ModColor = Color.White;

        #endregion

        #region Initialization


        public VerwalterStart(Game game)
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
        /// Loads the splash graphics.
        /// </summary>
        protected override void LoadContent()
        {

            texturen.Add(content.Load<Texture2D>("Images/dalvira"));

            base.LoadContent();
        }

        #endregion

        #region Update and Draw

        public override void Update(GameTime gameTime)
        {

            // Once set, every later Update calls spielEinstieg and skips the rest.
            if (introFertig)
            {

                ((Spiel)Game).spielEinstieg();
                return;
            }

            timeAlive++;

            if (timeAlive < maxAge)
            {
                // With maxAge 100, each component is 1 - timeAlive / 100, for example 0.75 on the
                // 25th call.
                Single alpha = (Single)timeAlive / (Single)maxAge;
                Single intens = 1 - alpha;

                ModColor = new Color(new Vector4(intens, intens, intens, intens));
            }
            else
            {
                // Moves to the next image with a fresh timer and full colour, and after the last
                // image the intro is finished. With one loaded image, 0 < 0 fails, so it finishes
                // at once.
                if (aktuelleTextur < texturen.Count - 1)
                {
                    aktuelleTextur++;
                    timeAlive = 0;
                    ModColor = Color.White;
                }
                else
                {
                    introFertig = true;
                }
            }
            base.Update(gameTime);
        }


        public override void Draw(GameTime gameTime)
        {
            // Needs at least one loaded texture, which LoadContent adds before the first Draw.
            Texture2D aktuelleTexturen = texturen[aktuelleTextur];

            Vector2 pos = new Vector2(GraphicsDevice.Viewport.Width / 2, GraphicsDevice.Viewport.Height / 2);

            pos = pos - new Vector2(aktuelleTexturen.Width / 2, aktuelleTexturen.Height / 2);

            spriteBatch.Begin();

            spriteBatch.Draw(aktuelleTexturen, pos, ModColor);

            spriteBatch.End();

            base.Draw(gameTime);
        }
        #endregion


    }
}
