using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace AirSuP.SceneSinglePlayer
{
    /// <summary>
    /// Rakete, meist von Flugzeugen gestartet.
    /// </summary>
    public class AOmissile : AirborneObject
    {
        /// <summary>
        /// Noch verfügbarer Treibstoff(Zeit)
        /// </summary>
        private Int32 currentFuel;

        /// <summary>
        /// Konstruktor für das Erstellen neuer FightObjekten
        /// </summary>
        /// <param name="pPosition">
        /// Startposition des Flugobjekts. (Kein Teleport möglich,
        /// weil MoveAircraft stattfindet.)
        /// </param>
        /// <param name="pTexture">
        /// Grafikrepresentation für das EnemyAircraft
        /// </param>
        /// <param name="pHeading">
        /// CurrentHeading in Deg
        /// </param>
        /// <param name="pCurrentSpeed">
        /// Startgeschwindigkeit
        /// </param>
        /// <param name="pType">
        /// Flugzeugtyp festlegt Speed, Maneuver
        /// </param>
        public AOmissile(
            Vector2 pPosition,
            ref Texture2D pTexture,
            Single pHeading,
            Single pCurrentSpeed,
            AircraftType pType)
            : base(pPosition, ref pTexture)
        {
            //Flugzeugart festlegen
            this.aircraftType = pType;

            //Ausgangsdaten
            this.Heading = pHeading;
            // The missile starts at the launcher's speed; in the menu animation that is the firing
            // fighter's Velocity. Heading is in degrees, and Draw converts it to radians.
            this.Velocity = pCurrentSpeed;

            //Treibstoffkontingent
            this.currentFuel = this.aircraftType.maxFuel;
        }

        /// <summary>
        /// Zeichnet die Rakete.
        /// </summary>
        /// <param name="spriteBatch">
        /// Objekt welches das zeichnen ausführt.
        /// </param>
        public void Draw(SpriteBatch spriteBatch)
        {
            //BlendColor = White zieht alle Farben
            spriteBatch.Draw(
                Textur,
                Position,
                null,
                Color.White,
                MathHelper.ToRadians(Heading),
                TexturOffset,
                1.0f,
                SpriteEffects.None,
                Konstanten.LayerDepthMissiles);
        }

        /// <summary>
        /// Prüft Raketentreibstoffrest und verbraucht eine
        /// Treibstoffeinheit.
        /// </summary>
        /// <returns>
        /// True falls die Rakete läuft/fliegt
        /// False falls der Treibstoff aufgebraucht ist.
        /// </returns>
        public Boolean checkFuelLeft()
        {
            // Each true result uses one unit. With maxFuel 100, the first 100 calls return true
            // and the 101st returns false. maxFuel 0 gives false on the first call. Fuel never
            // drops below zero.
            if (this.currentFuel > 0)
            {
                this.currentFuel--;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Prüft ob seine Radarzielerfassung einen Flugzeug erkennen kann.
        /// </summary>
        /// <returns>
        /// True falls über die angegebene Zielerfassung ein Ziel erfasst werden kann.
        /// </returns>
        public Boolean AcquireTarget(AbfangGeometrie pGeometrie)
        {
            // Acquisition limits come from the missile's own type, not from its launcher.
            return HilfsKlasse.PruefeZielErfassung(aircraftType, pGeometrie);
        }
    }
}
