/*
 * Checks the rules of HilfsKlasse directly, target acquisition from intercept geometry and the
 * wind at the world's edges, and checks level locking on the shared game. Guide.IsTrialMode is
 * static, so tests that clear it set it back in finally to keep it from carrying into later tests.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using AirSuP.SceneSinglePlayer;
using Xunit;

namespace AirSuP.Tests
{
    /// <summary>Die Regeln des Spiels: Zielerfassung, Gegenwind und Freischaltung.</summary>
    [Collection("Spiel")]
    public class RegelTests
    {
        private readonly SpielFixture f;

        public RegelTests(SpielFixture fixture) { f = fixture; }

        private static AircraftType Rakete(float minTAA)
        {
            // Range 500 and maxATA 30 for both types; minTAA 120 serves as the tail-only missile
            // and 0 as the all-aspect one.
            AircraftType typ = new AircraftType();
            typ.engagementRange = 500;
            typ.maxATA = 30;
            typ.minTAA = minTAA;
            return typ;
        }

        private static bool Erfasst(AircraftType typ, float angreiferKurs, Vector2 ziel, float zielKurs)
        {
            // Attacker at the origin; both positions and headings pass through the geometry helper
            // before the type's limits are checked.
            return HilfsKlasse.PruefeZielErfassung(typ, HilfsKlasse.berechneAbfangGeometrie(Vector2.Zero, angreiferKurs, ziel, zielKurs));
        }

        [Fact]
        public void ZielerfassungPrueftReichweiteAspektUndWinkel()
        {
            AircraftType heck = Rakete(120), allAspekt = Rakete(0);

            Assert.True(Erfasst(heck, 0, new Vector2(0, -400), 0));
            // Target 400 ahead on the same heading: the tail missile takes it, but not head-on at
            // 180.
            Assert.False(Erfasst(heck, 0, new Vector2(0, -400), 180));
            Assert.True(Erfasst(allAspekt, 0, new Vector2(0, -400), 180));
            // 600 is beyond the range of 500.
            Assert.False(Erfasst(allAspekt, 0, new Vector2(0, -600), 0));
            // At (300, -400) the distance is exactly 500, but the target is about 37 degrees off
            // the nose, beyond 30.
            Assert.False(Erfasst(allAspekt, 0, new Vector2(300, -400), 0));
            // Kurs 350, Ziel auf 10 Grad: ATA ist 20, nicht -340
            Assert.True(Erfasst(allAspekt, 350, new Vector2(70, -400), 0));
        }

        [Fact]
        public void GegenwindZeigtNurImRandstreifenInDieWeltZurueck()
        {
            // World 3072 x 2304: a point well inside gets no wind.
            Assert.Equal(Vector2.Zero, HilfsKlasse.berechneGegenwindVektor(3072, 2304, new Vector2(1500, 1000)));
            Assert.Equal(new Vector2(5, 0), HilfsKlasse.berechneGegenwindVektor(3072, 2304, new Vector2(50, 1000)));
            // 50 from the right and bottom edges (3072 - 50, 2304 - 50) pushes -5 on each axis; 50
            // from the left gives +5 in x only.
            Assert.Equal(new Vector2(-5, -5), HilfsKlasse.berechneGegenwindVektor(3072, 2304, new Vector2(3022, 2254)));
        }

        [Fact]
        public void StufenSchaltenNachDreiEinsaetzenFreiUndDieTestversionSperrtAbFuenf()
        {
            f.Spiel.MySpielerProfil = new SpielerProfil();
            for (int level = 1; level <= 9; level++)
            {
                // Indices 0 to 8, nine levels completed.
                f.Spiel.MySpielerProfil.completedLevels[level - 1] = true;
            }
            Assert.False(f.Spiel.isLevelLocked(3));
            // Even with nine completions, trial mode blocks 4 through isDemoLocked while 3 stays
            // open.
            Assert.True(f.Spiel.isDemoLocked(4));
            Assert.True(f.Spiel.isLevelLocked(4));

            Guide.IsTrialMode = false;
            try
            {
                Assert.False(f.Spiel.isLevelLocked(11));
                Assert.True(f.Spiel.isLevelLocked(12));
                f.Spiel.MySpielerProfil.completedLevels[7] = false;
                // Clearing index 7 locks 9 but keeps 8 open.
                Assert.True(f.Spiel.isLevelLocked(9));
                Assert.False(f.Spiel.isLevelLocked(8));
            }
            finally
            {
                Guide.IsTrialMode = true;
            }
        }
    }
}
