/*
 * Ground targets that can be knocked out and repaired back to life, plus an enemy airstrip that
 * counts down to its next aircraft launch. The repair count runs from 0 after knockOut up to
 * maxRepair, one step per doRepairs call, and an object is alive again only once the count is
 * full.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace AirSuP.SceneSinglePlayer
{
    public abstract class GroundObject: SpielObjekt
    {
        protected Int32 maxRepair;
        protected Int32 currentRepair;

        public GroundObject()
        {
        }

        public GroundObject(Vector2 pPosition, ref Texture2D pTexture)
            : base(pPosition, ref pTexture)
        {
        }

        /// <summary>
        /// Reaching maxRepair clamps the count and revives the object; further calls keep it at the
        /// maximum.
        /// </summary>
        public void doRepairs()
        {
            currentRepair++;
            if (currentRepair >= maxRepair)
            {
                currentRepair = maxRepair;
                IsAlive = true;
            }
        }

        /// <summary>
        /// True from knockOut until doRepairs has filled the count again.
        /// </summary>
        public Boolean isDamaged()
        {
            if (currentRepair < maxRepair)
            {
                return true;
            }
            return false;
        }

        public void knockOut()
        {
            currentRepair = 0;
            IsAlive = false;
        }
    }


    public class GOenemyAirstrip : GroundObject
    {
        #region Attribute und deren Eigenschaften

        private Int32 aircraftLaunchDelay;
        private Int32 aircraftLaunchCountdown;
        private Vector2 takeOffPosition;
        private float takeOffDirection;
        private AircraftType aircraftType;
        private AircraftType missileType;

        public Vector2 LaunchPosition
        {
            get { return takeOffPosition; }
        }

        public float LaunchDirection
        {
            get { return takeOffDirection; }
        }

        public AircraftType AircraftType
        {
            get { return aircraftType; }
        }

        public AircraftType MissileType
        {
            get { return missileType; }
        }

        #endregion

        /// <summary>
        /// Konstruktor der Klasse EnemyAirstrip
        /// </summary>
        public GOenemyAirstrip(
            Vector2 pPosition, 
            ref Texture2D pTexture, 
            float pHeading,
            Int32 pAircraftLaunchTime,
            Int32 pAircraftLaunchCountdown,
            AircraftType pAircraftType,
            AircraftType pMissileType
            )
            :
            base(pPosition, ref pTexture)
        {
            // The airstrip starts fully repaired at 300 steps, and its launch point is the
            // airstrip position.
            maxRepair = Konstanten.EnemyAirstripMaxRepair;
            currentRepair = maxRepair;

            takeOffDirection = pHeading;
            takeOffPosition = pPosition;

            aircraftLaunchDelay = pAircraftLaunchTime;
            aircraftLaunchCountdown = pAircraftLaunchCountdown;

            aircraftType = pAircraftType;
            missileType = pMissileType;
        }


        public void Draw(SpriteBatch spriteBatch)
        {
            spriteBatch.Draw(Textur, Position, null, Color.White,
                    MathHelper.ToRadians(LaunchDirection),
                    TexturOffset, 1.0f, SpriteEffects.None, Konstanten.LayerDepthGroundTargets);
        }

        /// <summary>
        /// Counts down by one per call while above 0. At 0 it returns true on every call while the
        /// airstrip is alive, until launchAircraft restarts the countdown. Example: a start
        /// countdown of 2 gives false, false, then true. A knocked-out airstrip at 0 returns false
        /// and stays there.
        /// </summary>
        public Boolean prepareAircraft()
        {
            if (aircraftLaunchCountdown > 0)
            {
                aircraftLaunchCountdown--;
            }
            else if (IsAlive)
                return true;

            return false;
        }

        /// <summary>
        /// Call this after a true result from prepareAircraft, so the next launch waits
        /// aircraftLaunchDelay calls.
        /// </summary>
        public void launchAircraft()
        {
            aircraftLaunchCountdown = aircraftLaunchDelay;
        }
    }
}
