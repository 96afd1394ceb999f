/*
 * Compile-time tuning values shared across the game, grouped by subject: controls, geometry,
 * missiles, aircraft, ground targets, decoys, screen, effects, draw layers, shadows, world border,
 * camera, audio and menu. The shown code uses the 32 by 32 standard collision box in SpielObjekt,
 * the airstrip repair total in GOenemyAirstrip and the border band width in
 * berechneGegenwindVektor. It also uses the splash duration in VerwalterStart and FireOrderDelay,
 * which AudioKomponente counts in Update calls. Const values are compiled into the code that reads
 * them, so a change takes effect in every user once rebuilt.
 */
using System;
using Microsoft.Xna.Framework;

namespace AirSuP
{
    public class Konstanten
    {
        // Steuerungs-Konstanten
        public const Single ThumbStickBlindZone = 0.3f;
        public const Int32  ThumbStickUpdateDelay = 15;

        // Geometrie Konstanten
        public const Int32  LINKS   = -1;
        /// <summary>
        /// These match the sign convention of changeFlightDirection, where -1 turns fully left and
        /// 1 fully right.
        /// </summary>
        public const Int32  RECHTS  = 1;
        public const Int32  GERADEAUS = 0;

        /// <summary>
        /// The standard box is offset by half its size, so 32 gives a box from -16 to +16 around
        /// the position.
        /// </summary>
        public const Int32 CollisionRectStandardX = 32;
        public const Int32 CollisionRectStandardY = 32;
        public const Int32 CollisionRectSmallX = 16;
        public const Int32 CollisionRectSmallY = 16;

        public const Int32 Air2AirMode = 0;
        public const Int32 Air2GroundMode = 1;
        
        // Flugkörper-Konstanten
        public const float MissileType1_Acceleration = 0.2f;
        public const float MissileType1_MaxSpeed = 10f;
        public const Int32 MissileType1_MaxFuel = 100;
        public const float MissileType1_MaxEngagementRange = 500;
        /// <summary>
        /// If used as maxATA in PruefeZielErfassung, 30 allows a lock only within 30 degrees either
        /// side of the nose, since ATA there is measured in degrees.
        /// </summary>
        public const float MissileType1_MaxATA = 30f;
        /// <summary>
        /// |TAA| must be at least 120, so type 1 only locks on targets flying roughly away from the
        /// shooter, that is on shots from behind.
        /// </summary>
        public const float MissileType1_MinTAA = 120f;
        public const float MissileType1_TurnRate = 0.1f;

        public const float MissileType2_Acceleration = 0.2f;
        public const float MissileType2_MaxSpeed = 10f;
        public const Int32 MissileType2_MaxFuel = 100;
        public const float MissileType2_MaxATA = 30f;
        /// <summary>
        /// As minTAA in PruefeZielErfassung, 0 never rejects a target because |TAA| is never below
        /// 0, so aspect does not limit this type.
        /// </summary>
        public const float MissileType2_MinTAA = 0f;
        public const float MissileType2_MaxEngagementRange = 500;
        public const float MissileType2_TurnRate = 0.1f;

        // AIRCRAFT-Konstanten
        public const float EnemyFighter_MaxSpeed = 6;
        public const float EnemyFighter_MinSpeed = 2;
        public const float EnemyFighter_Acceleration = 0.01f;
        public const float EnemyFighter_TakeOffSpeed = 2;
        public const float EnemyFighter_TurnRate = 1.0f;
        public const float EnemyFighter_MaxEngagementRange = 1000;
        public const Int32 EnemyFighter_missileLaunchDelay = 180;
        public const Int32 EnemyFighter_missileType = 1;
        public const Int32 EnemyFighter_maxShots = 1;

        public const float PlayerFighter_MaxSpeed = 7.5f;
        public const float PlayerFighter_MinSpeed = 2;
        public const float PlayerFighter_Acceleration = 0.03f;
        public const float PlayerFighter_TakeOffSpeed = 3.5f;
        public const float PlayerFighter_TurnRate = 2f;
        public const float PlayerFighter_MaxEngagementRange = 1000;
        public const Int32 PlayerFighter_missileLaunchDelay = 250;
        public const Int32 PlayerFighter_maxShots = 4;
        
        /// <summary>
        /// AOenemyEngineer copies these three into its AircraftType; its accelerate adds 0.01 per
        /// call until Velocity reaches 1.0, about 100 calls from standstill.
        /// </summary>
        public const float EngineerMaxSpeed = 1.0f;
        public const float EngineerAcceleration = 0.01f;
        public const float EngineerTurnrate = 2.0f;

        /// <summary>
        /// GroundObject.doRepairs adds one per call, so a knocked-out airstrip needs 300 calls
        /// before it is fully repaired and alive again.
        /// </summary>
        public const Int32 EnemySAMSiteMaxRepair = 200;
        public const Int32 EnemyAirstripMaxRepair = 300;
        public const Int32 EnemyHQMaxRepair = 500;

