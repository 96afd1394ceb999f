using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace AirSuP.SceneSinglePlayer
{
    /// <summary>
    /// Feindliche Flugabwehrraketen-Stellung.
    /// </summary>
    public class GOenemySAMSite : GroundObject
    {
        /// <summary>
        /// Ticks(Frames) zwischen zwei möglichen Starts.
        /// </summary>
        private Int32 missileLaunchDelay;

        /// <summary>
        /// Verbleibende Frames bis der Raketenstart wieder möglich ist.
        /// </summary>
        private Int32 missileLaunchCountdown;

        /// <summary>
        /// Startende Raketen.
        /// </summary>
        private AircraftType missile;

        /// <summary>
        /// Schussrichtung als Kompasskurs.
        /// Rundung 360-Grad.
        /// Reprasentiert die Rohrrichtung der Raketenstellung.
        /// </summary>
        private Single heading;

        /// <summary>
        /// Textur, welche die bewegliche Raketenrampe darstellt.
        /// </summary>
        private Texture2D turretTexture;

        /// <summary>
        /// Mittelpunkt der Raketenrampe.
        /// </summary>
        private Vector2 turretTextureOrigin;

        /// <summary>
        /// Richtung der Raketenrampes vom Norden.
        /// Einheit = Grad.
        /// Rundung im Uhrzeigersinn.
        /// </summary>
        private Single ausrichtung;

        /// <summary>
        /// Startende Raketen.
        /// </summary>
        public AircraftType MissileType
        {
            get
            {
                return missile;
            }
        }

        /// <summary>
        /// Schussrichtung als Kompasskurs.
        /// Rundung 360-Grad.
        /// Reprasentiert die Rohrrichtung der Raketenstellung.
        /// </summary>
        public Single Heading
        {
            get
            {
                return heading;
            }
        }

        /// <summary>
        /// Erstellt ein neues Objekt der Typs GOenemySAMSite.
        /// </summary>
        /// <param name="pPosition">
        /// Position der Stellung.
        /// </param>
        /// <param name="pAusrichtung">
        /// Ausrichtung der Raketenbasis auf der Karte.
        /// Rundung im Uhrzeigersinn von Norden aus.
        /// </param>
        /// <param name="pReloadTime">
        /// Frames zwischen Raketenstarts.
        /// </param>
        /// <param name="pMissileType">
        /// Typ der Raketen, die die Stellung starten kann.
        /// </param>
        /// <param name="pBaseTexture">
        /// Texture, welche die Lafette darstellt.
        /// </param>
        /// <param name="pTurretTexture">
        /// Texture, welche die Raketenrampe darstellt.
        /// </param>
        public GOenemySAMSite(
            Vector2 pPosition,
            Single pAusrichtung,
            Int32 pReloadTime,
            AircraftType pMissileType,
            ref Texture2D pBaseTexture,
            ref Texture2D pTurretTexture)
            : base(pPosition, ref pBaseTexture)
        {
            //Grundwerte festelegen
            //Lebensdaten:
            this.maxRepair = Konstanten.EnemySAMSiteMaxRepair;
            // The site starts fully repaired, so maxRepair has to be assigned before it is copied.
            this.currentRepair = this.maxRepair;

            //Kampfdaten
            this.missileLaunchDelay = pReloadTime;
            // A zero countdown means a live site reports ready on its first check, without waiting
            // for a reload.
            this.missileLaunchCountdown = 0;
            this.missile = pMissileType;
            // heading stays in degrees and is converted only when drawn, while ausrichtung below
            // is stored in radians.
            this.heading = 0.0f;

            //Rampentextur
            this.turretTexture = pTurretTexture;
            // Integer division: an odd width such as 33 gives 16, so the pivot sits half a pixel
            // off centre. The turret rotates about this point at Position.
            this.turretTextureOrigin =
                new Vector2(
                    this.turretTexture.Width / 2,
                    this.turretTexture.Height / 2);
            //Ausrichtung der Stellungstextur festlegen
            this.ausrichtung = MathHelper.ToRadians(pAusrichtung);
        }

        /// <summary>
        /// Zeichnet die RFB-Stellung.
        /// </summary>
        /// <param name="pSpriteBatch">
        /// Objekt welches die Texturen zeichnet.
        /// </param>
        /// <param name="pViewPort">
        /// Definiert den Sichtbaren Bereich.
        /// </param>
        public void Draw(
            SpriteBatch pSpriteBatch,
            Rectangle pViewPort)
        {
            //Grösse der Stellung
            Rectangle myRectangle =
                new Rectangle(
                    (Int32)(this.Position.X - this.TexturOffset.X),
                    (Int32)(this.Position.Y - this.TexturOffset.Y),
                    this.Textur.Width,
                    this.Textur.Height);
            //Prüft ob Stellung im Bildausschnitt
            if (myRectangle.Intersects(pViewPort) == true)
            {
                //BlendColor = White zieht alle Farben
                pSpriteBatch.Draw(
                    Textur,
                    Position,
                    null,
                    Color.White,
                    ausrichtung,
                    TexturOffset,
                    1f,
                    SpriteEffects.None,
                    Konstanten.LayerDepthGroundTargets + 0.001f);
                // The turret uses depth 0.5 against 0.501 for the base, so under back-to-front
                // sorting it is drawn over the base. Visibility is tested against the base
                // texture's bounds only.
                pSpriteBatch.Draw(
                    turretTexture,
                    Position,
                    null,
                    Color.White,
                    MathHelper.ToRadians(heading),
                    turretTextureOrigin,
                    1f,
                    SpriteEffects.None,
                    Konstanten.LayerDepthGroundTargets);
            }
        }

        /// <summary>
        /// Ändert die Zielrichtung der Stellung.
        /// </summary>
        /// <param name="pTurn">
        /// Dreht um Winkelzahl im
        /// -Uhrzeigersinn(-) or
        /// Uhrzeigersinn(+).
        /// </param>
        public void changeAimingDirection(Single pTurn)
        {
            //Wertebereich begrenzen
            pTurn = MathHelper.Clamp(pTurn, -1.0f, 1.0f);
            //Winkel addieren und im Wertebereich halten
            heading += pTurn;
            //Korrigieren, falls zuviel Grad
            if (heading >= 360.0f)
            {
                // pTurn is clamped to at most 1 degree, so one correction always brings heading
                // back into [0, 360): 359.5 + 1 = 360.5 becomes 0.5.
                heading -= 360;
                // After subtracting, heading cannot be negative, so the lower check is skipped.
                return;
            }
            //Korrigieren, falls zu wenig Grad
            if (heading < 0.0f)
            {
                // Example: 0.5 - 1 = -0.5 becomes 359.5.
                heading += 360;
            }
        }

        /// <summary>
        /// Lässt die Bereitschaftszeit der Stellung kürzer werden.
        /// Wird pro spielinterner Zeiteinheit aufgerufen.
        /// </summary>
        public void armMissile()
        {
            // The countdown stops at zero and never goes negative, so calls while the site is
            // ready change nothing.
            if (this.missileLaunchCountdown > 0)
            {
                //Countdown verkürzen
                this.missileLaunchCountdown -= 1;
            }
        }

        /// <summary>
        /// Prüft ob die Rakste(n) startbereit ist.
        /// </summary>
        /// <returns>
        /// True falls Stellung bereit zum Start sind.
        /// </returns>
        public Boolean isArmedandReady()
        {
            // A destroyed site never reports ready, even with the countdown at zero.
            if ((this.IsAlive == true)
                && (this.missileLaunchCountdown <= 0))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Prüft ob die Stellung das Ziel erfassen kann.
        /// </summary>
        public Boolean acquireTarget(AbfangGeometrie pGeometrie)
        {
            // Range and angle limits come from the missile type, not from the site.
            return HilfsKlasse.PruefeZielErfassung(this.missile, pGeometrie);
        }

        /// <summary>
        /// Startet Raketen.
        /// Raketenabschuss wird im Spielobjekt durchgeführt.
        /// </summary>
        public void launchMissile()
        {
            // This only restarts the reload. With a delay of 120, the site is ready again after
            // 120 calls to armMissile. A delay of 0 allows a launch on every check.
            this.missileLaunchCountdown = this.missileLaunchDelay;
        }
    }
}
