/*
 * Tests startup and save data: the recorded splash-to-menu sequence, and what a later start loads
 * from prefs.sav and profile.sav when the files are missing, saved or unreadable. NaechsterStart
 * imitates a new start on the running game by clearing the device and driving a fresh load screen.
 * The console test switches to the console start path with nobody signed in through the private
 * istPCversion flag, and restores the flag, the device and the load state in finally.
 */
using System.IO;
using System.Xml.Serialization;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;
using Xunit;

namespace AirSuP.Tests
{
    /// <summary>Start, Laden und Spielstände.</summary>
    [Collection("Spiel")]
    public class StartTests
    {
        private readonly SpielFixture f;

        public StartTests(SpielFixture fixture) { f = fixture; }

        /// <summary>Der nächste Start: ein neuer Ladeschirm wählt das Speichergerät neu und lädt.</summary>
        private LadeSchirm NaechsterStart()
        {
            f.Spiel.Device = null;
            LadeSchirm lade = new LadeSchirm(f.Spiel);
            lade.Initialize();
            // Four direct updates without the game loop; StorageDevice finishes each asynchronous
            // call at once, so loading completes within them.
            for (int i = 0; i < 4; i++)
            {
                lade.Update(new GameTime());
            }
            return lade;
        }

        [Fact]
        public void SplashStartmenueUndLadenFuehrenInsHauptmenueMitMusik()
        {
            // Each scene listed once: splash, start-button menu, load screen, main menu.
            Assert.Equal(new[] { "Start", "Menue:StartButtonMenue", "Laden", "Menue:HauptMenue" }, f.StartVerlauf.ToArray());
            Assert.Equal("backgroundmusic", f.StartMusik);
        }

        [Fact]
        public void ErsterStartOhneDateienSetztStandardwerte()
        {
            File.Delete(f.Datei("Settings", "prefs.sav"));
            File.Delete(f.Datei("Profiles", "profile.sav"));
            f.Spiel.LautstaerkeMusik = 4f;
            // Values are moved away from the defaults, so the asserts prove that the load reset
            // them.
            f.Spiel.MySpielerProfil.completedLevels[0] = true;

            NaechsterStart().Dispose();

            Assert.Equal(PlayerIndex.One, f.Spiel.MyPlayerIndex);
            Assert.True(f.Spiel.Device.IsConnected);
            Assert.Equal(2f, f.Spiel.LautstaerkeMusik);
            Assert.False(f.Spiel.isLevelCompleted(0));
            Assert.Equal(64, f.Spiel.MySpielerProfil.completedLevels.Length);
            Assert.True(f.Menue.Visible);
        }

        [Fact]
        public void GespeicherteOptionenKommenBeimNaechstenStartZurueck()
        {
            f.Spiel.LautstaerkeMusik = 2f;
            f.Spiel.LautstaerkeEffekte = 2f;
            f.ZumHauptmenue();
            // From 2 and 2: Right raises effects to 2.5, Down, Left lowers music to 1.5, Down,
            // Enter saves and leaves.
            f.Druecke(Keys.Down, Keys.Enter, Keys.Right, Keys.Down, Keys.Left, Keys.Down, Keys.Enter);
            Assert.Contains("<musicVolume>1.5</musicVolume>", File.ReadAllText(f.Datei("Settings", "prefs.sav")));

            f.Spiel.LautstaerkeMusik = 0f;
            // Zeroed before the start, so the restored values can only come from the file.
            f.Spiel.LautstaerkeEffekte = 0f;
            NaechsterStart().Dispose();

            Assert.Equal(1.5f, f.Spiel.LautstaerkeMusik);
            Assert.Equal(2.5f, f.Spiel.LautstaerkeEffekte);
        }

        [Fact]
        public void AbgeschlosseneEinsaetzeKommenAusDemProfilZurueckUndSchaltenFrei()
        {
            Guide.IsTrialMode = false;
            try
            {
                f.Spiel.MySpielerProfil = new SpielerProfil();
                f.Spiel.levelCompleted(1);
                f.Spiel.levelCompleted(2);
                f.Spiel.levelCompleted(3);
                // Replacing the profile in memory after the three completions means only the file
                // can bring them back.
                f.Spiel.MySpielerProfil = new SpielerProfil();

                NaechsterStart().Dispose();

                Assert.True(f.Spiel.isLevelCompleted(2));
                Assert.False(f.Spiel.isLevelLocked(3));
                // Three completions open 3 but leave 6 locked.
                Assert.True(f.Spiel.isLevelLocked(6));
            }
            finally
            {
                Guide.IsTrialMode = true;
            }
        }

        [Fact]
        public void BeschaedigteDateienGebenStandardwerteUndNeuesProfil()
        {
            // A truncated settings file that cannot be parsed.
            File.WriteAllText(f.Datei("Settings", "prefs.sav"), "<SpielOptionen><musicVolume>laut");
            SpielerProfil kurz = new SpielerProfil();
            // Valid XML, but with 3 entries instead of 64.
            kurz.completedLevels = new[] { true, true, true };
            using (Stream s = File.Create(f.Datei("Profiles", "profile.sav")))
            {
                new XmlSerializer(typeof(SpielerProfil)).Serialize(s, kurz);
            }
            f.Spiel.LautstaerkeMusik = 4f;
            f.Spiel.LautstaerkeEffekte = 4f;

            NaechsterStart().Dispose();

            Assert.Equal(2f, f.Spiel.LautstaerkeMusik);
            Assert.Equal(2f, f.Spiel.LautstaerkeEffekte);
            // Both files count as damaged: volumes fall back to 2 and a new 64-entry profile
            // replaces the short one.
            Assert.Equal(64, f.Spiel.MySpielerProfil.completedLevels.Length);
            Assert.False(f.Spiel.isLevelCompleted(0));
        }

        [Fact]
        public void KonsoleOhneAngemeldetenSpielerZeigtHinweisUndPadXFuehrtInsMenue()
        {
            StorageDevice geraet = f.Spiel.Device;
            // Console start; SignedInGamers gives null for every player, so nobody is signed in.
            SpielFixture.Setze(f.Spiel, "istPCversion", false);
            try
            {
                NaechsterStart().Dispose();
                HinweisSchirm hinweis = f.Dienst<HinweisSchirm>();
                Assert.True(hinweis.Enabled && hinweis.Visible);
                Assert.False(f.Menue.Visible);

                // Writes the pad state into the game's private field and updates the hint screen
                // once, so X is seen without a controller.
                SpielFixture.Setze(f.Spiel, "gamePadStateAktuell", new GamePadState(Vector2.Zero, Vector2.Zero, 0, 0, Buttons.X));
                hinweis.Update(new GameTime());

                Assert.False(hinweis.Enabled);
                Assert.True(f.Menue.Visible);
            }
            finally
            {
                SpielFixture.Setze(f.Spiel, "istPCversion", true);
                f.Spiel.Device = geraet;
                // Calls ladeVorgangFertig so later tests start from a finished load.
                f.Spiel.ladeVorgangFertig();
            }
        }
    }
}
