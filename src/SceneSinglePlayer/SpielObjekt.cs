/*
 * Base for every placed game object, holding its position, its alive flag, its texture with a
 * centre origin, and a collision box kept relative to the position.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using AirSuP;
using AirSuP.SceneSinglePlayer;

namespace AirSuP.SceneSinglePlayer
{
    public abstract class SpielObjekt
    {
        protected bool isAlive;
        public bool IsAlive
        {
            get { return isAlive; }
            set { isAlive = value; }
        }

        #region Attribute und deren Eigenschaften

        private Vector2 position;
        public Vector2 Position
        {
            get { return position; }
            set { position = value; }
        }

        protected Rectangle collisionRectangle;
        public Rectangle CollisionRectangle
        {
            // Moves the relative box by the position, truncated to whole units: position (100.7,
            // 50.2) with the default box gives (84, 34, 32, 32).
            get { return new Rectangle((int)position.X + collisionRectangle.X, (int)position.Y + collisionRectangle.Y, collisionRectangle.Width, collisionRectangle.Height); }
        }

        private Texture2D myTexture;
        public Texture2D Textur
        {
            get { return myTexture; }
        }

        private Vector2 myTextureOrigin;
        public Vector2 TexturOffset
        {
            get { return myTextureOrigin; }
        }

        #endregion

        /// <summary>
        /// Leaves the texture null, isAlive false and the box empty, and Textur, TexturOffset and
        /// CollisionRectangle then report those defaults.
        /// </summary>
        public SpielObjekt()
        {
        }

        public SpielObjekt (Vector2 pPosition, ref Texture2D pTexture)
        {
            isAlive = true;
            position = pPosition;
            myTexture = pTexture;
            // Uses integer division, so a texture 33 pixels wide gets origin X 16.
            myTextureOrigin = new Vector2(myTexture.Width / 2, myTexture.Height / 2);
            // Default box is centred on the position.
            collisionRectangle = new Rectangle(-Konstanten.CollisionRectStandardX / 2, -Konstanten.CollisionRectStandardY / 2, Konstanten.CollisionRectStandardX, Konstanten.CollisionRectStandardY);
        }
    }
}
