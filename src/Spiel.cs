#region Using-Direktiven

using System;
using System.IO;
using System.Linq;

using System.Xml.Serialization;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Storage;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

using AirSuP.SceneStart;
using AirSuP.SceneMenu;
using AirSuP.SceneSinglePlayer;

#endregion

namespace AirSuP
{
    public class SpielerProfil
    {
        #region ATTRIBUTES

        public int punkteStand;
        public bool[] completedLevels = new bool[Konstanten.MaxLevelNo];

        #endregion

        #region CONSTRUCTOR

        public SpielerProfil()
        {
        }

        #endregion
    }

    public class Spiel : Microsoft.Xna.Framework.Game
    {
        #region Felder

        // The Graphics device manager
        private GraphicsDeviceManager graphics;

        // The Sprite Batch
        private SpriteBatch spriteBatch;

        private bool loadedPrefs;
        private bool loadedProfile;
        private bool GameSaveRequested;

        IAsyncResult result;
        object stateobj;

        StorageDevice device;

        private PlayerIndex myPlayerIndex;
        private bool myPlayerIndexInitialisiert = false;

        private bool myPlayerProfileSignedInAtGameStart = false;
        private bool myPlayerUsesGamepad;
        private bool marketPlaceHasBeenShown = false;

        private SpielerProfil mySpielerProfil;

        AudioKomponente audioKomponente;
        private float lautstaerkeMusik;
        private float lautstaerkeEffekte;

        private KeyboardState myKeyBoardStateAktuell;
        private KeyboardState myKeyBoardStateVorher;

        private GamePadState gamePadStateAktuell;
        private GamePadState gamePadStateVorher;

        VerwalterAbbruch verwalterAbbruch;
        VerwalterStart verwalterStart;
        LadeSchirm verwalterDateiSystem;
        HinweisSchirm verwalterHinweise;
        MenuManagerComponent verwalterMenue;
        MenuAnimator verwalterAnimation;
        SinglePlayerManager verwalterSinglePlayer;

        bool istPausiert = false;

        bool istDisplayOK = true;

        bool istPCversion;

        #endregion

        #region Eigenschaften

        public bool IsPCversion
        {
            get { return istPCversion; }
        }

        public PlayerIndex MyPlayerIndex
        {
            get { return myPlayerIndex; }
            set { myPlayerIndex = value; }
        }

        public bool MyPlayerUsesGamepad
        {
            get { return myPlayerUsesGamepad; }
            set { myPlayerUsesGamepad = value; }
        }

        public bool LoadedPrefs
        {
            get { return loadedPrefs; }
            set { loadedPrefs = value; }
        }

        public bool LoadedProfile
        {
            get { return loadedProfile; }
            set { loadedProfile = value; }
        }

        public KeyboardState KeyBoardStateAktuell
        {
            get { return myKeyBoardStateAktuell; }
        }

        public KeyboardState KeyBoardStateVorher
        {
            get { return myKeyBoardStateVorher; }
        }

        public GamePadState MyGamePadStateAktuell
        {
            get { return gamePadStateAktuell; }
        }

        public GamePadState MyGamePadStateVorher
        {
            get { return gamePadStateVorher; }
        }

        public SpielerProfil MySpielerProfil
        {
            get { return mySpielerProfil; }
            set { mySpielerProfil = value; }
        }

        public float LautstaerkeMusik
        {
            get { return lautstaerkeMusik; }
            set { lautstaerkeMusik = Math.Min(Konstanten.MaxVolumeMusic, value); }
        }

        public float LautstaerkeEffekte
        {
            get { return lautstaerkeEffekte; }
            set { lautstaerkeEffekte = Math.Min(Konstanten.MaxVolumeFX, value); }
        }

        public StorageDevice Device
        {
            get { return device; }
            set { device = value; }
        }

        #endregion

        #region Allgemeine Spielstart
        #region Konstruktor

        public Spiel()
        {
            graphics = new GraphicsDeviceManager(this);
            // Game.Content is used for content that persists the entire game
            Content.RootDirectory = "Content";
#if WINDOWS
            istPCversion = true;
#endif

            // Create the Gamer Services component 
            //      and add it to the Components collection
            Components.Add(new GamerServicesComponent(this));
        }

        #endregion
        #region Initialisation

