/*
 * Loads one background map at a time as twelve tile textures from a content folder, and draws the
 * part of it that is in view in world space through a camera transform. initialisiere must run
 * first, because it creates the content manager and sprite batch that every load method and Draw
 * use. Each ladeKarte method empties the texture list and unloads everything its content manager
 * held. It then loads twelve textures in a fixed order and installs a 3x4 tile map whose entries
 * index that list. Draw turns the camera position into a tile range, clamps it to the map, and
 * draws each cell whose key fits the texture list. The size properties are derived from the map's
 * array bounds and the tile size constants.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using System;
using System.Collections.Generic;
using System.Linq;

namespace AirSuP.SceneSinglePlayer
{
    /// <summary>
    /// Holds only the map loaded last. Calling another ladeKarte method replaces both the textures
    /// and the layout, and Draw always uses whatever is current.
    /// </summary>
    public class VerwalterHintergrund
    {
        /// <summary>
        /// Used only by this class. Each ladeKarte method calls Unload on it, which disposes every
        /// texture it loaded before, so its textures must not be kept elsewhere across a map
        /// change.
        /// </summary>
        private ContentManager myContentManager;
        /// <summary>
        /// Created in initialisiere and reused by every Draw call. Draw also reads the viewport
        /// size through its GraphicsDevice.
        /// </summary>
        private SpriteBatch spriteBatch;

        /// <summary>
        /// World width of the map. For the 3x4 map every loader installs, this is 4 *
        /// Konstanten.TileWidth. Before any map is loaded, tileMap is 0x0 and the result is 0.
        /// </summary>
        public int WidthInPixels
        {
            get { return WidthInTiles * Konstanten.TileWidth; }
        }

        /// <summary>
        /// World height of the map, for example 3 * Konstanten.TileHeight for the loaded 3x4 map,
        /// and 0 before any load.
        /// </summary>
        public int HeightInPixels
        {
            get { return HeightInTiles * Konstanten.TileHeight; }
        }

        /// <summary>
        /// The second array dimension holds the columns, because Draw indexes tileMap[y, x]. For
        /// the loaded maps this returns 4.
        /// </summary>
        public int WidthInTiles
        {
            get { return tileMap.GetLength(1); }
        }

        /// <summary>
        /// The first array dimension holds the rows, so this returns 3 for the loaded maps and 0
        /// before any load.
        /// </summary>
        public int HeightInTiles
        {
            get { return tileMap.GetLength(0); }
        }

        /// <summary>
        /// Verwaltet die Texturen
        /// </summary>
        private List<Texture2D> tileTextures = new List<Texture2D>();

        /// <summary>
        /// Verwaltet die Tiles
        /// </summary>
        int[,] tileMap = new int[0, 0];
        
        /// <summary>
        /// Sets nothing up. Both the content manager and the sprite batch stay null until
        /// initialisiere runs, so a load or Draw before then throws NullReferenceException.
        /// </summary>
        public VerwalterHintergrund()
        {

        }
        

        //----------------------------
        //Initialisiert.
        //----------------------------
        public void initialisiere(Game game)
        {
            // A separate ContentManager shares the game's service provider, where it finds the
            // graphics device service needed to create textures. Because it is separate from the
            // game's own Content, its Unload releases only the tiles loaded here.
            myContentManager = new ContentManager(game.Services);
            // Asset names such as "Tiles/Canal/Canal-0-0" resolve relative to this folder and are
            // given without a file extension.
            myContentManager.RootDirectory = "Content";

            // Bound to the game's graphics device. Draw needs it both for drawing and for reading
            // the viewport size.
            this.spriteBatch = new SpriteBatch(game.GraphicsDevice);
        }

        /// <summary>
        /// Textures are added with the first number in the name varying fastest, so a texture's
        /// list index is 4 * second number + first number. For example, "Canal-2-1" lands at index
        /// 6, and tileMap[1, 2] = 6 draws it in column 2, row 1. So the name numbers give column
        /// and then row.
        /// </summary>
        public void ladeKarteCanal()
        {
            // Only a temporary that carries each loaded texture into the list.
            Texture2D t = null;

            // The list is emptied before Unload so that the list never holds textures that the
            // next step disposes.
            tileTextures.Clear();

            // Disposes every asset this manager loaded so far, which is the previous map's tiles.
            // A later Load of the same name reads the asset again instead of returning a disposed
            // instance.
            myContentManager.Unload();

            t = myContentManager.Load<Texture2D>("Tiles/Canal/Canal-0-0");
            tileTextures.Add(t);
            t = myContentManager.Load<Texture2D>("Tiles/Canal/Canal-1-0");
            tileTextures.Add(t);
            t = myContentManager.Load<Texture2D>("Tiles/Canal/Canal-2-0");
            tileTextures.Add(t);
            t = myContentManager.Load<Texture2D>("Tiles/Canal/Canal-3-0");
            tileTextures.Add(t);

            t = myContentManager.Load<Texture2D>("Tiles/Canal/Canal-0-1");
            tileTextures.Add(t);
            t = myContentManager.Load<Texture2D>("Tiles/Canal/Canal-1-1");
            tileTextures.Add(t);
            t = myContentManager.Load<Texture2D>("Tiles/Canal/Canal-2-1");
            tileTextures.Add(t);
            t = myContentManager.Load<Texture2D>("Tiles/Canal/Canal-3-1");
            tileTextures.Add(t);

            t = myContentManager.Load<Texture2D>("Tiles/Canal/Canal-0-2");
            tileTextures.Add(t);
            t = myContentManager.Load<Texture2D>("Tiles/Canal/Canal-1-2");
            tileTextures.Add(t);
            t = myContentManager.Load<Texture2D>("Tiles/Canal/Canal-2-2");
            tileTextures.Add(t);
            t = myContentManager.Load<Texture2D>("Tiles/Canal/Canal-3-2");
            tileTextures.Add(t);

            // A grid of 3 rows and 4 columns numbered 0 to 11 row by row. Each texture therefore
            // appears exactly once, and the background is 4 tiles wide and 3 high.
            tileMap = new int[3, 4] {
                { 0, 1, 2, 3 },
                { 4, 5, 6, 7 },
                { 8, 9, 10, 11 },
            };
        }




        /// <summary>
        /// Runs the same sequence as the other loaders; only the folder and the name prefix differ.
        /// To add a tile, add a Load here and change tileMap's bounds and entries together, because
        /// Draw skips keys at or past the texture count.
        /// </summary>
        public void ladeKarteIslands()
        {
            Texture2D t = null;

            tileTextures.Clear();
            myContentManager.Unload();

            // If a Load throws, for example for a missing asset, the list stays partly filled and
            // tileMap keeps the previous map's values. Draw then skips every key not below the
            // number of textures loaded so far.
            t = myContentManager.Load<Texture2D>("Tiles/Islands/Islands-0-0");
            tileTextures.Add(t);
            t = myContentManager.Load<Texture2D>("Tiles/Islands/Islands-1-0");
            tileTextures.Add(t);
            t = myContentManager.Load<Texture2D>("Tiles/Islands/Islands-2-0");
            tileTextures.Add(t);
            t = myContentManager.Load<Texture2D>("Tiles/Islands/Islands-3-0");
            tileTextures.Add(t);

            t = myContentManager.Load<Texture2D>("Tiles/Islands/Islands-0-1");
            tileTextures.Add(t);
            t = myContentManager.Load<Texture2D>("Tiles/Islands/Islands-1-1");
            tileTextures.Add(t);
            t = myContentManager.Load<Texture2D>("Tiles/Islands/Islands-2-1");
            tileTextures.Add(t);
            t = myContentManager.Load<Texture2D>("Tiles/Islands/Islands-3-1");
            tileTextures.Add(t);

            t = myContentManager.Load<Texture2D>("Tiles/Islands/Islands-0-2");
            tileTextures.Add(t);
            t = myContentManager.Load<Texture2D>("Tiles/Islands/Islands-1-2");
            tileTextures.Add(t);
            t = myContentManager.Load<Texture2D>("Tiles/Islands/Islands-2-2");
            tileTextures.Add(t);
            t = myContentManager.Load<Texture2D>("Tiles/Islands/Islands-3-2");
            tileTextures.Add(t);

            // Assigned only after all twelve loads succeed, so a failure above leaves the earlier
            // layout and dimensions in place.
            tileMap = new int[3, 4] {
                { 0, 1, 2, 3 },
                { 4, 5, 6, 7 },
                { 8, 9, 10, 11 },
            };
        }

        /// <summary>
        /// Calling two loaders in a row leaves only the second one's textures and layout. Nothing
        /// from the first survives the Clear and Unload.
        /// </summary>
        public void ladeKarteBananas()
        {
            Texture2D t = null;

            tileTextures.Clear();

            myContentManager.Unload();

            // Within one manager, Load caches by asset name. Only the Unload before it makes this
            // a fresh read instead of a returned cached instance.
            t = myContentManager.Load<Texture2D>("Tiles/Bananas/Bananas-0-0");
            tileTextures.Add(t);
            t = myContentManager.Load<Texture2D>("Tiles/Bananas/Bananas-1-0");
            tileTextures.Add(t);
            t = myContentManager.Load<Texture2D>("Tiles/Bananas/Bananas-2-0");
            tileTextures.Add(t);
            t = myContentManager.Load<Texture2D>("Tiles/Bananas/Bananas-3-0");
            tileTextures.Add(t);

            t = myContentManager.Load<Texture2D>("Tiles/Bananas/Bananas-0-1");
            tileTextures.Add(t);
            t = myContentManager.Load<Texture2D>("Tiles/Bananas/Bananas-1-1");
            tileTextures.Add(t);
            t = myContentManager.Load<Texture2D>("Tiles/Bananas/Bananas-2-1");
            tileTextures.Add(t);
            t = myContentManager.Load<Texture2D>("Tiles/Bananas/Bananas-3-1");
            tileTextures.Add(t);

            t = myContentManager.Load<Texture2D>("Tiles/Bananas/Bananas-0-2");
            tileTextures.Add(t);
            t = myContentManager.Load<Texture2D>("Tiles/Bananas/Bananas-1-2");
            tileTextures.Add(t);
            t = myContentManager.Load<Texture2D>("Tiles/Bananas/Bananas-2-2");
            tileTextures.Add(t);
            t = myContentManager.Load<Texture2D>("Tiles/Bananas/Bananas-3-2");
            tileTextures.Add(t);

            tileMap = new int[3, 4] {
                { 0, 1, 2, 3 },
                { 4, 5, 6, 7 },
                { 8, 9, 10, 11 },
            };
        }

        /// <summary>
        /// The four names ending in -0 fill indices 0 to 3, those ending in -1 fill 4 to 7, and
        /// those ending in -2 fill 8 to 11, matching the three rows of tileMap.
        /// </summary>
        public void ladeKarteDowntown()
        {
            Texture2D t = null;

            tileTextures.Clear();
            myContentManager.Unload();

            t = myContentManager.Load<Texture2D>("Tiles/Downtown/Downtown-0-0");
            tileTextures.Add(t);
            t = myContentManager.Load<Texture2D>("Tiles/Downtown/Downtown-1-0");
            tileTextures.Add(t);
            t = myContentManager.Load<Texture2D>("Tiles/Downtown/Downtown-2-0");
            tileTextures.Add(t);
            t = myContentManager.Load<Texture2D>("Tiles/Downtown/Downtown-3-0");
            tileTextures.Add(t);

            t = myContentManager.Load<Texture2D>("Tiles/Downtown/Downtown-0-1");
            tileTextures.Add(t);
            t = myContentManager.Load<Texture2D>("Tiles/Downtown/Downtown-1-1");
            tileTextures.Add(t);
            t = myContentManager.Load<Texture2D>("Tiles/Downtown/Downtown-2-1");
            tileTextures.Add(t);
            t = myContentManager.Load<Texture2D>("Tiles/Downtown/Downtown-3-1");
            tileTextures.Add(t);

            t = myContentManager.Load<Texture2D>("Tiles/Downtown/Downtown-0-2");
            tileTextures.Add(t);
            t = myContentManager.Load<Texture2D>("Tiles/Downtown/Downtown-1-2");
            tileTextures.Add(t);
            t = myContentManager.Load<Texture2D>("Tiles/Downtown/Downtown-2-2");
            tileTextures.Add(t);
            t = myContentManager.Load<Texture2D>("Tiles/Downtown/Downtown-3-2");
            tileTextures.Add(t);

            // Entry 11 here is "Downtown-3-2", the last texture added, which is drawn at the
            // bottom-right cell in column 3, row 2.
            tileMap = new int[3, 4] {
                { 0, 1, 2, 3 },
                { 4, 5, 6, 7 },
                { 8, 9, 10, 11 },
            };
        }

        /// <summary>
        /// Must run after initialisiere. Otherwise myContentManager is null and the Unload call
        /// throws before anything is loaded.
        /// </summary>
        public void ladeKarteCrisis()
        {
            Texture2D t = null;

            tileTextures.Clear();
            myContentManager.Unload();

            t = myContentManager.Load<Texture2D>("Tiles/Crisis/Crisis-0-0");
            tileTextures.Add(t);
            t = myContentManager.Load<Texture2D>("Tiles/Crisis/Crisis-1-0");
            tileTextures.Add(t);
            t = myContentManager.Load<Texture2D>("Tiles/Crisis/Crisis-2-0");
            tileTextures.Add(t);
            t = myContentManager.Load<Texture2D>("Tiles/Crisis/Crisis-3-0");
            tileTextures.Add(t);

            t = myContentManager.Load<Texture2D>("Tiles/Crisis/Crisis-0-1");
            tileTextures.Add(t);
            t = myContentManager.Load<Texture2D>("Tiles/Crisis/Crisis-1-1");
            tileTextures.Add(t);
            t = myContentManager.Load<Texture2D>("Tiles/Crisis/Crisis-2-1");
            tileTextures.Add(t);
            t = myContentManager.Load<Texture2D>("Tiles/Crisis/Crisis-3-1");
            tileTextures.Add(t);

            t = myContentManager.Load<Texture2D>("Tiles/Crisis/Crisis-0-2");
            tileTextures.Add(t);
            t = myContentManager.Load<Texture2D>("Tiles/Crisis/Crisis-1-2");
            tileTextures.Add(t);
            t = myContentManager.Load<Texture2D>("Tiles/Crisis/Crisis-2-2");
            tileTextures.Add(t);
            t = myContentManager.Load<Texture2D>("Tiles/Crisis/Crisis-3-2");
            tileTextures.Add(t);

            tileMap = new int[3, 4] {
                { 0, 1, 2, 3 },
                { 4, 5, 6, 7 },
                { 8, 9, 10, 11 },
            };
        }

        /// <summary>
        /// Keeps the same ordering rule: "Eagles-3-2" becomes index 11 and is drawn with its
        /// top-left corner at (3 * TileWidth, 2 * TileHeight).
        /// </summary>
        public void ladeKarteEagles()
        {
            Texture2D t = null;

            tileTextures.Clear();
            myContentManager.Unload();

            t = myContentManager.Load<Texture2D>("Tiles/Eagles/Eagles-0-0");
            tileTextures.Add(t);
            t = myContentManager.Load<Texture2D>("Tiles/Eagles/Eagles-1-0");
            tileTextures.Add(t);
            t = myContentManager.Load<Texture2D>("Tiles/Eagles/Eagles-2-0");
            tileTextures.Add(t);
            t = myContentManager.Load<Texture2D>("Tiles/Eagles/Eagles-3-0");
            tileTextures.Add(t);

            t = myContentManager.Load<Texture2D>("Tiles/Eagles/Eagles-0-1");
            tileTextures.Add(t);
            t = myContentManager.Load<Texture2D>("Tiles/Eagles/Eagles-1-1");
            tileTextures.Add(t);
            t = myContentManager.Load<Texture2D>("Tiles/Eagles/Eagles-2-1");
            tileTextures.Add(t);
            t = myContentManager.Load<Texture2D>("Tiles/Eagles/Eagles-3-1");
            tileTextures.Add(t);

            t = myContentManager.Load<Texture2D>("Tiles/Eagles/Eagles-0-2");
            tileTextures.Add(t);
            t = myContentManager.Load<Texture2D>("Tiles/Eagles/Eagles-1-2");
            tileTextures.Add(t);
            t = myContentManager.Load<Texture2D>("Tiles/Eagles/Eagles-2-2");
            tileTextures.Add(t);
            t = myContentManager.Load<Texture2D>("Tiles/Eagles/Eagles-3-2");
            tileTextures.Add(t);

            tileMap = new int[3, 4] {
                { 0, 1, 2, 3 },
                { 4, 5, 6, 7 },
                { 8, 9, 10, 11 },
            };
        }

        /// <summary>
        /// Follows the same Clear, Unload, twelve Loads and layout assignment as every other
        /// loader.
        /// </summary>
        public void ladeKartePearl()
        {
            Texture2D t = null;

            tileTextures.Clear();
            myContentManager.Unload();

            t = myContentManager.Load<Texture2D>("Tiles/Pearl/Pearl-0-0");
            tileTextures.Add(t);
            t = myContentManager.Load<Texture2D>("Tiles/Pearl/Pearl-1-0");
            tileTextures.Add(t);
            t = myContentManager.Load<Texture2D>("Tiles/Pearl/Pearl-2-0");
            tileTextures.Add(t);
            t = myContentManager.Load<Texture2D>("Tiles/Pearl/Pearl-3-0");
            tileTextures.Add(t);

            t = myContentManager.Load<Texture2D>("Tiles/Pearl/Pearl-0-1");
            tileTextures.Add(t);
            t = myContentManager.Load<Texture2D>("Tiles/Pearl/Pearl-1-1");
            tileTextures.Add(t);
            t = myContentManager.Load<Texture2D>("Tiles/Pearl/Pearl-2-1");
            tileTextures.Add(t);
            t = myContentManager.Load<Texture2D>("Tiles/Pearl/Pearl-3-1");
            tileTextures.Add(t);


            t = myContentManager.Load<Texture2D>("Tiles/Pearl/Pearl-0-2");
            tileTextures.Add(t);
            t = myContentManager.Load<Texture2D>("Tiles/Pearl/Pearl-1-2");
            tileTextures.Add(t);
            t = myContentManager.Load<Texture2D>("Tiles/Pearl/Pearl-2-2");
            tileTextures.Add(t);
            t = myContentManager.Load<Texture2D>("Tiles/Pearl/Pearl-3-2");
            tileTextures.Add(t);

            tileMap = new int[3, 4] {
                { 0, 1, 2, 3 },
                { 4, 5, 6, 7 },
                { 8, 9, 10, 11 },
            };
        }

        /// <summary>
        /// The nested braces only form plain blocks with no condition or loop, so the code inside
        /// runs the same way as in the other loaders.
        /// </summary>
        public void ladeKarteInterceptor()
        {
            {
                {
                    Texture2D t = null;

                    tileTextures.Clear();

                    myContentManager.Unload();

                    t = myContentManager.Load<Texture2D>("Tiles/Interceptor/Interceptor-0-0");
                    tileTextures.Add(t);
                    t = myContentManager.Load<Texture2D>("Tiles/Interceptor/Interceptor-1-0");
                    tileTextures.Add(t);
                    t = myContentManager.Load<Texture2D>("Tiles/Interceptor/Interceptor-2-0");
                    tileTextures.Add(t);
                    t = myContentManager.Load<Texture2D>("Tiles/Interceptor/Interceptor-3-0");
                    tileTextures.Add(t);

                    t = myContentManager.Load<Texture2D>("Tiles/Interceptor/Interceptor-0-1");
                    tileTextures.Add(t);
                    t = myContentManager.Load<Texture2D>("Tiles/Interceptor/Interceptor-1-1");
                    tileTextures.Add(t);
                    t = myContentManager.Load<Texture2D>("Tiles/Interceptor/Interceptor-2-1");
                    tileTextures.Add(t);
                    t = myContentManager.Load<Texture2D>("Tiles/Interceptor/Interceptor-3-1");
                    tileTextures.Add(t);

                    t = myContentManager.Load<Texture2D>("Tiles/Interceptor/Interceptor-0-2");
                    tileTextures.Add(t);
                    t = myContentManager.Load<Texture2D>("Tiles/Interceptor/Interceptor-1-2");
                    tileTextures.Add(t);
                    t = myContentManager.Load<Texture2D>("Tiles/Interceptor/Interceptor-2-2");
                    tileTextures.Add(t);
                    t = myContentManager.Load<Texture2D>("Tiles/Interceptor/Interceptor-3-2");
                    tileTextures.Add(t);

                    // The layout keys 0 to 11 match the twelve textures loaded just above, in the
                    // same row-major order.
                    tileMap = new int[3, 4] {
            { 0, 1, 2, 3 },
            { 4, 5, 6, 7 },
            { 8, 9, 10, 11 },
        };
                }
            }
        }

        /// <summary>
        /// Replaces whatever map is loaded with this set of twelve tiles and the same 3x4 layout.
        /// </summary>
        public void ladeKarteWrap()
        {
            Texture2D t = null;

            tileTextures.Clear();

            myContentManager.Unload();

            t = myContentManager.Load<Texture2D>("Tiles/Wrap/Wrap-0-0");
            tileTextures.Add(t);
            t = myContentManager.Load<Texture2D>("Tiles/Wrap/Wrap-1-0");
            tileTextures.Add(t);
            t = myContentManager.Load<Texture2D>("Tiles/Wrap/Wrap-2-0");
            tileTextures.Add(t);
            t = myContentManager.Load<Texture2D>("Tiles/Wrap/Wrap-3-0");
            tileTextures.Add(t);

            t = myContentManager.Load<Texture2D>("Tiles/Wrap/Wrap-0-1");
            tileTextures.Add(t);
            t = myContentManager.Load<Texture2D>("Tiles/Wrap/Wrap-1-1");
            tileTextures.Add(t);
            t = myContentManager.Load<Texture2D>("Tiles/Wrap/Wrap-2-1");
            tileTextures.Add(t);
            t = myContentManager.Load<Texture2D>("Tiles/Wrap/Wrap-3-1");
            tileTextures.Add(t);

            t = myContentManager.Load<Texture2D>("Tiles/Wrap/Wrap-0-2");
            tileTextures.Add(t);
            t = myContentManager.Load<Texture2D>("Tiles/Wrap/Wrap-1-2");
            tileTextures.Add(t);
            t = myContentManager.Load<Texture2D>("Tiles/Wrap/Wrap-2-2");
            tileTextures.Add(t);
            t = myContentManager.Load<Texture2D>("Tiles/Wrap/Wrap-3-2");
            tileTextures.Add(t);

            tileMap = new int[3, 4] {
                { 0, 1, 2, 3 },
                { 4, 5, 6, 7 },
                { 8, 9, 10, 11 },
            };
        }

        /// <summary>
        /// As with every loader, the keys in tileMap refer to positions in tileTextures, so the
        /// Load order here determines which image appears in which cell.
        /// </summary>
        public void ladeKarteFalcon()
        {
            Texture2D t = null;

            tileTextures.Clear();

            myContentManager.Unload();

            t = myContentManager.Load<Texture2D>("Tiles/Falcon/Falcon-0-0");
            tileTextures.Add(t);
            t = myContentManager.Load<Texture2D>("Tiles/Falcon/Falcon-1-0");
            tileTextures.Add(t);
            t = myContentManager.Load<Texture2D>("Tiles/Falcon/Falcon-2-0");
            tileTextures.Add(t);
            t = myContentManager.Load<Texture2D>("Tiles/Falcon/Falcon-3-0");
            tileTextures.Add(t);

            t = myContentManager.Load<Texture2D>("Tiles/Falcon/Falcon-0-1");
            tileTextures.Add(t);
            t = myContentManager.Load<Texture2D>("Tiles/Falcon/Falcon-1-1");
            tileTextures.Add(t);
            t = myContentManager.Load<Texture2D>("Tiles/Falcon/Falcon-2-1");
            tileTextures.Add(t);
            t = myContentManager.Load<Texture2D>("Tiles/Falcon/Falcon-3-1");
            tileTextures.Add(t);

            t = myContentManager.Load<Texture2D>("Tiles/Falcon/Falcon-0-2");
            tileTextures.Add(t);
            t = myContentManager.Load<Texture2D>("Tiles/Falcon/Falcon-1-2");
            tileTextures.Add(t);
            t = myContentManager.Load<Texture2D>("Tiles/Falcon/Falcon-2-2");
            tileTextures.Add(t);
            t = myContentManager.Load<Texture2D>("Tiles/Falcon/Falcon-3-2");
            tileTextures.Add(t);

            tileMap = new int[3, 4] {
                { 0, 1, 2, 3 },
                { 4, 5, 6, 7 },
                { 8, 9, 10, 11 },
            };
        }

        /// <summary>
        /// Loads twelve textures in name order from column 0 to 3 for each of rows 0 to 2, then
        /// installs the matching layout.
        /// </summary>
        public void ladeKarteCounterstrike()
        {
            Texture2D t = null;

            tileTextures.Clear();

            myContentManager.Unload();

            t = myContentManager.Load<Texture2D>("Tiles/Counterstrike/Counterstrike-0-0");
            tileTextures.Add(t);
            t = myContentManager.Load<Texture2D>("Tiles/Counterstrike/Counterstrike-1-0");
            tileTextures.Add(t);
            t = myContentManager.Load<Texture2D>("Tiles/Counterstrike/Counterstrike-2-0");
            tileTextures.Add(t);
            t = myContentManager.Load<Texture2D>("Tiles/Counterstrike/Counterstrike-3-0");
            tileTextures.Add(t);

            t = myContentManager.Load<Texture2D>("Tiles/Counterstrike/Counterstrike-0-1");
            tileTextures.Add(t);
            t = myContentManager.Load<Texture2D>("Tiles/Counterstrike/Counterstrike-1-1");
            tileTextures.Add(t);
            t = myContentManager.Load<Texture2D>("Tiles/Counterstrike/Counterstrike-2-1");
            tileTextures.Add(t);
            t = myContentManager.Load<Texture2D>("Tiles/Counterstrike/Counterstrike-3-1");
            tileTextures.Add(t);

            t = myContentManager.Load<Texture2D>("Tiles/Counterstrike/Counterstrike-0-2");
            tileTextures.Add(t);
            t = myContentManager.Load<Texture2D>("Tiles/Counterstrike/Counterstrike-1-2");
            tileTextures.Add(t);
            t = myContentManager.Load<Texture2D>("Tiles/Counterstrike/Counterstrike-2-2");
            tileTextures.Add(t);
            t = myContentManager.Load<Texture2D>("Tiles/Counterstrike/Counterstrike-3-2");
            tileTextures.Add(t);

            tileMap = new int[3, 4] {
                { 0, 1, 2, 3 },
                { 4, 5, 6, 7 },
                { 8, 9, 10, 11 },
            };
        }

        /// <summary>
        /// Like the other loaders, this resets the map completely, so it can be called at any point
        /// after initialisiere and before the next Draw.
        /// </summary>
        public void ladeKarteFirefight()
        {
            Texture2D t = null;

            tileTextures.Clear();

            myContentManager.Unload();

            t = myContentManager.Load<Texture2D>("Tiles/Firefight/Firefight-0-0");
            tileTextures.Add(t);
            t = myContentManager.Load<Texture2D>("Tiles/Firefight/Firefight-1-0");
            tileTextures.Add(t);
            t = myContentManager.Load<Texture2D>("Tiles/Firefight/Firefight-2-0");
            tileTextures.Add(t);
            t = myContentManager.Load<Texture2D>("Tiles/Firefight/Firefight-3-0");
            tileTextures.Add(t);

            t = myContentManager.Load<Texture2D>("Tiles/Firefight/Firefight-0-1");
            tileTextures.Add(t);
            t = myContentManager.Load<Texture2D>("Tiles/Firefight/Firefight-1-1");
            tileTextures.Add(t);
            t = myContentManager.Load<Texture2D>("Tiles/Firefight/Firefight-2-1");
            tileTextures.Add(t);
            t = myContentManager.Load<Texture2D>("Tiles/Firefight/Firefight-3-1");
            tileTextures.Add(t);

            t = myContentManager.Load<Texture2D>("Tiles/Firefight/Firefight-0-2");
            tileTextures.Add(t);
            t = myContentManager.Load<Texture2D>("Tiles/Firefight/Firefight-1-2");
            tileTextures.Add(t);
            t = myContentManager.Load<Texture2D>("Tiles/Firefight/Firefight-2-2");
            tileTextures.Add(t);
            t = myContentManager.Load<Texture2D>("Tiles/Firefight/Firefight-3-2");
            tileTextures.Add(t);

            // After this assignment WidthInTiles is 4 and HeightInTiles is 3, which bound Draw's
            // loops.
            tileMap = new int[3, 4] {
                { 0, 1, 2, 3 },
                { 4, 5, 6, 7 },
                { 8, 9, 10, 11 },
            };
        }

        /// <summary>
        /// Draws only the tiles that overlap the world rectangle running from kamera.position
        /// across one viewport size plus one tile in each direction. Cells outside the map or with
        /// unknown keys are left undrawn.
        /// </summary>
        public void Draw(Camera kamera)
        {
            // The first visible column and row come from dividing the camera position by the tile
            // size and truncating.
            Point startTile = TileIndexForPosition(kamera.position);
            // One extra tile is added because TileIndexForPosition truncates and the loop bounds
            // are exclusive. If the viewport's right edge falls halfway into column 2, the index
            // is 2 and the loop would stop at column 1; with the extra tile the bound is 3, so the
            // partly visible column 2 is drawn.
            Point endTile = TileIndexForPosition(kamera.position + new Vector2(spriteBatch.GraphicsDevice.Viewport.Width + Konstanten.TileWidth, spriteBatch.GraphicsDevice.Viewport.Height + Konstanten.TileHeight));
            // The tile rectangles below are in world pixels, and the camera matrix passed here
            // transforms them all to the screen. Deferred draws in call order, and AlphaBlend
            // blends transparent pixels with what is beneath.
            spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend, null, null, null, null, kamera.TransformMatrix);

            // A camera left of or above the map gives negative indices, which would read outside
            // tileMap, so they are raised to 0. The cast truncates toward zero, so a position less
            // than one tile left of the origin already gives 0.
            startTile.X = Math.Max(startTile.X, 0);
            startTile.Y = Math.Max(startTile.Y, 0);
            // The end is an exclusive bound capped at the tile count. A computed end of 7 on a
            // 4-column map becomes 4, so x runs from 0 to 3. On the 0x0 map before any load it
            // becomes 0 and nothing is drawn. If the camera lies past the map, start exceeds end
            // and the loops do not run.
            endTile.X = Math.Min(endTile.X, WidthInTiles);
            endTile.Y = Math.Min(endTile.Y, HeightInTiles);

            for (int x = startTile.X; x < endTile.X; x++)
            {
                for (int y = startTile.Y; y < endTile.Y; y++)
                {
                    // Indexed as [row, column], matching HeightInTiles as the first dimension and
                    // WidthInTiles as the second.
                    int spriteKey = tileMap[y, x];
                    // Negative keys, or keys past a partly filled texture list, leave the cell
                    // empty instead of throwing.
                    if (spriteKey >= 0 && spriteKey < tileTextures.Count)
                    {
                        Texture2D texture = tileTextures[spriteKey];
                        // The destination rectangle covers exactly one cell, so the texture is
                        // scaled to the tile size whatever its own size. A null source uses the
                        // whole texture, white means no tint, and the rotation, origin and layer
                        // are all zero.
                        spriteBatch.Draw(texture, new Rectangle(x * Konstanten.TileWidth, y * Konstanten.TileHeight, Konstanten.TileWidth, Konstanten.TileHeight), null, new Color(new Vector4(1, 1, 1, 1)), 0.0f, Vector2.Zero, SpriteEffects.None, 0);
                    }
                }
            }

            // Flushes the deferred batch. Each Draw pairs its own Begin with this End, so Draw can
            // run once per frame without leaving the batch open.
            spriteBatch.End();
        }

        /// <summary>
        /// Turns a world pixel position into a column and row. The cast truncates toward zero, so a
        /// point 2.5 tiles in gives index 2, and one half a tile left of the origin gives 0 rather
        /// than -1. Callers clamp the result.
        /// </summary>
        private Point TileIndexForPosition(Vector2 position)
        {
            return new Point((int)(position.X / Konstanten.TileWidth), (int)(position.Y / Konstanten.TileHeight));
        }
    }
}
