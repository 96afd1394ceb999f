/*
 * Drives the menu screens with real key presses on the shared game: main menu navigation and its
 * fighting background fighters, mission selection with locked levels, all twelve missions, option
 * volume steps, the tutorial and the exit prompt. Menu state is read from private fields of the
 * menu manager, animator, audio component and mission manager through SpielFixture.Feld. Each test
 * begins with ZumHauptmenue; tests that depend on volumes or the profile set them first, since the
 * game instance is shared.
 */
using System.Collections.Generic;
using System.IO;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Input;
using AirSuP.SceneSinglePlayer;
using Xunit;

namespace AirSuP.Tests
{
    /// <summary>Hauptmenü, Einsatzauswahl, Optionen, Anleitung und Beenden.</summary>
    [Collection("Spiel")]
    public class MenueTests
    {
        private readonly SpielFixture f;

        public MenueTests(SpielFixture fixture) { f = fixture; }

        private float Kategorie(string name)
        {
            // The category itself is a private field of the audio component; the first entry of
            // its private _volume array is the level the options screen should have applied.
            AudioCategory kategorie = SpielFixture.Feld<AudioCategory>(f.Audio, name);
            return SpielFixture.Feld<float[]>(kategorie, "_volume")[0];
        }

        [Fact]
        public void HauptmenueNavigiertMitTonUndHintergrundJaegerKaempfen()
        {
            f.ZumHauptmenue();
            f.Druecke(Keys.Down);
            Assert.Equal(1, f.Auswahl);
            // Down moves to entry 1 and plays the navigation cue.
            Assert.Contains(f.Toene, c => c.Name == "menu_navigation");
            f.Druecke(Keys.Down, Keys.Down, Keys.Down, Keys.Up);
            // From 1, three Downs stop at 3 and Up gives 2. Wrapping would give 0 and then 3, so
            // the selection is clamped.
            Assert.Equal(2, f.Auswahl);

            AOenemyAircraft jaeger = SpielFixture.Feld<AOenemyAircraft>(f.Animator, "fighter1");
            Vector2 start = jaeger.Position;
            bool geschossen = false;
            // Runs until fighter1 is replaced or 600 frames pass, noting whether any background
            // fighter has a missile in flight. The replaced fighter must have moved and died, and
            // its successor must be alive.
            for (int i = 0; i < 600 && SpielFixture.Feld<AOenemyAircraft>(f.Animator, "fighter1") == jaeger; i++)
            {
                f.Bilder(1);
                foreach (string liste in new[] { "fighter1Missiles", "fighter2Missiles", "fighter3Missiles" })
                {
                    geschossen |= SpielFixture.Feld<List<AOmissile>>(f.Animator, liste).Count > 0;
                }
            }
            Assert.NotEqual(start, jaeger.Position);
            Assert.True(geschossen);
            Assert.False(jaeger.IsAlive);
            Assert.True(SpielFixture.Feld<AOenemyAircraft>(f.Animator, "fighter1").IsAlive);
        }

        [Fact]
        public void EinsatzauswahlSperrtStufenUndStartetDenEinsatzMitMusik()
        {
            // An empty profile, so the higher selections are locked.
            f.Spiel.MySpielerProfil = new SpielerProfil();
            f.ZumHauptmenue();
            f.Druecke(Keys.Enter, Keys.Escape, Keys.Enter, Keys.Right, Keys.Right, Keys.Right, Keys.Enter);
            Assert.Equal("NeuesSpielMenue", f.MenueZustand);
            // Enter on selection 3 stays in mission selection, so a locked level cannot be
            // started.
            Assert.Equal(3, SpielFixture.Feld<int>(f.Menue, "aktuelleLevelSelection"));

            f.Druecke(Keys.Left, Keys.Left, Keys.Left, Keys.Enter);
            Assert.Equal("NeuesSpielMenueConfirm", f.MenueZustand);
            // Escape cancels the confirmation, Right picks selection 1, and two Enters open and
            // accept it, so the started level is 2, the selection plus one.
            f.Druecke(Keys.Escape, Keys.Right, Keys.Enter, Keys.Enter);

            Assert.True(f.Einsatz.Enabled && f.Einsatz.Visible);
            Assert.False(f.Menue.Visible);
            Assert.Equal(2, SpielFixture.Feld<int>(f.Einsatz, "aktuellerLevel"));
            // Starting a mission switches the music to the ingame cue.
            Assert.Equal("ingame", SpielFixture.Feld<Cue>(f.Audio, "myMusic").Name);
        }