        /// <summary>
        /// Allows the game to perform any initialization 
        ///     it needs to before starting to run.
        /// This is where it can query for any required services 
        ///     and load any non-graphic
        /// related content.  Calling base.Initialize will enumerate 
        ///     through any components
        /// and initialize them as well.
        /// </summary>
        protected override void Initialize()
        {
            MyPlayerIndex = PlayerIndex.One;
            MyPlayerUsesGamepad = true;
            lautstaerkeMusik = Konstanten.DefaultVolumeMusic;
            lautstaerkeEffekte = Konstanten.DefaultVolumeSoundFX;

            mySpielerProfil = new SpielerProfil();
            mySpielerProfil.completedLevels = new bool[Konstanten.MaxLevelNo];

            audioKomponente = new AudioKomponente(this);
            Components.Add(audioKomponente);
            Services.AddService(typeof(AudioKomponente), audioKomponente);

            #region display mode

            // Read the display mode
            DisplayMode myMode = GraphicsDevice.DisplayMode;

            // check if the mode is big enough
            if (myMode.Width >= 1280 && myMode.Height >= 720)
            {
                // use the display resolution
                graphics.PreferredBackBufferWidth = myMode.Width;
                graphics.PreferredBackBufferHeight = myMode.Height;

            }
            else
            {
                // use HD resolution
                graphics.PreferredBackBufferWidth = 1280;
                graphics.PreferredBackBufferHeight = 720;
            }
            istDisplayOK = true;

            graphics.IsFullScreen = true;
            graphics.ApplyChanges();

            #endregion

            Window.Title = "FIGHTER MISSION: AIR SUPERIORITY!";

            #region Services

            #region verwalterAbbruch

            verwalterAbbruch = new VerwalterAbbruch(this);
            Components.Add(verwalterAbbruch);
            Services.AddService(typeof(VerwalterAbbruch), verwalterAbbruch);
            #endregion
            #region verwalterStart

            verwalterStart = new VerwalterStart(this);
            Components.Add(verwalterStart);
            Services.AddService(typeof(VerwalterStart), verwalterStart);
            #endregion
            #region verwalterDateiSystem

            verwalterDateiSystem = new LadeSchirm(this);
            Components.Add(verwalterDateiSystem);
            Services.AddService(typeof(LadeSchirm), verwalterDateiSystem);
            #endregion
            #region verwalterHinweise

            verwalterHinweise = new HinweisSchirm(this);
            Components.Add(verwalterHinweise);
            Services.AddService(typeof(HinweisSchirm), verwalterHinweise);

            #endregion
            #region verwalterMenue

            verwalterMenue = new MenuManagerComponent(this);
            verwalterMenue.DrawOrder = 3;
            Components.Add(verwalterMenue);
            Services.AddService(typeof(MenuManagerComponent), verwalterMenue);

            #endregion
            #region verwalterAnimation

            verwalterAnimation = new MenuAnimator(this);
            verwalterAnimation.DrawOrder = 4;
            Components.Add(verwalterAnimation);
            Services.AddService(typeof(MenuAnimator), verwalterAnimation);

            #endregion
            #region verwalterSinglePlayer

            verwalterSinglePlayer = new SinglePlayerManager(this);
            verwalterSinglePlayer.DrawOrder = 2;
            Components.Add(verwalterSinglePlayer);
            Services.AddService(typeof(SinglePlayerManager), verwalterSinglePlayer);

            #endregion

            #endregion

            base.Initialize();

            #region Menues

            if (istDisplayOK)
            {
                aktiviereVerwalterStart();
            }
            else
            {
                aktiviereVerwalterAbbruch();
            }

            #endregion
        }
        #endregion
        #region LoadContent/UnloadContent

        /// <summary>
        /// LoadContent will be called once per game and is the place to 
        ///     load
        /// all of your content.
        /// </summary>
        protected override void LoadContent()
        {
            // Create a new SpriteBatch, which can be used to draw textures.
            spriteBatch = new SpriteBatch(GraphicsDevice);

            base.LoadContent();
        }

        /// <summary>
        /// UnloadContent will be called once per game and is the place to 
        ///     unload
        /// all content.
        /// </summary>
        protected override void UnloadContent()
        {
            base.UnloadContent();
        }

        #endregion
        #endregion

        #region Allgemein Ablauf

