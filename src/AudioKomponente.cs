/*
 * Plays the game's music and sound effects through XACT. Initialize loads an engine, a wave bank
 * and a sound bank from Content/sounds, then sets the volumes of the Music and Default categories
 * from the Spiel settings. Each public play method fetches a named cue from the sound bank. One
 * music cue is held at a time, while effect cues go into a list that Update prunes once they stop.
 * Update also pumps the audio engine and counts down the fire-order delay, so it has to run every
 * frame after Initialize.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using System;
using System.Collections.Generic;
using System.Linq;

namespace AirSuP
{
    public class AudioKomponente : GameComponent
    {
        #region Felder und deren Eigenschaften
        private AudioEngine audioEngine;

        private WaveBank waveBank;

        private SoundBank soundBank;

        private AudioCategory musicCategory;

        private AudioCategory effectsCategory;

        private Cue myMusic;

        /// <summary>
        /// Effect cues that were started and may still be playing; wiedergabeBeenden stops all of
        /// them, and Update drops each one that no longer plays.
        /// </summary>
        private List<Cue> mySoundFX = new List<Cue>();

        /// <summary>
        /// Update calls left before the fire-order cue may play again; 0 means it is free.
        /// </summary>
        private Int32 fireOrderFXCountDown;



        #endregion


        public AudioKomponente(Game game)
            : base(game)
        {

        }

        public override void Initialize()
        {
            audioEngine = new AudioEngine("Content/sounds/xactProject001.xgs");

            waveBank = new WaveBank(audioEngine, "Content/sounds/Wave Bank.xwb");

            soundBank = new SoundBank(audioEngine, "Content/sounds/Sound Bank.xsb");

            musicCategory = audioEngine.GetCategory("Music");
            effectsCategory = audioEngine.GetCategory("Default");

            // Game must be a Spiel or the cast throws; lautStaerkeAktualisieren repeats these same
            // two reads.
            musicCategory.SetVolume(((Spiel)Game).LautstaerkeMusik);
            effectsCategory.SetVolume(((Spiel)Game).LautstaerkeEffekte);

            fireOrderFXCountDown = 0;



            base.Initialize();
        }

        public override void Update(GameTime gameTime)
        {
            // Walks backwards so that RemoveAt does not shift the entries still to be checked.
            for (Int32 i = mySoundFX.Count - 1; i >= 0; i--)
            {
                Cue element = mySoundFX.ElementAt(i);
                if (!element.IsPlaying)
                {
                    mySoundFX.RemoveAt(i);
                }

            }

            audioEngine.Update();

            if (fireOrderFXCountDown > 0)
            {
                fireOrderFXCountDown--;
            }

            base.Update(gameTime);
        }

        protected override void Dispose(Boolean disposing)
        {
            base.Dispose(disposing);
            soundBank.Dispose();
            waveBank.Dispose();
            audioEngine.Dispose();
        }

        private void wiedergabeStarten(string pCue)
        {
            Cue tmpCue = soundBank.GetCue(pCue);
            // When GetCue gives null, nothing is played or stored.
            if (tmpCue !=null)
            {
                tmpCue.Play();
                mySoundFX.Add(tmpCue);
            }

        }
        public void wiedergabeBeenden()
        {
            stopMusic();

            foreach (Cue soundFX in mySoundFX)
            {
                soundFX.Stop(AudioStopOptions.Immediate);
            }
        }

        /// <summary>
        /// Call this after the volumes in Spiel change, because the categories only take the values
        /// read here and in Initialize.
        /// </summary>
        public void lautStaerkeAktualisieren()
        {
            musicCategory.SetVolume(((Spiel)Game).LautstaerkeMusik);
            effectsCategory.SetVolume(((Spiel)Game).LautstaerkeEffekte);

        }

        private Boolean kannWeg(Microsoft.Xna.Framework.Audio.Cue pCue)
        {
            if (pCue.IsPlaying)
                return false;

            return true;
        }


        #region Methodenaufrufe für Sound FX
        public void stopMusic()
        {
            if (myMusic != null)
            {
                myMusic.Stop(AudioStopOptions.Immediate);
                myMusic = null;
            }
        }

        public void playMusicMenu()
        {
            // Stopping first leaves myMusic as the only music cue held; music is not in the
            // effects list, so only stopMusic stops it.
            stopMusic();

            myMusic = soundBank.GetCue("backgroundmusic");
            if (myMusic != null)
                myMusic.Play();
        }

        public void playSoundMenuNavigation()
        {
            wiedergabeStarten("menu_navigation");
        }

        public void playSoundMenuSelection()
        {
            wiedergabeStarten("menu_selection");
        }

        /// <summary>
        /// Plays the missile warning cue.
        /// </summary>
        public void playSoundFXExample()
        {
            playSoundFXMissileWarn();
        }

        public void playMusicInGame()
        {
            stopMusic();

            myMusic = soundBank.GetCue("ingame");
            if (myMusic != null)
                myMusic.Play();
        }

        public void playSoundFXgameStart()
        {
            wiedergabeStarten("myenginestart");
        }

        public void playSoundFXMissileWarn()
        {
            wiedergabeStarten("missile_warn");
        }

        public void playSoundFXmissileLaunch()
        {
            wiedergabeStarten("mymissilelaunch");
        }

        public void playSoundFXreload()
        {
            wiedergabeStarten("reload");
        }

        public void playSoundFXnoAmmo()
        {
            wiedergabeStarten("noammo");
        }

        public void playSoundFXdecoyLaunch()
        {
            wiedergabeStarten("myflaredrop");
        }

        /// <summary>
        /// Plays at most once per Konstanten.FireOrderDelay Update calls: a call sets the countdown
        /// to 50, and every call made before Update has brought it back to 0 is ignored.
        /// </summary>
        public void playSoundFXFireOrder()
        {
            if (fireOrderFXCountDown > 0)
                return;

            fireOrderFXCountDown = Konstanten.FireOrderDelay;
            wiedergabeStarten("fire_order");
        }

        public void playSoundFXattackModeAA()
        {
            wiedergabeStarten("aam");
        }

        public void playSoundFXattackModeAG()
        {
            wiedergabeStarten("agm");
        }

        public void playSoundFXfighterAccelerate()
        {

        }

        public void playSoundFXExplosionSmall()
        {
            wiedergabeStarten("explosion_aircraft");
        }

        /// <summary>
        /// Uses the same cue as the small explosion.
        /// </summary>
        public void playSoundFXExplosionMedium()
        {
            wiedergabeStarten("explosion_aircraft");
        }

        public void playSoundFXExplosionBig()
        {
            wiedergabeStarten("explosion_groundtarget");
        }





        public void playSoundFXgameOverVictory()
        {
        }

        public void playSoundFXgameOverDefeat()
        {
        }

        #endregion
    }
}
