/*
 * Holds the game's music and sound effect volume settings as a plain value type.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Content;


namespace AirSuP
{
    public struct SpielOptionen
    {
        public float musicVolume;
        public float soundFXVolume;
    }
}