        protected override void Update(GameTime gameTime)
        {
            #region Spieler-Eingaben erfassen   (getSpielereingaben)

            gamePadStateVorher = gamePadStateAktuell;
            gamePadStateAktuell = GamePad.GetState(MyPlayerIndex);
            if (IsPCversion)
            {
                myKeyBoardStateVorher = myKeyBoardStateAktuell;
                myKeyBoardStateAktuell = Keyboard.GetState();
            }

            #endregion

            #region Abbruchsbedingungen

            if (!this.IsActive)
            {
                pauseGame();
            }

            // If the Guide is visible pause the game
            if (Guide.IsVisible)
            {
                pauseGame();
            }

            // check for start button or escape key to pause game
            GamePadState gpStateAktuell = MyGamePadStateAktuell;
            GamePadButtons buttonsAktuell = gpStateAktuell.Buttons;

            if (buttonsAktuell.Start == ButtonState.Pressed &&
                MyGamePadStateVorher.Buttons.Start == ButtonState.Released ||
                (myKeyBoardStateAktuell.IsKeyDown(Keys.Escape) &&
                myKeyBoardStateVorher.IsKeyUp(Keys.Escape)))
            {
                pauseGame();
            }

            // checking if the controller has disconnected
            if (!gamePadStateAktuell.IsConnected && gamePadStateVorher.IsConnected)
            {
                pauseGame();
            }

            #endregion



            base.Update(gameTime);
        }

        protected override void Draw(GameTime gameTime)
        {
            GraphicsDevice.Clear(Color.White);

            base.Draw(gameTime);
        }

        public void aktiviereVerwalterAbbruch()
        {
            verwalterAbbruch.Enabled = true;
            verwalterAbbruch.Visible = true;

            verwalterStart.Enabled = false;
            verwalterStart.Visible = false;

            verwalterDateiSystem.Enabled = false;
            verwalterDateiSystem.Visible = false;

            verwalterMenue.Enabled = false;
            verwalterMenue.Visible = false;

            verwalterAnimation.Enabled = false;
            verwalterAnimation.Visible = false;

            verwalterSinglePlayer.Enabled = false;
            verwalterSinglePlayer.Visible = false;
        }

        public void aktiviereVerwalterStart()
        {
            verwalterAbbruch.Enabled = false;
            verwalterAbbruch.Visible = false;

            verwalterStart.Enabled = true;
            verwalterStart.Visible = true;

            verwalterDateiSystem.Enabled = false;
            verwalterDateiSystem.Visible = false;

            verwalterMenue.Enabled = false;
            verwalterMenue.Visible = false;

            verwalterAnimation.Enabled = false;
            verwalterAnimation.Visible = false;

            verwalterSinglePlayer.Enabled = false;
            verwalterSinglePlayer.Visible = false;
        }

        private void aktiviereVerwalterMenueStumm()
        {
            verwalterAbbruch.Enabled = false;
            verwalterAbbruch.Visible = false;

            verwalterStart.Enabled = false;
            verwalterStart.Visible = false;

            verwalterDateiSystem.Enabled = false;
            verwalterDateiSystem.Visible = false;

            audioKomponente.stopMusic();

            verwalterMenue.Enabled = true;
            verwalterMenue.Visible = true;

            verwalterAnimation.Enabled = false;
            verwalterAnimation.Visible = false;

            verwalterSinglePlayer.Enabled = false;
            verwalterSinglePlayer.Visible = false;
        }

        public void aktiviereVerwalterDateiSystem()
        {
            verwalterAbbruch.Enabled = false;
            verwalterAbbruch.Visible = false;

            verwalterStart.Enabled = false;
            verwalterStart.Visible = false;

            verwalterDateiSystem.Enabled = true;
            verwalterDateiSystem.Visible = true;

            verwalterMenue.Enabled = false;
            verwalterMenue.Visible = false;

            verwalterAnimation.Enabled = false;
            verwalterAnimation.Visible = false;

            verwalterSinglePlayer.Enabled = false;
            verwalterSinglePlayer.Visible = false;
        }

        public void aktiviereHinweisSchirm()
        {
            verwalterAbbruch.Enabled = false;
            verwalterAbbruch.Visible = false;

            verwalterStart.Enabled = false;
            verwalterStart.Visible = false;

            verwalterDateiSystem.Enabled = false;
            verwalterDateiSystem.Visible = false;

            audioKomponente.stopMusic();

            verwalterHinweise.Enabled = true;
            verwalterHinweise.Visible = true;

            verwalterMenue.Enabled = false;
            verwalterMenue.Visible = false;

            verwalterAnimation.Enabled = false;
            verwalterAnimation.Visible = false;

            verwalterSinglePlayer.Enabled = false;
            verwalterSinglePlayer.Visible = false;
        }

