/*
 * Flight geometry helpers that work in degrees and screen coordinates, where Y grows downward and
 * heading 0 points up. They turn a heading and speed into a velocity vector and back again, and
 * compute the intercept geometry from an attacker to a target: range, line of sight, ATA and TAA.
 * They also test that geometry against a missile's lock limits and compute a push-back vector near
 * the world border.
 */
using Microsoft.Xna.Framework;
using System;

namespace AirSuP.SceneSinglePlayer
{
    public static class HilfsKlasse
    {
        /// <summary>
        /// Rotates the unit vector (0, -1) by the heading, so 0 degrees gives (0, -1) and 90 gives
        /// (1, 0); headings therefore turn clockwise on screen, and the result has length
        /// pGeschwindigkeit.
        /// </summary>
        public static Vector2 berechneGeschwindigkeitsVektor(float pFlugRichtung, float pGeschwindigkeit)
        {
            // Flugrichtung in Bogenmaß umwandeln
            float tmpRichtung = MathHelper.ToRadians(pFlugRichtung);

            // Eingabevektor
            Vector2 inputVektor = new Vector2(0, -1);

            // Transformationsmatrix erstellen
            Matrix tmpMatrix = Matrix.CreateRotationZ(tmpRichtung);

            // Geschwindigkeitsvektor berechnen
            Vector2 outputVektor = Vector2.Transform(inputVektor, tmpMatrix);
            outputVektor *= pGeschwindigkeit;
            return outputVektor;
        }

        /// <summary>
        /// Inverse of berechneGeschwindigkeitsVektor: (1, 0) gives 90 and (0, -1) gives 0. The
        /// result lies in (-180, 180] rather than the 0 to 360 range of Heading, so (-1, 0) gives
        /// -90.
        /// </summary>
        public static float berechneFlugRichtung(Vector2 pVektor)
        {
            float richtung = (float)Math.Atan2(pVektor.X, (-pVektor.Y));
            return MathHelper.ToDegrees(richtung);
        }

        #region Abfangrechnung verschiedene Varianten

        /// <summary>
        /// TAA stays 0 for a target that does not fly, so any minTAA above 0 makes
        /// PruefeZielErfassung reject it.
        /// </summary>
        public static AbfangGeometrie berechneAbfangGeometrie(AirborneObject pAttacker, SpielObjekt pTarget)
        {
            AbfangGeometrie abfangGeometrie = new AbfangGeometrie();
             
            // Abstandsvektor
            abfangGeometrie.targetVector = pTarget.Position - pAttacker.Position;
            
            // Abstand Flugkörper-Flugzeug 
            abfangGeometrie.targetRange = abfangGeometrie.targetVector.Length();
            
            // Line Of Sight
            abfangGeometrie.LOS = berechneFlugRichtung(abfangGeometrie.targetVector);
            
            // Antennenwinkel auf das ziel
            abfangGeometrie.ATA = abfangGeometrie.LOS - pAttacker.Heading;
            // With LOS in (-180, 180] and a heading in [0, 360), one wrap is enough. Example: LOS
            // 10 and heading 350 give -340, which wraps to 20, so the target is 20 degrees right
            // of the nose.
            if (abfangGeometrie.ATA < -180)
                abfangGeometrie.ATA = abfangGeometrie.ATA + 360;
            else if (abfangGeometrie.ATA > 180)
                abfangGeometrie.ATA = abfangGeometrie.ATA - 360;

            // Aspektwinkel des Ziels relativ zum Flugkörper
            abfangGeometrie.TAA = 0;
            
            return abfangGeometrie;
        }

        public static AbfangGeometrie berechneAbfangGeometrie(AirborneObject pAttacker, AirborneObject pTarget)
        {
            return berechneAbfangGeometrie(pAttacker.Position, pAttacker.Heading, pTarget.Position, pTarget.Heading);
        }

