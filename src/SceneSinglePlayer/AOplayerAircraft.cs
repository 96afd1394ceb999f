/*
 * Models the player's aircraft on top of AirborneObject, adding a shadow sprite, a choice between
 * air-to-air and air-to-ground missile types, a missile magazine that refills one missile at a
 * time, a decoy cooldown and a targeting reticle. Each call to Reload counts both timers down.
 * LaunchMissile starts the refill timer only when none is running, so refills follow one another
 * until the magazine is full. While IsLaunching is set, Draw scales the sprite and its shadow with
 * speed. The hiding accelerate and decelerate keep isAccelerating in step with the base movement.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace AirSuP.SceneSinglePlayer
{
    public class AOplayerAircraft : AirborneObject
    {

        private Texture2D myShadowTexture;
        // Der mittlerer Orientierungspunkt um welches die Aircraft gedreht wird für Screen..
        private Vector2 myShadowTextureOrigin;
        // Positionsversatz für die Darstellung des Schattens
        private Vector2 myShadowPosition;
        //  Angriffsmodus: Luft-Luft oder Luft-Boden
        private int attackMode; // Konstanten.Air2AirMode oder Konstanten.Air2GroundMode
        /// <summary>
        /// MissileType picks one of these two by attackMode.
        /// </summary>
        private AircraftType AAMissileType;
        private AircraftType AGMissileType;
        /// <summary>
        /// Stays between zero and maxShots: LaunchMissile only takes a missile when one is left,
        /// and Reload stops re-arming the countdown once the magazine is full.
        /// </summary>
        private int missileShotsLeft;
        /// <summary>
        /// Reload calls left until the next missile is added; zero means no refill is pending, and
        /// with a missileLaunchDelay of zero or less no refill ever starts.
        /// </summary>
        private int missileLaunchCountdown;
        /// <summary>
        /// Reload calls left until another decoy may be launched; zero or less means ready.
        /// </summary>
        private int decoyLaunchCountdown;
        private Vector2 reticlePosition;
        private bool hasTarget;
        private bool isAccelerating;
        /// <summary>
        /// Set true by the constructor; while true, Draw uses the speed-based launch scaling.
        /// </summary>
        private bool isLaunching;

        // Property Attack Mode
        public int AttackMode
        {
            get { return attackMode; }
            set { attackMode = value; }
        }


        public int MaxShots
        {
            get { return aircraftType.maxShots; }
        }

        public int MissileShotsLeft
        {
            get { return missileShotsLeft; }
        }

        // Property  Eigenschaften der Missile
        public AircraftType MissileType
        {
            // Any mode other than Air2AirMode yields the air-to-ground type.
            get
            {
                if (attackMode == Konstanten.Air2AirMode)
                {
                    return AAMissileType;
                }
                else
                {
                    return AGMissileType;
                }
            }
        }

        public bool HasTarget
        {
            get { return hasTarget; }
            set { hasTarget = value; }
        }

        public Vector2 ReticlePosition
        {
            get { return reticlePosition; }
        }

        public bool IsAccelerating
        {
            get { return isAccelerating; }
            set { isAccelerating = value; }
        }

        public bool IsLaunching
        {
            get { return isLaunching; }
            set { isLaunching = value; }
        }

        /// <summary>
        /// The shadow origin is the texture centre with integer division, so a 33 by 33 shadow
        /// gives (16, 16). The magazine starts full and both timers at zero, so a missile and a
        /// decoy are ready at once; the aircraft starts at rest, launching, in air-to-air mode.
        /// </summary>
        public AOplayerAircraft(Vector2 pPosition, ref Texture2D pTexture, ref Texture2D pShadow, float pHeading, AircraftType pAircraftType,
                                 AircraftType pAAMissileType, AircraftType pAGMissileType)
            : base(pPosition, ref pTexture)
        {
            myShadowTexture = pShadow;
            myShadowTextureOrigin = new Vector2(pShadow.Width / 2, pShadow.Height / 2);
            myShadowPosition = new Vector2(Konstanten.FighterShadowOffsetX, Konstanten.FighterShadowOffsetY);
            this.aircraftType = pAircraftType;
            AAMissileType = pAAMissileType;
            AGMissileType = pAGMissileType;
            Heading = pHeading;
            attackMode = Konstanten.Air2AirMode;
            missileShotsLeft = aircraftType.maxShots;
            missileLaunchCountdown = 0;
            decoyLaunchCountdown = 0;
            hasTarget = false;
            isAccelerating = false;
            isLaunching = true;
            Velocity = 0;
        }


        public void Draw(SpriteBatch spriteBatch)
        {
            if (IsLaunching)
            {
                // At half the take-off speed the scale is 0.5; at rest it clamps up to 0.5, and at
                // or above take-off speed it is 1. The shadow offset is scaled too, so the shadow
                // sits closer to the aircraft while slow.
                float scale = Velocity / Konstanten.PlayerFighter_TakeOffSpeed;
                scale = MathHelper.Clamp(scale, 0.5f, 1f);

                spriteBatch.Draw(Textur, Position, null, Color.White, MathHelper.ToRadians(this.Heading), TexturOffset, scale, SpriteEffects.None, Konstanten.LayerDepthLaunchingAircraft);
                spriteBatch.Draw(myShadowTexture, Position + myShadowPosition * scale, null, Color.White, MathHelper.ToRadians(this.Heading), myShadowTextureOrigin, scale, SpriteEffects.None, Konstanten.LayerDepthLaunchingAircraft + 0.001f);
            }
            else
            {
                spriteBatch.Draw(Textur, Position, null, Color.White, MathHelper.ToRadians(this.Heading), TexturOffset, 1.0f, SpriteEffects.None, Konstanten.LayerDepthPlayerAircraft);
                spriteBatch.Draw(myShadowTexture, Position + myShadowPosition, null, Color.White, MathHelper.ToRadians(this.Heading), myShadowTextureOrigin, 1.0f, SpriteEffects.None, Konstanten.LayerDepthPlayerAircraft + 0.001f);
            }
        }


        public bool Reload()
        {
            bool hasReloaded = false;

            // With maxShots 4 and a delay of 30 after two launches: 30 calls later shots go from 2
            // to 3 and the countdown restarts; 30 more bring 4 and the countdown stays at zero. It
            // returns true only on a call that added a missile.
            if (missileLaunchCountdown > 0)
            {
                missileLaunchCountdown--;
                if (missileLaunchCountdown <= 0)
                {
                    missileShotsLeft++;
                    hasReloaded = true;
                    if (missileShotsLeft < aircraftType.maxShots)
                    {
                        missileLaunchCountdown = aircraftType.missileLaunchDelay;
                    }
                }
            }

            if (decoyLaunchCountdown > 0)
            {
                decoyLaunchCountdown--;
            }

            return hasReloaded;
        }

        public bool LaunchMissile()
        {
            if (missileShotsLeft > 0)
            {
                missileShotsLeft--;
                // A running refill is not restarted, so launching again mid-refill keeps its
                // progress.
                if (missileLaunchCountdown <= 0)
                {
                    missileLaunchCountdown = aircraftType.missileLaunchDelay;
                }
                return true;
            }
            return false;
        }

        public bool LaunchDecoy()
        {
            // Returns false and changes nothing while the cooldown runs.
            if (decoyLaunchCountdown <= 0)
            {
                decoyLaunchCountdown = Konstanten.DecoyLaunchDelay;

                return true;
            }
            return false;
        }

        public bool IsDecoyReady()
        {
            if (decoyLaunchCountdown <= 0)
            {
                return true;
            }
            return false;
        }

        public void ReticleOn(Vector2 pTargetPosition)
        {
            hasTarget = true;
            reticlePosition = pTargetPosition;
        }

        public void ReticleOff()
        {
            hasTarget = false;
        }

        public new bool accelerate()
        {
            // isAccelerating mirrors whatever the base method reports.
            isAccelerating = base.accelerate();

            return isAccelerating;
        }

        public new bool decelerate()
        {
            // Cleared before braking, whatever the base method returns.
            isAccelerating = false;

            return base.decelerate();
        }

        public Vector2 getExhaustPosition()
        {
            // Rotates a point 40 pixels along local +Y by the heading: at 0 degrees the exhaust is
            // Position + (0, 40), at 90 degrees Position + (-40, 0).
            float heading = MathHelper.ToRadians(Heading);
            Vector2 exhaustVector = new Vector2(0, 40);
            exhaustVector = Vector2.Transform(exhaustVector, Matrix.CreateRotationZ(heading));

            exhaustVector = exhaustVector + Position;

            return exhaustVector;
        }
    }
}
