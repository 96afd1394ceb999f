/*
 * An enemy aircraft that draws itself with an offset shadow and paces its missile fire. While
 * IsLaunching is true, the sprite and shadow are scaled by speed; otherwise both are drawn at full
 * size on the enemy layer. Firing follows a cycle: prepareMissile counts a cooldown down,
 * acquireTarget asks HilfsKlasse whether the missile type can lock onto the given geometry, and
 * launchMissile resets the cooldown to the type's launch delay.
 */
#region Using-Direktiven

using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

using AirSuP;

#endregion

namespace AirSuP.SceneSinglePlayer
{
    public class AOenemyAircraft : AirborneObject
    {
        // shadow
        private Texture2D myShadowTexture;
        /// <summary>
        /// Centre of the shadow texture, used as its rotation origin so it turns with the heading
        /// like the aircraft.
        /// </summary>
        private Vector2 myShadowTextureOrigin;
        /// <summary>
        /// An offset added to Position, not an absolute position.
        /// </summary>
        private Vector2 myShadowPosition;

        // missile
        private AircraftType missileType;
        /// <summary>
        /// Number of prepareMissile calls left before the next shot; zero means ready.
        /// </summary>
        private int missileLaunchCountdown;

        // launch
        private bool isLaunching;

        // Properties
        public AircraftType MissileType { get { return missileType; } }

        public bool IsLaunching
        {
            get { return isLaunching; }
            set { isLaunching = value; }
        }

        /// <summary>
        /// Konstruktor
        /// </summary>
        public AOenemyAircraft(Vector2 pPosition, ref Texture2D pTexture, ref Texture2D pShadow, float pHeading,
                               float pCurrentSpeed, AircraftType pAircraftType, AircraftType pMissileType)
            : base(pPosition, ref pTexture)
        {
            myShadowTexture = pShadow;
            myShadowTextureOrigin = new Vector2(pShadow.Width / 2, pShadow.Height / 2);
            myShadowPosition = new Vector2(Konstanten.FighterShadowOffsetX, Konstanten.FighterShadowOffsetY);

            aircraftType = pAircraftType;
            missileType = pMissileType;

            Heading                 = pHeading;
            // A start speed above the type's maximum is reduced to that maximum.
            Velocity                = Math.Min(pCurrentSpeed, aircraftType.maxSpeed);

            missileLaunchCountdown  = 0;
            // A zero cooldown lets the first prepareMissile call report ready, and every new
            // aircraft starts in the launching draw mode.
            isLaunching             = true;
        }

        /// <summary>
        /// Draw method
        /// </summary>
        public void Draw(SpriteBatch spriteBatch)
        {
            if (IsLaunching)
            {
                // Scale grows with speed. For example, 40% of take-off speed gives 0.4, which is
                // clamped to 0.5, and any speed at or above take-off speed gives 1. The shadow
                // offset is scaled as well, so the shadow sits closer while the aircraft is small.
                float zoomFactor = Velocity / Konstanten.EnemyFighter_TakeOffSpeed;
                zoomFactor = MathHelper.Clamp(zoomFactor, 0.5f, 1);

                spriteBatch.Draw(Textur, Position, null, Color.White, MathHelper.ToRadians(Heading),
                                 TexturOffset, zoomFactor, SpriteEffects.None, Konstanten.LayerDepthLaunchingAircraft);

                spriteBatch.Draw(
                    myShadowTexture, Position + myShadowPosition * zoomFactor, null, Color.White,
                    MathHelper.ToRadians(Heading), myShadowTextureOrigin, zoomFactor, SpriteEffects.None, Konstanten.LayerDepthLaunchingAircraft + 0.001f
                );
            }
            else
            {
                spriteBatch.Draw(
                    Textur, Position, null, Color.White, MathHelper.ToRadians(Heading),
                    TexturOffset, 1, SpriteEffects.None, Konstanten.LayerDepthEnemyAircraft
                );

                spriteBatch.Draw(
                    myShadowTexture, Position + myShadowPosition, null, Color.White,
                    MathHelper.ToRadians(Heading), myShadowTextureOrigin, 1, SpriteEffects.None, Konstanten.LayerDepthEnemyAircraft + 0.001f
                );
            }
        }

        /// <summary>
        /// Returns true once the cooldown is used up; otherwise it spends one tick and returns
        /// false. With a delay of 3, the fourth call after a launch is the first to return true.
        /// </summary>
        public bool prepareMissile()
        {
            if (missileLaunchCountdown > 0)
            {
                missileLaunchCountdown--;
                return false;
            }

            return true;
        }

        public bool acquireTarget(AbfangGeometrie pGeometrie)
        {
            return HilfsKlasse.PruefeZielErfassung(missileType, pGeometrie);
        }

        public void launchMissile()
        {
            missileLaunchCountdown = aircraftType.missileLaunchDelay;
        }
    }
}