        public const Int32 EnemyAircraftLaunchDelay = 1800;
        public const Int32 EnemyEngineerLaunchDelay = 1200;

        public const Int32 EnemySAMLaunchDelay = 600;
 
        // HEURISTIK-Konstanten
        public const Int32 HeloCollisionWarnRange = 100;
        public const Int32 FighterCollisionWarnRange = 200;

        // DECOY-Konstanten
        public const float DecoyLaunchVelocity = 5.0f;
        public const float DecoyDeceleration = 0.1f;
        public const Int32 DecoyMaxFuel = 40;
        public const Int32 DecoyLaunchDelay = 21;

        // SCREEN-Konstanten
        public const Int32 ScreenWidth = 1024;
        public const Int32 ScreenHeight = 768;

        /// <summary>
        /// Tiles are square, 768 by 768, the same size as the screen height.
        /// </summary>
        public const Int32 TileWidth = 768;
        public const Int32 TileHeight = 768;

        // TextureConstants
        public const Int32 StartScreensTTL = 100;
        public const Int32 FlameDelay = 1;
        public const Int32 DenseSmokeDelay = 4;
        public const Int32 LightSmokeDelay = 8;
        public const Int32 ExhaustEffectTTL = 100;

        public const Int32 DamageMarkerWidth = 128;
        public const Int32 DamageMarkerHeight = 128;

        public const Int32 RepairMarkerWidth = 32;
        public const Int32 RepairMarkerHeight = 32;
 
        public const Int32 SpriteAnimationSpeed = 8;


        // GAMECONTROLLER-Konstanten
        public const Int32 FireOrderDelay = 50;
        
        public const Int32 GameStartWait = 300;
        public const Int32 GameOverWait = 1000;


        // LAYERDEPTH-Konstanten
        public const float LayerDepthMenuBackground = 0.6f;
        /// <summary>
        /// Depths run from 0.6 for the menu background down to 0.01 for the HUD; which end is drawn
        /// on top depends on the sort mode passed to SpriteBatch.Begin.
        /// </summary>
        public const float LayerDepthMenuEntry = 0.58f;
        public const float LayerDepthMenuSelection = 0.56f;
        public const float LayerDepthGroundTargets = 0.5f;
        public const float LayerDepthLaunchingAircraft = 0.46f;
        public const float LayerDepthDamageMarker = 0.45f;
        public const float LayerDepthGroundExSmoke = 0.44f;
        public const float LayerDepthGroundExFlame = 0.43f;
        /// <summary>
        /// AOenemyEngineer draws its shadow at this value plus 0.001, which is 0.321 and stays
        /// below the next larger depth of 0.43.
        /// </summary>
        public const float LayerDepthEnemyHelos = 0.32f;
        public const float LayerDepthEnemyHeloRotors = 0.31f;
        public const float LayerDepthRepairMarker = 0.30f;
        public const float LayerDepthCloudsLow = 0.29f;
        public const float LayerDepthAirborneExSmoke = 0.24f;
        public const float LayerDepthAirborneExFlame = 0.23f;
        public const float LayerDepthMissiles = 0.22f;
        public const float LayerDepthDecoys = 0.21f;
        public const float LayerDepthEnemyAircraft = 0.2f;
        public const float LayerDepthPlayerAircraft = 0.19f;
        public const float LayerDepthCloudsHigh = 0.1f;
        public const float LayerDepthHUDtargetBox = 0.03f;
        public const float LayerDepthHUDReticle = 0.02f;
        public const float LayerDepthHUD = 0.01f;

        // SHADOW-Konstanten
        public const float FighterShadowOffsetX = 2f;
        public const float FighterShadowOffsetY = 16f;
        /// <summary>
        /// AOenemyEngineer draws its shadow at its position plus (1, 8) from this pair.
        /// </summary>
        public const float HeloShadowOffsetX = 1f;
        public const float HeloShadowOffsetY = 8f;

        // WORLD-Konstanten
        public const Int32 GegenwindBereich = 100;
        public const float GegenwindGeschwindigkeit = 5f;

        // CAMERA-Konstanten
        public const Int32 CameraDefaultSpeed = 25;

        // AUDIO-Konstanten
        public const float DefaultVolumeMusic = 2f;
        public const float MaxVolumeMusic = 5f;
        public const float DefaultVolumeSoundFX = 2f;
        public const float MaxVolumeFX = 5f;
        /// <summary>
        /// From the default of 2, steps of 0.5 reach the maximum of 5 after 6 steps.
        /// </summary>
        public const float DefaultVolumeIncr = 0.5f;

        //scenemainmenu konstanten
        public const Int32 MaxLevelNo = 64;

    }
}