        [Fact]
        public void AlleZwoelfEinsaetzeLaufen()
        {
            for (int level = 1; level <= 12; level++)
            {
                f.ZumHauptmenue();
                // Activates each level directly, bypassing mission selection, then allows 200
                // frames for the start sequence.
                f.Spiel.aktiviereVerwalterSinglePlayer(level);
                f.Bilder(200);
                Assert.Equal(level, SpielFixture.Feld<int>(f.Einsatz, "aktuellerLevel"));
                Assert.Equal(3072, f.Einsatz.WeltBreite);
                Assert.Equal("GameRunning", f.Status);
            }
        }

        [Fact]
        public void OptionenAendernInHalbenSchrittenMitGrenzenUndSpeichern()
        {
            // Both volumes start from 2, so the steps below have known results.
            f.Spiel.LautstaerkeMusik = 2f;
            f.Spiel.LautstaerkeEffekte = 2f;
            f.ZumHauptmenue();
            f.Druecke(Keys.Down, Keys.Enter, Keys.Right);
            Assert.Equal("Optionsmenue", f.MenueZustand);
            Assert.Equal(2.5f, f.Spiel.LautstaerkeEffekte);
            // The new effects volume reaches the audio category at once, not only when leaving
            // options.
            Assert.Equal(2.5f, Kategorie("effectsCategory"));

            for (int i = 0; i < 6; i++) { f.Druecke(Keys.Left); }
            f.Druecke(Keys.Down);
            for (int i = 0; i < 7; i++) { f.Druecke(Keys.Right); }
            // Six Lefts from 2.5 would give -0.5 and seven Rights from 2 would give 5.5; the
            // values stop at 0 and 5.
            Assert.Equal(0f, Kategorie("effectsCategory"));
            Assert.Equal(5f, f.Spiel.LautstaerkeMusik);
            Assert.Equal(5f, Kategorie("musicCategory"));

            f.Druecke(Keys.Down, Keys.Enter);
            // Leaving options returns to the main menu with the cursor on the options entry 1 and
            // writes prefs.sav.
            Assert.Equal("HauptMenue", f.MenueZustand);
            Assert.Equal(1, f.Auswahl);
            string prefs = File.ReadAllText(f.Datei("Settings", "prefs.sav"));
            Assert.Contains("<musicVolume>5</musicVolume>", prefs);
            Assert.Contains("<soundFXVolume>0</soundFXVolume>", prefs);
        }

        [Fact]
        public void AnleitungWechseltSeitenUndEscapeFuehrtZurueck()
        {
            f.ZumHauptmenue();
            f.Druecke(Keys.Down, Keys.Down, Keys.Enter);
            Assert.Equal("TutorialMenue", f.MenueZustand);
            f.Druecke(Keys.Right, Keys.Right);
            // Two Rights end on page 1, so paging stops there; Left returns to page 0.
            Assert.Equal(1, f.Auswahl);
            f.Druecke(Keys.Left);
            Assert.Equal(0, f.Auswahl);
            f.Druecke(Keys.Escape);
            Assert.Equal("HauptMenue", f.MenueZustand);
            // Escape returns to the main menu with the cursor back on the tutorial entry.
            Assert.Equal(2, f.Auswahl);
        }

        [Fact]
        public void BeendenFragtNachUndBeendetOhneMarktplatz()
        {
            int beendet = 0;
            // Counts exit attempts and cancels them, so the shared game keeps running for the
            // other tests.
            f.Spiel.Exiting += (sender, args) => { beendet++; args.Cancel = true; };
            f.ZumHauptmenue();
            f.Druecke(Keys.Down, Keys.Down, Keys.Down, Keys.Enter);
            Assert.Equal("ExitGameMenue", f.MenueZustand);
            // Down, Enter picks the prompt's second answer, which returns to the main menu without
            // exiting.
            f.Druecke(Keys.Down, Keys.Enter);
            Assert.Equal("HauptMenue", f.MenueZustand);
            Assert.Equal(3, f.Auswahl);
            Assert.Equal(0, beendet);

            // Enter, Enter reopens the prompt and confirms: one exit, with the marketplace flag
            // left false.
            f.Druecke(Keys.Enter, Keys.Enter);
            Assert.Equal(1, beendet);
            Assert.False(SpielFixture.Feld<bool>(f.Spiel, "marketPlaceHasBeenShown"));
        }
    }
}
