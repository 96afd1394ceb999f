/*
 * Runs one single-player mission as an XNA drawable component. Initialize builds the shared
 * helpers and the fighter and missile types. initSinglePlayerGame then picks one of twelve level
 * builders, which fill the object lists and set the status to GameStart. Update drives a status
 * machine from launch through regular play to a victory or defeat screen, then hands control back
 * to the menu. In regular play runGameSequence updates all objects in a fixed order, where the
 * update methods only clear IsAlive and dead airborne objects are removed afterwards in backward
 * index loops. Every airborne object moves through moveAircraft, and Draw renders the map, the
 * objects and the HUD in one camera-transformed sprite batch.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace AirSuP.SceneSinglePlayer
{
    public class SinglePlayerManager : Microsoft.Xna.Framework.DrawableGameComponent
    {
        /// <summary>
        /// Level number last accepted by initSinglePlayerGame. It only matters on victory, where
        /// Update reports it to levelCompleted before switching to the menu.
        /// </summary>
        int aktuellerLevel;

        /// <summary>
        /// Current phase of the status machine in Update. Each level builder sets GameStart, and
        /// isPausable reports true only for GameRunning.
        /// </summary>
        SpielStatus myGameStatus;
        /// <summary>
        /// Frame counter for the current phase. Level builders set it to GameStartWait, and defeat
        /// or victory set it to GameOverWait; it drops by one per frame in the launch and game over
        /// phases. In a game over phase, a value at or below zero closes the screen without input:
        /// if GameOverWait were 180, the defeat screen would close by itself after 180 frames.
        /// </summary>
        int myGameStatusCountDown;

        /// <summary>
        /// Created in Initialize before base.Initialize, because base.Initialize calls LoadContent,
        /// which loads every texture through this manager.
        /// </summary>
        ContentManager myContentManager;
        SpriteBatch mySpriteBatch;
        /// <summary>
        /// Fetched from the game services in Initialize, so a service of this type must be
        /// registered before then; every sound in this class is played through it.
        /// </summary>
        AudioKomponente myAudioKomponente;

        /// <summary>
        /// Its position is overwritten every frame by updateMyViewPortAndCamera, and its
        /// TransformMatrix is applied to every sprite drawn in Draw.
        /// </summary>
        Camera myCamera;
        /// <summary>
        /// Visible world rectangle in world pixels. It is rebuilt each frame from the clamped
        /// camera position and handed to the effects and SAM site draw calls.
        /// </summary>
        Rectangle myViewPort;
        VerwalterHintergrund myVerwalterHintergrund;
        /// <summary>
        /// Exposed through Effekte. Level builders reset it and add clouds or markers, the update
        /// methods add explosions, exhaust and damage or repair markers, and Draw renders it first
        /// inside the sprite batch.
        /// </summary>
        VerwalterEffekte myVerwalterEffekte;

        /// <summary>
        /// World size comes from the currently loaded map, so both values change when a level
        /// builder loads another map. moveAircraft and the two border checks read them every frame.
        /// </summary>
        public int WeltBreite { get { return myVerwalterHintergrund.WidthInPixels; } }
        public int WeltHoehe { get { return myVerwalterHintergrund.HeightInPixels; } }
        /// <summary>
        /// Passed to the background manager's Draw, so the map scrolls with the same camera that
        /// transforms the sprite batch.
        /// </summary>
        public Camera Kamera { get { return myCamera; } }
        public VerwalterEffekte Effekte { get { return myVerwalterEffekte; } }

        //types for all aircraft
        AircraftType EnemyFighterType;
        /// <summary>
        /// These AircraftType instances are built once in Initialize, and every level hands the
        /// same instances to its player aircraft, airstrips and SAM sites.
        /// </summary>
        AircraftType PlayerFighterType;
        /// <summary>
        /// RearAspectMissile is given to every enemy airstrip in every level. AllAspectMissile arms
        /// every SAM site and fills both weapon arguments of the player aircraft.
        /// </summary>
        AircraftType RearAspectMissile;
        AircraftType AllAspectMissile;

        /// <summary>
        /// The homebase supplies the player's start position and heading. After victory,
        /// runRTBSequence steers the player back toward it.
        /// </summary>
        GOplayerAirstrip playerHomebase;
        /// <summary>
        /// Replaced with a new aircraft by every level builder; Update, the reticle, the enemy AI
        /// and drawHUD all read its state each frame.
        /// </summary>
        AOplayerAircraft playerAircraft;
        /// <summary>
        /// Player missiles go into one of two lists according to attack mode at launch. AAMs home
        /// on engineers and fighters and are tested against them, while AGMs home on living ground
        /// objects and are tested against those.
        /// </summary>
        List<AOmissile> playerAAMissiles;
        List<AOmissile> playerAGMissiles;
        List<AOplayerDecoy> playerDecoys;

        /// <summary>
        /// Ground objects stay in these lists for the whole level, and destruction only clears
        /// IsAlive. A destroyed one becomes an engineer goal, and victory needs every entry of all
        /// three lists to be dead at the same time.
        /// </summary>
        List<GOenemyAirstrip> enemyAirstrips;
        List<GOenemySAMSite> enemySAMSites;
        List<GOenemyHQ> enemyHQs;

        /// <summary>
        /// Airborne enemies are removed from these lists by runGameSequence once dead. Victory
        /// needs all three lists to be empty.
        /// </summary>
        List<AOenemyEngineer> enemyEngineers;
        List<AOenemyAircraft> enemyAircraft;
        List<AOmissile> enemyMissiles;

        //all needed texture assets
        Texture2D txt_HomebaseLand, txt_HomebaseSea;
        Texture2D txt_Decoy;
        Texture2D txt_Missile;
        Texture2D txt_playerAircraft;
        Texture2D txt_EnemyFighter, txt_EnemyHelo, txt_FighterShadow, txt_HeloShadow;
        Texture2D txt_AirbaseLand, txt_AirbaseSea;
        Texture2D txt_SAMbaseLand, txt_SAMbaseSea, txt_SAMturret;
        Texture2D txt_HQbaseLand, txt_HQbaseSea;
        Texture2D txt_HUDmissilesLeft;
        Texture2D txt_HUDreticleAA, txt_HUDreticleAG;
        Texture2D txt_HUDaccelerating;
        Texture2D txt_HUDgameOverVictory, txt_HUDgameOverDefeat;

        //constructor
        public SinglePlayerManager( Game game ) : base ( game )
        {
            // While Enabled and Visible are false, the XNA game loop skips this component's Update
            // and Draw, so no object list is touched before a level has been built.
            this.Visible = false;
            this.Enabled = false;
        }

        /// <summary>
        /// Runs from inside base.Initialize, so it depends on myContentManager having been created
        /// just before that call. The textures loaded here are handed to the game objects that each
        /// level creates.
        /// </summary>
        protected override void LoadContent()
        {
            //load all texture assets
            txt_playerAircraft = myContentManager.Load<Texture2D>("SpritesGameObjects/playerAircraft");
            // Asset names are paths relative to the Content root directory; a missing asset makes
            // ContentManager.Load throw, which aborts content loading.
            txt_HomebaseLand = myContentManager.Load<Texture2D>("SpritesGameObjects/playerAirbase");
            txt_HomebaseSea = myContentManager.Load<Texture2D>("SpritesGameObjects/playerCarrier");
            txt_Decoy = myContentManager.Load<Texture2D>("SpritesGameObjects/decoy");
            txt_Missile = myContentManager.Load<Texture2D>("SpritesGameObjects/missile");
            txt_EnemyFighter = myContentManager.Load<Texture2D>("SpritesGameObjects/enemyAircraft");
            txt_AirbaseLand = myContentManager.Load<Texture2D>("SpritesGameObjects/enemyAirstrip");
            txt_AirbaseSea = myContentManager.Load<Texture2D>("SpritesGameObjects/enemyCarrier");
            txt_SAMturret = myContentManager.Load<Texture2D>("SpritesGameObjects/SAMturret");
            txt_SAMbaseLand = myContentManager.Load<Texture2D>("SpritesGameObjects/SAMbaseLand");
            txt_SAMbaseSea = myContentManager.Load<Texture2D>("SpritesGameObjects/SAMbaseSea");
            txt_HQbaseLand = myContentManager.Load<Texture2D>("SpritesGameObjects/enemyHQ");
            txt_HQbaseSea = myContentManager.Load<Texture2D>("SpritesGameObjects/enemyHQSea");

            txt_EnemyHelo = myContentManager.Load<Texture2D>("SpritesGameObjects/enemyHelo");
            txt_FighterShadow = myContentManager.Load<Texture2D>("SpritesGameObjects/FighterShadow");
            txt_HeloShadow = myContentManager.Load<Texture2D>("SpritesGameObjects/HeloShadow");

            txt_HUDreticleAA = myContentManager.Load<Texture2D>("SpritesHUD/hudReticleAA");
            txt_HUDreticleAG = myContentManager.Load<Texture2D>("SpritesHUD/hudReticleAG");
            txt_HUDmissilesLeft = myContentManager.Load<Texture2D>("SpritesHUD/hudMissilesLeft");
            txt_HUDaccelerating = myContentManager.Load<Texture2D>("SpritesHUD/hudAccelerating");

            txt_HUDgameOverVictory = myContentManager.Load<Texture2D>("SpritesHUD/hudVictory");
            txt_HUDgameOverDefeat = myContentManager.Load<Texture2D>("SpritesHUD/hudDefeat");
            
            base.LoadContent();
        }

        public override void Initialize()
        {
            // This must come before base.Initialize: DrawableGameComponent.Initialize calls
            // LoadContent, which would otherwise find myContentManager still null.
            myContentManager = new ContentManager(Game.Services);
            myContentManager.RootDirectory = "Content";

            base.Initialize();

            // Created after base.Initialize, but it is only used by Draw, which does not run while
            // the component is invisible.
            mySpriteBatch = new SpriteBatch(Game.GraphicsDevice);
            
            //get hold of audiocomponent
            myAudioKomponente = (AudioKomponente)Game.Services.GetService(typeof(AudioKomponente));

            //create and initialize BG Manager and Background
            myVerwalterHintergrund = new VerwalterHintergrund();
            // The background manager must exist before any level builder runs, since each builder
            // first loads its map into it and WeltBreite and WeltHoehe read its size.
            myVerwalterHintergrund.initialisiere(Game);

            //create and initialize EffectsManager
            myVerwalterEffekte = new VerwalterEffekte(this);
            // The effects manager receives this component; each level builder later calls Reset on
            // it before adding its own clouds or markers.
            myVerwalterEffekte.initialisiere();

            //create and initialize camera
            myCamera = new Camera();

            //create and initialize aircraft types

            EnemyFighterType = new AircraftType();
            // Enemy fighters get no takeOffSpeed here. updateAOenemyAircraft ends their takeoff
            // roll by comparing velocity with EnemyFighter_TakeOffSpeed directly.
            EnemyFighterType.missileLaunchDelay = Konstanten.EnemyFighter_missileLaunchDelay;
            EnemyFighterType.engagementRange = Konstanten.EnemyFighter_MaxEngagementRange;
            EnemyFighterType.maxSpeed = Konstanten.EnemyFighter_MaxSpeed;
            EnemyFighterType.minSpeed = Konstanten.EnemyFighter_MinSpeed;
            EnemyFighterType.acceleration = Konstanten.EnemyFighter_Acceleration;
            EnemyFighterType.turnRate = Konstanten.EnemyFighter_TurnRate;
            EnemyFighterType.maxShots = Konstanten.EnemyFighter_maxShots;

            PlayerFighterType = new AircraftType();
            // The player type does store takeOffSpeed, but runLaunchSequence compares velocity
            // with the PlayerFighter_TakeOffSpeed constant itself rather than reading this field.
            PlayerFighterType.missileLaunchDelay = Konstanten.PlayerFighter_missileLaunchDelay;
            PlayerFighterType.engagementRange = Konstanten.PlayerFighter_MaxEngagementRange;
            PlayerFighterType.maxSpeed = Konstanten.PlayerFighter_MaxSpeed;
            PlayerFighterType.minSpeed = Konstanten.PlayerFighter_MinSpeed;
            PlayerFighterType.acceleration = Konstanten.PlayerFighter_Acceleration;
            PlayerFighterType.takeOffSpeed = Konstanten.PlayerFighter_TakeOffSpeed;
            PlayerFighterType.turnRate = Konstanten.PlayerFighter_TurnRate;
            PlayerFighterType.maxShots = Konstanten.PlayerFighter_maxShots;

            // Missile types set maxFuel, maxATA and minTAA, which the fighter types leave unset.
            // Every new AOmissile is built with one of these two instances as its type.
            RearAspectMissile = new AircraftType();
            RearAspectMissile.acceleration = Konstanten.MissileType1_Acceleration;
            RearAspectMissile.maxSpeed = Konstanten.MissileType1_MaxSpeed;
            RearAspectMissile.maxFuel = Konstanten.MissileType1_MaxFuel;
            RearAspectMissile.engagementRange = Konstanten.MissileType1_MaxEngagementRange;
            RearAspectMissile.maxATA = Konstanten.MissileType1_MaxATA;
            RearAspectMissile.minTAA = Konstanten.MissileType1_MinTAA;
            RearAspectMissile.turnRate = Konstanten.MissileType1_TurnRate;

            AllAspectMissile = new AircraftType();
            AllAspectMissile.acceleration = Konstanten.MissileType2_Acceleration;
            AllAspectMissile.maxSpeed = Konstanten.MissileType2_MaxSpeed;
            AllAspectMissile.maxFuel = Konstanten.MissileType2_MaxFuel;
            AllAspectMissile.engagementRange = Konstanten.MissileType2_MaxEngagementRange;
            AllAspectMissile.maxATA = Konstanten.MissileType2_MaxATA;
            AllAspectMissile.minTAA = Konstanten.MissileType2_MinTAA;
            AllAspectMissile.turnRate = Konstanten.MissileType2_TurnRate;

        }

        /// <summary>
        /// Builds a complete level for pLevel 1 to 12 by calling one builder. Any other value
        /// matches no case and leaves the level number, the lists, the camera and the status
        /// exactly as they were.
        /// </summary>
        public void initSinglePlayerGame(int pLevel)
        {
            // Each case stores the level number before building it, so a later victory reports to
            // levelCompleted the level that was actually set up.
            switch (pLevel)
            {
                case 1:
                    aktuellerLevel = pLevel;
                    initLevelInterceptor();
                    break;
                case 2:
                    aktuellerLevel = pLevel;
                    initLevelCanal();
                    break;
                case 3:
                    aktuellerLevel = pLevel;
                    initLevelIslands();
                    break;
                case 4:
                    aktuellerLevel = pLevel;
                    initLevelDowntown();
                    break;
                case 5:
                    aktuellerLevel = pLevel;
                    initLevelBananas();
                    break;
                case 6:
                    aktuellerLevel = pLevel;
                    initLevelWrap();
                    break;
                case 7:
                    aktuellerLevel = pLevel;
                    initLevelPearl();
                    break;
                case 8:
                    aktuellerLevel = pLevel;
                    initLevelCrisis();
                    break;
                case 9:
                    aktuellerLevel = pLevel;
                    initLevelEagles();
                    break;
                case 10:
                    aktuellerLevel = pLevel;
                    initLevelFalcon();
                    break;
                case 11:
                    aktuellerLevel = pLevel;
                    initLevelCounterstrike();
                    break;
                case 12:
                    aktuellerLevel = pLevel;
                    initLevelFirefight();
                    break;
            }
        }

        /// <summary>
        /// Level 1 has two sea SAM sites, one carrier airstrip and one sea HQ grouped around (550
        /// to 790, 540 to 850), with the player's carrier at (1750, 1820). Like every builder, it
        /// replaces all object lists with fresh ones so nothing from an earlier attempt survives,
        /// then centres the camera on the player and sets GameStart.
        /// </summary>
        private void initLevelInterceptor()
        {
            //init BG
            myVerwalterHintergrund.ladeKarteInterceptor();

            //init Game Objects
            enemySAMSites   = new List<GOenemySAMSite>();
            // Fresh lists are needed on every build because dead ground objects are never removed
            // and would otherwise carry their state into a retry.
            enemyAirstrips  = new List<GOenemyAirstrip>();
            enemyHQs        = new List<GOenemyHQ>();
            enemyAircraft   = new List<AOenemyAircraft>();
            enemyMissiles   = new List<AOmissile>();
            enemyEngineers  = new List<AOenemyEngineer>();

            // SAM sites take a position, an angle value, the shared launch delay, the missile type
            // they fire, and their base and turret textures; sea bases use the sea texture.
            enemySAMSites.Add( new GOenemySAMSite( new Vector2( 740, 540 ),130,  Konstanten.EnemySAMLaunchDelay, AllAspectMissile, ref txt_SAMbaseSea, ref txt_SAMturret));
            enemySAMSites.Add( new GOenemySAMSite( new Vector2( 790, 850 ), 130, Konstanten.EnemySAMLaunchDelay, AllAspectMissile, ref txt_SAMbaseSea, ref txt_SAMturret));

            // Arguments after the texture: heading 130, the launch delay and a first countdown of 0,
            // then the fighter and missile types its aircraft use.
            enemyAirstrips.Add( new GOenemyAirstrip( new Vector2( 780, 670 ), ref txt_AirbaseSea, 130, Konstanten.EnemyAircraftLaunchDelay, 00, EnemyFighterType, RearAspectMissile ) );

            // HQs take a position, an angle value, the engineer launch delay and a texture. They
            // only send out engineers once some ground object is destroyed, as updateGOenemyHQs
            // shows.
            enemyHQs.Add( new GOenemyHQ( new Vector2( 550, 640 ), 130, Konstanten.EnemyEngineerLaunchDelay, ref txt_HQbaseSea ) );

            // Player missile and decoy lists are recreated empty so nothing fired in an earlier
            // attempt carries over.
            playerDecoys        = new List<AOplayerDecoy>();
            playerAAMissiles    = new List<AOmissile>();
            playerAGMissiles    = new List<AOmissile>();
            // The homebase is built before the aircraft because the aircraft takes its start
            // position and heading from TakeOffPosition and TakeOffHeading.
            playerHomebase      = new GOplayerAirstrip( new Vector2( 1750, 1820 ), 330, ref txt_HomebaseSea );
            // The player gets the all-aspect missile type for both weapon arguments, the same type
            // that the SAM sites fire at it.
            playerAircraft      = new AOplayerAircraft( playerHomebase.TakeOffPosition, ref txt_playerAircraft, ref txt_FighterShadow, playerHomebase.TakeOffHeading, PlayerFighterType, AllAspectMissile, AllAspectMissile );

            //init VerwalterEffekte
            myVerwalterEffekte.Reset();

            //clouds
            List < Vector2 > clouds = new List<Vector2>();
            clouds.Add ( new Vector2( 1280, 1050 ) );
            clouds.Add( new Vector2( 1960, 640 ) );
            clouds.Add( new Vector2( 2260, 1240 ) );

            // In this builder Reset runs after the objects but still before the clouds; in every
            // builder that adds clouds or markers, Reset comes first.
            myVerwalterEffekte.AddHighClouds( clouds );

            //init Camera
            myCamera.position = playerAircraft.Position;

            //init Status
            myGameStatusCountDown = Konstanten.GameStartWait;
            // GameStart makes the next Update play the start sound once and then switch to
            // GameStarting.
            myGameStatus = SpielStatus.GameStart;
        }

        /// <summary>
        /// Level 2 places three land SAM sites, two land airstrips and two HQs close together
        /// around (880 to 1217, 765 to 1200), with the player carrier at (2215, 1920). Unlike some
        /// levels, it adds no clouds.
        /// </summary>
        private void initLevelCanal()
        {
            //init VerwalterEffekte
            myVerwalterEffekte.Reset();

            //init BG
            myVerwalterHintergrund.ladeKarteCanal();

            //init Game Objects
            enemySAMSites = new List<GOenemySAMSite>();
            enemyAirstrips = new List<GOenemyAirstrip>();
            enemyHQs = new List<GOenemyHQ>();
            enemyAircraft = new List<AOenemyAircraft>();
            enemyMissiles = new List<AOmissile>();
            enemyEngineers = new List<AOenemyEngineer>();

            enemySAMSites.Add( new GOenemySAMSite( new Vector2( 1010, 1200 ), 0,  Konstanten.EnemySAMLaunchDelay, AllAspectMissile, ref txt_SAMbaseLand, ref txt_SAMturret));
            enemySAMSites.Add( new GOenemySAMSite( new Vector2( 1090, 1100 ), 0, Konstanten.EnemySAMLaunchDelay, AllAspectMissile, ref txt_SAMbaseLand, ref txt_SAMturret));
            enemySAMSites.Add( new GOenemySAMSite( new Vector2( 1210, 1025 ), 0, Konstanten.EnemySAMLaunchDelay, AllAspectMissile, ref txt_SAMbaseLand, ref txt_SAMturret));

            // Two airstrips allow up to four enemy fighters in the air at once, because
            // updateGOenemyAirstrips caps fighters at twice the airstrip count.
            enemyAirstrips.Add( new GOenemyAirstrip( new Vector2( 880, 1160 ), ref txt_AirbaseLand, 30, Konstanten.EnemyAircraftLaunchDelay, 00, EnemyFighterType, RearAspectMissile ) );
            enemyAirstrips.Add( new GOenemyAirstrip( new Vector2( 1090, 940), ref txt_AirbaseLand, 60, Konstanten.EnemyAircraftLaunchDelay, 00, EnemyFighterType, RearAspectMissile ) );

            // Two HQs allow up to two engineers at once, since updateGOenemyHQs caps engineers at
            // the number of HQs.
            enemyHQs.Add( new GOenemyHQ( new Vector2( 1217, 765 ), 0, Konstanten.EnemyEngineerLaunchDelay, ref txt_HQbaseLand ) );
            enemyHQs.Add( new GOenemyHQ( new Vector2( 988, 765 ), 220, Konstanten.EnemyEngineerLaunchDelay, ref txt_HQbaseLand ) );

            playerDecoys        = new List<AOplayerDecoy>();
            playerAAMissiles    = new List<AOmissile>();
            playerAGMissiles    = new List<AOmissile>();
            playerHomebase      = new GOplayerAirstrip( new Vector2( 2215, 1920 ), 300, ref txt_HomebaseSea );
            playerAircraft      = new AOplayerAircraft( playerHomebase.TakeOffPosition, ref txt_playerAircraft, ref txt_FighterShadow, playerHomebase.TakeOffHeading, PlayerFighterType, AllAspectMissile, AllAspectMissile );

            //init Camera
            myCamera.position = playerAircraft.Position;

            //init Status
            myGameStatusCountDown = Konstanten.GameStartWait;
            myGameStatus = SpielStatus.GameStart;
        }

        /// <summary>
        /// Level 3 spreads six land SAM sites, two airstrips and one HQ over the map, starts the
        /// player on a carrier at (2700, 1905), and adds four high clouds and one low cloud.
        /// </summary>
        private void initLevelIslands()
        {

            //init VerwalterEffekte
            myVerwalterEffekte.Reset();

            //init BG
            myVerwalterHintergrund.ladeKarteIslands();

        //init Game Objects
        enemySAMSites = new List<GOenemySAMSite>();
        enemyAirstrips = new List<GOenemyAirstrip>();
        enemyHQs = new List<GOenemyHQ>();
        enemyAircraft = new List<AOenemyAircraft>();
        enemyMissiles = new List<AOmissile>();
        enemyEngineers = new List<AOenemyEngineer>();

        enemySAMSites.Add( new GOenemySAMSite( new Vector2( 693 , 660 ), 0 ,  Konstanten.EnemySAMLaunchDelay, AllAspectMissile, ref txt_SAMbaseLand, ref txt_SAMturret));
        enemySAMSites.Add( new GOenemySAMSite( new Vector2( 996 , 1100 ), 0, Konstanten.EnemySAMLaunchDelay, AllAspectMissile, ref txt_SAMbaseLand, ref txt_SAMturret));
        enemySAMSites.Add( new GOenemySAMSite( new Vector2( 1276 , 825 ), 0, Konstanten.EnemySAMLaunchDelay, AllAspectMissile, ref txt_SAMbaseLand, ref txt_SAMturret));
        enemySAMSites.Add( new GOenemySAMSite( new Vector2( 1340, 885), 0, Konstanten.EnemySAMLaunchDelay, AllAspectMissile, ref txt_SAMbaseLand, ref txt_SAMturret));
        enemySAMSites.Add( new GOenemySAMSite( new Vector2( 1907, 1168), 0, Konstanten.EnemySAMLaunchDelay, AllAspectMissile, ref txt_SAMbaseLand, ref txt_SAMturret));
        enemySAMSites.Add( new GOenemySAMSite( new Vector2( 1793, 1427), 0, Konstanten.EnemySAMLaunchDelay, AllAspectMissile, ref txt_SAMbaseLand, ref txt_SAMturret));

        // The first airstrip uses the land texture and the second the carrier texture; both launch
        // the same fighter and missile types.
        enemyAirstrips.Add( new GOenemyAirstrip( new Vector2( 870, 960), ref txt_AirbaseLand, 130, Konstanten.EnemyAircraftLaunchDelay, 00, EnemyFighterType, RearAspectMissile ) );
        enemyAirstrips.Add( new GOenemyAirstrip( new Vector2( 965, 385), ref txt_AirbaseSea, 120, Konstanten.EnemyAircraftLaunchDelay, 00, EnemyFighterType, RearAspectMissile ) );

        enemyHQs.Add( new GOenemyHQ( new Vector2( 618, 568), 0, Konstanten.EnemyEngineerLaunchDelay, ref txt_HQbaseLand ) );

        playerDecoys = new List<AOplayerDecoy>();
        playerAAMissiles = new List<AOmissile>();
        playerAGMissiles = new List<AOmissile>();
        playerHomebase = new GOplayerAirstrip( new Vector2(2700, 1905), 300, ref txt_HomebaseSea );
        playerAircraft = new AOplayerAircraft( playerHomebase.TakeOffPosition, ref txt_playerAircraft, ref txt_FighterShadow, playerHomebase.TakeOffHeading, PlayerFighterType, AllAspectMissile, AllAspectMissile );

            //clouds
            List<Vector2> clouds = new List<Vector2>();
            clouds.Add( new Vector2( 1800, 400 ) );
            clouds.Add( new Vector2( 2380, 795 ) );
            clouds.Add( new Vector2( 570, 1250 ) );
            clouds.Add( new Vector2( 1330, 1680 ) );

            // High clouds are passed first; the same list object is then cleared and refilled for
            // the low layer.
            myVerwalterEffekte.AddHighClouds(clouds);

            clouds.Clear();

            clouds.Add( new Vector2( 1536, 735 ) );

            myVerwalterEffekte.AddLowClouds( clouds );

            //init camera
            myCamera.position = playerAircraft.Position;

            //init Status
            myGameStatusCountDown = Konstanten.GameStartWait;
            myGameStatus = SpielStatus.GameStart;
        }

        /// <summary>
        /// Level 5 places eight land SAM sites around one airstrip and two HQs, starts the player
        /// on a land base at (1530, 1650), and adds three high clouds.
        /// </summary>
        private void initLevelBananas()
        {

            //init VerwalterEffekte
            myVerwalterEffekte.Reset();

            //init BG
            myVerwalterHintergrund.ladeKarteBananas();

        //init Game Objects
        enemySAMSites = new List<GOenemySAMSite>();
        enemyAirstrips = new List<GOenemyAirstrip>();
        enemyHQs = new List<GOenemyHQ>();
        enemyAircraft = new List<AOenemyAircraft>();
        enemyMissiles = new List<AOmissile>();
        enemyEngineers = new List<AOenemyEngineer>();

        enemySAMSites.Add( new GOenemySAMSite( new Vector2( 720 , 1057) , 0 ,  Konstanten.EnemySAMLaunchDelay, AllAspectMissile, ref txt_SAMbaseLand, ref txt_SAMturret));
        enemySAMSites.Add( new GOenemySAMSite( new Vector2( 828 , 1120 ), 0, Konstanten.EnemySAMLaunchDelay, AllAspectMissile, ref txt_SAMbaseLand, ref txt_SAMturret));
        enemySAMSites.Add( new GOenemySAMSite( new Vector2( 966 , 1126 ), 0, Konstanten.EnemySAMLaunchDelay, AllAspectMissile, ref txt_SAMbaseLand, ref txt_SAMturret));
        enemySAMSites.Add( new GOenemySAMSite( new Vector2( 895, 731), 0, Konstanten.EnemySAMLaunchDelay, AllAspectMissile, ref txt_SAMbaseLand, ref txt_SAMturret));
        enemySAMSites.Add( new GOenemySAMSite( new Vector2( 1218, 670), 0, Konstanten.EnemySAMLaunchDelay, AllAspectMissile, ref txt_SAMbaseLand, ref txt_SAMturret));
        enemySAMSites.Add( new GOenemySAMSite( new Vector2( 1254, 1017), 0, Konstanten.EnemySAMLaunchDelay, AllAspectMissile, ref txt_SAMbaseLand, ref txt_SAMturret));
        enemySAMSites.Add( new GOenemySAMSite( new Vector2( 1372, 978), 0, Konstanten.EnemySAMLaunchDelay, AllAspectMissile, ref txt_SAMbaseLand, ref txt_SAMturret));
        enemySAMSites.Add( new GOenemySAMSite( new Vector2( 1830, 840), 0, Konstanten.EnemySAMLaunchDelay, AllAspectMissile, ref txt_SAMbaseLand, ref txt_SAMturret));

        // With a single airstrip, updateGOenemyAirstrips allows at most two enemy fighters in the
        // air at a time.
        enemyAirstrips.Add( new GOenemyAirstrip( new Vector2( 860, 960), ref txt_AirbaseLand, 120, Konstanten.EnemyAircraftLaunchDelay, 00, EnemyFighterType, RearAspectMissile ) );

        enemyHQs.Add( new GOenemyHQ( new Vector2( 1044, 768), 0, Konstanten.EnemyEngineerLaunchDelay, ref txt_HQbaseLand ) );
        enemyHQs.Add( new GOenemyHQ( new Vector2( 1845, 730), 0, Konstanten.EnemyEngineerLaunchDelay, ref txt_HQbaseLand ) );

        playerDecoys = new List<AOplayerDecoy>();
        playerAAMissiles = new List<AOmissile>();
        playerAGMissiles = new List<AOmissile>();
        playerHomebase = new GOplayerAirstrip( new Vector2( 1530, 1650 ), 45, ref txt_HomebaseLand );
        playerAircraft = new AOplayerAircraft( playerHomebase.TakeOffPosition, ref txt_playerAircraft, ref txt_FighterShadow, playerHomebase.TakeOffHeading, PlayerFighterType, AllAspectMissile, AllAspectMissile );

            //clouds
            List<Vector2> clouds = new List<Vector2>();
            clouds.Add( new Vector2( 1911, 340 ) );
            clouds.Add( new Vector2( 2376, 800 ) );
            clouds.Add( new Vector2( 940, 1440 ) );

            myVerwalterEffekte.AddHighClouds(clouds);

            //init camera
            myCamera.position = playerAircraft.Position;

            //init Status
            myGameStatusCountDown = Konstanten.GameStartWait;
            myGameStatus = SpielStatus.GameStart;
        }

        /// <summary>
        /// Level 4 surrounds one HQ at (1111, 1295) with eight land SAM sites, adds two airstrips,
        /// starts the player on a carrier at (2550, 1785), and adds both cloud layers.
        /// </summary>
        private void initLevelDowntown()
        {

            //init VerwalterEffekte
            myVerwalterEffekte.Reset();

            //init BG
            myVerwalterHintergrund.ladeKarteDowntown();

        //init Game Objects
        enemySAMSites = new List<GOenemySAMSite>();
        enemyAirstrips = new List<GOenemyAirstrip>();
        enemyHQs = new List<GOenemyHQ>();
        enemyAircraft = new List<AOenemyAircraft>();
        enemyMissiles = new List<AOmissile>();
        enemyEngineers = new List<AOenemyEngineer>();

        enemySAMSites.Add( new GOenemySAMSite( new Vector2( 1070 , 970 ) , 0 ,  Konstanten.EnemySAMLaunchDelay, AllAspectMissile, ref txt_SAMbaseLand, ref txt_SAMturret));
        enemySAMSites.Add( new GOenemySAMSite( new Vector2( 985 , 1200 ), 0, Konstanten.EnemySAMLaunchDelay, AllAspectMissile, ref txt_SAMbaseLand, ref txt_SAMturret));
        enemySAMSites.Add( new GOenemySAMSite( new Vector2( 980 , 1330 ), 0, Konstanten.EnemySAMLaunchDelay, AllAspectMissile, ref txt_SAMbaseLand, ref txt_SAMturret));
        enemySAMSites.Add( new GOenemySAMSite( new Vector2( 1124, 1430), 0, Konstanten.EnemySAMLaunchDelay, AllAspectMissile, ref txt_SAMbaseLand, ref txt_SAMturret));
        enemySAMSites.Add( new GOenemySAMSite( new Vector2( 1280, 1260), 0, Konstanten.EnemySAMLaunchDelay, AllAspectMissile, ref txt_SAMbaseLand, ref txt_SAMturret));
        enemySAMSites.Add( new GOenemySAMSite( new Vector2( 1280, 1360), 0, Konstanten.EnemySAMLaunchDelay, AllAspectMissile, ref txt_SAMbaseLand, ref txt_SAMturret));
        enemySAMSites.Add( new GOenemySAMSite( new Vector2( 1490, 1375), 0, Konstanten.EnemySAMLaunchDelay, AllAspectMissile, ref txt_SAMbaseLand, ref txt_SAMturret));
        enemySAMSites.Add( new GOenemySAMSite( new Vector2( 1350, 1620), 0, Konstanten.EnemySAMLaunchDelay, AllAspectMissile, ref txt_SAMbaseLand, ref txt_SAMturret));


        // Both airstrips share the same angle value and types; only their positions differ.
        enemyAirstrips.Add( new GOenemyAirstrip( new Vector2( 710, 1160), ref txt_AirbaseLand,90, Konstanten.EnemyAircraftLaunchDelay, 00, EnemyFighterType, RearAspectMissile ) );
        enemyAirstrips.Add( new GOenemyAirstrip( new Vector2( 1280, 820), ref txt_AirbaseLand, 90, Konstanten.EnemyAircraftLaunchDelay, 00, EnemyFighterType, RearAspectMissile ) );

        enemyHQs.Add( new GOenemyHQ( new Vector2( 1111, 1295), 0, Konstanten.EnemyEngineerLaunchDelay, ref txt_HQbaseLand ) );

        playerDecoys = new List<AOplayerDecoy>();
        playerAAMissiles = new List<AOmissile>();
        playerAGMissiles = new List<AOmissile>();
        playerHomebase = new GOplayerAirstrip( new Vector2(2550, 1785), 330, ref txt_HomebaseSea );
        playerAircraft = new AOplayerAircraft( playerHomebase.TakeOffPosition, ref txt_playerAircraft, ref txt_FighterShadow, playerHomebase.TakeOffHeading, PlayerFighterType, AllAspectMissile, AllAspectMissile );

            //clouds
            List<Vector2> clouds = new List<Vector2>();
            clouds.Add( new Vector2( 1700, 330 ) );
            clouds.Add( new Vector2( 2060, 768 ) );
            clouds.Add( new Vector2( 1900, 1480 ) );

            myVerwalterEffekte.AddHighClouds(clouds);

            clouds.Clear();

            clouds.Add( new Vector2( 2265, 925 ) );
            clouds.Add( new Vector2( 950, 1630 ) );

            myVerwalterEffekte.AddLowClouds( clouds );

            //init camera
            myCamera.position = playerAircraft.Position;

            //init Status
            myGameStatusCountDown = Konstanten.GameStartWait;
            myGameStatus = SpielStatus.GameStart;
        }

        /// <summary>
        /// Level 8 sets eight land SAM sites in two pairs and one row, with one airstrip and three
        /// HQs, two of them on sea bases. The player starts on a land base in the north at (1215,
        /// 360).
        /// </summary>
        private void initLevelCrisis()
        {
            //init VerwalterEffekte
            myVerwalterEffekte.Reset();

            //init BG
            myVerwalterHintergrund.ladeKarteCrisis();

            //init Game Objects
            enemySAMSites = new List<GOenemySAMSite>();
            enemyAirstrips = new List<GOenemyAirstrip>();
            enemyHQs = new List<GOenemyHQ>();
            enemyAircraft = new List<AOenemyAircraft>();
            enemyMissiles = new List<AOmissile>();
            enemyEngineers = new List<AOenemyEngineer>();

            enemySAMSites.Add( new GOenemySAMSite( new Vector2( 680 , 1445 ) , 0 ,  Konstanten.EnemySAMLaunchDelay, AllAspectMissile, ref txt_SAMbaseLand, ref txt_SAMturret));
            enemySAMSites.Add( new GOenemySAMSite( new Vector2( 620, 1520 ), 0, Konstanten.EnemySAMLaunchDelay, AllAspectMissile, ref txt_SAMbaseLand, ref txt_SAMturret));

            enemySAMSites.Add( new GOenemySAMSite( new Vector2( 915 , 1265 ) , 0 ,  Konstanten.EnemySAMLaunchDelay, AllAspectMissile, ref txt_SAMbaseLand, ref txt_SAMturret));
            enemySAMSites.Add( new GOenemySAMSite( new Vector2( 1025 , 1265 ) , 0 ,  Konstanten.EnemySAMLaunchDelay, AllAspectMissile, ref txt_SAMbaseLand, ref txt_SAMturret));
            enemySAMSites.Add( new GOenemySAMSite( new Vector2( 1285 , 1265 ) , 0 ,  Konstanten.EnemySAMLaunchDelay, AllAspectMissile, ref txt_SAMbaseLand, ref txt_SAMturret));
            enemySAMSites.Add( new GOenemySAMSite( new Vector2( 1390 , 1265 ) , 0 ,  Konstanten.EnemySAMLaunchDelay, AllAspectMissile, ref txt_SAMbaseLand, ref txt_SAMturret));

            enemySAMSites.Add( new GOenemySAMSite( new Vector2( 1765 , 1440 ) , 0 ,  Konstanten.EnemySAMLaunchDelay, AllAspectMissile, ref txt_SAMbaseLand, ref txt_SAMturret));
            enemySAMSites.Add( new GOenemySAMSite( new Vector2( 1825, 1520), 0, Konstanten.EnemySAMLaunchDelay, AllAspectMissile, ref txt_SAMbaseLand, ref txt_SAMturret));

            // One airstrip here means the fighter cap is two, while three HQs allow three
            // engineers at once.
            enemyAirstrips.Add( new GOenemyAirstrip( new Vector2( 965, 1475), ref txt_AirbaseLand, 45, Konstanten.EnemyAircraftLaunchDelay, 00, EnemyFighterType, RearAspectMissile ) );

            // Sea HQs use the sea texture, and the land HQ at (1775, 1835) uses the land texture.
            enemyHQs.Add( new GOenemyHQ( new Vector2( 2150, 1180), 240, Konstanten.EnemyEngineerLaunchDelay, ref txt_HQbaseSea ) );
            enemyHQs.Add( new GOenemyHQ( new Vector2( 2365, 1220), 220, Konstanten.EnemyEngineerLaunchDelay, ref txt_HQbaseSea ) );
            enemyHQs.Add( new GOenemyHQ( new Vector2( 1775, 1835), 0, Konstanten.EnemyEngineerLaunchDelay, ref txt_HQbaseLand ) );

            playerDecoys = new List<AOplayerDecoy>();
            playerAAMissiles = new List<AOmissile>();
            playerAGMissiles = new List<AOmissile>();
            playerHomebase = new GOplayerAirstrip( new Vector2( 1215, 360), 90, ref txt_HomebaseLand );
            playerAircraft = new AOplayerAircraft( playerHomebase.TakeOffPosition, ref txt_playerAircraft, ref txt_FighterShadow, playerHomebase.TakeOffHeading, PlayerFighterType, AllAspectMissile, AllAspectMissile );

            //clouds
            List<Vector2> clouds = new List<Vector2>();
            clouds.Add( new Vector2( 1875, 940 ) );

            myVerwalterEffekte.AddHighClouds(clouds);

            clouds.Clear();

            clouds.Add( new Vector2( 2160, 780 ) );
            clouds.Add( new Vector2( 930, 780 ) );

            myVerwalterEffekte.AddLowClouds( clouds );

            //init Camera
            myCamera.position = playerAircraft.Position;

            //init Status
            myGameStatusCountDown = Konstanten.GameStartWait;
            myGameStatus = SpielStatus.GameStart;
        }

        /// <summary>
        /// Level 7 has no SAM sites and no HQs, only five carrier airstrips. No engineer can ever
        /// spawn, and victory comes from sinking all carriers and clearing their fighters.
        /// </summary>
        private void initLevelPearl()
        {

            //init BG
            myVerwalterHintergrund.ladeKartePearl();

            //init Game Objects
            enemySAMSites = new List<GOenemySAMSite>();
            enemyAirstrips = new List<GOenemyAirstrip>();
            enemyHQs = new List<GOenemyHQ>();
            enemyAircraft = new List<AOenemyAircraft>();
            enemyMissiles = new List<AOmissile>();
            enemyEngineers = new List<AOenemyEngineer>();

            // Five airstrips allow up to ten enemy fighters in the air at once, twice the airstrip
            // count.
            enemyAirstrips.Add( new GOenemyAirstrip( new Vector2( 630, 530), ref txt_AirbaseSea, 160, Konstanten.EnemyAircraftLaunchDelay, 00, EnemyFighterType, RearAspectMissile ) );
            enemyAirstrips.Add( new GOenemyAirstrip( new Vector2( 930, 480), ref txt_AirbaseSea, 130, Konstanten.EnemyAircraftLaunchDelay, 00, EnemyFighterType, RearAspectMissile ) );

            enemyAirstrips.Add( new GOenemyAirstrip( new Vector2( 2150, 520), ref txt_AirbaseSea, 210, Konstanten.EnemyAircraftLaunchDelay, 00, EnemyFighterType, RearAspectMissile ) );
            enemyAirstrips.Add( new GOenemyAirstrip( new Vector2( 2520, 530), ref txt_AirbaseSea, 210, Konstanten.EnemyAircraftLaunchDelay, 00, EnemyFighterType, RearAspectMissile ) );
            enemyAirstrips.Add( new GOenemyAirstrip( new Vector2( 2730, 780), ref txt_AirbaseSea, 180, Konstanten.EnemyAircraftLaunchDelay, 00, EnemyFighterType, RearAspectMissile ) );

            playerDecoys = new List<AOplayerDecoy>();
            playerAAMissiles = new List<AOmissile>();
            playerAGMissiles = new List<AOmissile>();
            playerHomebase = new GOplayerAirstrip( new Vector2( 1880, 1660), 270, ref txt_HomebaseLand );
            playerAircraft = new AOplayerAircraft( playerHomebase.TakeOffPosition, ref txt_playerAircraft, ref txt_FighterShadow, playerHomebase.TakeOffHeading, PlayerFighterType, AllAspectMissile, AllAspectMissile );

            //init VerwalterEffekte
            myVerwalterEffekte.Reset();
            // As in level 1, Reset follows the object setup, and the permanent damage marker is
            // added after Reset.
            myVerwalterEffekte.AddPermanentDamageMarker( new Vector2( 540, 1780 ) );

            //init Camera
            myCamera.position = playerAircraft.Position;

            //init Status
            myGameStatusCountDown = Konstanten.GameStartWait;
            myGameStatus = SpielStatus.GameStart;
        }

        /// <summary>
        /// Level 9 puts three groups of three land SAM sites next to three airstrips and has no HQ.
        /// No engineer can spawn, so destroyed sites here are never repaired.
        /// </summary>
        private void initLevelEagles()
        {
            //init VerwalterEffekte
            myVerwalterEffekte.Reset();

            //init BG
            myVerwalterHintergrund.ladeKarteEagles();

            //init Game Objects
            enemySAMSites = new List<GOenemySAMSite>();
            enemyAirstrips = new List<GOenemyAirstrip>();
            enemyHQs = new List<GOenemyHQ>();
            enemyAircraft = new List<AOenemyAircraft>();
            enemyMissiles = new List<AOmissile>();
            enemyEngineers = new List<AOenemyEngineer>();

            // Each group of three SAM sites sits beside one airstrip; the third airstrip at (2540,
            // 1220) uses an angle value of zero.
            enemySAMSites.Add( new GOenemySAMSite( new Vector2( 1110 , 1850 ) , 0 ,  Konstanten.EnemySAMLaunchDelay, AllAspectMissile, ref txt_SAMbaseLand, ref txt_SAMturret));
            enemySAMSites.Add( new GOenemySAMSite( new Vector2( 1160, 1770 ), 0, Konstanten.EnemySAMLaunchDelay, AllAspectMissile, ref txt_SAMbaseLand, ref txt_SAMturret));
            enemySAMSites.Add( new GOenemySAMSite( new Vector2( 1220, 1680), 0, Konstanten.EnemySAMLaunchDelay, AllAspectMissile, ref txt_SAMbaseLand, ref txt_SAMturret));

            enemySAMSites.Add( new GOenemySAMSite( new Vector2( 1740 , 1600 ) , 0 ,  Konstanten.EnemySAMLaunchDelay, AllAspectMissile, ref txt_SAMbaseLand, ref txt_SAMturret));
            enemySAMSites.Add( new GOenemySAMSite( new Vector2( 1860, 1565 ), 0, Konstanten.EnemySAMLaunchDelay, AllAspectMissile, ref txt_SAMbaseLand, ref txt_SAMturret));
            enemySAMSites.Add( new GOenemySAMSite( new Vector2( 1980, 1536 ), 0, Konstanten.EnemySAMLaunchDelay, AllAspectMissile, ref txt_SAMbaseLand, ref txt_SAMturret));

            enemySAMSites.Add( new GOenemySAMSite( new Vector2( 2365 , 1110 ) , 0 ,  Konstanten.EnemySAMLaunchDelay, AllAspectMissile, ref txt_SAMbaseLand, ref txt_SAMturret));
            enemySAMSites.Add( new GOenemySAMSite( new Vector2( 2470, 1050), 0, Konstanten.EnemySAMLaunchDelay, AllAspectMissile, ref txt_SAMbaseLand, ref txt_SAMturret));
            enemySAMSites.Add( new GOenemySAMSite( new Vector2( 2585, 1000), 0, Konstanten.EnemySAMLaunchDelay, AllAspectMissile, ref txt_SAMbaseLand, ref txt_SAMturret));


            enemyAirstrips.Add( new GOenemyAirstrip( new Vector2( 1300, 1840), ref txt_AirbaseLand, 45, Konstanten.EnemyAircraftLaunchDelay, 00, EnemyFighterType, RearAspectMissile ) );
            enemyAirstrips.Add( new GOenemyAirstrip( new Vector2( 1900, 1720), ref txt_AirbaseLand, 45, Konstanten.EnemyAircraftLaunchDelay, 00, EnemyFighterType, RearAspectMissile ) );
            enemyAirstrips.Add( new GOenemyAirstrip( new Vector2( 2540, 1220), ref txt_AirbaseLand, 00, Konstanten.EnemyAircraftLaunchDelay, 00, EnemyFighterType, RearAspectMissile ) );

            playerDecoys = new List<AOplayerDecoy>();
            playerAAMissiles = new List<AOmissile>();
            playerAGMissiles = new List<AOmissile>();
            playerHomebase = new GOplayerAirstrip( new Vector2( 1700, 400), 180, ref txt_HomebaseLand );
            playerAircraft = new AOplayerAircraft( playerHomebase.TakeOffPosition, ref txt_playerAircraft, ref txt_FighterShadow, playerHomebase.TakeOffHeading, PlayerFighterType, AllAspectMissile, AllAspectMissile );

            //clouds
            List<Vector2> clouds = new List<Vector2>();
            clouds.Add( new Vector2( 2190, 660 ) );
            clouds.Add( new Vector2( 800, 1240 ) );

            myVerwalterEffekte.AddHighClouds(clouds);

            clouds.Clear();

            clouds.Add( new Vector2( 1420, 860 ) );

            myVerwalterEffekte.AddLowClouds( clouds );

            //init Camera
            myCamera.position = playerAircraft.Position;

            //init Status
            myGameStatusCountDown = Konstanten.GameStartWait;
            myGameStatus = SpielStatus.GameStart;
        }

        /// <summary>
        /// Level 6 places five sea SAM sites, one carrier airstrip and three sea HQs, starts the
        /// player on a land base at (2355, 1194), and adds no clouds.
        /// </summary>
        private void initLevelWrap()
        {

            //init VerwalterEffekte
            myVerwalterEffekte.Reset();

            //init BG
            myVerwalterHintergrund.ladeKarteWrap();

        //init Game Objects
        enemySAMSites = new List<GOenemySAMSite>();
        enemyAirstrips = new List<GOenemyAirstrip>();
        enemyHQs = new List<GOenemyHQ>();
        enemyAircraft = new List<AOenemyAircraft>();
        enemyMissiles = new List<AOmissile>();
        enemyEngineers = new List<AOenemyEngineer>();

        // Only this builder gives its SAM sites varying angle values, 30, 45 and 0, instead of one
        // shared value.
        enemySAMSites.Add( new GOenemySAMSite( new Vector2( 1234 , 573 ), 30 ,  Konstanten.EnemySAMLaunchDelay, AllAspectMissile, ref txt_SAMbaseSea, ref txt_SAMturret));
        enemySAMSites.Add( new GOenemySAMSite( new Vector2( 866 , 1097 ), 30 ,  Konstanten.EnemySAMLaunchDelay, AllAspectMissile, ref txt_SAMbaseSea, ref txt_SAMturret));
        enemySAMSites.Add( new GOenemySAMSite( new Vector2( 1593 , 1424 ), 30 ,  Konstanten.EnemySAMLaunchDelay, AllAspectMissile, ref txt_SAMbaseSea, ref txt_SAMturret));
        enemySAMSites.Add( new GOenemySAMSite( new Vector2( 1330 , 1850 ), 45 ,  Konstanten.EnemySAMLaunchDelay, AllAspectMissile, ref txt_SAMbaseSea, ref txt_SAMturret));
        enemySAMSites.Add( new GOenemySAMSite( new Vector2( 756 , 1720 ), 0 ,  Konstanten.EnemySAMLaunchDelay, AllAspectMissile, ref txt_SAMbaseSea, ref txt_SAMturret));

        enemyAirstrips.Add( new GOenemyAirstrip( new Vector2( 965, 910), ref txt_AirbaseSea, 30, Konstanten.EnemyAircraftLaunchDelay, 00, EnemyFighterType, RearAspectMissile ) );

        // Three HQs allow up to three engineers at once, but only once something is destroyed.
        enemyHQs.Add( new GOenemyHQ( new Vector2( 1068, 679), 30, Konstanten.EnemyEngineerLaunchDelay, ref txt_HQbaseSea ) );
        enemyHQs.Add( new GOenemyHQ( new Vector2( 1493, 1763), 30, Konstanten.EnemyEngineerLaunchDelay, ref txt_HQbaseSea ) );
        enemyHQs.Add( new GOenemyHQ( new Vector2( 760, 1540), 00, Konstanten.EnemyEngineerLaunchDelay, ref txt_HQbaseSea ) );

        playerDecoys = new List<AOplayerDecoy>();
        playerAAMissiles = new List<AOmissile>();
        playerAGMissiles = new List<AOmissile>();
        playerHomebase = new GOplayerAirstrip( new Vector2( 2355, 1194 ), 0, ref txt_HomebaseLand );
        playerAircraft = new AOplayerAircraft( playerHomebase.TakeOffPosition, ref txt_playerAircraft, ref txt_FighterShadow, playerHomebase.TakeOffHeading, PlayerFighterType, AllAspectMissile, AllAspectMissile );

            //init camera
            myCamera.position = playerAircraft.Position;

            //init Status
            myGameStatusCountDown = Konstanten.GameStartWait;
            myGameStatus = SpielStatus.GameStart;
        }

        /// <summary>
        /// Level 10 sets a column of three SAM sites in the north and three more further south,
        /// with two airstrips and two HQs on the western side. The player starts on a land base in
        /// the southeast at (2430, 1710).
        /// </summary>
        private void initLevelFalcon()
        {
            //init VerwalterEffekte
            myVerwalterEffekte.Reset();

            //init BG
            myVerwalterHintergrund.ladeKarteFalcon();

            //init Game Objects
            enemySAMSites = new List<GOenemySAMSite>();
            enemyAirstrips = new List<GOenemyAirstrip>();
            enemyHQs = new List<GOenemyHQ>();
            enemyAircraft = new List<AOenemyAircraft>();
            enemyMissiles = new List<AOmissile>();
            enemyEngineers = new List<AOenemyEngineer>();

            enemySAMSites.Add( new GOenemySAMSite( new Vector2( 1140 , 320 ) , 0 ,  Konstanten.EnemySAMLaunchDelay, AllAspectMissile, ref txt_SAMbaseLand, ref txt_SAMturret));
            enemySAMSites.Add( new GOenemySAMSite( new Vector2( 1140 , 440 ), 0 ,  Konstanten.EnemySAMLaunchDelay, AllAspectMissile, ref txt_SAMbaseLand, ref txt_SAMturret));
            enemySAMSites.Add( new GOenemySAMSite( new Vector2( 1140 , 560 ), 0 ,  Konstanten.EnemySAMLaunchDelay, AllAspectMissile, ref txt_SAMbaseLand, ref txt_SAMturret));
            enemySAMSites.Add( new GOenemySAMSite( new Vector2( 880 , 1160 ), 0 ,  Konstanten.EnemySAMLaunchDelay, AllAspectMissile, ref txt_SAMbaseLand, ref txt_SAMturret));
            enemySAMSites.Add( new GOenemySAMSite( new Vector2( 645 , 1295 ), 0 ,  Konstanten.EnemySAMLaunchDelay, AllAspectMissile, ref txt_SAMbaseLand, ref txt_SAMturret));
            enemySAMSites.Add( new GOenemySAMSite( new Vector2( 896 , 1720 ), 0 ,  Konstanten.EnemySAMLaunchDelay, AllAspectMissile, ref txt_SAMbaseLand, ref txt_SAMturret));

            // Both airstrips share the angle value 90, and each lies near one cluster of SAM
            // sites.
            enemyAirstrips.Add( new GOenemyAirstrip( new Vector2( 695 , 450 ), ref txt_AirbaseLand, 90, Konstanten.EnemyAircraftLaunchDelay, 00, EnemyFighterType, RearAspectMissile ) );
            enemyAirstrips.Add( new GOenemyAirstrip( new Vector2( 690 , 1740 ), ref txt_AirbaseLand, 90, Konstanten.EnemyAircraftLaunchDelay, 00, EnemyFighterType, RearAspectMissile ) );

            enemyHQs.Add( new GOenemyHQ( new Vector2( 945 , 470 ), 00, Konstanten.EnemyEngineerLaunchDelay, ref txt_HQbaseLand ) );
            enemyHQs.Add( new GOenemyHQ( new Vector2( 710 , 1150 ), 00, Konstanten.EnemyEngineerLaunchDelay, ref txt_HQbaseLand ) );

            playerDecoys = new List<AOplayerDecoy>();
            playerAAMissiles = new List<AOmissile>();
            playerAGMissiles = new List<AOmissile>();
            playerHomebase = new GOplayerAirstrip( new Vector2( 2430 , 1710 ), 0, ref txt_HomebaseLand );
            playerAircraft = new AOplayerAircraft( playerHomebase.TakeOffPosition, ref txt_playerAircraft, ref txt_FighterShadow, playerHomebase.TakeOffHeading, PlayerFighterType, AllAspectMissile, AllAspectMissile );

            //init Camera
            myCamera.position = playerAircraft.Position;

            //init Status
            myGameStatusCountDown = Konstanten.GameStartWait;
            myGameStatus = SpielStatus.GameStart;
        }

        /// <summary>
        /// Level 11 mixes three land SAM sites with three sea SAM sites, adds two airstrips and
        /// three HQs in the northeast, and starts the player in the southwest at (520, 1900).
        /// </summary>
        private void initLevelCounterstrike()
        {
            //init VerwalterEffekte
            myVerwalterEffekte.Reset();

            //init BG
            myVerwalterHintergrund.ladeKarteCounterstrike();

            //init Game Objects
            enemySAMSites = new List<GOenemySAMSite>();
            enemyAirstrips = new List<GOenemyAirstrip>();
            enemyHQs = new List<GOenemyHQ>();
            enemyAircraft = new List<AOenemyAircraft>();
            enemyMissiles = new List<AOmissile>();
            enemyEngineers = new List<AOenemyEngineer>();

            enemySAMSites.Add( new GOenemySAMSite( new Vector2( 1420, 840 ), 00 ,  Konstanten.EnemySAMLaunchDelay, AllAspectMissile, ref txt_SAMbaseLand, ref txt_SAMturret));
            enemySAMSites.Add( new GOenemySAMSite( new Vector2( 1525, 970 ), 00 ,  Konstanten.EnemySAMLaunchDelay, AllAspectMissile, ref txt_SAMbaseLand, ref txt_SAMturret));
            enemySAMSites.Add( new GOenemySAMSite( new Vector2( 1980, 1010 ), 00 ,  Konstanten.EnemySAMLaunchDelay, AllAspectMissile, ref txt_SAMbaseLand, ref txt_SAMturret));

            // These three sites use the sea base texture with angle value 225, while the first
            // three use land bases with zero.
            enemySAMSites.Add( new GOenemySAMSite( new Vector2( 1045, 1536 ), 225 ,  Konstanten.EnemySAMLaunchDelay, AllAspectMissile, ref txt_SAMbaseSea, ref txt_SAMturret));
            enemySAMSites.Add( new GOenemySAMSite( new Vector2( 1130, 1620 ), 225 ,  Konstanten.EnemySAMLaunchDelay, AllAspectMissile, ref txt_SAMbaseSea, ref txt_SAMturret));
            enemySAMSites.Add( new GOenemySAMSite( new Vector2( 1205, 1710 ), 225 ,  Konstanten.EnemySAMLaunchDelay, AllAspectMissile, ref txt_SAMbaseSea, ref txt_SAMturret));

            enemyAirstrips.Add( new GOenemyAirstrip( new Vector2( 1750, 1030 ), ref txt_AirbaseLand, 240, Konstanten.EnemyAircraftLaunchDelay, 00, EnemyFighterType, RearAspectMissile ) );
            enemyAirstrips.Add( new GOenemyAirstrip( new Vector2( 2220, 660 ), ref txt_AirbaseLand, 210, Konstanten.EnemyAircraftLaunchDelay, 00, EnemyFighterType, RearAspectMissile ) );

            enemyHQs.Add( new GOenemyHQ( new Vector2( 1590 , 820 ), 00, Konstanten.EnemyEngineerLaunchDelay, ref txt_HQbaseLand ) );
            enemyHQs.Add( new GOenemyHQ( new Vector2( 1980 , 530 ), 00, Konstanten.EnemyEngineerLaunchDelay, ref txt_HQbaseLand ) );
            enemyHQs.Add( new GOenemyHQ( new Vector2( 1980 , 750 ), 00, Konstanten.EnemyEngineerLaunchDelay, ref txt_HQbaseLand ) );

            playerDecoys = new List<AOplayerDecoy>();
            playerAAMissiles = new List<AOmissile>();
            playerAGMissiles = new List<AOmissile>();
            playerHomebase = new GOplayerAirstrip( new Vector2( 520, 1900 ), 0, ref txt_HomebaseLand );
            playerAircraft = new AOplayerAircraft( playerHomebase.TakeOffPosition, ref txt_playerAircraft, ref txt_FighterShadow, playerHomebase.TakeOffHeading, PlayerFighterType, AllAspectMissile, AllAspectMissile );

            //init Camera
            myCamera.position = playerAircraft.Position;

            //init Status
            myGameStatusCountDown = Konstanten.GameStartWait;
            myGameStatus = SpielStatus.GameStart;
        }

        /// <summary>
        /// Level 12 surrounds two HQs and one airstrip with a box of twelve land SAM sites, adds
        /// one more airstrip and SAM site to the southeast, and starts the player at the same
        /// southwest base as level 11.
        /// </summary>
        private void initLevelFirefight()
        {
            //init VerwalterEffekte
            myVerwalterEffekte.Reset();

            //init BG
            myVerwalterHintergrund.ladeKarteFirefight();

            //init Game Objects        
            enemySAMSites = new List<GOenemySAMSite>();
            enemyAirstrips = new List<GOenemyAirstrip>();
            enemyHQs = new List<GOenemyHQ>();
            enemyAircraft = new List<AOenemyAircraft>();
            enemyMissiles = new List<AOmissile>();
            enemyEngineers = new List<AOenemyEngineer>();

            enemySAMSites.Add( new GOenemySAMSite( new Vector2( 1420 , 660 ) , 0 ,  Konstanten.EnemySAMLaunchDelay, AllAspectMissile, ref txt_SAMbaseLand, ref txt_SAMturret));
            enemySAMSites.Add( new GOenemySAMSite( new Vector2( 1550 , 660 ) , 0 ,  Konstanten.EnemySAMLaunchDelay, AllAspectMissile, ref txt_SAMbaseLand, ref txt_SAMturret));
            enemySAMSites.Add( new GOenemySAMSite( new Vector2( 1680 , 660 ) , 0 ,  Konstanten.EnemySAMLaunchDelay, AllAspectMissile, ref txt_SAMbaseLand, ref txt_SAMturret));
            enemySAMSites.Add( new GOenemySAMSite( new Vector2( 1245 , 780 ) , 0 ,  Konstanten.EnemySAMLaunchDelay, AllAspectMissile, ref txt_SAMbaseLand, ref txt_SAMturret));
            enemySAMSites.Add( new GOenemySAMSite( new Vector2( 1245 , 900 ) , 0 ,  Konstanten.EnemySAMLaunchDelay, AllAspectMissile, ref txt_SAMbaseLand, ref txt_SAMturret));
            enemySAMSites.Add( new GOenemySAMSite( new Vector2( 1245 , 1010 ) , 0 ,  Konstanten.EnemySAMLaunchDelay, AllAspectMissile, ref txt_SAMbaseLand, ref txt_SAMturret));
            enemySAMSites.Add( new GOenemySAMSite( new Vector2( 1830 , 780 ) , 0 ,  Konstanten.EnemySAMLaunchDelay, AllAspectMissile, ref txt_SAMbaseLand, ref txt_SAMturret));
            enemySAMSites.Add( new GOenemySAMSite( new Vector2( 1830 , 900 ) , 0 ,  Konstanten.EnemySAMLaunchDelay, AllAspectMissile, ref txt_SAMbaseLand, ref txt_SAMturret));
            enemySAMSites.Add( new GOenemySAMSite( new Vector2( 1830 , 1010 ) , 0 ,  Konstanten.EnemySAMLaunchDelay, AllAspectMissile, ref txt_SAMbaseLand, ref txt_SAMturret));
            enemySAMSites.Add( new GOenemySAMSite( new Vector2( 1420 , 1230 ) , 0 ,  Konstanten.EnemySAMLaunchDelay, AllAspectMissile, ref txt_SAMbaseLand, ref txt_SAMturret));
            enemySAMSites.Add( new GOenemySAMSite( new Vector2( 1550 , 1230 ) , 0 ,  Konstanten.EnemySAMLaunchDelay, AllAspectMissile, ref txt_SAMbaseLand, ref txt_SAMturret));
            enemySAMSites.Add( new GOenemySAMSite( new Vector2( 1680 , 1230 ) , 0 ,  Konstanten.EnemySAMLaunchDelay, AllAspectMissile, ref txt_SAMbaseLand, ref txt_SAMturret));            
            // This thirteenth SAM site stands outside the box, next to the second airstrip at
            // (1890, 1800).
            enemySAMSites.Add( new GOenemySAMSite( new Vector2( 2100 , 1800 ) , 0 ,  Konstanten.EnemySAMLaunchDelay, AllAspectMissile, ref txt_SAMbaseLand, ref txt_SAMturret));

            enemyAirstrips.Add( new GOenemyAirstrip( new Vector2( 1600 , 850 ), ref txt_AirbaseLand, 130, Konstanten.EnemyAircraftLaunchDelay, 00, EnemyFighterType, RearAspectMissile ) );
            enemyAirstrips.Add( new GOenemyAirstrip( new Vector2( 1890 , 1800 ), ref txt_AirbaseLand, 270, Konstanten.EnemyAircraftLaunchDelay, 00, EnemyFighterType, RearAspectMissile ) );

            enemyHQs.Add( new GOenemyHQ( new Vector2( 1390 , 860 ), 00, Konstanten.EnemyEngineerLaunchDelay, ref txt_HQbaseLand ) );
            enemyHQs.Add( new GOenemyHQ( new Vector2( 1560 , 1000 ), 00, Konstanten.EnemyEngineerLaunchDelay, ref txt_HQbaseLand ) );

            playerDecoys = new List<AOplayerDecoy>();
            playerAAMissiles = new List<AOmissile>();
            playerAGMissiles = new List<AOmissile>();
            playerHomebase = new GOplayerAirstrip( new Vector2( 520, 1900 ), 0, ref txt_HomebaseLand );
            playerAircraft = new AOplayerAircraft( playerHomebase.TakeOffPosition, ref txt_playerAircraft, ref txt_FighterShadow, playerHomebase.TakeOffHeading, PlayerFighterType, AllAspectMissile, AllAspectMissile );
            
            //init Camera
            myCamera.position = playerAircraft.Position;

            //init Status
            myGameStatusCountDown = Konstanten.GameStartWait;
            myGameStatus = SpielStatus.GameStart;
        }

        /// <summary>
        /// Advances the status machine once per frame. GameStart plays the start sound and becomes
        /// GameStarting, which runs the takeoff until the player is no longer launching.
        /// GameRunning plays the level and checks defeat before victory. In the two game over
        /// states the scene keeps running until a fresh button or key press or the end of the
        /// countdown returns to the menu; any status not named earlier falls into the last branch,
        /// which is how GameOverDefeat is handled.
        /// </summary>
        public override void Update(GameTime gameTime)
        {
            // Casts Game to Spiel, so this component only works inside that game class. Keeping
            // this frame's and last frame's input lets each press be treated as an edge, pressed
            // now and released before, so a held button does not repeat.
            GamePadState aktuellerGamePadState = ((Spiel)(Game)).MyGamePadStateAktuell;
            GamePadState vorherigerGamePadState = ((Spiel)(Game)).MyGamePadStateVorher;
            KeyboardState aktuellerKeyBoardState = ((Spiel)(Game)).KeyBoardStateAktuell;
            KeyboardState vorherigerKeyBoardState = ((Spiel)(Game)).KeyBoardStateVorher;

            base.Update(gameTime);

            //check game status
            if ( myGameStatus == SpielStatus.GameRunning )
            {
                //game running in regular mode
                
                runGameSequence(gameTime);

                //check loss conditions
                if (checkGameLossConditions())
                {
                    // Defeat is tested before victory: if the player dies in the same frame that
                    // the last enemy object is cleared, the level counts as lost.
                    myGameStatus = SpielStatus.GameOverDefeat;
                    myGameStatusCountDown = Konstanten.GameOverWait;
                    // Music is stopped only on defeat; the victory branch just plays its sound and
                    // lets the music continue.
                    myAudioKomponente.stopMusic();
                    myAudioKomponente.playSoundFXgameOverDefeat();
                }
                //check victory conditions
                else if (checkGameVictoryConditions())
                { 
                    //player one victory
                    myGameStatus = SpielStatus.GameOverVictoryPlayer1;
                    // Victory does not return to the menu at once; the RTB flight runs under the
                    // victory image until a press or the countdown ends it.
                    myGameStatusCountDown = Konstanten.GameOverWait;
                    myAudioKomponente.playSoundFXgameOverVictory();
                }
            }    
            else if ( myGameStatus == SpielStatus.GameStart )
            {
                //game starting -> just initiated, actions about to start
                myAudioKomponente.playSoundFXgameStart();
                // GameStart lasts exactly one frame, so the start sound is requested once per
                // level build.
                myGameStatus = SpielStatus.GameStarting;
            }
            
            //Launch sequence
            else if ( myGameStatus == SpielStatus.GameStarting )
            {
                //if player is already airborne, resume regular sequence, else run special launch sequence
                if ( !(playerAircraft.IsLaunching) )
                {
                    // Once the player is no longer launching, regular play begins with the next
                    // frame's Update.
                    myGameStatus = SpielStatus.GameRunning;
                }
                else
                {
                    // During the takeoff roll only the player aircraft and the effects are
                    // updated, so all enemies stay frozen until GameRunning. The countdown drops
                    // here too, but it does not end the launch.
                    runLaunchSequence(gameTime);
                    myGameStatusCountDown--;
                }
            }
            
            //game over sequence
            else if ( myGameStatus == SpielStatus.GameOverVictoryPlayer1 )
            {
                //if button is pressed and countdown is below threshold/RTB sequence completed, exit back to menu
                if ( ( ( (aktuellerGamePadState.Buttons.A == ButtonState.Pressed) && (vorherigerGamePadState.Buttons.A == ButtonState.Released))
                    || ( (aktuellerGamePadState.Buttons.B == ButtonState.Pressed) && (vorherigerGamePadState.Buttons.B == ButtonState.Released))
                    || ( (aktuellerKeyBoardState.IsKeyDown(Keys.Enter)) && (vorherigerKeyBoardState.IsKeyUp(Keys.Enter)))
                    || ( (aktuellerKeyBoardState.IsKeyDown(Keys.Escape)) && ( vorherigerKeyBoardState.IsKeyUp(Keys.Escape) ) )
                    || ( myGameStatusCountDown <= 0 ) )
                    )
                {
                    ((Spiel)(Game)).levelCompleted(aktuellerLevel);
                    ((Spiel)(Game)).aktiviereVerwalterMenue();
                    // After the completed level is reported and the menu is activated, return
                    // skips the camera update for this frame.
                    return;
                }
                // Until dismissed, the victory screen keeps running the RTB flight, so the player
                // flies home underneath it.
                runRTBSequence(gameTime);
                myGameStatusCountDown--;
            }
            else
            {
                //game over sequence
                if ( ( ( (aktuellerGamePadState.Buttons.A == ButtonState.Pressed) && (vorherigerGamePadState.Buttons.A == ButtonState.Released))
                    || ( (aktuellerGamePadState.Buttons.B == ButtonState.Pressed) && (vorherigerGamePadState.Buttons.B == ButtonState.Released))
                    || ( (aktuellerKeyBoardState.IsKeyDown(Keys.Enter)) && (vorherigerKeyBoardState.IsKeyUp(Keys.Enter)))
                    || ( (aktuellerKeyBoardState.IsKeyDown(Keys.Escape)) && ( vorherigerKeyBoardState.IsKeyUp(Keys.Escape) ) )
                    || ( myGameStatusCountDown <= 0 ) )
                    )
                {
                    ((Spiel)(Game)).aktiviereVerwalterMenue();
                    return;
                }
                // After defeat the full game sequence keeps running, so enemy fighters and
                // missiles keep moving under the defeat image. The player is not updated, because
                // updateAOplayerAircraft returns at once for a dead aircraft.
                runGameSequence( gameTime );
                myGameStatusCountDown--;
            }

            //update camera position vector and view port
            updateMyViewPortAndCamera();
        }

        /// <summary>
        /// Runs the player's takeoff roll: accelerate and move each frame until velocity reaches
        /// the takeoff constant, then clear IsLaunching so that the next Update switches to
        /// GameRunning. Movement goes through moveAircraft, so leaving the map during the roll
        /// destroys the aircraft just as it would in flight.
        /// </summary>
        private void runLaunchSequence(GameTime gameTime)
        {
            // The speed check comes before accelerating, so reaching takeoff speed ends the launch
            // only on the following call. With a takeoff speed of 2.0, a velocity of 1.9 that
            // rises to 2.1 during this frame clears IsLaunching in the next frame, and GameRunning
            // starts one frame after that.
            if ( playerAircraft.Velocity >= Konstanten.PlayerFighter_TakeOffSpeed )
            {
                //player aircraft is already airborne, end launch sequence, resume regular game play
                playerAircraft.IsLaunching = false;
            }
            if ( playerAircraft.IsLaunching )
            {
                //player aircraft is still on the ground
                //accelerate
                if ( playerAircraft.accelerate() )
                {
                    // When accelerate reports true, the acceleration flag is cleared, so drawHUD
                    // does not show the accelerating indicator on that frame of the roll.
                    playerAircraft.IsAccelerating = false;
                }
                if ( !moveAircraft( playerAircraft ) )
                {
                    //aircraft must have run out of bounds, that means crash
                    myVerwalterEffekte.addAircraftExplosion( playerAircraft.Position );
                    myAudioKomponente.playSoundFXExplosionMedium();
                    playerAircraft.IsAlive = false;
                }
            }

            // Effects keep animating during the launch even though no other object is updated.
            myVerwalterEffekte.Update( gameTime );
        }

        /// <summary>
        /// Runs one frame of regular play. The update methods only clear IsAlive, because they walk
        /// the lists with foreach, and a List changed during foreach throws an exception; the
        /// backward loops below then remove dead airborne objects, while ground objects are never
        /// removed. The order matters: player missiles move before enemies test hits against them,
        /// and the reticle is computed after the player has moved.
        /// </summary>
        private void runGameSequence( GameTime gameTime )
        {
            //update objects
            updateAOplayerAGMs();
            updateAOplayerDecoys();
            updateAOplayerAAMs();
            updateAOplayerAircraft();
            updatePlayerHUDReticle();
            updateAOenemyMissiles();
            updateGOenemyAirstrips();
            updateAOenemyAircraft();
            updateGOenemySAMSites();
            updateGOenemyHQs();
            updateAOenemyEngineers();

            // Effects are updated once, after every object has added its explosions, exhaust and
            // markers for this frame.
            myVerwalterEffekte.Update( gameTime );

            /////clean out of objects in all lists

            //player missiles
            for ( int i = playerAAMissiles.Count -1 ; i >= 0 ; i-- )
            {
                // Walking from the last index down keeps the indices that are still to be visited
                // valid after RemoveAt shifts later elements left. With dead missiles at indices 1
                // and 2 of four, index 3 is kept, 2 and then 1 are removed, and 0 is kept, with
                // none skipped.
                AOmissile missile = playerAAMissiles.ElementAt<AOmissile>(i);

                if ( missile.IsAlive == false )
                {
                    playerAAMissiles.RemoveAt( i );
                }
            }

            for ( int i = playerAGMissiles.Count -1 ; i >= 0 ; i-- )
            {
                AOmissile missile = playerAGMissiles.ElementAt<AOmissile>(i);

                if ( missile.IsAlive == false )
                {
                    playerAGMissiles.RemoveAt( i );
                }
            }

            for ( int i = playerDecoys.Count -1 ; i >= 0 ; i-- )
            {
                AOplayerDecoy decoy = playerDecoys.ElementAt<AOplayerDecoy>(i);

                if ( decoy.IsAlive == false )
                {
                    playerDecoys.RemoveAt( i );
                }
            }

            //enemy stuff
            for ( int i = enemyAircraft.Count -1 ; i >= 0 ; i-- )
            {
                // Removing dead fighters here also lowers the count that caps new launches in
                // updateGOenemyAirstrips on the next frame.
                AOenemyAircraft aircraft = enemyAircraft.ElementAt<AOenemyAircraft>(i);
                if ( aircraft.IsAlive == false )
                {
                    enemyAircraft.RemoveAt(i);
                }
            }

            for ( int i = enemyMissiles.Count -1 ; i >= 0 ; i-- )
            {
                AOmissile missile = enemyMissiles.ElementAt<AOmissile>(i);

                if ( missile.IsAlive == false )
                {
                    enemyMissiles.RemoveAt( i );
                }
            }

            // Engineers that landed in an HQ were flagged dead by updateAOenemyEngineers and are
            // removed here like destroyed ones.
            for ( int i = enemyEngineers.Count -1 ; i >= 0 ; i-- )
            {
                AOenemyEngineer eng = enemyEngineers.ElementAt<AOenemyEngineer>(i);
                if ( eng.IsAlive == false )
                {
                    enemyEngineers.RemoveAt(i);
                }
            }
        }

        /// <summary>
        /// Runs a frame under the victory image. It updates player weapons and ground objects but
        /// skips player input, enemy fighters, enemy missiles and engineers, then steers the player
        /// toward the homebase at full throttle; only the player-owned lists are cleaned
        /// afterwards.
        /// </summary>
        private void runRTBSequence(GameTime gameTime)
        {
            //update objects
            updateAOplayerAGMs();
            updateAOplayerDecoys();
            updateAOplayerAAMs();
            updateGOenemyAirstrips();
            updateGOenemySAMSites();
            updateGOenemyHQs();

            //direct player aircraft to home base
            AbfangGeometrie abfangGeoHome = HilfsKlasse.berechneAbfangGeometrie( playerAircraft, playerHomebase );
            // Turns one step per frame toward the homebase: positive ATA gives +1, negative gives
            // -1, and exactly zero leaves the heading alone. Enemy fighters and engineers use the
            // same steering rule.
            if ( abfangGeoHome.ATA != 0 )
            {
                if ( abfangGeoHome.ATA > 0 )
                {
                    playerAircraft.changeFlightDirection( 1.0f );
                }
                else
                {
                    playerAircraft.changeFlightDirection( -1.0f );
                }
            }
            //accelerate
            playerAircraft.accelerate();
            //move player
            if ( !moveAircraft( playerAircraft ) )
            {
                //aircraft must have run out of bounds, that means crash
                myVerwalterEffekte.addAircraftExplosion( playerAircraft.Position );
                myAudioKomponente.playSoundFXExplosionMedium();
                playerAircraft.IsAlive = false;
            }

            myVerwalterEffekte.Update( gameTime );

            /////clean out of objects in all lists

            //player missiles
            for ( int i = playerAAMissiles.Count -1 ; i >= 0 ; i-- )
            {
                AOmissile missile = playerAAMissiles.ElementAt<AOmissile>(i);

                if ( missile.IsAlive == false )
                {
                    playerAAMissiles.RemoveAt( i );
                }
            }

            for ( int i = playerAGMissiles.Count -1 ; i >= 0 ; i-- )
            {
                AOmissile missile = playerAGMissiles.ElementAt<AOmissile>(i);

                if ( missile.IsAlive == false )
                {
                    playerAGMissiles.RemoveAt( i );
                }
            }

            for ( int i = playerDecoys.Count -1 ; i >= 0 ; i-- )
            {
                AOplayerDecoy decoy = playerDecoys.ElementAt<AOplayerDecoy>(i);

                if ( decoy.IsAlive == false )
                {
                    playerDecoys.RemoveAt( i );
                }
            }
        }

        /// <summary>
        /// Loss means only that the player aircraft is no longer alive, whether from a missile, a
        /// ramming collision or leaving the map.
        /// </summary>
        private bool checkGameLossConditions()
        {
            if ( !(playerAircraft.IsAlive) )
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Victory needs the enemy fighter, missile and engineer lists to be empty and every
        /// airstrip, SAM site and HQ to be dead. It runs after runGameSequence has removed dead
        /// airborne objects, so a fighter shot down this frame no longer counts. A single SAM site
        /// repaired by an engineer makes Any(isNotDestroyed) true and keeps the level going.
        /// </summary>
        private bool checkGameVictoryConditions()
        {
            //check all sites on destruction
            if ( enemyAircraft.Count > 0 )
            {
                return false;
            }
            // Enemy missiles still in flight also block victory, so the level ends only after the
            // last one has exploded, run out of fuel or left the map.
            if ( enemyMissiles.Count > 0 )
            {
                return false;
            }
            if ( enemyEngineers.Count > 0 )
            {
                return false;
            }
            // isNotDestroyed serves as the predicate. Any returns false for an empty list, so a
            // level without SAM sites or HQs passes those checks.
            if ( enemyAirstrips.Any( isNotDestroyed ) )
            {
                return false;
            }
            if ( enemySAMSites.Any( isNotDestroyed ) )
            {
                return false;
            }
            if ( enemyHQs.Any( isNotDestroyed ) )
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Centres the camera on the player and clamps it to the map. With a 1280 by 720 viewport,
        /// a 3000 by 2000 map and the player at (300, 1900), the raw position is (-340, 1540); X
        /// clamps to 0 and Y to 2000 - 720 = 1280.
        /// </summary>
        private void updateMyViewPortAndCamera()
        {
            //update viewport
            int width, height;

            // The size is read from the live graphics viewport every frame, so a resolution change
            // affects centring and clamping on the next frame.
            width = GraphicsDevice.Viewport.Width;
            height = GraphicsDevice.Viewport.Height;

            //set Camera position to center
            myCamera.position.X =  (playerAircraft.Position.X - width/2 );
            myCamera.position.Y =  (playerAircraft.Position.Y - height/2 );

            //check if camera position is in range of the playing field
            if ( myCamera.position.X < 0 )
                myCamera.position.X = 0;

            if ( myCamera.position.Y < 0 )
                myCamera.position.Y = 0;

            if ( myCamera.position.X > myVerwalterHintergrund.WidthInPixels - width )
                myCamera.position.X = myVerwalterHintergrund.WidthInPixels - width;

            if ( myCamera.position.Y > myVerwalterHintergrund.HeightInPixels - height )
                myCamera.position.Y = myVerwalterHintergrund.HeightInPixels - height;


            // The rectangle takes the clamped camera position truncated to whole pixels; it is
            // what the effects and SAM site draw calls receive, and drawHUD reads its width.
            myViewPort = new Rectangle( (int)myCamera.position.X , (int)myCamera.position.Y, width, height);
        }

        /// <summary>
        /// Handles the player's frame in order: hits by enemy missiles, steering and throttle
        /// input, movement, hits again at the new position, then reload, firing, attack-mode
        /// switching and decoys. Any hit or leaving the map returns at once, so a destroyed
        /// aircraft never fires or drops decoys in that frame.
        /// </summary>
        private void updateAOplayerAircraft()
        {
            //check if player is still alive
            if ( !playerAircraft.IsAlive )
            {
                return;
            }

            //collision detection with enemy missiles must be done first for all to have collided with an missile to be destroyed
            foreach ( AOmissile missile in enemyMissiles )
            {
                // This first check catches missiles that ended the previous frame on top of the
                // aircraft. The first hit destroys both and returns, so at most one missile is
                // spent on the player.
                Rectangle missileRec = missile.CollisionRectangle;
                if ( missileRec.Intersects( playerAircraft.CollisionRectangle ) )
                {
                    myVerwalterEffekte.addMissileExplosion( missile.Position );
                    myVerwalterEffekte.addAircraftExplosion( playerAircraft.Position );
                    myAudioKomponente.playSoundFXExplosionBig();
                    missile.IsAlive = false;
                    playerAircraft.IsAlive = false;
                    return;
                }
            }

            GamePadState aktuellerGamePadState = ((Spiel)(Game)).MyGamePadStateAktuell;
            GamePadState vorherigerGamePadState = ((Spiel)(Game)).MyGamePadStateVorher;
            KeyboardState aktuellerKeyBoardState = ((Spiel)(Game)).KeyBoardStateAktuell;
            KeyboardState vorherigerKeyBoardState = ((Spiel)(Game)).KeyBoardStateVorher;

            float stickValue;

            //if GamePad sends input, use GamePad Input
            if ( Math.Abs(aktuellerGamePadState.ThumbSticks.Left.X) > Konstanten.ThumbStickBlindZone )
            {
                // The left stick takes priority over the arrow keys, which are read only while the
                // stick X stays inside the blind zone. The stick value is passed as the turn
                // amount, so a half-deflected stick turns less than a key, which always passes a
                // full 1.0.
                stickValue = aktuellerGamePadState.ThumbSticks.Left.X;
                playerAircraft.changeFlightDirection( stickValue );

                //paranoia check for very large headings
                if ( playerAircraft.Heading < 0 )
                {
                    // A single wrap brings a heading just outside the 0 to 360 range back in: -3
                    // becomes 357 and 362 becomes 2. A heading more than a full turn away would
                    // need more than one pass.
                    playerAircraft.Heading += 360;
                }
                else if ( playerAircraft.Heading >= 360 )
                {
                    playerAircraft.Heading -= 360;
                }
            }
            else if ( aktuellerKeyBoardState.IsKeyDown(Keys.Left) )
            {
                playerAircraft.changeFlightDirection( -1.0f );

                //paranioa check for very large heading
                if ( playerAircraft.Heading < 0 )
                {
                    playerAircraft.Heading += 360;
                }
                else if ( playerAircraft.Heading >= 360 )
                {
                    playerAircraft.Heading -= 360;
                }
            }
            else if ( aktuellerKeyBoardState.IsKeyDown(Keys.Right) )
            {
                playerAircraft.changeFlightDirection( 1.0f );

                //paranioa check for very large heading
                if ( playerAircraft.Heading < 0 )
                {
                    playerAircraft.Heading += 360;
                }
                else if ( playerAircraft.Heading >= 360 )
                {
                    playerAircraft.Heading -= 360;
                }
            }

            // The flag is cleared every frame before throttle input is read, so drawHUD shows the
            // acceleration indicator only if this frame's throttle handling sets it again.
            playerAircraft.IsAccelerating = false;

            // Right stick Y outside the blind zone overrides the Up and Down keys: pushing up
            // accelerates and pulling down decelerates. The acceleration sound plays only on
            // frames where accelerate returns true.
            if ( Math.Abs(aktuellerGamePadState.ThumbSticks.Right.Y ) > Konstanten.ThumbStickBlindZone )
            {                
                stickValue = aktuellerGamePadState.ThumbSticks.Right.Y;
                
                if ( stickValue > 0 )
                {
                    if ( playerAircraft.accelerate() )
                    {
                        myAudioKomponente.playSoundFXfighterAccelerate();
                    }
                }
                else
                {
                    playerAircraft.decelerate();
                }

            }
            else if ( aktuellerKeyBoardState.IsKeyDown(Keys.Up) )            
            {
                if (playerAircraft.accelerate())
                {
                    myAudioKomponente.playSoundFXfighterAccelerate();

                }
            }
            else if ( aktuellerKeyBoardState.IsKeyDown(Keys.Down) )
            {
                playerAircraft.decelerate();
            }

            //move aircraft, check for out of bounds condition
            if ( !moveAircraft( playerAircraft ) )
            {
                //aircraft must have run out of bounds, that means crash
                myVerwalterEffekte.addAircraftExplosion( playerAircraft.Position );
                myAudioKomponente.playSoundFXExplosionMedium();
                playerAircraft.IsAlive = false;
                return;
            }

            //check for missile collisions again, after new position has been updated
            foreach ( AOmissile missile in enemyMissiles )
            {
                // This second check catches a missile that the aircraft has flown into with this
                // frame's move.
                if ( missile.CollisionRectangle.Intersects( playerAircraft.CollisionRectangle ) )
                {
                    myVerwalterEffekte.addMissileExplosion( missile.Position );
                    myVerwalterEffekte.addAircraftExplosion( playerAircraft.Position );
                    myAudioKomponente.playSoundFXExplosionBig();
                    missile.IsAlive = false;
                    playerAircraft.IsAlive = false;
                    return;
                }
            }

            //reload if applicable
            if ( playerAircraft.Reload() )
            {
                // Reload is called every frame; its sound plays only on the frames where Reload
                // reports true.
                myAudioKomponente.playSoundFXreload();
            }

            //fire missiles
            if ( ( ( aktuellerGamePadState.Triggers.Right > 0.0f ) && ( vorherigerGamePadState.Triggers.Right == 0.0f) )
                || ( ( aktuellerKeyBoardState.IsKeyDown(Keys.Space) ) && (vorherigerKeyBoardState.IsKeyUp(Keys.Space) ) ) )
            {
                // Firing reacts to the trigger leaving zero or to Space going down, not to holding
                // either. When LaunchMissile refuses, the no-ammo sound plays instead.
                if ( playerAircraft.LaunchMissile() )
                {
                    //create new aircraft based off the missile type provided by the player aircraft
                    AOmissile m = new AOmissile( playerAircraft.Position, ref txt_Missile, playerAircraft.Heading, playerAircraft.Velocity, playerAircraft.MissileType );
                    //add to fitting missiles list based on attack mode
                    if ( playerAircraft.AttackMode == Konstanten.Air2AirMode )
                    {
                        // A missile is filed by the attack mode at launch and stays in that list,
                        // so switching modes later changes neither what it chases nor what it can
                        // hit.
                        playerAAMissiles.Add( m );
                    }
                    else
                    {
                        playerAGMissiles.Add( m );
                    }
                    myAudioKomponente.playSoundFXmissileLaunch();
                }
                else
                {
                    myAudioKomponente.playSoundFXnoAmmo();
                }
            }

            // Right shoulder or Left Control toggles the mode on a fresh press. Air2GroundMode
            // becomes Air2AirMode, and any other value becomes Air2GroundMode.
            if ( ( ( aktuellerGamePadState.Buttons.RightShoulder == ButtonState.Pressed) && (vorherigerGamePadState.Buttons.RightShoulder == ButtonState.Released))
                || ( (aktuellerKeyBoardState.IsKeyDown(Keys.LeftControl)) && (vorherigerKeyBoardState.IsKeyUp(Keys.LeftControl)))
                )
            {
                if ( playerAircraft.AttackMode == Konstanten.Air2GroundMode )
                {
                    playerAircraft.AttackMode = Konstanten.Air2AirMode;
                    myAudioKomponente.playSoundFXattackModeAA();
                }
                else
                {
                    playerAircraft.AttackMode = Konstanten.Air2GroundMode;
                    myAudioKomponente.playSoundFXattackModeAG();
                }
            }

            //launch special effects decoys
            if ( ( ( aktuellerGamePadState.Buttons.LeftShoulder == ButtonState.Pressed) && ( vorherigerGamePadState.Buttons.LeftShoulder == ButtonState.Released) )
                || ( (aktuellerKeyBoardState.IsKeyDown(Keys.Tab)) && ( vorherigerKeyBoardState.IsKeyUp(Keys.Tab)) ) )
            {
                if ( playerAircraft.LaunchDecoy() )
                {
                    // Each successful LaunchDecoy releases two decoys from the aircraft's
                    // position, heading and speed, one passed LINKS and the other RECHTS.
                    AOplayerDecoy m = new AOplayerDecoy( playerAircraft.Position, ref txt_Decoy, playerAircraft.Heading, playerAircraft.Velocity, Konstanten.LINKS );
                    playerDecoys.Add( m );
                    m = new AOplayerDecoy( playerAircraft.Position, ref txt_Decoy, playerAircraft.Heading, playerAircraft.Velocity, Konstanten.RECHTS );
                    playerDecoys.Add( m );
                    myAudioKomponente.playSoundFXdecoyLaunch();
                }
            }
        }

        /// <summary>
        /// Finds the nearest target that HilfsKlasse.PruefeZielErfassung accepts for the player's
        /// missile type and current attack mode, and points the reticle at it, or turns the reticle
        /// off when none qualifies. Air mode scans engineers, then fighters; ground mode scans only
        /// living HQs, airstrips and SAM sites, since dead ground objects stay in their lists.
        /// Ranges are compared with strict less-than, so on equal range the object scanned first
        /// keeps the reticle.
        /// </summary>
        private void updatePlayerHUDReticle()
        {
            //check if player is still alive
            if ( !playerAircraft.IsAlive )
            {
                return;
            }

            // A null closestTarget marks that nothing has been accepted yet, so the default
            // geometry's range is never compared.
            SpielObjekt closestTarget = null;
            AbfangGeometrie closestTargetABG = new AbfangGeometrie();

            if ( playerAircraft.AttackMode == Konstanten.Air2AirMode )
            {
                //air to air targeting
                //check all possible targets, airbone engineers, airbone groud forces and enemy airbone fighters
                foreach ( AOenemyEngineer eng in enemyEngineers )
                {
                    AbfangGeometrie abfangGeo = HilfsKlasse.berechneAbfangGeometrie( playerAircraft, eng );
                    if ( HilfsKlasse.PruefeZielErfassung(playerAircraft.MissileType, abfangGeo) )
                    {
                        //in range, test for closest target
                        if ( ( closestTarget == null ) || ( abfangGeo.targetRange < closestTargetABG.targetRange ) )
                        {
                            closestTarget = eng;
                            closestTargetABG = abfangGeo;
                        }
                    }
                }
                foreach ( AOenemyAircraft air in enemyAircraft )
                {
                    AbfangGeometrie abfangGeo = HilfsKlasse.berechneAbfangGeometrie( playerAircraft, air );
                    if ( HilfsKlasse.PruefeZielErfassung(playerAircraft.MissileType, abfangGeo) )
                    {
                        //in range, test for closest target
                        if ( ( closestTarget == null ) || ( abfangGeo.targetRange < closestTargetABG.targetRange ) )
                        {
                            closestTarget = air;
                            closestTargetABG = abfangGeo;
                        }
                    }
                }
            }
            else
            {
                //air to ground targeting
                //check all possible targets, enemy air bases, enemy HQ, enemy SAM sites
                foreach ( GOenemyHQ target in enemyHQs )
                {
                    if ( target.IsAlive )
                    {
                        AbfangGeometrie abfangGeo = HilfsKlasse.berechneAbfangGeometrie( playerAircraft, target );
                        if ( HilfsKlasse.PruefeZielErfassung(playerAircraft.MissileType, abfangGeo) )
                        {
                            //in range, test for closest target
                            if ( ( closestTarget == null ) || ( abfangGeo.targetRange < closestTargetABG.targetRange ) )
                            {
                                closestTarget = target;
                                closestTargetABG = abfangGeo;
                            }
                        }
                    }
                }
                foreach ( GOenemyAirstrip target in enemyAirstrips )
                {
                    if ( target.IsAlive )
                    {
                        AbfangGeometrie abfangGeo = HilfsKlasse.berechneAbfangGeometrie( playerAircraft, target );
                        if ( HilfsKlasse.PruefeZielErfassung(playerAircraft.MissileType, abfangGeo) )
                        {
                            //in range, test for closest target
                            if ( ( closestTarget == null ) || ( abfangGeo.targetRange < closestTargetABG.targetRange ) )
                            {
                                closestTarget = target;
                                closestTargetABG = abfangGeo;
                            }
                        }
                    }
                }
                foreach ( GOenemySAMSite target in enemySAMSites )
                {
                    if ( target.IsAlive )
                    {
                        AbfangGeometrie abfangGeo = HilfsKlasse.berechneAbfangGeometrie( playerAircraft, target );
                        if ( HilfsKlasse.PruefeZielErfassung(playerAircraft.MissileType, abfangGeo) )
                        {
                            //in range, test for closest target
                            if ( ( closestTarget == null ) || ( abfangGeo.targetRange < closestTargetABG.targetRange ) )
                            {
                                closestTarget = target;
                                closestTargetABG = abfangGeo;
                            }
                        }
                    }
                }

            }

            //set on or off the reticle
            if ( closestTarget != null )
            {
                playerAircraft.ReticleOn( closestTarget.Position );
                //play sound file
                if ( playerAircraft.MissileShotsLeft > 0 )
                {
                    // The fire-order sound is requested on every frame in which a target is held
                    // and shots remain.
                    myAudioKomponente.playSoundFXFireOrder();
                }
            }
            else
            {
                playerAircraft.ReticleOff();
            }
        }

        /// <summary>
        /// Decoys fly until checkFuelLeft fails or they leave the map, and are then only flagged
        /// dead, with no explosion or sound. Exhaust is added after each move, including the frame
        /// in which a decoy leaves the map.
        /// </summary>
        private void updateAOplayerDecoys()
        {
            //this is quite similar to updateAOplayerAAMs

            foreach ( AOplayerDecoy m in playerDecoys )
            {

                if ( !( m.checkFuelLeft() ) )
                {
                    m.IsAlive = false;
                }
                if ( m.IsAlive )
                {
                    m.accelerate();
                    if ( !( moveAircraft(m) ))
                    {
                        m.IsAlive = false;
                    }
                    myVerwalterEffekte.AddDecoyExhaust( m.Position, m.Heading );
                }
            }
        }

        /// <summary>
        /// Each AAM first checks fuel, and an empty one explodes where it is. Otherwise it picks
        /// the nearest engineer or fighter that its own AcquireTarget accepts, searching again
        /// every frame, so a missile whose target died turns to the next valid one. Hits are tested
        /// in updateAOenemyAircraft and updateAOenemyEngineers, which run later in the frame.
        /// </summary>
        private void updateAOplayerAAMs()
        {
            //update all player fired AAMs, test for collisions and whatnot
            foreach ( AOmissile m in playerAAMissiles )
            {
                if ( !( m.checkFuelLeft() ) )
                {
                    myVerwalterEffekte.addMissileExplosion( m.Position );
                    myAudioKomponente.playSoundFXExplosionSmall();
                    m.IsAlive = false;
                }
                else
                {
                    //get target geometry based on distance, reset on every pass in case the iinitial target has been neutralized
                    AirborneObject target = null;
                    // A fresh geometry for each missile. It is only read once target is set,
                    // because the first accepted candidate always replaces it.
                    AbfangGeometrie abfangGeo = new AbfangGeometrie();

                    foreach ( AOenemyEngineer engineer in enemyEngineers )
                    {
                        AbfangGeometrie ag = HilfsKlasse.berechneAbfangGeometrie( m, engineer );
                        if ( m.AcquireTarget( ag ) )
                        {
                            if ( target == null || ag.targetRange < abfangGeo.targetRange )
                            {
                                target = engineer;
                                abfangGeo = ag;
                            }
                        }
                    }

                    foreach ( AOenemyAircraft aircraft in enemyAircraft )
                    {
                        AbfangGeometrie ag = HilfsKlasse.berechneAbfangGeometrie( m, aircraft );
                        if ( m.AcquireTarget( ag ) )
                        {
                            if ( target == null || ag.targetRange < abfangGeo.targetRange )
                            {
                                target = aircraft;
                                abfangGeo = ag;
                            }
                        }
                    }

                    //change flight direction if applicable
                    if ( target != null )
                    {
                        // The ATA value itself is passed as the turn argument, unlike fighters and
                        // engineers, which pass plus or minus one.
                        m.changeFlightDirection( abfangGeo.ATA );
                    }

                    //accelerate
                    m.accelerate();

                    //move aircraft
                    if ( !( moveAircraft(m) ) )
                    {
                        //out of bounds
                        myVerwalterEffekte.addMissileExplosion( m.Position );
                        myAudioKomponente.playSoundFXExplosionSmall();
                        m.IsAlive = false;
                    }
                    // Exhaust is added at the missile's exhaust position even on the frame in
                    // which it leaves the map.
                    myVerwalterEffekte.AddMissileExhaust( m.getExhaustPosition(), m.Heading );
                }
            }

        }

        /// <summary>
        /// Same flow as the air-to-air missiles, but over living HQs, airstrips and SAM sites; the
        /// IsAlive checks keep AGMs from homing on wrecks, which stay in their lists. Hits are
        /// tested by the three ground update methods, which run after this one.
        /// </summary>
        private void updateAOplayerAGMs()
        {
            //update all player fired AGMs, test for collisions and whatnot
            foreach ( AOmissile m in playerAGMissiles )
            {
                if ( !( m.checkFuelLeft() ) )
                {
                    myVerwalterEffekte.addMissileExplosion( m.Position );
                    myAudioKomponente.playSoundFXExplosionSmall();
                    m.IsAlive = false;
                }
                else
                {
                    //get target geometry based on distance, reset on target destruction or on missile index increase
                    SpielObjekt target = null;
                    AbfangGeometrie abfangGeo = new AbfangGeometrie();

                    foreach ( GOenemyHQ hq in enemyHQs )
                    {
                        if ( hq.IsAlive )
                        {
                            AbfangGeometrie ag = HilfsKlasse.berechneAbfangGeometrie( m, hq );
                            if ( m.AcquireTarget(ag) )
                            {
                                if ( ( target == null ) || ( ag.targetRange < abfangGeo.targetRange ) )
                                {
                                    target = hq;
                                    abfangGeo = ag;
                                }
                            }
                        }
                    }
                    foreach ( GOenemyAirstrip airstrip in enemyAirstrips )
                    {
                        if ( airstrip.IsAlive )
                        {
                            AbfangGeometrie ag = HilfsKlasse.berechneAbfangGeometrie( m, airstrip );
                            if ( m.AcquireTarget(ag) )
                            {
                                if ( ( target == null ) || ( ag.targetRange < abfangGeo.targetRange ) )
                                {
                                    target = airstrip;
                                    abfangGeo = ag;
                                }
                            }
                        }
                    }
                    foreach ( GOenemySAMSite sam in enemySAMSites )
                    {
                        if ( sam.IsAlive )
                        {
                            AbfangGeometrie ag = HilfsKlasse.berechneAbfangGeometrie( m, sam );
                            if ( m.AcquireTarget(ag) )
                            {
                                if ( ( target == null ) || ( ag.targetRange < abfangGeo.targetRange ) )
                                {
                                    target = sam;
                                    abfangGeo = ag;
                                }
                            }
                        }
                    }

                    //change flight direction if applicable
                    if ( target != null )
                    {
                        m.changeFlightDirection( abfangGeo.ATA );
                    }

                    //accelerate
                    m.accelerate();

                    //move aircraft
                    if ( !( moveAircraft(m) ) )
                    {
                        //out of bounds
                        myVerwalterEffekte.addMissileExplosion( m.Position );
                        myAudioKomponente.playSoundFXExplosionSmall();
                        m.IsAlive = false;
                    }

                    myVerwalterEffekte.AddMissileExhaust( m.getExhaustPosition(), m.Heading );
                }
            }

        }

        /// <summary>
        /// Enemy missiles prefer decoys: any decoy that the missile can acquire becomes its target,
        /// and the player is considered only when no decoy qualifies. Decoys are not compared by
        /// range, so the last acceptable decoy in list order wins. Hits on the player are tested in
        /// updateAOplayerAircraft, not here.
        /// </summary>
        private void updateAOenemyMissiles()
        {

            // Declared once but reset for each missile below, so no target carries over from one
            // missile to the next.
            AirborneObject target = null;
            AbfangGeometrie abfangGeo = new AbfangGeometrie();

            foreach ( AOmissile m in enemyMissiles )
            {
                //check if fuel is left, if not destroy missile

                if ( !( m.checkFuelLeft() ) )
                {
                    myVerwalterEffekte.addMissileExplosion( m.Position );
                    myAudioKomponente.playSoundFXExplosionSmall();
                    m.IsAlive = false;
                }
                else
                {
                    //get target geometry based on distance, reset on every pass in case the iinitial target has been neutralized
                    target = null;
                    abfangGeo = new AbfangGeometrie();

                    foreach ( AOplayerDecoy decoy in playerDecoys )
                    {
                        AbfangGeometrie ag = HilfsKlasse.berechneAbfangGeometrie( m, decoy );
                        if ( m.AcquireTarget( ag ) )
                        {
                            target = decoy;
                            abfangGeo = ag;
                        }
                    }
                    // The IsAlive check keeps missiles from chasing a destroyed player; they then
                    // fly on without steering until fuel or the map edge ends them.
                    if (( target == null ) && ( playerAircraft.IsAlive ) )
                    {
                        AbfangGeometrie ag = HilfsKlasse.berechneAbfangGeometrie( m, playerAircraft );
                        if ( m.AcquireTarget( ag ) )
                        {
                            target = playerAircraft;
                            abfangGeo = ag;
                        }
                    }
                    //change flight direction if applicable
                    if ( target != null )
                    {
                        m.changeFlightDirection( abfangGeo.ATA );
                    }

                    //accelerate
                    m.accelerate();

                    //move aircraft
                    if ( !( moveAircraft(m) ) )
                    {
                        //out of bounds
                        myVerwalterEffekte.addMissileExplosion( m.Position );
                        myAudioKomponente.playSoundFXExplosionSmall();
                        m.IsAlive = false;
                    }
                    myVerwalterEffekte.AddMissileExhaust( m.getExhaustPosition(), m.Heading );
                }
            }
        }

        /// <summary>
        /// Handles each fighter: hits by player AAMs, then either the takeoff roll or flight. In
        /// flight it avoids or collides with other airborne fighters, may ram the player, steers,
        /// moves, checks AAM hits again and may fire. Only the steering, movement and firing block
        /// checks IsAlive; the hit and collision checks and the takeoff movement run for a fighter
        /// already flagged dead as well.
        /// </summary>
        private void updateAOenemyAircraft()
        {
            AbfangGeometrie abfangGeo;
            // Holds GERADEAUS, LINKS or RECHTS. Each neighbour inside the warn range on either
            // side overwrites it, so the last close neighbour in list order decides the turn.
            int changeFlightDirection;          //0: do nothing, -1: turn left, 1: turn right

            foreach ( AOenemyAircraft aircraft in enemyAircraft )
            {
                // Reset for each fighter so that the previous fighter's avoidance decision does
                // not carry over.
                changeFlightDirection = Konstanten.GERADEAUS;

                //player missiles collisins with enemy aircraft
                foreach ( AOmissile missile in playerAAMissiles )
                {
                    if ( missile.CollisionRectangle.Intersects( aircraft.CollisionRectangle ) )
                    {
                        myVerwalterEffekte.addMissileExplosion( missile.Position );
                        myVerwalterEffekte.addAircraftExplosion( aircraft.Position );
                        myAudioKomponente.playSoundFXExplosionMedium();
                        missile.IsAlive = false;
                        aircraft.IsAlive = false;
                    }
                }
                
                // The takeoff speed 2.0 equals the enemy minSpeed; once reached, the fighter counts
                // as airborne and joins the avoidance and chase logic.
                if ( aircraft.Velocity >= Konstanten.EnemyFighter_TakeOffSpeed )
                {
                    //aircraft is already airborne, end launch sequence
                    aircraft.IsLaunching = false;
                }
                // A launching fighter only accelerates and moves: it is ignored by the avoidance
                // logic, cannot collide with other fighters, and cannot ram the player.
                if ( aircraft.IsLaunching )
                {
                    aircraft.accelerate();
                    if ( !( moveAircraft( aircraft )) )
                    {
                        myVerwalterEffekte.addAircraftExplosion( aircraft.Position );
                        myAudioKomponente.playSoundFXExplosionMedium();
                        aircraft.IsAlive = false;
                    }
                }
                else
                {
                    // Each pair is visited from both sides. A collision ends this fighter's scan
                    // with break, so the neighbours after it no longer affect its avoidance flag.
                    foreach ( AOenemyAircraft otherAircraft in enemyAircraft )
                    {
                        //skip same
                        if ( aircraft.Equals(otherAircraft) )
                            continue;

                        //check if aircraft collided, unless other aircraft is still in launch mode
                        if ( !otherAircraft.IsLaunching && aircraft.CollisionRectangle.Intersects( otherAircraft.CollisionRectangle ) )
                        {
                            //collision!!!
                            myVerwalterEffekte.addAircraftExplosion( aircraft.Position );
                            myVerwalterEffekte.addAircraftExplosion( otherAircraft.Position );

                            myAudioKomponente.playSoundFXExplosionMedium();

                            aircraft.IsAlive = false;
                            otherAircraft.IsAlive = false;

                            break;
                        }
                        
                        // Avoidance example: a neighbour closer than FighterCollisionWarnRange at
                        // ATA 40 sets LINKS, and the fighter turns with -1, the opposite of the +1
                        // a chase toward that side would use. A neighbour at ATA 150, well behind,
                        // causes no change.
                        abfangGeo = HilfsKlasse.berechneAbfangGeometrie(aircraft, otherAircraft);
                        
                        //change flight direction if necessary to prevent collision
                        if ( abfangGeo.targetRange < Konstanten.FighterCollisionWarnRange )
                        {
                            //close calls, change flight direction
                            if ( abfangGeo.ATA > 0 && abfangGeo.ATA < 120)
                            {
                                changeFlightDirection = Konstanten.LINKS;
                            }
                            else if ( abfangGeo.ATA < 0 && abfangGeo.ATA > -120 )
                            {
                                changeFlightDirection = Konstanten.RECHTS;
                            }
                        }
                    }
                    
                    //again check for collisions with player aircraft
                    if ( playerAircraft.CollisionRectangle.Intersects( aircraft.CollisionRectangle ) && playerAircraft.IsAlive )
                    {
                        //collision!!!
                        myVerwalterEffekte.addAircraftExplosion( playerAircraft.Position );
                        myVerwalterEffekte.addAircraftExplosion( aircraft.Position );

                        myAudioKomponente.playSoundFXExplosionMedium();

                        playerAircraft.IsAlive = false;
                        aircraft.IsAlive = false;
                    }

                    //if aircraft is still alive
                    if ( aircraft.IsAlive )
                    {
                        //change flight direction if collisionAvoidance is flaged
                        if ( changeFlightDirection == Konstanten.LINKS )
                        {
                            // Avoidance takes priority over chasing; only a fighter with no close
                            // neighbour steers toward the player.
                            aircraft.changeFlightDirection( -1.0f );
                        }
                        else if ( changeFlightDirection == Konstanten.RECHTS )
                        {
                            aircraft.changeFlightDirection( 1.0f );
                        }
                        else
                        {
                            //no need to avoid collision
                            if ( playerAircraft.IsAlive )
                            {
                                //check and correct the flight path of the AI aircraft
                                //to make it follow the player aircraft
                                abfangGeo = HilfsKlasse.berechneAbfangGeometrie( aircraft, playerAircraft );
                                // Chase steering makes a fixed one-step turn toward the player
                                // each frame, and an ATA of exactly zero leaves the heading
                                // unchanged. Once the player is dead, the else branch turns +1
                                // every frame, so the surviving fighters circle.
                                if ( abfangGeo.ATA > 0 )
                                {
                                    aircraft.changeFlightDirection( 1.0f );
                                }
                                else if ( abfangGeo.ATA < 0 )
                                {
                                    aircraft.changeFlightDirection( -1.0f );
                                }
                            }
                            else
                            {
                                //if player aircraft is already destroyed, 
                                //AI aircraft makes a wide left turn to approach airstrip
                                aircraft.changeFlightDirection( 1.0f );
                            }
                        }

                        //accelerate
                        aircraft.accelerate();

                        //move aircraft, check for out of bounds, remove on out of bounds
                        if ( !( moveAircraft( aircraft ) ) )
                        {
                            myVerwalterEffekte.addAircraftExplosion( aircraft.Position );
                            myAudioKomponente.playSoundFXExplosionMedium();
                            aircraft.IsAlive = false;
                        }
                        else
                        {
                            //check for player missile collisions again
                            foreach ( AOmissile missile in playerAAMissiles )
                            {
                                if ( missile.CollisionRectangle.Intersects( aircraft.CollisionRectangle ) )
                                {
                                    myVerwalterEffekte.addMissileExplosion( missile.Position );
                                    myVerwalterEffekte.addAircraftExplosion( aircraft.Position );
                                    myAudioKomponente.playSoundFXExplosionMedium();
                                    missile.IsAlive = false;
                                    aircraft.IsAlive = false;
                                }
                            }

                            //in case the player aircraft is not yet destroyed, prepare for firing back
                            //contraty to the player aircraft, AI airctafts can immediately launch the missiles
                            if ( (playerAircraft.IsAlive) && ( aircraft.prepareMissile()) )
                            {
                                //check for distancfe
                                abfangGeo = HilfsKlasse.berechneAbfangGeometrie( aircraft, playerAircraft );
                                // A fighter fires only when prepareMissile reports ready and
                                // acquireTarget accepts the geometry to the player. The missile
                                // starts at the fighter's position, heading and speed, and
                                // launchMissile is called only after the missile has been added.
                                if ( aircraft.acquireTarget( abfangGeo ) )
                                {
                                    //launch missile
                                    AOmissile missile = new AOmissile( aircraft.Position, ref txt_Missile, aircraft.Heading, aircraft.Velocity, aircraft.MissileType );
                                    enemyMissiles.Add( missile );
                                    aircraft.launchMissile();
                                    myAudioKomponente.playSoundFXMissileWarn();
                                }
                            }

                        }
                    }
                }
            }
        }

        /// <summary>
        /// Handles each engineer: hits by player AAMs and collisions with other engineers first. A
        /// living engineer then flies to the nearest destroyed airstrip, SAM site or HQ and repairs
        /// it on contact. When nothing is destroyed, it flies to the nearest HQ instead and lands
        /// there, which removes it. A close neighbour's avoidance turn replaces steering toward the
        /// goal for that frame.
        /// </summary>
        private void updateAOenemyEngineers()
        {
            AbfangGeometrie abfangGeo;
            int changeFlightDirection;          //0: no change, -1: turn left, 1: turn right
            GroundObject closestGroundObject;
            // closestGroundObjectDist starts at 100000 as the no-candidate distance, so only
            // objects nearer than that count. The HQ fallback below reuses the same variable
            // without resetting it.
            float closestGroundObjectDist, dist;

            foreach ( AOenemyEngineer engineer in enemyEngineers )
            {
                // Reset for each engineer so the previous engineer's avoidance decision does not
                // carry over.
                changeFlightDirection = Konstanten.GERADEAUS;

                //player missiles collisions with enemy helo engineers
                foreach ( AOmissile missile in playerAAMissiles )
                {
                    if ( missile.CollisionRectangle.Intersects( engineer.CollisionRectangle ) )
                    {
                        myVerwalterEffekte.addMissileExplosion( missile.Position );
                        myVerwalterEffekte.addAircraftExplosion( engineer.Position );
                        myAudioKomponente.playSoundFXExplosionMedium();
                        missile.IsAlive = false;
                        engineer.IsAlive = false;
                    }
                }

                // Engineers collide with each other whatever their IsAlive state, and a collision
                // destroys both; the other one gets a missile explosion effect and this one an
                // aircraft explosion.
                foreach ( AOenemyEngineer otherEngineer in enemyEngineers )
                {
                    //skip same
                    if ( engineer.Equals(otherEngineer) )
                        continue;
                    
                    //check if two helos collided
                    if ( engineer.CollisionRectangle.Intersects( otherEngineer.CollisionRectangle ) )
                    {
                        //collision!!!
                        myVerwalterEffekte.addMissileExplosion( otherEngineer.Position );
                        myVerwalterEffekte.addAircraftExplosion( engineer.Position );

                        myAudioKomponente.playSoundFXExplosionMedium();

                        otherEngineer.IsAlive = false;
                        engineer.IsAlive = false;

                    }
                    else
                    {
                        abfangGeo = HilfsKlasse.berechneAbfangGeometrie(engineer, otherEngineer);
                        
                        //change flight direction if necessary to prevent collision
                        if ( abfangGeo.targetRange < Konstanten.HeloCollisionWarnRange )
                        {
                            //close calls, change flight direction
                            if ( abfangGeo.ATA > 0 && abfangGeo.ATA < 120)
                            {
                                changeFlightDirection = Konstanten.LINKS;
                            }
                            else if ( abfangGeo.ATA < 0 && abfangGeo.ATA > -120 )
                            {
                                changeFlightDirection = Konstanten.RECHTS;
                            }
                        }
                    }
                }

                //move only when the engineer is still alive
                if ( engineer.IsAlive )
                {
                    // A rotor effect is added on each frame that a living engineer is processed,
                    // including while it hovers over a repair.
                    myVerwalterEffekte.AddRotorFX( engineer.Position );
                    //get closest destroyed ground based ojbect
                    closestGroundObject = null;
                    closestGroundObjectDist = 100000;

                    foreach ( GOenemyAirstrip gbo in enemyAirstrips )
                    {
                        if ( !gbo.IsAlive )
                        {
                            Vector2 diff = engineer.Position - gbo.Position;
                            dist = diff.Length();
                            if ( dist < closestGroundObjectDist )
                            {
                                closestGroundObjectDist = dist;
                                closestGroundObject = gbo;
                            }
                        }
                    }
                    foreach ( GOenemySAMSite gbo in enemySAMSites )
                    {
                        if ( !gbo.IsAlive )
                        {
                            Vector2 diff = engineer.Position - gbo.Position;
                            dist = diff.Length();
                            if ( dist < closestGroundObjectDist )
                            {
                                closestGroundObjectDist = dist;
                                closestGroundObject = gbo;
                            }
                        }
                    }
                    foreach ( GOenemyHQ gbo in enemyHQs )
                    {
                        if ( !gbo.IsAlive )
                        {
                            Vector2 diff = engineer.Position - gbo.Position;
                            dist = diff.Length();
                            if ( dist < closestGroundObjectDist )
                            {
                                closestGroundObjectDist = dist;
                                closestGroundObject = gbo;
                            }
                        }
                    }

                    //fly to closest destroyed ground target object
                    if ( closestGroundObject != null )
                    {
                        //test for collision with ground object, on collision test for repairs
                        if ( engineer.CollisionRectangle.Intersects( closestGroundObject.CollisionRectangle ) )
                        {
                            //go repairs
                            closestGroundObject.doRepairs();
                            // On contact the engineer repairs and skips straight to the next
                            // engineer without accelerating or moving. It stays over the object
                            // and repairs again every frame until the object no longer counts as
                            // destroyed, after which the search above picks a new goal.
                            myVerwalterEffekte.AddRepairMarker( closestGroundObject.Position );
                            continue;
                        }
                        //if ground obejct is nto reached, test for abort avoidance of other aircraft
                        if ( changeFlightDirection != Konstanten.GERADEAUS )
                        {
                            //abort aircraft collisions
                            engineer.changeFlightDirection( changeFlightDirection );
                        }
                        else
                        {
                            //direct to ground base
                            abfangGeo = HilfsKlasse.berechneAbfangGeometrie( engineer, closestGroundObject );
                            // The avoidance flag itself is passed as the turn amount above, while
                            // goal steering uses plus or minus one with the same sign rule as the
                            // fighters.
                            if ( abfangGeo.ATA != 0 )
                            {
                                if ( abfangGeo.ATA > 0 )
                                {
                                    engineer.changeFlightDirection( 1.0f );
                                }
                                else
                                {
                                    engineer.changeFlightDirection( -1.0f );
                                }
                            }
                        }
                    }
                    //if there is no closest ground object left, return to closest enemy HQ building
                    else
                    {
                        //abort aircraft collisions
                        if ( changeFlightDirection != Konstanten.GERADEAUS )
                        {
                            //abort aircraft collisions
                            engineer.changeFlightDirection( changeFlightDirection );
                        }
                        else
                        {
                            //find geographically closest enemy HQ
                            foreach ( GOenemyHQ hq in enemyHQs )
                            {
                                // This fallback includes HQs in any state, but it is only reached
                                // when the search above found no destroyed object, so every HQ
                                // here is alive.
                                dist = (engineer.Position - hq.Position ).Length();
                                if ( dist < closestGroundObjectDist )
                                {
                                    closestGroundObjectDist = dist;
                                    closestGroundObject = hq;
                                }
                            }
                            //check for helo collision with closest enemy HQ building
                            if ( engineer.CollisionRectangle.Intersects( closestGroundObject.CollisionRectangle ) )
                            { 
                                //destroy engineer and enter into HQ building
                                engineer.IsAlive = false;
                                ((GOenemyHQ)closestGroundObject).landEngineer();
                                // Landing flags the engineer dead so runGameSequence removes it,
                                // and reports it to the HQ through landEngineer; the engineer does
                                // not move on this frame.
                                continue;
                            }
                            //if HQ building is not yet reached, move to HQ building
                            abfangGeo = HilfsKlasse.berechneAbfangGeometrie( engineer, closestGroundObject );
                            if ( abfangGeo.ATA != 0 )
                            {
                                if ( abfangGeo.ATA > 0 )
                                {
                                    engineer.changeFlightDirection( 1.0f );
                                }
                                else
                                {
                                    engineer.changeFlightDirection( -1.0f );
                                }
                            }
                        }
                    }

                    //accelerate
                    engineer.accelerate();
                    //move
                    if ( !( moveAircraft( engineer ) ) )
                    {
                        //out of bounds -> crash
                        myVerwalterEffekte.addAircraftExplosion( engineer.Position );
                        myAudioKomponente.playSoundFXExplosionMedium();
                        engineer.IsAlive = false;
                    }
                    else
                    {
                        //test for player missile collisions again
                        foreach ( AOmissile missile in playerAAMissiles )
                        {
                            if ( missile.CollisionRectangle.Intersects( engineer.CollisionRectangle ) )
                            {
                                myVerwalterEffekte.addMissileExplosion( missile.Position );
                                myVerwalterEffekte.addAircraftExplosion( engineer.Position );
                                myAudioKomponente.playSoundFXExplosionMedium();
                                missile.IsAlive = false;
                                engineer.IsAlive = false;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Handles each SAM site. While it is alive, any player AGM touching it destroys both;
        /// while it is dead, a damage marker is added every frame. If the player is alive,
        /// armMissile is called even on dead sites, and living sites turn their turret one step
        /// toward the player and fire when armed and the target is acquired.
        /// </summary>
        private void updateGOenemySAMSites()
        {
            foreach ( GOenemySAMSite sam in enemySAMSites )
            {
                if ( sam.IsAlive )
                {
                    foreach ( AOmissile m in playerAGMissiles )
                    {
                        if ( m.CollisionRectangle.Intersects( sam.CollisionRectangle ) )
                        {
                            myVerwalterEffekte.addMissileExplosion( m.Position );
                            myVerwalterEffekte.addGroundTargetExplosion( sam.Position );
                            myAudioKomponente.playSoundFXExplosionBig();
                            m.IsAlive = false;
                            sam.IsAlive = false;
                            // After knockOut, this site becomes a goal for engineers and one of
                            // the destroyed objects that let HQs spawn them.
                            sam.knockOut();
                        }
                    }
                }
                else
                {
                    // The marker is requested again on every frame that the site stays destroyed.
                    myVerwalterEffekte.AddDamageMarker( sam.Position );
                }
                if ( playerAircraft.IsAlive  )
                {
                    sam.armMissile();
                    if ( sam.IsAlive )
                    {
                        //check for orientation of SAM turret, change if applicable
                        AbfangGeometrie abfangGeo = HilfsKlasse.berechneAbfangGeometrie( sam.Position, sam.Heading, playerAircraft.Position, playerAircraft.Heading );
                        if ( abfangGeo.ATA > 0 )
                        {
                            sam.changeAimingDirection( 1.0f );
                        }
                        else if ( abfangGeo.ATA < 0 )
                        {
                            sam.changeAimingDirection( -1.0f );
                        }
                        if ( sam.isArmedandReady() && sam.acquireTarget( abfangGeo ) )
                        {
                            // The missile starts along the line of sight abfangGeo.LOS at speed 0,
                            // not along the turret heading, so it leaves pointing straight at the
                            // player and gains speed through accelerate in updateAOenemyMissiles.
                            AOmissile m = new AOmissile( sam.Position, ref txt_Missile, abfangGeo.LOS, 0, sam.MissileType );
                            enemyMissiles.Add( m );
                            sam.launchMissile();
                            myAudioKomponente.playSoundFXMissileWarn();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Handles each airstrip: AGM hits and damage markers as for the SAM sites, then a fighter
        /// launch when prepareAircraft reports one ready and fewer fighters exist than twice the
        /// number of airstrips. Destroyed airstrips still count toward the cap: with three
        /// airstrips, one of them destroyed, up to six fighters may be in the air.
        /// </summary>
        private void updateGOenemyAirstrips()
        {
            foreach ( GOenemyAirstrip ab in enemyAirstrips )
            {
                if ( ab.IsAlive )
                {
                    foreach ( AOmissile m in playerAGMissiles )
                    {
                        if ( m.CollisionRectangle.Intersects( ab.CollisionRectangle ) )
                        {
                            myVerwalterEffekte.addMissileExplosion( m.Position );
                            myVerwalterEffekte.addGroundTargetExplosion( ab.Position );
                            myAudioKomponente.playSoundFXExplosionBig();
                            m.IsAlive = false;
                            ab.IsAlive = false;
                            ab.knockOut();
                        }
                    }
                }
                else
                {
                    myVerwalterEffekte.AddDamageMarker( ab.Position );
                }

                // prepareAircraft is called for destroyed airstrips as well as living ones; the
                // cap below is checked only when it reports ready.
                if ( ab.prepareAircraft() )
                {
                    if ( enemyAircraft.Count < enemyAirstrips.Count * 2)
                    {
                        // The new fighter starts at speed 0 and in launch mode.
                        // updateAOenemyAircraft ends the launch once speed reaches the takeoff
                        // speed 2.0, the EnemyFighterType minSpeed.
                        AOenemyAircraft newAircraft = new AOenemyAircraft( ab.LaunchPosition, ref txt_EnemyFighter, ref txt_FighterShadow, ab.LaunchDirection, 0, ab.AircraftType, ab.MissileType );
                        enemyAircraft.Add( newAircraft );
                        // launchAircraft is called only after a fighter was actually added, so the
                        // airstrip is told of a launch only when one happened.
                        ab.launchAircraft();
                    }
                }
            }
        }

        /// <summary>
        /// Handles each HQ: AGM hits as for the other ground objects, then an engineer spawn at the
        /// HQ. A spawn needs prepareEngineer to report ready, fewer engineers than HQs, at least
        /// one destroyed airstrip, SAM site or HQ, and no engineer within HeloCollisionWarnRange of
        /// this HQ. With two HQs, one engineer in the air and a destroyed SAM site, a second
        /// engineer spawns once the first has flown out of range.
        /// </summary>
        private void updateGOenemyHQs()
        {
            foreach ( GOenemyHQ hq in enemyHQs )
            {
                if ( hq.IsAlive )
                {
                    foreach ( AOmissile m in playerAGMissiles )
                    {
                        if ( m.CollisionRectangle.Intersects( hq.CollisionRectangle ) )
                        {
                            myVerwalterEffekte.addMissileExplosion( m.Position );
                            myVerwalterEffekte.addGroundTargetExplosion( hq.Position );
                            myAudioKomponente.playSoundFXExplosionBig();
                            m.IsAlive = false;
                            hq.IsAlive = false;
                            hq.knockOut();
                        }
                    }
                }
                else
                {
                    myVerwalterEffekte.AddDamageMarker( hq.Position );
                }

                if ( hq.prepareEngineer() )
                {
                    if ( enemyEngineers.Count < enemyHQs.Count )
                    {
                        //search for places to heal up
                        bool airBaseAvailable = false;
                        // The three searches look for any destroyed ground object. Each later
                        // search runs only if the earlier ones found none, and break stops at the
                        // first find.
                        foreach ( GOenemyAirstrip ab in enemyAirstrips )
                        {
                            if ( !ab.IsAlive )
                            {
                                airBaseAvailable = true;
                                break;
                            }
                        }
                        if ( !airBaseAvailable )
                        {
                            foreach ( GOenemySAMSite sam in enemySAMSites )
                            {
                                if ( !sam.IsAlive )
                                {
                                    airBaseAvailable = true;
                                    break;
                                }
                            }
                        }
                        if ( !airBaseAvailable )
                        {
                            foreach ( GOenemyHQ hq2 in enemyHQs )
                            {
                                if ( !hq2.IsAlive )
                                {
                                    airBaseAvailable = true;
                                    break;
                                }
                            }
                        }
                        if ( airBaseAvailable )
                        {
                            //check against enemy engineers close to the airstrip
                            bool tooCloseToOtherEngineer = false;
                            // A new engineer appears at hq.Position, so spawning while another is
                            // within warn range of the HQ would put the two where
                            // updateAOenemyEngineers steers them apart or lets them collide; the
                            // spawn waits instead.
                            foreach ( AOenemyEngineer eng in enemyEngineers )
                            {
                                AbfangGeometrie abfangGeo = HilfsKlasse.berechneAbfangGeometrie(eng, hq);
                                if ( abfangGeo.targetRange <= Konstanten.HeloCollisionWarnRange )
                                {
                                    tooCloseToOtherEngineer = true;
                                }
                            }
                            if ( !tooCloseToOtherEngineer )
                            {
                                //spawn engineer
                                AOenemyEngineer newEngineer = new AOenemyEngineer( hq.Position, ref txt_EnemyHelo, ref txt_HeloShadow );
                                enemyEngineers.Add( newEngineer );
                                // launchEngineer is reached only after the new engineer has been
                                // added to the list.
                                hq.launchEngineer();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Draws the map through the background manager first, then everything else in one sprite
        /// batch with the camera's transform. With SpriteSortMode.BackToFront, the layer depth
        /// passed with each sprite decides what overlaps what, not the order of the draw calls
        /// below. Dead ground objects are still drawn, dead airborne objects have already been
        /// removed from their lists, and the player aircraft is drawn only while alive.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            base.Draw(gameTime);
            
            myVerwalterHintergrund.Draw(Kamera);

            mySpriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend, null, null, null, null, myCamera.TransformMatrix);

            // Effects and SAM sites receive the current viewport rectangle; the other objects are
            // drawn without it.
            myVerwalterEffekte.Draw( mySpriteBatch, myViewPort );

            //draw airbases/carriers, drawIt() function does the culling itseld, it is unecessary here to test for visiblity
            //draw SAM sites
            foreach ( GOenemySAMSite sam in enemySAMSites )
            {
                sam.Draw( mySpriteBatch, myViewPort );
            }
            //draw enemy airifields
            foreach ( GOenemyAirstrip ab in enemyAirstrips )
            {
                ab.Draw( mySpriteBatch );
            }
            //draw enemy HQ
            foreach ( GOenemyHQ hq in enemyHQs )
            {
                hq.Draw( mySpriteBatch );
            }

            //draw enemy missiles
            foreach ( AOmissile m in enemyMissiles )
            {
                m.Draw(mySpriteBatch);
            }

            //draw airborne enemies
            foreach ( AOenemyAircraft air in enemyAircraft )
            {
                air.Draw( mySpriteBatch );
            }

            foreach ( AOenemyEngineer eng in enemyEngineers )
            {
                eng.Draw( mySpriteBatch );
            }

            //draw player AM missiles
            foreach ( AOmissile m in playerAAMissiles )
            {
                m.Draw(mySpriteBatch);
            }

            //draw player AG missiles
            foreach ( AOmissile m in playerAGMissiles )
            {
                m.Draw(mySpriteBatch);
            }

            //draw player aircraft
            if ( playerAircraft.IsAlive )
            {
                playerAircraft.Draw( mySpriteBatch );
            }

            //draw player decoys
            foreach ( AOplayerDecoy m in playerDecoys )
            {
                m.Draw(mySpriteBatch);
            }

            //draw HUD
            playerHomebase.Draw( mySpriteBatch );

            // The HUD is drawn inside the same camera-transformed batch, so its screen-fixed
            // positions are computed by offsetting from the camera position.
            drawHUD( gameTime );

            mySpriteBatch.End();

        }

        /// <summary>
        /// Draws the missile counter, then either the victory or the defeat image centred on
        /// screen, or, in other phases and for a living player, the acceleration indicator and the
        /// reticle. Positions are world coordinates offset from the camera position, because the
        /// batch already applies the camera transform.
        /// </summary>
        private void drawHUD(GameTime gameTime)
        {
            //draw missile shots and current attack mode (left of reticle)
            Vector2 shotsPosition = new Vector2( myCamera.position.X + myViewPort.Width - 300, myCamera.position.Y + 120 );
            // The offset is added inside the draw call before each icon, so the first icon already
            // sits 36 pixels to the right of the start. With a viewport 1280 wide, four icons land
            // at x = 1016, 1052, 1088 and 1124 relative to the camera, 120 pixels down.
            Vector2 shotOffset = new Vector2( 36, 0 );
            Color hudColor;
            SpriteEffects se = SpriteEffects.None;
            // Icons flipped vertically show air-to-ground mode in the counter.
            if ( playerAircraft.AttackMode == Konstanten.Air2GroundMode )
            {
                se = SpriteEffects.FlipVertically;
            }
            // One icon is drawn for each possible shot: the first MissileShotsLeft icons are white
            // and the rest grey. MaxShots 4 with one shot left gives one white and three grey
            // icons.
            for ( int i = 0 ; i < playerAircraft.MaxShots ; i++ )
            {
                //draw lit missile
                if ( i < playerAircraft.MissileShotsLeft )
                {
                    hudColor = Color.White;
                }
                else
                {
                    hudColor = Color.Gray;
                }

                mySpriteBatch.Draw( txt_HUDmissilesLeft, shotsPosition += shotOffset, null, hudColor, 0, new Vector2( 32 ), 1, se, Konstanten.LayerDepthHUD );
            }

            if ( myGameStatus == SpielStatus.GameOverVictoryPlayer1 )
            {
                //draw victory
                shotsPosition = new Vector2( myCamera.position.X + ( GraphicsDevice.Viewport.Width / 2 ), myCamera.position.Y + ( GraphicsDevice.Viewport.Height / 2 ) );
                // Using half the texture size as the origin centres the image on the middle of the
                // viewport.
                mySpriteBatch.Draw( txt_HUDgameOverVictory, shotsPosition, null, Color.White, 0, new Vector2( txt_HUDgameOverVictory.Width / 2, txt_HUDgameOverVictory.Height / 2 ), 1, SpriteEffects.None , Konstanten.LayerDepthHUD);
            }
            else if ( myGameStatus == SpielStatus.GameOverDefeat )
            {
                //draw defeat
                shotsPosition = new Vector2( myCamera.position.X + ( GraphicsDevice.Viewport.Width / 2 ), myCamera.position.Y + ( GraphicsDevice.Viewport.Height / 2 ) );
                mySpriteBatch.Draw( txt_HUDgameOverDefeat, shotsPosition, null, Color.White, 0, new Vector2( txt_HUDgameOverDefeat.Width / 2, txt_HUDgameOverDefeat.Height / 2 ), 1, SpriteEffects.None , Konstanten.LayerDepthHUD);
            }
            else
            {
                //draw reticle

                if ( playerAircraft.IsAlive )
                {
                    //draw indicator for when player is accelerating
                    if ( playerAircraft.IsAccelerating )
                    {
                        shotsPosition = playerAircraft.getExhaustPosition();
                        // The indicator is drawn at the exhaust position, rotated by the heading
                        // converted to radians. It uses the player aircraft's layer depth, so it
                        // sorts with the aircraft rather than with the HUD.
                        mySpriteBatch.Draw( txt_HUDaccelerating, shotsPosition, null, Color.White, MathHelper.ToRadians( playerAircraft.Heading) , new Vector2( 16 ), 1, SpriteEffects.None , Konstanten.LayerDepthPlayerAircraft);
                    }
                    
                    // The reticle sits where updatePlayerHUDReticle last placed it through
                    // ReticleOn; the texture follows the attack mode.
                    if ( playerAircraft.HasTarget  )
                    {
                        if ( playerAircraft.AttackMode == Konstanten.Air2AirMode )
                        //air to air reticle
                        {
                            mySpriteBatch.Draw( txt_HUDreticleAA, playerAircraft.ReticlePosition, null, Color.White, 0, new Vector2( 32 ), 1, SpriteEffects.None , Konstanten.LayerDepthHUDReticle);
                        }
                        else
                        {
                        //air to ground reticle
                            mySpriteBatch.Draw( txt_HUDreticleAG, playerAircraft.ReticlePosition, null, Color.White, 0, new Vector2( 32 ), 1, SpriteEffects.None , Konstanten.LayerDepthHUDReticle);
                        }
                    }
                }
            }
        }

        private bool isDestroyed( SpielObjekt pObject )
        {
            if ( pObject.IsAlive )
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Predicate that checkGameVictoryConditions passes to Any for the three ground object
        /// lists.
        /// </summary>
        private bool isNotDestroyed( SpielObjekt pObject )
        {
            if ( pObject.IsAlive )
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Moves any airborne object by one frame and returns false once it ends outside the map.
        /// The velocity vector comes from heading and speed. Inside the border zone a wind vector
        /// is added and the heading turns two steps toward the wind's direction; the speed is then
        /// recomputed, capped at VMax and stored. The position moves by the full velocity vector,
        /// wind included.
        /// </summary>
        private bool moveAircraft( AirborneObject pAircraft)
        {
            //baseline, calculate movement of aircraft in every global frame

            //calculate VelocityVector from heading and velocity
            pAircraft.VelocityVector = HilfsKlasse.berechneGeschwindigkeitsVektor( pAircraft.Heading, pAircraft.Velocity );

            //calculate non angle velocity
            float velocity = Math.Min( pAircraft.VMax, pAircraft.VelocityVector.Length() );

            Vector2 windSpeedVector;

            //check if player is approaching world map borders, if so, apply wind force to counter acceleration into borders
            if ( pruefeWeltGrenzenAnnaeherung( pAircraft.Position ) )
            {
                // Both the wind vector and its heading come from HilfsKlasse, based on the map
                // size and the current position.
                windSpeedVector = HilfsKlasse.berechneGegenwindVektor( WeltBreite, WeltHoehe, pAircraft.Position );
                
                //depending on wind vector direction, adjust the aircraft's heading
                float windheading = HilfsKlasse.berechneFlugRichtung( windSpeedVector );

                //check that the initial player heading is also between 0 and 360
                if ( windheading < 0 )
                {
                    // A single wrap brings the wind heading into 0 to 360; exactly 360 is left
                    // unchanged.
                    windheading += 360;
                }
                else if ( windheading > 360 )
                {
                    windheading -= 360;
                }

                //if aircraft is near 0 degrees
                if ( pAircraft.Heading >= 180 )
                {
                    //turn left
                    if ( pAircraft.Heading < windheading )
                    {
                        // The branches pick +1 when the wind heading lies less than 180 degrees
                        // ahead of the heading, counting in increasing degrees, and -1 otherwise,
                        // applying the chosen step twice per frame. Heading 200 with wind 270
                        // gives +1, heading 100 with wind 20 gives -1, and heading 50 with wind
                        // 300 gives -1.
                        pAircraft.changeFlightDirection(1);
                        pAircraft.changeFlightDirection(1);
                    }
                    //turn right
                    else
                    {
                        float aheading = pAircraft.Heading - windheading;

                        // Heading 350 with wind 90 gives a difference of 260, so the aircraft
                        // takes +1 steps across 360 toward 90 instead of the long way round with
                        // -1.
                        if ( aheading >= 180 )
                        {
                            pAircraft.changeFlightDirection(1);
                            pAircraft.changeFlightDirection(1);
                        }
                        else
                        {
                            pAircraft.changeFlightDirection(-1);
                            pAircraft.changeFlightDirection(-1);
                        }
                    }
                }
                //aircraft is turning towards 0 degrees
                else
                {
                    if ( pAircraft.Heading > windheading )
                    {
                        //turn right
                        pAircraft.changeFlightDirection(-1);
                        pAircraft.changeFlightDirection(-1);
                    }
                    else
                    {
                        float aheading = windheading - pAircraft.Heading;

                        if ( aheading >= 180 )
                        {
                            //turn right
                            pAircraft.changeFlightDirection(-1);
                            pAircraft.changeFlightDirection(-1);
                        }
                        else
                        {
                            //turn left
                            pAircraft.changeFlightDirection(1);
                            pAircraft.changeFlightDirection(1);
                        }
                    }
                }

                // The wind is added after the heading change, so it acts on this frame's step
                // whatever turn was just made.
                pAircraft.VelocityVector += windSpeedVector;

                // If the recomputed speed is not above the wind's own length, the stored speed is
                // set to GegenwindGeschwindigkeit so the object still has speed next frame. A wind
                // of length 3 and a resulting vector of length 2.5 give GegenwindGeschwindigkeit.
                velocity = Math.Min( pAircraft.VMax, pAircraft.VelocityVector.Length() );

                // check if velocity is 0 or smaller, set speed back to minimum in that case
                if ( velocity <= windSpeedVector.Length() )
                {
                    velocity = Konstanten.GegenwindGeschwindigkeit;
                }
            }

            // The stored speed is capped at VMax, but this frame's step uses the uncapped vector,
            // so the cap only takes effect through the next frame's vector.
            pAircraft.Velocity = velocity;

            //calculate new position
            pAircraft.Position += pAircraft.VelocityVector;

            //check for world boundaries, if aircraft is destroyed, RTB problems e.g.
            if ( pruefeWeltGrenzenUeberschreitung( pAircraft.Position ) )
            {
                // The check uses the position after the move, so an object is reported on the
                // first frame it crosses an edge. Callers decide what follows: an explosion for
                // aircraft and missiles, a silent removal for decoys.
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns true within GegenwindBereich pixels of any edge. On a map 3000 wide with a zone
        /// of 100, X values of 2950 or 50 trigger it and 1500 does not.
        /// </summary>
        private bool pruefeWeltGrenzenAnnaeherung(Vector2 pPosition)
        {
            if ( pPosition.X > WeltBreite - Konstanten.GegenwindBereich ||
                pPosition.Y > WeltHoehe - Konstanten.GegenwindBereich ||
                pPosition.Y < Konstanten.GegenwindBereich ||
                pPosition.X  < Konstanten.GegenwindBereich )
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Only positions strictly beyond an edge count, so a position exactly on 0 or on the width
        /// or height is still inside.
        /// </summary>
        private bool pruefeWeltGrenzenUeberschreitung(Vector2 pPosition)
        {
            if ( pPosition.X > WeltBreite ||
                pPosition.Y > WeltHoehe ||
                pPosition.Y < 0 ||
                pPosition.X  < 0 )
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Pausing is allowed only during regular play, not during the start, the launch or either
        /// game over phase.
        /// </summary>
        public bool isPausable()
        {
            if ( myGameStatus == SpielStatus.GameRunning)
            {
                return true;
            }

            return false;
        }
    }
}
