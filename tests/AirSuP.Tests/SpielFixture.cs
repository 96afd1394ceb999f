/*
 * Starts one real game for the whole run, with HOME pointed at a new temp folder where
 * StorageDevice writes its save files, and runs frames until the main menu's animator is active.
 * Tests drive the game with Bilder, Druecke and Halte, which put keys into MonoGame's static key
 * list, and read or change private state by reflection through Feld and Setze. SpielSammlung makes
 * xUnit share this instance across all Spiel test classes; Dispose removes the temp folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Input;
using AirSuP.SceneMenu;
using AirSuP.SceneSinglePlayer;
using AirSuP.SceneStart;
using Xunit;

namespace AirSuP.Tests
{
    /// <summary>
    /// Ein echtes Spiel für den ganzen Testlauf (MonoGame behält seinen OpenAL-Zustand, ein zweites
    /// Spiel im selben Prozess scheitert am ersten Ton). Tasten kommen über MonoGames interne
    /// Tastenliste, die auch SDLs Ereignisse füllen. Spielstände landen in einem leeren HOME.
    /// </summary>
    public sealed class SpielFixture : IDisposable
    {
        public readonly Spiel Spiel;
        public readonly string Home;
        /// <summary>Welche Szene in jedem Bild des Starts zu sehen war, Wiederholungen zusammengefasst.</summary>
        public readonly List<string> StartVerlauf = new List<string>();
        /// <summary>
        /// Music cue at the end of startup, kept before any test changes it.
        /// </summary>
        public readonly string StartMusik;
        private readonly List<Keys> tasten;

        public SpielFixture()
        {
            // A unique folder per run; HOME is set before the game is created so the save folder
            // resolves inside it.
            Home = Path.Combine(Path.GetTempPath(), "airsup-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Home);
            Environment.SetEnvironmentVariable("HOME", Home);

            Spiel = new Spiel();
            // Without a fixed time step each RunOneFrame runs one update without waiting for the
            // interval, so tests count frames as game steps.
            Spiel.IsFixedTimeStep = false;
            tasten = (List<Keys>)typeof(Keyboard).GetField("_keys", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);

            // The Count check keeps Animator from being read before the first frame has run.
            for (int bild = 0; bild < 1000 && !(StartVerlauf.Count > 0 && Animator.Enabled); bild++)
            {
                Spiel.RunOneFrame();
                string szene = Dienst<VerwalterStart>().Visible ? "Start"
                    : Dienst<LadeSchirm>().Visible ? "Laden"
                    : Menue.Visible ? "Menue:" + MenueZustand : "?";
                if (StartVerlauf.Count == 0 || StartVerlauf[StartVerlauf.Count - 1] != szene)
                {
                    StartVerlauf.Add(szene);
                }
            }
            StartMusik = Feld<Cue>(Audio, "myMusic").Name;
        }

        /// <summary>
        /// A service that is not registered gives null.
        /// </summary>
        public T Dienst<T>() { return (T)Spiel.Services.GetService(typeof(T)); }
        public MenuManagerComponent Menue { get { return Dienst<MenuManagerComponent>(); } }
        public MenuAnimator Animator { get { return Dienst<MenuAnimator>(); } }
        public SinglePlayerManager Einsatz { get { return Dienst<SinglePlayerManager>(); } }
        public AudioKomponente Audio { get { return Dienst<AudioKomponente>(); } }
        public List<Cue> Toene { get { return Feld<List<Cue>>(Audio, "mySoundFX"); } }
        /// <summary>
        /// Menu state and status are read as object and compared by their ToString text.
        /// </summary>
        public string MenueZustand { get { return Feld<object>(Menue, "aktuellesMenue").ToString(); } }
        public int Auswahl { get { return Feld<int>(Menue, "aktuelleAuswahl"); } }
        public string Status { get { return Feld<object>(Einsatz, "myGameStatus").ToString(); } }
        public AOplayerAircraft Spieler { get { return Feld<AOplayerAircraft>(Einsatz, "playerAircraft"); } }
        /// <summary>
        /// Returns the live list, so tests can add objects that the next frame will process.
        /// </summary>
        public List<T> Liste<T>(string name) { return Feld<List<T>>(Einsatz, name); }

        public void Bilder(int anzahl)
        {
            for (int i = 0; i < anzahl; i++)
            {
                Spiel.RunOneFrame();
            }
        }

        /// <summary>Taste ein Bild lang drücken, dann loslassen.</summary>
        public void Druecke(params Keys[] folge)
        {
            // Each key is held one frame and then released for one frame, so a repeated key counts
            // as a fresh press every time.
            foreach (Keys taste in folge)
            {
                Halte(taste, 1);
                Spiel.RunOneFrame();
            }
        }

        public void Halte(Keys taste, int bilder)
        {
            tasten.Add(taste);
            // Removing the key in finally keeps a failing frame from leaving it stuck down for
            // later tests.
            try { Bilder(bilder); }
            finally { tasten.Remove(taste); }
        }

        /// <summary>Zurück ins Hauptmenü, wie es das Spiel nach dem Laden tut.</summary>
        public void ZumHauptmenue()
        {
            // Clears the pause flag, so a pause from an earlier test does not carry over.
            Setze(Spiel, "istPausiert", false);
            Menue.initMainMenu();
            Spiel.aktiviereVerwalterMenue();
            // One frame makes the menu visible before the first key.
            Spiel.RunOneFrame();
        }

        /// <summary>Startet Einsatz 1 über die Einsatzauswahl und fliegt die Startsequenz bis GameRunning.</summary>
        public void Einsatzbereit()
        {
            // A fresh profile, so progress from other tests does not change which levels are open.
            Spiel.MySpielerProfil = new SpielerProfil();
            ZumHauptmenue();
            // Enter, Escape, Enter reach mission selection; Enter, Enter then open and accept the
            // confirmation for entry 0, which is level 1.
            Druecke(Keys.Enter, Keys.Escape, Keys.Enter, Keys.Enter, Keys.Enter);
            for (int i = 0; i < 300 && Status != "GameRunning"; i++)
            {
                Spiel.RunOneFrame();
            }
            // Up to 300 frames; failing this assert fails the calling test.
            Assert.Equal("GameRunning", Status);
        }

        public string Datei(string container, string name)
        {
            // Same layout StorageDevice uses: HOME/SavedGames/AirSuP/container/file.
            return Path.Combine(Home, "SavedGames", "AirSuP", container, name);
        }

        public static T Feld<T>(object objekt, string name)
        {
            return (T)FeldInfo(objekt.GetType(), name).GetValue(objekt);
        }

        public static void Setze(object objekt, string name, object wert)
        {
            FeldInfo(objekt.GetType(), name).SetValue(objekt, wert);
        }

        private static FieldInfo FeldInfo(Type typ, string name)
        {
            // Walks up the base types, because GetField with these flags does not return private
            // fields declared in a base class.
            for (; typ != null; typ = typ.BaseType)
            {
                FieldInfo feld = typ.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (feld != null) { return feld; }
            }
            throw new MissingFieldException(name);
        }

        public void Dispose()
        {
            Spiel.Dispose();
            Directory.Delete(Home, true);
        }
    }

    /// <summary>
    /// xUnit creates the fixture once for this collection name and disposes it after the
    /// collection's last test.
    /// </summary>
    [CollectionDefinition("Spiel")]
    public class SpielSammlung : ICollectionFixture<SpielFixture>
    {
    }
}
