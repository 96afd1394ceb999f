using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Content;

namespace AirSuP.SceneSinglePlayer
{
    // Komplexe Datenstruckturen


    // Geometrie zweier 2D Vektoren für die Berechnung der Abfangvector
    public struct AbfangGeometrie
    {
        /// <summary>
        /// Heading angles in this code are given in degrees and converted with MathHelper.ToRadians
        /// when drawing.
        /// </summary>
        public Vector2 targetVector;       // Zielpunkt 

        public float targetRange;         // Abstand der Zielpunkte
        public float LOS;                 // Winkel im Uhrzeigersinn der Zielachse zum Norden
        public float ATA;                 // Winkel der Antrieblichen Achse target_abfangvector
        public float TAA;                 // Winkel ungleich 0 und 180 ändert sich abfängt Typ C1 in C2

    }


    // Eigenschaften eines Flugzeug- oder Raketentyps (Geschwindigkeit in Pixel je Frame, Winkel in Grad)
    public class AircraftType
    {
        public float maxSpeed;            // Höchstgeschwindigkeit
        public float minSpeed;            // Mindestgeschwindigkeit
        public float acceleration;        // Beschleunigung je Frame
        public float turnRate;            // Drehrate in Grad je Frame
        public float takeOffSpeed;        // Abhebegeschwindigkeit
        public float engagementRange;     // Reichweite der Zielerfassung
        public float maxATA;              // größter Winkel Flugachse zum Ziel
        public float minTAA;              // kleinster Aspektwinkel des Ziels
        public int missileLaunchDelay;    // Frames zwischen zwei Raketenstarts
        public int maxShots;              // Raketen im Magazin
        public int maxFuel;               // Treibstoff (Frames)
    }


    // Kamera: position ist die linke obere Ecke des Bildausschnitts in Weltpixeln
    public class Camera
    {
        public Vector2 position;

        public Matrix TransformMatrix
        {
            get { return Matrix.CreateTranslation(-position.X, -position.Y, 0); }
        }
    }


    // Enum Status Spiel

    enum SpielStatus
    {
        /// <summary>
        /// GameStart and GameStarting are separate states, which gives an extra step before
        /// GameRunning.
        /// </summary>
        GameStart,
        GameStarting,
        GameRunning,
        GameOverVictoryPlayer1,
        GameOverVictoryPlayer2,
        GameOverDefeat,
        GameOverDraw
    }
}