        public void aktiviereVerwalterMenue()
        {
            verwalterAbbruch.Enabled = false;
            verwalterAbbruch.Visible = false;

            verwalterStart.Enabled = false;
            verwalterStart.Visible = false;

            verwalterDateiSystem.Enabled = false;
            verwalterDateiSystem.Visible = false;

            audioKomponente.stopMusic();

            verwalterHinweise.Enabled = false;
            verwalterHinweise.Visible = false;

            verwalterMenue.Enabled = true;
            verwalterMenue.Visible = true;

            verwalterAnimation.Enabled = true;
            verwalterAnimation.Visible = true;

            audioKomponente.playMusicMenu();

            verwalterSinglePlayer.Enabled = false;
            verwalterSinglePlayer.Visible = false;
        }

        public void aktiviereVerwalterSinglePlayer(int pLevel)
        {
            verwalterAbbruch.Enabled = false;
            verwalterAbbruch.Visible = false;

            verwalterStart.Enabled = false;
            verwalterStart.Visible = false;

            verwalterDateiSystem.Enabled = false;
            verwalterDateiSystem.Visible = false;

            verwalterMenue.Enabled = false;
            verwalterMenue.Visible = false;

            verwalterAnimation.Enabled = false;
            verwalterAnimation.Visible = false;

            audioKomponente.stopMusic();

            verwalterSinglePlayer.initSinglePlayerGame(pLevel);
            verwalterSinglePlayer.Enabled = true;
            verwalterSinglePlayer.Visible = true;

            audioKomponente.playMusicInGame();
        }

        public void spielEinstieg()
        {
            verwalterMenue.initStartButtonMenue();
            aktiviereVerwalterMenueStumm();
        }

        public void initialisiereSpieler(PlayerIndex pIndex)
        {
            MyPlayerIndex = pIndex;
            myPlayerIndexInitialisiert = true;

            try
            {
                if (!IsPCversion)
                {
                    SignedInGamer tmpGamer = Gamer.SignedInGamers[MyPlayerIndex];

                    // check if there is no gamer signed in and the guide is not visible
                    if (tmpGamer == null && !Guide.IsVisible)
                    {
                        // force the player to sign in or create a new profile
                        Guide.ShowSignIn(1, false);
                    }
                }
            }
            catch
            {
                // game was not able to determine the player's profile
            }

            aktiviereVerwalterDateiSystem();
        }

        public void ladeVorgangFertig()
        {
            myPlayerProfileSignedInAtGameStart = true;
            audioKomponente.lautStaerkeAktualisieren();
        }

        public void ladeVorgangAbgebrochen()
        {
            myPlayerProfileSignedInAtGameStart = false;
            audioKomponente.lautStaerkeAktualisieren();
        }

        private void pauseGame()
        {
            if (istPausiert)
            {
                return;
            }

            if (verwalterSinglePlayer.Enabled && verwalterSinglePlayer.isPausable())
            {
                pauseSinglePlayer();
            }
        }

        public void continueGame()
        {
            if (verwalterSinglePlayer.Visible)
            {
                continueSinglePlayer();
            }
        }

        public void abortGame()
        {
            istPausiert = false;
            verwalterMenue.restoreMenuState();
            aktiviereVerwalterMenue();
        }

        private void pauseSinglePlayer()
        {
            istPausiert = true;
            audioKomponente.stopMusic();

            verwalterMenue.saveMenuState();
            verwalterMenue.initPauseMenu();

            verwalterStart.Enabled = false;
            verwalterStart.Visible = false;

            verwalterMenue.Enabled = true;
            verwalterMenue.Visible = true;

            verwalterAnimation.Enabled = false;
            verwalterAnimation.Visible = false;

            verwalterSinglePlayer.Enabled = false;
            verwalterSinglePlayer.Visible = true;
        }

        private void continueSinglePlayer()
        {
            istPausiert = false;

            audioKomponente.playMusicInGame();

            verwalterMenue.restoreMenuState();

            verwalterStart.Enabled = false;
            verwalterStart.Visible = false;

            verwalterMenue.Enabled = false;
            verwalterMenue.Visible = false;

            verwalterAnimation.Enabled = false;
            verwalterAnimation.Visible = false;

            verwalterSinglePlayer.Enabled = true;
            verwalterSinglePlayer.Visible = true;
        }

        public void exitGame()
        {
#if !XBOX
            // check for trial mode
            if (Guide.IsTrialMode)
            {
                if (marketPlaceHasBeenShown == true)
                {
                    Exit();
                    return;
                }

                // check if the player player has Content purchase rights
                // if so: direct the user to the Marketplace
                SignedInGamer signedInGamer = Gamer.SignedInGamers[MyPlayerIndex];
                if (null != signedInGamer && signedInGamer.Privileges.AllowPurchaseContent == true)
                {
                    marketPlaceHasBeenShown = true;
                    Guide.ShowMarketplace(myPlayerIndex);
                }
                else
                {
                    Exit();
                }
            }
            else
            {
                Exit();
            }
#else
Exit();
#endif
        }

