using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using AirSuP.SceneSinglePlayer;

namespace AirSuP.SceneSinglePlayer
{
    /// <summary>
    /// Basisklasse für alle flugfähigen Spielobjekte.
    /// Diese Klasse beschreibt das Verhalten der Objekte im Flug.  Also wie die Objekte abheben, steigen,
    /// Fliegen, Wenden und im Sinkflug landen.  Die exakten Attribute wie Höchstgeschwindigkeit, Steigrate etc
    /// werden hierbei nicht von der Klasse festgelegt, sndern von den Ableitungen.
    /// </summary>
    public abstract class AirborneObject : SpielObjekt
    {
        #region Attribute und deren Eigenschaften

        protected AircraftType aircraftType;

        private float heading;
        public float Heading
        {
            get { return heading; }
            set { heading = value; }
        }

        private float currentSpeed;
        public float Velocity
        {
            get { return currentSpeed; }
            // Only the upper bound is applied here; the lower bound minSpeed is enforced in
            // decelerate. aircraftType must be set before any assignment or this throws.
            set { currentSpeed = Math.Min(aircraftType.maxSpeed, value); }
        }
 
        private Vector2 velocityVector;
        public Vector2 VelocityVector
        {
            get { return velocityVector; }
            set { velocityVector = value; }
        }

        public float VMax
        {
            get { return aircraftType.maxSpeed; }
        }

        public float Acceleration
        {
            get { return aircraftType.acceleration; }
        }

        public float TurnRate
        {
            get { return aircraftType.turnRate; }
        }

        #endregion

        public AirborneObject()
        {
        }

        public AirborneObject(Vector2 pPosition, ref Texture2D pTexture)
            : base(pPosition, ref pTexture)
        {
        }

        /// <summary>
        /// Methode beschleunigt das LFO auf die Machimum Geschwindigkeit VMax
        /// </summary>
        public bool accelerate()
        {
            if (Velocity < aircraftType.maxSpeed)
            {
                // The setter already caps at maxSpeed, so the following Math.Min is a second guard
                // with the same effect.
                Velocity += aircraftType.acceleration;
                Velocity = Math.Min(aircraftType.maxSpeed, Velocity);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Methode verringert die Geschwindigkeit des LFO auf die minimale Geschwindigkeit minSpeed
        /// </summary>
        public bool decelerate()
        {
            if (Velocity > aircraftType.minSpeed)
            {
                // Dropping below minSpeed is possible for one step through the setter; the next
                // line pulls it back to minSpeed.
                Velocity -= aircraftType.acceleration;
                Velocity = Math.Max(aircraftType.minSpeed, Velocity);
                return true;
            }
            return false;
        }
 
        /// <summary>
        /// Methode ändert die Flugrichtung des LFO.
        /// pTurn ist von -1.0 bis 1.0 und dient als Steuervariable. Diese Steuervariable wird mit
        /// der Steigrate multipliziert, um Heading zu ändern. 
        /// </summary>
        /// <param name="pTurn">
        /// Schwenkung der Flugrichtung. 
        /// -1.0 für 100% nach links.  1.0 für 100% nach rechts.
        /// </param>
        public void changeFlightDirection(float pTurn)
        {
            pTurn = MathHelper.Clamp(pTurn, -1.0f, 1.0f);    // wird die einzige Stelle sein, an der pTurn gekappt wird
 
            heading += TurnRate * pTurn;
            // One wrap step keeps heading in [0, 360) because a single turn never exceeds TurnRate
            // degrees; e.g. 359 + 2 gives 1.
            if (heading >= 360)
            {
                heading -= 360;
            }
            else if (heading < 0)
            {
                heading += 360;
            }
        }

        public Vector2 getExhaustPosition()
        {
            // Abgasposition am Heck des LFO wird über Schubvektor berechnet
            float tmpHeading = MathHelper.ToRadians(Heading);

            // Geometrie der Triebwerke
            Vector2 engineHotSpot = new Vector2(0, this.Textur.Height);
            // The tail point (0, texture height) is rotated by heading, so with heading 0 the
            // exhaust lies Height pixels below the position (screen Y grows downward).
            engineHotSpot = Vector2.Transform(engineHotSpot, Matrix.CreateRotationZ(tmpHeading));
             
            return engineHotSpot + Position;
        }
   }




   public class AOenemyEngineer: AirborneObject
   {
       #region Attribute und deren Eigenschaften

       private Texture2D myShadowTexture;
       private Vector2 myShadowTextureOrigin;
       private Vector2 myShadowPosition;

       #endregion

       public AOenemyEngineer(
           Vector2 pPosition, 
           ref Texture2D pTexture,
           ref Texture2D pShadow
           ) :
           base(pPosition, ref pTexture)
       {
           myShadowTexture = pShadow;
           myShadowTextureOrigin = new Vector2(pShadow.Width / 2, pShadow.Height / 2);
           myShadowPosition = new Vector2(Konstanten.HeloShadowOffsetX, Konstanten.HeloShadowOffsetY);
           aircraftType = new AircraftType();
           aircraftType.maxSpeed = Konstanten.EngineerMaxSpeed;
           aircraftType.acceleration = Konstanten.EngineerAcceleration;
           aircraftType.turnRate = Konstanten.EngineerTurnrate;

           Heading = 0;
           Velocity = 0;
       }

       public void Draw(SpriteBatch spriteBatch)
       {
           spriteBatch.Draw(Textur, Position, null, Color.White,
                   MathHelper.ToRadians(Heading),
                   TexturOffset, 1.0f, SpriteEffects.None, Konstanten.LayerDepthEnemyHelos);

           spriteBatch.Draw(myShadowTexture, Position + myShadowPosition, null, Color.White,
                   MathHelper.ToRadians(Heading),
                   myShadowTextureOrigin, 1.0f, SpriteEffects.None, Konstanten.LayerDepthEnemyHelos+0.001f);
       }

       /// <summary>
       /// Hides the base accelerate; relies on the Velocity setter to cap at maxSpeed and never
       /// touches minSpeed.
       /// </summary>
       public void accelerate()
       {
           if (Velocity < aircraftType.maxSpeed)
           {
               Velocity = Velocity + aircraftType.acceleration;
           }
       }
   }
}
