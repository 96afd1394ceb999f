/*
 * An airborne decoy that is launched at an angle to the given heading, then flies on, slowing to a
 * floor speed while drifting to one side, and burns one unit of fuel per check until it runs out.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace AirSuP.SceneSinglePlayer
{
    public class AOplayerDecoy : AirborneObject
    {
        private int currentFuel;
        private int driftDirection;
        private Color fadeColor;

        public AOplayerDecoy(Vector2 pPosition, ref Texture2D pTexture, float pHeading, float pCurrentSpeed, int pDriftDirection)
            : base(pPosition, ref pTexture)
        {
            this.aircraftType = new AircraftType();
            this.aircraftType.acceleration = Konstanten.DecoyDeceleration;  // Beschleunigung
            this.aircraftType.maxSpeed = 10.0f;  // VMax
            this.aircraftType.minSpeed = 0.0f;  // VMin
            this.aircraftType.turnRate = 1.0f;  // Drehrate in Grad pro Zyklus bei voller Geschwindigkeit
            this.driftDirection = pDriftDirection;
            // Offsets the heading by 30 degrees per unit of driftDirection and wraps once into 0
            // to 360; for instance 350 with drift 1 gives 380, then 20.
            this.Heading = pHeading + (driftDirection * 30);  // Flugrichtung in Grad. 270 ist Westen
            // Range normalisieren...
            if (this.Heading >= 360)
            { this.Heading = Heading - 360.0f; }
            else if (this.Heading < 0)
            { this.Heading = Heading + 360.0f; }
            this.Velocity = Konstanten.DecoyLaunchVelocity;  // aktuelle Geschwindigkeit (Abstand zwischen den letzten beiden Updates)
            this.currentFuel = Konstanten.DecoyMaxFuel;
            this.fadeColor = Color.White;
        }

         public void Draw(SpriteBatch pSpriteBatch)
        {
            pSpriteBatch.Draw(
                Textur,
                Position,
                null,
                Color.White,
                MathHelper.ToRadians(Heading),
                TexturOffset,
                1.0f,
                SpriteEffects.None,
                Konstanten.LayerDepthDecoys
            );
        }

        public void accelerate()
        {
            // geradeaus weiterfliegen, dabei verlangsamen bis 0.5 erreicht
            float velo = Velocity - this.Acceleration;
            // Velocity drops by Acceleration on each call but never below 0.5; with 0.7 and 0.3
            // the result 0.4 becomes 0.5.
            if (velo < 0.5)
            { velo = 0.5f; }
            Velocity = velo;

            changeFlightDirection(driftDirection);
        }

        /// <summary>
        /// Returns true and uses one unit while fuel remains, so it reports true DecoyMaxFuel
        /// times, then false.
        /// </summary>
        public bool checkFuelLeft()
        { if (currentFuel > 0) { currentFuel--;  return true; } else { return false; } }
    }
}
