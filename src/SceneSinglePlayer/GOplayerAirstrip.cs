/*
 * Represents the player's airstrip as a ground object whose constructor position and heading
 * double as the take-off point and take-off heading. Draw renders its texture rotated by that
 * heading on the ground target layer.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace AirSuP.SceneSinglePlayer
{
    public class GOplayerAirstrip : GroundObject
    {
        private Vector2 takeOffPosition;
        private float takeOffHeading;

        // Landebahn Daten
        private Vector2 landingApproach;  // Anflugposition außerhalb des Spielfelds
        private Vector2 landingPosition;  // Position auf dem Landebahn mit Collisions
        private float landingHeading;   // Heading auf der Landebahn


        public Vector2 TakeOffPosition
        {
            get { return takeOffPosition; }
        }

        public float TakeOffHeading
        {
            get { return takeOffHeading; }
        }



        /// <summary>
        /// Position is passed to the base and also kept as the take-off position; the heading is in
        /// degrees, as Draw converts it to radians.
        /// </summary>
        public GOplayerAirstrip(Vector2 pPosition, float pHeading, ref Texture2D pTexture)
            : base(pPosition, ref pTexture)
        {
            this.takeOffHeading = pHeading;
            this.takeOffPosition = pPosition;
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            spriteBatch.Draw(Textur, Position, null, Color.White, MathHelper.ToRadians(this.TakeOffHeading), TexturOffset, 1.0f, SpriteEffects.None, Konstanten.LayerDepthGroundTargets);
        }


    }
}
