/*
 * Shows an animated loading picture while it reads the stored sound preferences and then the
 * player profile from an XNA storage device, and reports the outcome to the Spiel game. Update
 * drives a small state machine: preferences first, then profile, each started only when neither
 * its in-progress flag nor its done flag is set, and once both are done it tells the game that
 * loading finished and switches to the menu. Without a connected device it asks the player to pick
 * one through the storage selector, whose callback continues the preference load; the profile step
 * reuses that device. A failure or a missing file falls back to defaults, and a console player
 * with no signed-in gamer aborts to defaults and the notice screen.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Storage;
using Microsoft.Xna.Framework.Content;
using System.IO;
using System.Xml.Serialization;

namespace AirSuP
{
    public class LadeSchirm : DrawableGameComponent
    {

        /// <summary>
        /// The isLoading flags mark a load in progress so Update does not start it again on later
        /// frames, for example while the storage selector is open.
        /// </summary>
        private bool isLoadingPrefs, isLoadingProfile;  // Welche Vorgänge laufen gerade
        /// <summary>
        /// Set once a step has a result, loaded or defaulted; Update moves on to the next step only
        /// after this is true.
        /// </summary>
        private bool loadedPrefs, loadedProfile;  // Sind die Vorgänge abgeschlossen
        /// <summary>
        /// Set only in ladePreferences when the console player index has no signed-in gamer; Update
        /// then skips all loading and uses defaults.
        /// </summary>
        private bool loadingAborted;  // breche das laden von Files ab, wegen fehlerhaftem Spieler

        private bool GameSaveRequested;

        IAsyncResult result;
        /// <summary>
        /// Label passed as the async state object to BeginShowSelector.
        /// </summary>
        Object stateobj;

        ContentManager content;
        SpriteBatch spriteBatch;

        /// <summary>
        /// Frame counter for the loading animation, cycling 0 through 30 in Update and mapped to
        /// one of the three textures in Draw.
        /// </summary>
        private int txt_count;
        private Texture2D txt_loading1, txt_loading2, txt_loading3;

        #region Konstruktor
        public LadeSchirm(Game game)
            : base(game)
        {
            // Diese Komponente soll unsichtbar sein (wird nicht von Spiel aufgerufen)
            this.Visible = false;
            // With Enabled and Visible false, the game does not call Update or Draw on this
            // component until it is switched on elsewhere.
            this.Enabled = false;
        }
        #endregion

        public override void Initialize()
        {
            // The content manager must exist before base.Initialize, because
            // DrawableGameComponent.Initialize calls LoadContent, which loads the textures through
            // it.
            content = new ContentManager(Game.Services);
            content.RootDirectory = "Content";
            spriteBatch = new SpriteBatch(Game.GraphicsDevice);
            base.Initialize();
        }

        protected override void LoadContent()
        {
            txt_loading1 = content.Load<Texture2D>("SpritesMenu/loadingScreen1");
            txt_loading2 = content.Load<Texture2D>("SpritesMenu/loadingScreen2");
            txt_loading3 = content.Load<Texture2D>("SpritesMenu/loadingScreen3");

            base.LoadContent();
        }

        public override void Update(GameTime gameTime)
        {
            txt_count++;
            // Wraps after 30, so the counter takes 31 values per cycle.
            if (txt_count > 30) { txt_count = 0; }

            if (loadingAborted == false)
            {
                if (loadedPrefs == false)
                {
                    if (isLoadingPrefs == false)
                    {
                        ladePreferences();
                    }
                }
                else if (loadedProfile == false)
                {
                    if (isLoadingProfile == false)
                    {
                        ladeSpielerProfil();
                    }
                }
                else
                {
                    ((Spiel)Game).ladeVorgangFertig();
                    ((Spiel)Game).aktiviereVerwalterMenue();
                }
            }
            else
            {
                // An aborted load still leaves both steps marked done, with default volumes and a
                // fresh profile, before handing over to the notice screen.
                DoDefaultPreferences();
                loadedPrefs = true;

                DoDefaultProfile();
                loadedProfile = true;

                ((Spiel)Game).ladeVorgangAbgebrochen();
                ((Spiel)Game).aktiviereHinweisSchirm();
            }

            base.Update(gameTime);
        }

        public override void Draw(GameTime gameTime)
        {
            Texture2D tmpTxt;

            // Counter values 0 to 9 show the first picture, 10 to 19 the second and 20 to 30 the
            // third, so the last one stays one frame longer.
            if (txt_count >= 20) { tmpTxt = txt_loading3; }
            else if (txt_count >= 10) { tmpTxt = txt_loading2; }
            else { tmpTxt = txt_loading1; }

            // Bild wird in den relativen Mittelpunkt gesetzt
            Vector2 o = new Vector2(GraphicsDevice.Viewport.Width / 2, GraphicsDevice.Viewport.Height / 2);
            // Subtracting half the texture size centres it; for a 1280x720 viewport and a 400x200
            // texture the top-left corner lands at (440, 260). Integer division drops odd halves.
            o -= new Vector2(tmpTxt.Width / 2, tmpTxt.Height / 2);

            spriteBatch.Begin();

            spriteBatch.Draw(tmpTxt, o, Color.White);

            spriteBatch.End();
            base.Draw(gameTime);
        }

        public void ladePreferences()
        {
            // With a device already chosen and connected, preferences load synchronously on this
            // frame.
            if (((Spiel)Game).Device != null && ((Spiel)Game).Device.IsConnected == true)
            {
                isLoadingPrefs = true;
                DoLoadPreferences(((Spiel)Game).Device);
            }
            else if (!Guide.IsVisible)
            {
                // If the Guide is visible nothing is started and isLoadingPrefs stays false, so
                // Update retries on the next frame.
                try
                {
                    if (((Spiel)Game).IsPCversion == false)
                    {
                        // On consoles a player index without a signed-in gamer yields null here,
                        // which aborts loading instead of opening the selector.
                        SignedInGamer gamerPlayer = Gamer.SignedInGamers[((Spiel)Game).MyPlayerIndex];
                        if (gamerPlayer == null) { loadingAborted = true;  return; }
                    }

                    // Set before the selector opens so Update does not open a second one while
                    // waiting for the callback.
                    isLoadingPrefs = true;

                    ((Spiel)Game).Device = null;

                    // Start the asynchronous operation.    
                    stateobj = "GetDevice for Player" + ((Spiel)Game).MyPlayerIndex;
                    // The selector completes later through GetLoadingAndSavingDevice; an exception
                    // while starting it falls back to default preferences.
                    StorageDevice.BeginShowSelector(((Spiel)Game).MyPlayerIndex, new
                        AsyncCallback(GetLoadingAndSavingDevice), stateobj);
                }
                catch { DoDefaultPreferences(); }
            }
        }

        /// <summary>
        /// Callback of the storage selector: stores the chosen device on the game, where
        /// ladeSpielerProfil reuses it, and loads preferences from it, or sets default preferences
        /// when no usable device was chosen or ending the selector throws.
        /// </summary>
        private void GetLoadingAndSavingDevice(IAsyncResult result)
        {
            try
            {
                ((Spiel)Game).Device = StorageDevice.EndShowSelector(result);

                if (((Spiel)Game).Device != null && ((Spiel)Game).Device.IsConnected == true)
                {
                    DoLoadPreferences(((Spiel)Game).Device);
                }
                else { DoDefaultPreferences(); }
            }
            catch { DoDefaultPreferences(); }
        }

        private void DoLoadPreferences(StorageDevice device)
        {
            try
            {
                IAsyncResult asyncresult = device.BeginOpenContainer("Settings", null, null);
                // Blocks until the container is open, turning the asynchronous open into a
                // synchronous one.
                asyncresult.AsyncWaitHandle.WaitOne();
                StorageContainer container = device.EndOpenContainer(asyncresult);
                
                asyncresult.AsyncWaitHandle.Close();

                string filename = "prefs.sav";

                // wenn die Datei nicht exisitert (erststart)
                if (!container.FileExists(filename))
                {
                    //... die default-Werte setzen
                    container.Dispose();
                    // A missing prefs.sav, as on first start, counts as a finished step with
                    // default volumes.
                    DoDefaultPreferences();
                }
                else
                {
                    Stream stream = container.OpenFile(filename, FileMode.Open);
                    XmlSerializer serializer = new XmlSerializer(typeof(SpielOptionen));

                    SpielOptionen optionen;

                    // A file that does not deserialize into SpielOptionen still completes the
                    // step, with the default volumes in a fresh options object.
                    try { optionen = (SpielOptionen)serializer.Deserialize(stream); }
                    catch
                    {
                        optionen = new SpielOptionen();
                        // die Option auf Standard setzen
                        optionen.musicVolume = Konstanten.DefaultVolumeMusic;
                        optionen.soundFXVolume = Konstanten.DefaultVolumeSoundFX;
                    }

                    stream.Close();  container.Dispose();

                    ((Spiel)Game).LautstaerkeMusik = optionen.musicVolume;  // hole die gespeicherten Lautstärken aus dem Speicher
                    ((Spiel)Game).LautstaerkeEffekte = optionen.soundFXVolume;
                    isLoadingPrefs = false;
                    loadedPrefs = true;
                }
            }
            catch { DoDefaultPreferences(); }
        }
        /// <summary>
        /// Fallback for failures while loading preferences; it clears the in-progress flag and
        /// marks the step done so Update moves on to the profile.
        /// </summary>
        private void DoDefaultPreferences()
        {
            ((Spiel)Game).LautstaerkeMusik = Konstanten.DefaultVolumeMusic;
            ((Spiel)Game).LautstaerkeEffekte = Konstanten.DefaultVolumeSoundFX;
            isLoadingPrefs = false;
            loadedPrefs = true;
        }


        public void ladeSpielerProfil()
        {
            // The profile has no selector of its own; without a connected device from the
            // preference step it uses a fresh profile.
            if (((Spiel)Game).Device != null && ((Spiel)Game).Device.IsConnected == true)
            {
                isLoadingProfile = true;
                DoLoadProfile(((Spiel)Game).Device);
            }
            else
            {
                DoDefaultProfile();
            }
        }
        private void DoLoadProfile(StorageDevice device)
        {
            try
            {
                IAsyncResult asyncresult = device.BeginOpenContainer("Profiles", null, null);
                asyncresult.AsyncWaitHandle.WaitOne();
                StorageContainer container = device.EndOpenContainer(asyncresult);

                asyncresult.AsyncWaitHandle.Close();

                string filename = "profile.sav";

                if (!container.FileExists(filename))  // wenn die Datei nicht exisitert (erststart)
                {
                    //... die default-Werte setzen
                    container.Dispose();
                    DoDefaultProfile();
                }
                else
                {
                    Stream stream = container.OpenFile(filename, FileMode.Open);
                    XmlSerializer serializer = new XmlSerializer(typeof(SpielerProfil));

                    SpielerProfil spielerProfil;

                    // An unreadable file yields a fresh profile, which must still pass the level
                    // check below.
                    try { spielerProfil = (SpielerProfil)serializer.Deserialize(stream); }
                    catch { spielerProfil = new SpielerProfil(); }

                    stream.Close();  container.Dispose();

                    // der Check stellt sicher, dass das entsprechende Level auch vorhanden ist!
                    if (spielerProfil.completedLevels != null)
                    {
                        // A profile is accepted only if its completedLevels array has exactly
                        // MaxLevelNo entries; a save with one entry fewer, for example, is
                        // replaced by a fresh profile.
                        if (spielerProfil.completedLevels.Length == Konstanten.MaxLevelNo)
                        {
                            ((Spiel)Game).MySpielerProfil = spielerProfil;
                            isLoadingProfile = false;
                            loadedProfile = true;
                        }
                        else { DoDefaultProfile(); }
                    }
                    else { DoDefaultProfile(); }
                }
            }
            catch { DoDefaultProfile(); }
        }
        /// <summary>
        /// Fallback for profile failures: installs a fresh SpielerProfil and marks the step done.
        /// </summary>
        private void DoDefaultProfile()
        {
            ((Spiel)Game).MySpielerProfil = new SpielerProfil();
            isLoadingProfile = false;
            loadedProfile = true;
        }
    }
}
