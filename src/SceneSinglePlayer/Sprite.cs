/*
 * Selects the frame to draw from a sprite sheet laid out as columns of sprites and rows of
 * animation phases. The constructor splits the texture into equal cells and starts in the middle
 * column and the first row; updateSourceRectangle moves the column by an offset from that middle,
 * and updateAnimation steps the row on a countdown, both keeping SourceRectangle in step with the
 * current column and row. The display size is only stored and exposed.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace AirSuP.SceneSinglePlayer
{
    public class Sprite
    {
        // Bild
        protected Texture2D Textur;
        protected int SpriteBreite;
        protected int SpriteHoehe;

        // Für Drehung und MittelpunktPosition
        protected Vector2 MitteOffset;
        protected Rectangle SourceRectangle;  // was von der Textur gezeigt wird
        protected int AnzahlSprites;
        protected int AnzahlAnimationsPhasen;

        protected int IndexStartSprite;
        protected int IndexAktuellesSprite;
        protected int IndexAktuellePhase;
        protected int AnimationUpdateCountdown;

        //  zeichne das Bild in einer anderen Größe (skaliert)
        private int DarstellungsBreite;
        private int DarstellungsHoehe;

        #region Get and SET
        public Texture2D textur
        { get { return Textur; } }

        public int spriteBreite
        { get { return SpriteBreite; } }

        public int spriteHoehe
        { get { return SpriteHoehe; } }

        public Vector2 mitteOffset
        { get { return this.MitteOffset; } }

        public Rectangle sourceRectangle
        { get { return this.SourceRectangle; } }

        public int darstellungsBreite
        { get { return this.DarstellungsBreite; } }

        public int darstellungsHoehe
        { get { return this.DarstellungsHoehe; } }
        #endregion


        #region Konstruktor
        public Sprite(ref Texture2D pTextur, int pAnzahlSprites, int pAnzahlAnimationsPhasen,
            int pDarstellungsBreite, int pDarstellungsHoehe)
        {
            this.Textur = pTextur;
            this.AnzahlSprites = pAnzahlSprites;
            this.AnzahlAnimationsPhasen = pAnzahlAnimationsPhasen;

            // Integer division: the sheet must have at least one column and one row, and leftover
            // pixels are dropped, so a 100-pixel-wide sheet with 3 columns gives 33-pixel cells.
            this.SpriteBreite = Textur.Width / AnzahlSprites;
            this.SpriteHoehe = Textur.Height / AnzahlAnimationsPhasen;

            // Half the cell size, used as the rotation centre; a 33-pixel cell gives 16.
            this.MitteOffset.X = SpriteBreite / 2;
            this.MitteOffset.Y = SpriteHoehe / 2;

            // The middle column is the resting frame: 5 columns start at index 2, and 4 columns at
            // index 2 too.
            this.IndexStartSprite = AnzahlSprites / 2;
            this.IndexAktuellesSprite = this.IndexStartSprite;
            this.IndexAktuellePhase = 0;
            this.AnimationUpdateCountdown = Konstanten.SpriteAnimationSpeed;

            this.SourceRectangle = new Rectangle(
                this.IndexAktuellesSprite * this.SpriteBreite,
                this.IndexAktuellePhase * this.SpriteHoehe,
                this.SpriteBreite,
                this.SpriteHoehe
            );

            this.DarstellungsBreite = pDarstellungsBreite;
            this.DarstellungsHoehe = pDarstellungsHoehe;
        }
        #endregion

        #region öffentliche Methoden
        public void updateSourceRectangle(int pNewIndex)
        {
            // Compares the offset to the current column's offset from the start column.
            if (pNewIndex != this.IndexAktuellesSprite - this.IndexStartSprite)
            {
                // The offset is clamped to the sheet; with 5 columns and start 2, an offset of -3
                // gives column 0 and +4 gives column 4.
                if (pNewIndex < 0)
                { this.IndexAktuellesSprite = Math.Max(this.IndexStartSprite + pNewIndex, 0); }
                else
                { this.IndexAktuellesSprite = Math.Min(this.IndexStartSprite + pNewIndex, this.AnzahlSprites - 1); }

                this.SourceRectangle = new Rectangle(
                    this.IndexAktuellesSprite * this.SpriteBreite,
                    this.IndexAktuellePhase * this.SpriteHoehe,
                    this.SpriteBreite,
                    this.SpriteHoehe
                );
            }
        }


        public void updateAnimation()
        {
            this.AnimationUpdateCountdown--;
            // Advances one phase every SpriteAnimationSpeed calls, then restarts the countdown.
            if (this.AnimationUpdateCountdown <= 0)
            {
                this.AnimationUpdateCountdown = Konstanten.SpriteAnimationSpeed;
                this.nextAnimationPhase();
            }
        }
        private void nextAnimationPhase()
        {
            this.IndexAktuellePhase++;
            // Wraps to the first row after the last phase; the column stays as set by
            // updateSourceRectangle.
            if (this.IndexAktuellePhase >= this.AnzahlAnimationsPhasen) { this.IndexAktuellePhase = 0; }

            this.SourceRectangle = new Rectangle(
                this.IndexAktuellesSprite * this.SpriteBreite,
                this.IndexAktuellePhase * this.SpriteHoehe,
                this.SpriteBreite,
                this.SpriteHoehe
            );
        }
        #endregion
    }
}