        #endregion

        #region Leveleigenschaften

        public void levelCompleted(int level)
        {
            int levelIndex = level - 1;
            if (!mySpielerProfil.completedLevels[levelIndex])
            {
                mySpielerProfil.completedLevels[levelIndex] = true;
                speichereSpielerProfil();
            }
        }

        public bool isLevelCompleted(int level)
        {
            int levelIndex = level;
            if (mySpielerProfil.completedLevels[levelIndex])
            {
                return true;
            }
            return false;
        }

        public bool isDemoLocked(int level)
        {
            if (Guide.IsTrialMode)
            {
                if (level >= 4)
                {
                    return true;
                }
            }

            return false;
        }

        public bool isLevelLocked(int level)
        {
            if (isDemoLocked(level))
            {
                return true;
            }

            if (level <= 2)
            {
                return false;
            }

            if (level <= 5)
            {
                if (isLevelCompleted(0) && isLevelCompleted(1) && isLevelCompleted(2))
                {
                    return false;
                }
                return true;
            }

            if (level <= 8)
            {
                if (isLevelCompleted(3) && isLevelCompleted(4) && isLevelCompleted(5))
                {
                    return false;
                }
                return true;
            }

            if (level <= 11)
            {
                if (isLevelCompleted(6) && isLevelCompleted(7) && isLevelCompleted(8))
                {
                    return false;
                }
                return true;
            }

            return true;
        }
        #endregion
        #region Eigenschaften sichern/zurueckholen

        public void speicherePreferences()
        {
            if (myPlayerProfileSignedInAtGameStart)
            {
                if (null != Device && Device.IsConnected)
                {
                    DoSavePreferences(Device);
                }
            }
        }

        private void DoSavePreferences(StorageDevice pDevice)
        {
            try
            {
                #region Preferences zusammenstellen

                SpielOptionen myPreferences = new SpielOptionen();
                myPreferences.musicVolume = lautstaerkeMusik;
                myPreferences.soundFXVolume = lautstaerkeEffekte;

                #endregion

                IAsyncResult result = pDevice.BeginOpenContainer(
                    "Settings", null, null);

                // Wait for the WaitHandle to become signaled.
                result.AsyncWaitHandle.WaitOne();

                using StorageContainer container = pDevice.EndOpenContainer(result);

                // Close the wait handle.
                result.AsyncWaitHandle.Close();

                string filename = "prefs.sav";

                // Check to see whether the save exists.
                if (container.FileExists(filename))
                {
                    // Delete it so that we can create one fresh.
                    container.DeleteFile(filename);
                }

                // Create the file.
                using Stream stream = container.CreateFile(filename);

                XmlSerializer serializer = new XmlSerializer(typeof(SpielOptionen));

                // Serialize the Game Data
                serializer.Serialize(stream, myPreferences);
                stream.Close();
                container.Dispose();
            }
            catch
            {
            }
        }

        public void speichereSpielerProfil()
        {
            if (myPlayerProfileSignedInAtGameStart)
                if (null != Device && Device.IsConnected)
                {
                    DoSaveProfile(Device);
                }
        }

        private void DoSaveProfile(StorageDevice pDevice)
        {
            try
            {
                #region Profil zusammenstellen

                SpielerProfil myProfil = new SpielerProfil();
                myProfil.punkteStand = mySpielerProfil.punkteStand;
                myProfil.completedLevels = mySpielerProfil.completedLevels;

                #endregion

                IAsyncResult result = pDevice.BeginOpenContainer(
                    "Profiles", null, null);

                // Wait for the WaitHandle to become signaled.
                result.AsyncWaitHandle.WaitOne();

                using StorageContainer container = pDevice.EndOpenContainer(result);

                // Close the wait handle.
                result.AsyncWaitHandle.Close();

                string filename = "profile.sav";

                // Check to see whether the save exists.
                if (container.FileExists(filename))
                {
                    // Delete it so that we can create one fresh.
                    container.DeleteFile(filename);
                }

                // Create the file.
                using Stream stream = container.CreateFile(filename);

                XmlSerializer serializer = new XmlSerializer(typeof(SpielerProfil));

                // Serialize the Game Data
                serializer.Serialize(stream, myProfil);
                stream.Close();
                container.Dispose();
            }
            catch
            {
            }
        }
        #endregion
    }
}
