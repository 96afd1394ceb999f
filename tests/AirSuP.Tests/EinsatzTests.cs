/*
 * Plays mission 1 through the shared game: each test starts a fresh mission with Einsatzbereit,
 * then feeds keys frame by frame with Halte, Druecke and Bilder. The tests check flight, weapons,
 * enemy behaviour, mission end and pause by reading the mission manager's private fields through
 * SpielFixture.Feld. Several tests put objects straight into the mission's live lists, such as a
 * standing missile placed on a target, so that the next frame's update treats them like launched
 * ones. Because one game serves every test class, state that a test depends on, such as a volume,
 * is set inside that test.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using AirSuP.SceneSinglePlayer;
using Xunit;

namespace AirSuP.Tests
{
    /// <summary>Einsatz 1: Flug, Waffen, Gegner, Einsatzende und Pause.</summary>
    [Collection("Spiel")]
    public class EinsatzTests
    {
        /// <summary>
        /// Injected by xUnit; every class in the Spiel collection receives this same instance.
        /// </summary>
        private readonly SpielFixture f;

        public EinsatzTests(SpielFixture fixture) { f = fixture; }

        /// <summary>Eine stehende Allaspekt-Rakete, wie sie die SAM-Stellungen starten.</summary>
        private AOmissile Rakete(Vector2 position, float kurs)
        {
            // Texture and missile type come from the mission's own private fields, so the missile
            // draws and hits like the mission's real SAM missiles.
            Texture2D textur = SpielFixture.Feld<Texture2D>(f.Einsatz, "txt_Missile");
            return new AOmissile(position, ref textur, kurs, 0, SpielFixture.Feld<AircraftType>(f.Einsatz, "AllAspectMissile"));
        }

        private IEnumerable<GroundObject> Bodenziele()
        {
            // Gathers every SAM site, airstrip and headquarters as GroundObject. The query is
            // lazy, so each enumeration reads the lists again; this lets the victory test check
            // them after they have been destroyed.
            return f.Liste<GOenemySAMSite>("enemySAMSites").Cast<GroundObject>()
                .Concat(f.Liste<GOenemyAirstrip>("enemyAirstrips"))
                .Concat(f.Liste<GOenemyHQ>("enemyHQs"));
        }

        [Fact]
        public void StartsequenzSteuerungGeschwindigkeitUndKamera()
        {
            f.Einsatzbereit();
            AOplayerAircraft spieler = f.Spieler;
            GOplayerAirstrip basis = SpielFixture.Feld<GOplayerAirstrip>(f.Einsatz, "playerHomebase");
            // After take-off the launch phase must be over, with at least 3.5 speed on the base's
            // take-off heading and more than 100 units from the base.
            Assert.False(spieler.IsLaunching);
            Assert.True(spieler.Velocity >= 3.5f);
            Assert.Equal(basis.TakeOffHeading, spieler.Heading);
            Assert.True(Vector2.Distance(basis.Position, spieler.Position) > 100);

            f.Halte(Keys.Left, 10);
            // Ten frames of Left turn by 20, so the turn rate is 2 per frame.
            Assert.Equal(basis.TakeOffHeading - 20, spieler.Heading, 3);
            float tempo = spieler.Velocity;
            f.Halte(Keys.Up, 5);
            // Five frames of Up add 0.15, which is 0.03 per frame; precision 3 absorbs float
            // rounding.
            Assert.Equal(tempo + 0.15f, spieler.Velocity, 3);
            Assert.True(spieler.IsAccelerating);
            f.Bilder(1);
            // One frame without Up clears the flag, so IsAccelerating follows the key.
            Assert.False(spieler.IsAccelerating);

            Assert.Equal(spieler.Position - new Vector2(640, 360), f.Einsatz.Kamera.position);
            // Three clouds are expected in the effects component's private list.
            Assert.Equal(3, SpielFixture.Feld<IList>(f.Einsatz.Effekte, "clouds").Count);
        }

        [Fact]
        public void RaketenModuswechselNachladenUndTaeuschkoerper()
        {
            f.Einsatzbereit();
            AOplayerAircraft spieler = f.Spieler;
            f.Halte(Keys.Right, 75);
            f.Druecke(Keys.Space);
            // One shot leaves 3, so the player starts with 4 missiles.
            Assert.Equal(3, spieler.MissileShotsLeft);
            Assert.Single(f.Liste<AOmissile>("playerAAMissiles"));

            f.Druecke(Keys.LeftControl, Keys.Space, Keys.Space, Keys.Space);
            // Left Control switches to mode 1; the three Space presses then go to the
            // air-to-ground list and use up the same shot counter, from 3 to 0.
            Assert.Equal(1, spieler.AttackMode);
            Assert.Equal(0, spieler.MissileShotsLeft);
            Assert.Equal(3, f.Liste<AOmissile>("playerAGMissiles").Count);
            f.Druecke(Keys.Space);
            // With 0 shots a further Space launches nothing and only plays the noammo cue.
            Assert.Equal(3, f.Liste<AOmissile>("playerAGMissiles").Count);
            Assert.Contains(f.Toene, c => c.Name == "noammo");

            f.Bilder(250);
            // 250 frames without firing give back exactly one shot, not two.
            Assert.Equal(1, spieler.MissileShotsLeft);

            f.Druecke(Keys.Tab, Keys.Tab);
            List<AOplayerDecoy> koeder = f.Liste<AOplayerDecoy>("playerDecoys");
            // Each Tab drops one decoy.
            Assert.Equal(2, koeder.Count);

            // Köder rechts voraus, Spieler links voraus: die feindliche Rakete dreht zum Köder.
            AOmissile rakete = Rakete(new Vector2(1500, 1500), 0);
            // Added directly to the mission's enemy list, so the next update steers it like a
            // fired missile.
            f.Liste<AOmissile>("enemyMissiles").Add(rakete);
            koeder.ForEach(k => k.Position = new Vector2(1600, 1200));
            spieler.Position = new Vector2(1400, 1200);
            f.Bilder(1);
            // The decoys at x 1600 lie right of the missile at x 1500, and the player at x 1400
            // lies left. The heading must rise from 0 into 0.05..1, which is a small turn toward
            // the decoys.
            Assert.InRange(rakete.Heading, 0.05f, 1f);
        }

        [Fact]
        public void JaegerStartenSamDrehtUndFeuertIngenieurRepariert()
        {
            f.Einsatzbereit();
            f.Bilder(1);
            GOenemyAirstrip piste = f.Liste<GOenemyAirstrip>("enemyAirstrips")[0];
            // After one frame exactly one fighter exists, still launching and within 1 unit of the
            // airstrip's launch point.
            AOenemyAircraft jaeger = Assert.Single(f.Liste<AOenemyAircraft>("enemyAircraft"));
            Assert.True(jaeger.IsLaunching);
            Assert.True(Vector2.Distance(piste.LaunchPosition, jaeger.Position) < 1);

            GOenemySAMSite sam = f.Liste<GOenemySAMSite>("enemySAMSites")[0];
            float kurs = sam.Heading;
            f.Spieler.Position = sam.Position + new Vector2(300, 0);
            f.Bilder(5);
            // Player 300 to the east: five frames raise the SAM heading by exactly 5, which is 1
            // per frame.
            Assert.Equal(kurs + 5, sam.Heading);
            f.Spieler.Position = sam.Position + new Vector2(0, -300);
            f.Bilder(1);
            // With the player 300 above the site, one frame later a missile must be within 5 units
            // of the site, meaning it was just fired.
            Assert.Contains(f.Liste<AOmissile>("enemyMissiles"), m => Vector2.Distance(m.Position, sam.Position) < 5);

            GOenemySAMSite ziel = f.Liste<GOenemySAMSite>("enemySAMSites")[1];
            ziel.knockOut();
            f.Bilder(1);
            // Knocking out the second site spawns one engineer in the next frame.
            Assert.Single(f.Liste<AOenemyEngineer>("enemyEngineers"));
            // Up to 900 frames for the repair; the loop stops as soon as the site is alive, and
            // the repair must also clear its damaged state.
            for (int i = 0; i < 900 && !ziel.IsAlive; i++)
            {
                f.Bilder(1);
            }
            Assert.True(ziel.IsAlive);
            Assert.False(ziel.isDamaged());

            // Blatt mit fünf Spalten: Versatz -2 zeigt Spalte 0, Versatz 0 wieder die Mitte.
            Texture2D blatt = new Texture2D(f.Spiel.GraphicsDevice, 50, 10);
            Sprite sprite = new Sprite(ref blatt, 5, 1, 10, 10);
            sprite.updateSourceRectangle(-2);
            sprite.updateSourceRectangle(0);
            // Width 10 per column, so the middle column 2 starts at x 20.
            Assert.Equal(20, sprite.sourceRectangle.X);
        }

        [Fact]
        public void AbschussIstNiederlageOhneEintragImProfil()
        {
            f.Einsatzbereit();
            // A standing enemy missile on the player hits in the next frame.
            f.Liste<AOmissile>("enemyMissiles").Add(Rakete(f.Spieler.Position, 0));
            f.Bilder(1);
            Assert.Equal("GameOverDefeat", f.Status);
            Assert.False(f.Spieler.IsAlive);

            f.Druecke(Keys.Enter);
            Assert.True(f.Menue.Visible);
            Assert.False(f.Einsatz.Enabled);
            // Enter leaves the end screen for the menu with the mission disabled; a defeat leaves
            // index 0 uncompleted.
            Assert.False(f.Spiel.isLevelCompleted(0));
        }

        [Fact]
        public void SiegFliegtZurBasisUndTraegtDenEinsatzInsProfilEin()
        {
            f.Einsatzbereit();
            // One frame first, so the fighter has launched and is in enemyAircraft.
            f.Bilder(1);
            // Player missiles placed on every ground target and fighter destroy them all in the
            // next frame.
            foreach (GroundObject ziel in Bodenziele())
            {
                f.Liste<AOmissile>("playerAGMissiles").Add(Rakete(ziel.Position, 0));
            }
            foreach (AOenemyAircraft jaeger in f.Liste<AOenemyAircraft>("enemyAircraft"))
            {
                f.Liste<AOmissile>("playerAAMissiles").Add(Rakete(jaeger.Position, 0));
            }
            f.Bilder(1);
            Assert.Equal("GameOverVictoryPlayer1", f.Status);
            Assert.All(Bodenziele(), ziel => Assert.False(ziel.IsAlive));

            GOplayerAirstrip basis = SpielFixture.Feld<GOplayerAirstrip>(f.Einsatz, "playerHomebase");
            float abstand = Vector2.Distance(basis.Position, f.Spieler.Position);
            // After victory the player is flown home; over 300 frames the closest approach to the
            // base must drop below 20.
            for (int i = 0; i < 300; i++)
            {
                f.Bilder(1);
                abstand = Math.Min(abstand, Vector2.Distance(basis.Position, f.Spieler.Position));
            }
            Assert.True(abstand < 20, "kleinster Abstand zur Basis " + abstand);

            f.Druecke(Keys.Enter);
            Assert.True(f.Menue.Visible);
            Assert.True(f.Spiel.isLevelCompleted(0));
            // The completion is also read back from profile.sav in the Profiles container with the
            // same serializer type.
            using (Stream s = File.OpenRead(f.Datei("Profiles", "profile.sav")))
            {
                Assert.True(((SpielerProfil)new XmlSerializer(typeof(SpielerProfil)).Deserialize(s)).completedLevels[0]);
            }
        }

        [Fact]
        public void PauseFriertEinFuehrtZuOptionenUndBrichtZurEinsatzauswahlAb()
        {
            // Fixed at 2 because the shared game may hold another test's value, and the later
            // check expects exactly 2.5.
            f.Spiel.LautstaerkeEffekte = 2f;
            f.Einsatzbereit();
            f.Druecke(Keys.Escape);
            Assert.Equal("PausenMenue", f.MenueZustand);
            // Paused means visible but disabled, so five frames must leave the player where it
            // was.
            Assert.True(f.Einsatz.Visible && !f.Einsatz.Enabled);
            Vector2 position = f.Spieler.Position;
            f.Bilder(5);
            Assert.Equal(position, f.Spieler.Position);

            f.Druecke(Keys.Enter);
            Assert.True(f.Einsatz.Enabled);
            Assert.False(f.Menue.Visible);

            // Escape, Down, Enter opens options from the pause menu. Right raises effects by one
            // 0.5 step to 2.5, and Down, Down, Enter leaves options back to the pause menu.
            f.Druecke(Keys.Escape, Keys.Down, Keys.Enter, Keys.Right, Keys.Down, Keys.Down, Keys.Enter);
            Assert.Equal("PausenMenue", f.MenueZustand);
            Assert.Equal(2.5f, f.Spiel.LautstaerkeEffekte);
            Assert.Contains("<soundFXVolume>2.5</soundFXVolume>", File.ReadAllText(f.Datei("Settings", "prefs.sav")));

            // From the options entry, Down, Enter asks to abort; a second Enter confirms, hides
            // the mission and shows mission selection.
            f.Druecke(Keys.Down, Keys.Enter);
            Assert.Equal("PausenMenueAbort", f.MenueZustand);
            f.Druecke(Keys.Enter);
            Assert.Equal("NeuesSpielMenue", f.MenueZustand);
            Assert.False(f.Einsatz.Visible);
        }

        [Fact]
        public void AmKartenrandDrehtGegenwindJedenFliegerNachInnenUnabhaengigVomSpielerkurs()
        {
            f.Einsatzbereit();
            f.Bilder(1);
            AOenemyAircraft jaeger = f.Liste<AOenemyAircraft>("enemyAircraft")[0];
            jaeger.Velocity = 3;

            // linker Rand, Kurs 250: kürzester Weg nach innen (90) ist links herum
            jaeger.Position = new Vector2(50, 1000);
            jaeger.Heading = 250;
            // Different player headings in the two cases show that the turn depends only on the
            // fighter's own heading and position.
            f.Spieler.Heading = 0;
            f.Bilder(1);
            Assert.True(jaeger.Heading < 250);

            // rechter Rand, Kurs 60: kürzester Weg nach innen (270) ist links herum über Norden
            jaeger.Position = new Vector2(f.Einsatz.WeltBreite - 50, 1000);
            jaeger.Heading = 60;
            f.Spieler.Heading = 100;
            f.Bilder(1);
            Assert.True(jaeger.Heading < 60);
            // The edge wind must also have pushed the fighter inward from x = width - 50.
            Assert.True(jaeger.Position.X < f.Einsatz.WeltBreite - 50);
        }
    }
}