        public static AbfangGeometrie berechneAbfangGeometrie(Vector2 pAttackerPosition, float pAttackerHeading, Vector2 pTargetPosition, float pTargetHeading)
        {
            AbfangGeometrie abfangGeometrie = new AbfangGeometrie();

            // Abstandsvektor
            abfangGeometrie.targetVector = pTargetPosition - pAttackerPosition;

            // Abstand Flugkörper-Flugzeug 
            abfangGeometrie.targetRange = abfangGeometrie.targetVector.Length();

            // Line Of Sight
            abfangGeometrie.LOS = berechneFlugRichtung(abfangGeometrie.targetVector);

            // Antennenwinkel auf das ziel
            abfangGeometrie.ATA = abfangGeometrie.LOS - pAttackerHeading;
            if (abfangGeometrie.ATA < -180)
                abfangGeometrie.ATA = abfangGeometrie.ATA + 360;
            else if (abfangGeometrie.ATA > 180)
                abfangGeometrie.ATA = abfangGeometrie.ATA - 360;

            // Aspektwinkel des Ziels relativ zum Flugkörper
            float tmpLOS = abfangGeometrie.LOS + 180.0f;
            // LOS + 180 is the bearing from the target back to the attacker, brought into [0,
            // 360).
            if (tmpLOS >= 360.0)
                tmpLOS = tmpLOS - 360.0f;
            
            // Example: a target straight ahead with heading 0, flying away, gives LOS 0, reverse
            // bearing 180 and TAA 180; the same target with heading 180, flying toward the
            // attacker, gives TAA 0.
            abfangGeometrie.TAA = tmpLOS - pTargetHeading;

            if (abfangGeometrie.TAA < -180)
                abfangGeometrie.TAA = abfangGeometrie.TAA + 360;
            else if (abfangGeometrie.TAA > 180)
                abfangGeometrie.TAA = abfangGeometrie.TAA - 360;

            return abfangGeometrie;
        }
        #endregion

        /// <summary>
        /// Each limit includes its edge: a range equal to engagementRange, a |TAA| equal to minTAA
        /// or a |ATA| equal to maxATA still locks.
        /// </summary>
        public static Boolean PruefeZielErfassung(AircraftType pMissileType, AbfangGeometrie pAbfangGeometrie)
        {
            if (pAbfangGeometrie.targetRange > pMissileType.engagementRange)
                return false;

            if (Math.Abs(pAbfangGeometrie.TAA) < pMissileType.minTAA)
                return false;

            if (Math.Abs(pAbfangGeometrie.ATA) > pMissileType.maxATA)
                return false;

            return true;
        }



        // Input: Programmierkonstanten und Position des Spielers
        // Output: Vektor(pa.x,pa.y) der die Pushback-Strömung auf Basis der positionen abbildet
        public static Vector2 berechneGegenwindVektor(Int32 WeltBreite, Int32 WeltHoehe, Vector2 pPosition)
        {
            Vector2 tmpGegenwindVektor = new Vector2(0.0f);
            
            // Inside a band of GegenwindBereich (100) at each edge, the push grows by 0.1 per unit
            // of depth and points back into the world. Example: width 2000 and X 1950 give (2000 -
            // 100 - 1950) / 10 = -5, and X 20 gives +8.
            if (pPosition.X > WeltBreite - Konstanten.GegenwindBereich)
            {
                float tmpStaerke = (WeltBreite - Konstanten.GegenwindBereich - pPosition.X) / 10.0f;
                tmpGegenwindVektor += new Vector2(tmpStaerke, 0.0f);
            }
            else if (pPosition.X < Konstanten.GegenwindBereich)
            {
                float tmpStaerke = (0.0f + Konstanten.GegenwindBereich - pPosition.X) / 10.0f;
                tmpGegenwindVektor += new Vector2(tmpStaerke, 0.0f);
            }

            // Y works the same way, so near a corner both components add up.
            if (pPosition.Y > WeltHoehe - Konstanten.GegenwindBereich)
            {
                float tmpStaerke = (WeltHoehe - Konstanten.GegenwindBereich - pPosition.Y) / 10.0f;
                tmpGegenwindVektor += new Vector2(0.0f, tmpStaerke);
            }
            else if (pPosition.Y < Konstanten.GegenwindBereich)
            {
                float tmpStaerke = (0.0f + Konstanten.GegenwindBereich - pPosition.Y) / 10.0f;
                tmpGegenwindVektor += new Vector2(0.0f, tmpStaerke);
            }
            return tmpGegenwindVektor;
        }
    }
}
