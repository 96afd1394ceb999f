using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

//Rundung im Uhrzeigersinn, Grad (360)

namespace AirSuP.SceneSinglePlayer
{
    /// <summary>
    /// Object enthält Base(BO) einer feindliche Luftwaffenstellung.
    /// </summary>
    public class GOenemyHQ:GroundObject
    {

        /// <summary>
        /// Zeit in sec zwischen zwei möglichen start.
        /// </summary>
        private Int32 engineerLaunchDelay;
        
        /// <summary>
        /// Aktuelle Verzoegerung in sec bis zum naesten 
        /// moeglichen starten.
        /// </summary>
        private Int32 engineerLaunchCountdown;

        /// <summary>
        /// Kompasskurs(0,360) in Grad
        /// </summary>
        private Single ausrichtung;

        /// <summary>
        /// Erstellt ein neues Objekt des Typs GOenemyHQ.
        /// </summary>
        /// <param name="pPosition">
        /// Position der Stellung.
        /// </param>
        /// <param name="pAusrichtung">
        /// Heading der Bebauung auf die Karte von Norden aus im
        /// Uhrzeigersinn. Wertebereich 0-360.
        /// </param>
        /// <param name="pEngineerLaunchTime">
        /// Zeit in sec zwischen Ingenieur Flugzeugstarten
        /// </param>
        /// <param name="pTexture">
        /// Grafik für die Ergänzung des Spielfelds
        /// </param>
        public GOenemyHQ(
            Vector2 pPosition,
            Single pAusrichtung,
            Int32 pEngineerLaunchTime,
            ref Texture2D pTexture)
            : base(pPosition, ref pTexture)
        {
            //Grundwerte festelegen
            //Lebensdaten:
            this.maxRepair = Konstanten.EnemyHQMaxRepair;
            // The HQ starts fully repaired, so maxRepair must be assigned first.
            this.currentRepair = this.maxRepair;

            //Startdaten der Flugzeug(Ingenieure)
            this.engineerLaunchDelay = pEngineerLaunchTime;
            // A zero countdown lets a live HQ launch on the first prepareEngineer call. The delay
            // counts prepareEngineer calls, not wall-clock seconds. ausrichtung below holds
            // radians after construction, as SpriteBatch.Draw expects.
            this.engineerLaunchCountdown = 0;

            //Ausrichtung der Stellungstextur festlegen
            this.ausrichtung = MathHelper.ToRadians(pAusrichtung);
        }

        /// <summary>
        /// Zeichnet die EW-Stellung.
        /// </summary>
        /// <param name="spriteBatch">
        /// Objekt welches die Texturen zeichnet.
        /// </param>
        public void Draw(SpriteBatch spriteBatch)
        {
            //BlendColor = White zieht alle Farben
            //Depth = 0.5 -> Base(BO)
            spriteBatch.Draw(
                Textur,
                Position,
                null,
                Color.White,
                ausrichtung,
                TexturOffset,
                1.0f,
                SpriteEffects.None,
                Konstanten.LayerDepthGroundTargets);
        }

        /// <summary>
        /// Aktuelle Bereitschaftszeit wird gekürzt, und prüft
        /// ob eine Flugzeug starten kann.
        /// </summary>
        /// <returns>
        /// True falls Bereitschaftszeit vorbei und Flugzeug starten kann.
        /// </returns>
        public Boolean prepareEngineer()
        {
            // One call either counts down or reports ready, never both. With a delay of 3 after
            // launchEngineer, calls return false, false, false, then true. A destroyed HQ still
            // counts down but never returns true. At zero it keeps returning true until
            // launchEngineer restarts the wait.
            if (engineerLaunchCountdown > 0)
            {
                //Zeit ist noch nicht vorbei
                engineerLaunchCountdown-=1;
            } else if (IsAlive == true) {
                //Bereit zum Start
                return true;
            }
            return false;
        }

        /// <summary>
        /// Aktuelle Bereitschaftszeit wird auf ANfangswert gesetzt.
        /// Launch wird im Spielobjekt durchgeführt.
        /// </summary>
        public void launchEngineer()
        {
            //Erneuert die Bereitschaftszeit
            engineerLaunchCountdown = engineerLaunchDelay;
        }

        /// <summary>
        /// Setzt Wartezeit auf Kurzbereitschaft. Falls jemand
        /// will kann sofort wieder starten.
        /// </summary>
        public void landEngineer()
        {
            // This drops any remaining wait, so the next prepareEngineer call returns true if the
            // HQ is alive.
            engineerLaunchCountdown = 0;
        }
    }
}
