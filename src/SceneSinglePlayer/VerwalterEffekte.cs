/*
 * Manages the short-lived visual effects of the single-player scene: missile and decoy exhaust,
 * explosions, helicopter rotors, damage and repair markers, and drifting clouds. initialisiere
 * must run first, because it loads every texture and creates the lists that the Add, Update and
 * Draw methods use. Callers add effects during the frame. Update then ages and moves the particle
 * lists once per frame, and Draw renders them. Rotor, repair and temporary damage entries are
 * removed as soon as they are drawn, so callers re-add them every frame. Particle state is held in
 * the nested EffektNeu struct, which is copied out of each list and written back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace AirSuP.SceneSinglePlayer
{
    public class VerwalterEffekte
    {
        /// <summary>
        /// The owning component; it is only used to reach Game.Services when the content manager is
        /// created.
        /// </summary>
        GameComponent verwalter;
        /// <summary>
        /// A content manager of its own, rooted at "Content", from which every effect texture is
        /// loaded.
        /// </summary>
        ContentManager contentMgr;
        /// <summary>
        /// Supplies the random heading of each explosion particle.
        /// </summary>
        System.Random randomizer;

        /// <summary>
        /// Frame countdowns that throttle exhaust spawning. Update decrements each one and reloads
        /// it with its delay constant when it drops below zero, and the matching add method only
        /// spawns while the count is zero or less. With a delay of 3 the count runs 3, 2, 1, 0, 3,
        /// …, so a puff can appear on one frame in four.
        /// </summary>
        int flameCountdown;
        int denseSmokeCountdown;
        int lightSmokeCountdown;

        Texture2D txt_exhaustFlame1;
        Texture2D txt_exhaustFlame2;
        Texture2D txt_exhaustFlame3;
        Texture2D txt_exhaustFlame4;
        Texture2D txt_smoke;
        /// <summary>
        /// Live particle lists; each is aged by its own update loop and loses an entry once that
        /// entry's timeAlive passes maxAlter.
        /// </summary>
        List<EffektNeu> exhaustFlames;
        List<EffektNeu> exhaustSmoke;
        List<EffektNeu> explosionSparks;
        List<EffektNeu> explosionFireballs;
        List<EffektNeu> explosionSmoke;

        Texture2D txt_rotor;
        /// <summary>
        /// One shared angle in degrees for every rotor, so all helicopter rotors spin in step.
        /// </summary>
        float heloRotorRotation;
        /// <summary>
        /// Rotor positions for the current frame only; drawRotorFX empties this list after drawing.
        /// </summary>
        List<Vector2> heloRotors;

        Texture2D txt_damageMarker;
        Sprite damageMarkerSprite;
        /// <summary>
        /// Temporary markers are drawn once and then dropped, while permanent ones stay until
        /// Reset. Both kinds share damageMarkerSprite, so they always show the same animation
        /// frame.
        /// </summary>
        List<Vector2> damageMarkers;
        List<Vector2> permanentDamageMarkers;

        Texture2D txt_repairMarker;
        Sprite repairMarkerSprite;
        List<Vector2> repairMarkers;

        Texture2D txt_cloud;
        /// <summary>
        /// Clouds are never removed by update or draw; only Reset empties this list.
        /// </summary>
        List<EffektNeu> clouds;

        /// <summary>
        /// Only stores the owner; nothing is loaded until initialisiere is called.
        /// </summary>
        public VerwalterEffekte(GameComponent pVerwalter)
        {
            this.verwalter = pVerwalter;
        }
        /// <summary>
        /// Loads every texture and builds every list, and must be called before any Add, Update or
        /// Draw method, since those use the lists and textures created here. lightSmokeCountdown is
        /// not set here and keeps the int default of 0.
        /// </summary>
        public void initialisiere()
        {
            contentMgr = new ContentManager(verwalter.Game.Services);
            contentMgr.RootDirectory = "Content";
            randomizer = new Random();

            // A count of zero lets the first flame and the first dense smoke spawn at once, even
            // before any Update runs.
            flameCountdown = 0;
            denseSmokeCountdown = 0;

            heloRotorRotation = 0f;

            txt_exhaustFlame1 = contentMgr.Load<Texture2D>("SpritesEffects/dot_yellow");
            txt_exhaustFlame2 = contentMgr.Load<Texture2D>("SpritesEffects/dot_orange");
            txt_exhaustFlame3 = contentMgr.Load<Texture2D>("SpritesEffects/dot_orange2");
            txt_exhaustFlame4 = contentMgr.Load<Texture2D>("SpritesEffects/dot_red");
            txt_smoke = contentMgr.Load<Texture2D>("SpritesEffects/popcorn");
            exhaustFlames = new List<EffektNeu>();
            exhaustSmoke = new List<EffektNeu>();
            explosionSparks = new List<EffektNeu>();
            explosionFireballs = new List<EffektNeu>();
            explosionSmoke = new List<EffektNeu>();

            txt_rotor = contentMgr.Load<Texture2D>("SpritesEffects/heloRotor");
            heloRotors = new List<Vector2>();

            txt_damageMarker = contentMgr.Load<Texture2D>("SpritesEffects/damageMarker");
            damageMarkerSprite = new Sprite(ref txt_damageMarker, 1, 8, Konstanten.DamageMarkerWidth, Konstanten.DamageMarkerHeight);
            damageMarkers = new List<Vector2>();
            permanentDamageMarkers = new List<Vector2>();

            txt_repairMarker = contentMgr.Load<Texture2D>("SpritesEffects/repairMarker");
            repairMarkerSprite = new Sprite(ref txt_repairMarker, 1, 4, Konstanten.RepairMarkerWidth, Konstanten.RepairMarkerHeight);
            repairMarkers = new List<Vector2>();

            txt_cloud = contentMgr.Load<Texture2D>("SpritesEffects/cloud2");
            clouds = new List<EffektNeu>();
        }
        /// <summary>
        /// Empties every effect list and zeroes the spawn countdowns for a fresh round. Loaded
        /// textures, the marker sprites and the rotor angle are kept. Each list is cleared and then
        /// replaced by a new empty one, so all lists end up empty either way.
        /// </summary>
        public void Reset()
        {
            lightSmokeCountdown = 0;
            flameCountdown = 0;
            denseSmokeCountdown = 0;

            exhaustFlames.Clear();
            exhaustSmoke.Clear();
            explosionSparks.Clear();
            explosionFireballs.Clear();
            explosionSmoke.Clear();

            heloRotors.Clear();
            damageMarkers.Clear();
            permanentDamageMarkers.Clear();
            repairMarkers.Clear();
            clouds.Clear();

            exhaustFlames = new List<EffektNeu>();
            exhaustSmoke = new List<EffektNeu>();
            explosionSparks = new List<EffektNeu>();
            explosionFireballs = new List<EffektNeu>();
            explosionSmoke = new List<EffektNeu>();
            heloRotors = new List<Vector2>();
            damageMarkers = new List<Vector2>();
            permanentDamageMarkers = new List<Vector2>();
            repairMarkers = new List<Vector2>();
            clouds = new List<EffektNeu>();
        }
        /// <summary>
        /// The countdowns tick first, so add calls made later in the frame see the new values. Each
        /// update step then advances its own group of effects.
        /// </summary>
        public void Update(GameTime gameTime)
        {
            flameCountdown--;
            if (flameCountdown < 0) { flameCountdown = Konstanten.FlameDelay; }
            denseSmokeCountdown--;
            if (denseSmokeCountdown < 0) { denseSmokeCountdown = Konstanten.DenseSmokeDelay; }
            lightSmokeCountdown--;
            if (lightSmokeCountdown < 0) { lightSmokeCountdown = Konstanten.LightSmokeDelay; }
            updateExhaustFX();

            updateRotorFX();

            updateExplosionFX();

            updateDamageMarker();

            updateRepairMarker();

            updateClouds();
        }
        /// <summary>
        /// viewPort is only used to cull damage markers and clouds; every other effect is drawn
        /// without a visibility test. Drawing also consumes the per-frame rotor, repair and
        /// temporary damage entries, so Draw must come after the frame's Add calls.
        /// </summary>
        public void Draw(SpriteBatch spriteBatch, Rectangle viewPort)
        {
            drawExhaustFX(spriteBatch);

            drawRotorFX(spriteBatch);

            drawExplosionFX(spriteBatch);

            drawDamageMarkers(spriteBatch, viewPort);
            drawRepairMarkers(spriteBatch);

            drawClouds(spriteBatch, viewPort);
        }

        //Explosion in Missiles
        public void addMissileExplosion(Vector2 position)
        {
            // Sixteen sparks and four fireballs at one point. Each gets its own random heading, so
            // they spread in all directions. Missiles leave no smoke.
            for (int i = 0; i < 16; i++) { AddExplosionSparks(position, 60, Konstanten.LayerDepthAirborneExFlame); }
            for (int i = 0; i < 4; i++) { AddExplosionFireball(position, 80, Konstanten.LayerDepthAirborneExFlame); }
        }

        //Explosion in Fighters
        public void addAircraftExplosion(Vector2 position)
        {
            // Same spark count as a missile, but twice the fireballs plus one smoke puff. The
            // smoke lives 100 updates, against 60 for sparks and 80 for fireballs.
            for (int i = 0; i < 16; i++) { AddExplosionSparks(position, 60, Konstanten.LayerDepthAirborneExFlame); }
            for (int i = 0; i < 8; i++) { AddExplosionFireball(position, 80, Konstanten.LayerDepthAirborneExFlame); }
            for (int i = 0; i < 1; i++) { AddExplosionSmoke(position, 100, Konstanten.LayerDepthAirborneExSmoke); }
        }

        //Explosion in Ground Targets
        public void addGroundTargetExplosion(Vector2 position)
        {
            // Ground hits use the ground layer depths instead of the airborne ones and spawn more
            // of each particle.
            for (int i = 0; i < 24; i++) { AddExplosionSparks(position, 60, Konstanten.LayerDepthGroundExFlame); }
            for (int i = 0; i < 16; i++) { AddExplosionFireball(position, 80, Konstanten.LayerDepthGroundExFlame); }
            // Adding i * 0.001 spreads the six smoke puffs over depths from the base to base +
            // 0.005, so no two share a depth value.
            for (int i = 0; i < 6; i++) { AddExplosionSmoke(position, 100, Konstanten.LayerDepthGroundExSmoke + i * 0.001f); }
        }


        /// <summary>
        /// Sparks start white and at full size. UpdateExplosionSparks then shrinks, fades and
        /// recolours them and slows them along their random heading.
        /// </summary>
        void AddExplosionSparks(Vector2 pPosition, int pMaxAge, float pLayerDepth)
        {
            /*****************Variables de Explosion Sparks********************/
            EffektNeu spark = new EffektNeu();
            spark.position = pPosition;
            spark.textur = txt_exhaustFlame1;
            // A fixed origin, unlike the other particles, whose origin is computed from the
            // texture size.
            spark.origin = new Vector2(16, 16);
            // Next(359) yields 0 to 358 degrees. The value is converted to radians because the
            // update uses it as a movement direction and Draw uses it as a sprite rotation.
            spark.rotation = MathHelper.ToRadians(randomizer.Next(359));
            spark.maxAlter = pMaxAge;
            spark.timeAlive = 0;
            spark.Scaling = 1f;
            spark.ModColor = Color.White;
            spark.layerDepth = pLayerDepth;

            explosionSparks.Add(spark);
        }

        /// <summary>
        /// Fireballs use the same first texture as sparks, but they start at quarter scale and move
        /// half as fast.
        /// </summary>
        void AddExplosionFireball(Vector2 pPosition, int pMaxAge, float pLayerDepth)
        {
            /****************Variables de Explosion Fireball******************/
            EffektNeu fireball = new EffektNeu();
            fireball.position = pPosition;
            fireball.textur = txt_exhaustFlame1;
            fireball.origin = new Vector2(fireball.textur.Width / 2, fireball.textur.Height / 2);
            fireball.rotation = MathHelper.ToRadians(randomizer.Next(359));
            fireball.maxAlter = pMaxAge;
            fireball.timeAlive = 0;
            // Quarter scale only shows if the fireball is drawn before its first update;
            // UpdateExplosionFireballs then sets the scale to at least 0.5.
            fireball.Scaling = 0.25f;
            fireball.ModColor = Color.White;
            fireball.layerDepth = pLayerDepth;

            explosionFireballs.Add(fireball);
        }
        
        /// <summary>
        /// Explosion smoke uses the smoke texture. Its heading is only a drift direction, because
        /// DrawExplosionSmoke draws it unrotated.
        /// </summary>
        void AddExplosionSmoke(Vector2 pPosition, int pMaxAge, float pLayerDepth)
        {
            /*****************Variables de Explosion Smoke********************/
            EffektNeu smoke = new EffektNeu();
            smoke.position = pPosition;
            smoke.textur = txt_smoke;
            smoke.origin = new Vector2(smoke.textur.Width / 2, smoke.textur.Height / 2);
            smoke.rotation = MathHelper.ToRadians(randomizer.Next(359));
            smoke.maxAlter = pMaxAge;
            smoke.timeAlive = 0;
            smoke.Scaling = 0.5f;
            smoke.ModColor = Color.White;
            smoke.layerDepth = pLayerDepth;

            explosionSmoke.Add(smoke);
        }

        void updateExplosionFX()
        {
            UpdateExplosionSparks();
            UpdateExplosionFireballs();
            UpdateExplosionSmoke();
        }
        /// <summary>
        /// Walks backwards, so RemoveAt does not shift elements the loop has yet to visit.
        /// EffektNeu is a struct, so every change is made on a copy and only takes effect once it
        /// is stored back at index i.
        /// </summary>
        void UpdateExplosionSparks()
        {
            EffektNeu spark;
            for (int i = explosionSparks.Count - 1; i >= 0; i--)
            {
                spark = explosionSparks[i];

                // A particle is updated for maxAlter + 1 updates, with timeAlive running from 0
                // through maxAlter, and is removed on the next update.
                if (spark.timeAlive > spark.maxAlter)
                {
                    explosionSparks.RemoveAt(i);
                }
                else
                {
                    // Fraction of life used, from 0 to 1.
                    float alphaLevel = (float)spark.timeAlive / (float)spark.maxAlter;

                    // The colour steps through the four dot textures by age. With maxAge 60 the
                    // switches come at timeAlive 7, 13 and 25; 6/60 is exactly 0.1 and does not
                    // pass the first test. The last texture then stays until removal.
                    if (alphaLevel > 0.40f) { spark.textur = txt_exhaustFlame4; }
                    else if (alphaLevel > 0.20f) { spark.textur = txt_exhaustFlame3; }
                    else if (alphaLevel > 0.10f) { spark.textur = txt_exhaustFlame2; }

                    // Remaining life. At timeAlive 30 of 60 it is 0.5, so in that update the spark
                    // moves 0.5 pixels and draws at half size and half intensity.
                    float level = 1 - alphaLevel;

                    // A step of length level along the x axis, then turned to the particle's
                    // heading.
                    Vector2 schubversatz = new Vector2(level, 0);
                    schubversatz = Vector2.Transform(schubversatz, Matrix.CreateRotationZ(spark.rotation));
                    spark.position = spark.position + schubversatz;
                    // All four channels get the same value, so colour and alpha fade together,
                    // reaching fully transparent at the end of life.
                    spark.ModColor = new Color(new Vector4(level, level, level, level));
                    spark.Scaling = level;
                    spark.timeAlive++;
                    explosionSparks[i] = spark;
                }
            }
        }
        /// <summary>
        /// Same loop, removal and texture schedule as UpdateExplosionSparks, with its own movement
        /// and size.
        /// </summary>
        void UpdateExplosionFireballs()
        {
            EffektNeu fireball;
            for (int i = explosionFireballs.Count - 1; i >= 0; i--)
            {
                fireball = explosionFireballs[i];

                if (fireball.timeAlive > fireball.maxAlter)
                {
                    explosionFireballs.RemoveAt(i);
                }
                else
                {
                    float alphaLevel = (float)fireball.timeAlive / (float)fireball.maxAlter;

                    if (alphaLevel > 0.40f) { fireball.textur = txt_exhaustFlame4; }
                    else if (alphaLevel > 0.20f) { fireball.textur = txt_exhaustFlame3; }
                    else if (alphaLevel > 0.10f) { fireball.textur = txt_exhaustFlame2; }

                    float level = 1 - alphaLevel;

                    // Moves at half the spark speed and slows to zero as life runs out.
                    Vector2 schubversatz = new Vector2(level * 0.5f, 0);
                    schubversatz = Vector2.Transform(schubversatz, Matrix.CreateRotationZ(fireball.rotation));
                    fireball.position = fireball.position + schubversatz;
                    fireball.ModColor = new Color(new Vector4(level, level, level, level));
                    // Grows instead of shrinking: the scale stays at 0.5 until half its life is
                    // used, then follows the age fraction up to 1. At timeAlive 60 of 80 it is
                    // 0.75.
                    fireball.Scaling = MathHelper.Clamp(alphaLevel, 0.5f, 1.0f);
                    fireball.timeAlive++;
                    explosionFireballs[i] = fireball;
                }
            }
        }
        /// <summary>
        /// Smoke keeps its texture and, unlike fire, speeds up with age.
        /// </summary>
        void UpdateExplosionSmoke()
        {
            EffektNeu smoke;
            for (int i = explosionSmoke.Count - 1; i >= 0; i--)
            {
                smoke = explosionSmoke[i];

                if (smoke.timeAlive > smoke.maxAlter)
                {
                    explosionSmoke.RemoveAt(i);
                }
                else
                {
                    float alphaLevel = (float)smoke.timeAlive / (float)smoke.maxAlter;

                    // At the end of life level is 0.5, so smoke ends half faded instead of
                    // vanishing.
                    float level = 1 - alphaLevel * 0.5f; //Intensivität der Rauchaufhellung

                    // The step grows from 0 to 0.25 pixels per update, so the puff drifts slowly
                    // at first and faster later.
                    Vector2 schubversatz = new Vector2(alphaLevel * 0.25f, 0);
                    schubversatz = Vector2.Transform(schubversatz, Matrix.CreateRotationZ(smoke.rotation));
                    smoke.position = smoke.position + schubversatz;
                    smoke.ModColor = new Color(new Vector4(level, level, level, level));
                    // Same growth curve as the fireballs: 0.5 until halfway, then up to full size.
                    smoke.Scaling = MathHelper.Clamp(alphaLevel, 0.5f, 1.0f);
                    smoke.timeAlive++;
                    explosionSmoke[i] = smoke;
                }
            }
        }
        void drawExplosionFX(SpriteBatch spriteBatch)
        {
            DrawExplosionSparks(spriteBatch);
            DrawExplosionFireballs(spriteBatch);
            DrawExplosionSmoke(spriteBatch);
        }
        void DrawExplosionSparks(SpriteBatch spriteBatch)
        {
            foreach (EffektNeu spark in explosionSparks) spriteBatch.Draw(spark.textur, spark.position,
                                                          null, spark.ModColor, spark.rotation,
                                                          spark.origin, spark.Scaling, 
                                                          SpriteEffects.None, spark.layerDepth);
        }
        void DrawExplosionFireballs(SpriteBatch spriteBatch)
        {
            foreach (EffektNeu fireball in explosionFireballs) spriteBatch.Draw(fireball.textur, fireball.position,
                                                          null, fireball.ModColor, fireball.rotation,
                                                          fireball.origin, fireball.Scaling,
                                                          SpriteEffects.None, fireball.layerDepth);
        }
        void DrawExplosionSmoke(SpriteBatch spriteBatch)
        {
            // Rotation 0 means smoke is always drawn upright; its stored heading only steers the
            // drift.
            foreach (EffektNeu smoke in explosionSmoke) spriteBatch.Draw(smoke.textur, smoke.position,
                                                          null, smoke.ModColor, 0f,
                                                          smoke.origin, smoke.Scaling, 
                                                          SpriteEffects.None, smoke.layerDepth);
        }




        /// <summary>
        /// Shown for one draw only, so a marker that should stay on screen must be added again
        /// every frame.
        /// </summary>
        public void AddDamageMarker(Vector2 pPosition)
        {
            damageMarkers.Add(pPosition);
        }
        /// <summary>
        /// Kept and drawn every frame until Reset.
        /// </summary>
        public void AddPermanentDamageMarker(Vector2 pPosition)
        {
            permanentDamageMarkers.Add(pPosition);
        }
        /// <summary>
        /// Like AddDamageMarker, valid for one draw only.
        /// </summary>
        public void AddRepairMarker(Vector2 pPosition)
        {
            repairMarkers.Add(pPosition);
        }

        /// <summary>
        /// Advances the shared animation once per Update, however many markers use it.
        /// </summary>
        void updateDamageMarker()
        {
            damageMarkerSprite.updateAnimation();
        }
        void updateRepairMarker()
        {
            repairMarkerSprite.updateAnimation();
        }
        /// <summary>
        /// Culls each marker by testing a sprite-sized rectangle against viewPort, so marker
        /// positions and viewPort must be in the same coordinates.
        /// </summary>
        void drawDamageMarkers(SpriteBatch spriteBatch, Rectangle viewPort)
        {
            Rectangle displayArea;
            Vector2 position;

            for (int i = damageMarkers.Count - 1; i >= 0; i--)
            {
                position = damageMarkers.ElementAt(i);
                // Top-left corner is the position minus the sprite's mitteOffset; the size comes
                // from the sprite's display width and height.
                displayArea = new Rectangle((int)(position.X - damageMarkerSprite.mitteOffset.X),
                    (int)(position.Y - damageMarkerSprite.mitteOffset.Y),
                    damageMarkerSprite.darstellungsBreite, damageMarkerSprite.darstellungsHoehe);

                if (displayArea.Intersects(viewPort))
                {
                    spriteBatch.Draw(damageMarkerSprite.textur, position, damageMarkerSprite.sourceRectangle
                        , Color.White, 0, damageMarkerSprite.mitteOffset, 1f, SpriteEffects.None, Konstanten.LayerDepthDamageMarker);
                }
                // Removed whether or not it was visible, so an off-screen temporary marker is
                // simply dropped.
                damageMarkers.RemoveAt(i); //nur einen Animationszyklus
            }

            // Permanent markers pass the same cull test but are never removed here.
            for (int i = permanentDamageMarkers.Count - 1; i >= 0; i--)
            {
                position = permanentDamageMarkers.ElementAt(i);
                displayArea = new Rectangle((int)(position.X - damageMarkerSprite.mitteOffset.X),
                    (int)(position.Y - damageMarkerSprite.mitteOffset.Y),
                    damageMarkerSprite.darstellungsBreite, damageMarkerSprite.darstellungsHoehe);

                if (displayArea.Intersects(viewPort))
                {
                    spriteBatch.Draw(damageMarkerSprite.textur, position, damageMarkerSprite.sourceRectangle
                        , Color.White, 0, damageMarkerSprite.mitteOffset, 1f, SpriteEffects.None, Konstanten.LayerDepthDamageMarker);
                }
            }
        }
        /// <summary>
        /// No viewport test here: every repair marker is drawn and then dropped.
        /// </summary>
        void drawRepairMarkers(SpriteBatch spriteBatch)
        {
            Vector2 position;
            for (int i = repairMarkers.Count - 1; i >= 0; i--)
            {
                position = repairMarkers.ElementAt(i);
                spriteBatch.Draw(repairMarkerSprite.textur, position, repairMarkerSprite.sourceRectangle
                        , Color.White, 0, repairMarkerSprite.mitteOffset, 1f, SpriteEffects.None, Konstanten.LayerDepthRepairMarker);

                repairMarkers.RemoveAt(i); //nur einen Animationszyklus
            }
        }

        /// <summary>
        /// The flame and the dense smoke are each gated by their own countdown, so calling this
        /// every frame still spawns each one only on its allowed frames. The heading is given in
        /// degrees.
        /// </summary>
        public void AddMissileExhaust(Vector2 smokePos, float rotation)
        {
            addExhaustFlame(smokePos, rotation);
            addDenseSmoke(smokePos, rotation);
        }
        /// <summary>
        /// Decoys leave only light smoke, throttled by lightSmokeCountdown.
        /// </summary>
        public void AddDecoyExhaust(Vector2 pPosition, float pHeading)
        {
            addLightSmoke(pPosition, pHeading);
        }

        void addExhaustFlame(Vector2 pPosition, float pHeading)
        {
            // Between spawn frames the call does nothing, so callers can invoke it every frame.
            if (flameCountdown > 0) { return; }

            EffektNeu flame = new EffektNeu();

            flame.position = pPosition;
            flame.textur = txt_exhaustFlame1;
            flame.origin = new Vector2(flame.textur.Width / 2, flame.textur.Height / 2);
            flame.rotation = MathHelper.ToRadians(pHeading);
            flame.maxAlter = Konstanten.ExhaustEffectTTL;
            flame.timeAlive = 0;
            flame.Scaling = 1.0f;
            flame.ModColor = Color.White;
            flame.layerDepth = Konstanten.LayerDepthAirborneExFlame;

            exhaustFlames.Add(flame);
        }
        /// <summary>
        /// Dense and light smoke go into the same exhaustSmoke list with identical settings; they
        /// differ only in which countdown throttles them.
        /// </summary>
        void addDenseSmoke(Vector2 pPosition, float pHeading)
        {
            if (denseSmokeCountdown > 0) { return; }

            EffektNeu denseSmoke = new EffektNeu();

            denseSmoke.position = pPosition;
            denseSmoke.textur = txt_smoke;
            denseSmoke.origin = new Vector2(denseSmoke.textur.Width / 2, denseSmoke.textur.Height / 2);
            denseSmoke.rotation = MathHelper.ToRadians(pHeading);
            denseSmoke.maxAlter = Konstanten.ExhaustEffectTTL;
            denseSmoke.timeAlive = 0;
            denseSmoke.Scaling = 0.5f;
            denseSmoke.ModColor = Color.White;
            denseSmoke.layerDepth = Konstanten.LayerDepthAirborneExSmoke;

            exhaustSmoke.Add(denseSmoke);
        }
        public void addLightSmoke(Vector2 pPosition, float pHeading)
        {
            // Public, unlike the other exhaust adders, so it can be called directly as well as
            // through AddDecoyExhaust.
            if (lightSmokeCountdown > 0) { return; }

            EffektNeu lightSmoke = new EffektNeu();

            lightSmoke.position = pPosition;
            lightSmoke.textur = txt_smoke;
            lightSmoke.origin = new Vector2(lightSmoke.textur.Width / 2, lightSmoke.textur.Height / 2);
            lightSmoke.rotation = MathHelper.ToRadians(pHeading);
            lightSmoke.maxAlter = Konstanten.ExhaustEffectTTL;
            lightSmoke.timeAlive = 0;
            lightSmoke.Scaling = 0.5f;
            lightSmoke.ModColor = Color.White;
            lightSmoke.layerDepth = Konstanten.LayerDepthAirborneExSmoke;

            exhaustSmoke.Add(lightSmoke);
        }

        void updateExhaustFX()
        {
            updateExhaustFlame();
            updateExhaustSmoke();
        }
        /// <summary>
        /// Exhaust flames stay where they spawned and only change texture, size and alpha. The
        /// backward loop and the write-back work as in the explosion updates.
        /// </summary>
        void updateExhaustFlame()
        {
            EffektNeu flame;

            for (int i = exhaustFlames.Count - 1; i >= 0; i--)
            {
                flame = exhaustFlames[i];

                if (flame.timeAlive > flame.maxAlter)
                {
                    exhaustFlames.RemoveAt(i);
                }
                else
                {
                    float alphaLevel = (float)flame.timeAlive / (float)flame.maxAlter;

                    // Same texture thresholds as the explosion particles.
                    if (alphaLevel > 0.40f) { flame.textur = txt_exhaustFlame4; }
                    else if (alphaLevel > 0.20f) { flame.textur = txt_exhaustFlame3; }
                    else if (alphaLevel > 0.10f) { flame.textur = txt_exhaustFlame2; }

                    float level = 1 - alphaLevel;
                    flame.ModColor = new Color(new Vector4(level, level, level, level));
                    // Shrinks from full size to half: level reaches 0.5 at mid-life, and the clamp
                    // holds it there.
                    flame.Scaling = MathHelper.Clamp(level, 0.5f, 1.0f);
                    flame.timeAlive++;
                    exhaustFlames[i] = flame;
                }
            }
        }
        /// <summary>
        /// Exhaust smoke, dense or light, stays in place, grows from half to full size over the
        /// second half of its life and fades out completely.
        /// </summary>
        void updateExhaustSmoke()
        {
            EffektNeu smoke;

            for (int i = exhaustSmoke.Count - 1; i >= 0; i--)
            {
                smoke = exhaustSmoke[i];

                if (smoke.timeAlive > smoke.maxAlter)
                {
                    exhaustSmoke.RemoveAt(i);
                }
                else
                {
                    float alphaLevel = (float)smoke.timeAlive / (float)smoke.maxAlter;

                    float level = 1 - alphaLevel;
                    smoke.ModColor = new Color(new Vector4(level, level, level, level));
                    smoke.Scaling = MathHelper.Clamp(alphaLevel, 0.5f, 1.0f);
                    smoke.timeAlive++;
                    exhaustSmoke[i] = smoke;
                }
            }
        }
        /// <summary>
        /// Flames are drawn before smoke, and both use their spawn heading as rotation.
        /// </summary>
        void drawExhaustFX(SpriteBatch spriteBatch)
        {
            foreach (EffektNeu flame in exhaustFlames) spriteBatch.Draw(flame.textur, flame.position, 
                                                          null, flame.ModColor, flame.rotation, 
                                                          flame.origin, flame.Scaling, 
                                                          SpriteEffects.None, flame.layerDepth);

            foreach (EffektNeu smoke in exhaustSmoke) spriteBatch.Draw(smoke.textur, smoke.position, 
                                                          null, smoke.ModColor, smoke.rotation, 
                                                          smoke.origin, smoke.Scaling, 
                                                          SpriteEffects.None, smoke.layerDepth);
        }

        /// <summary>
        /// Valid for one draw, because drawRotorFX removes it; call this every frame the rotor
        /// should appear.
        /// </summary>
        public void AddRotorFX(Vector2 rotorPosition)
        {
            heloRotors.Add(rotorPosition);
        }
        /// <summary>
        /// At 10 degrees per Update, the rotor makes one full turn every 36 updates.
        /// </summary>
        void updateRotorFX()
        {
            //Geschwindigkeit der Rotordrehung: Graddifferenz je Zeitschritt
            heloRotorRotation += 10.0f;
            // Keeps the angle between 0 and 360 so it does not grow without bound.
            if (heloRotorRotation >= 360f) { heloRotorRotation -= 360f; }
        }
        /// <summary>
        /// Every rotor uses the same angle and the same texture-centre origin.
        /// </summary>
        void drawRotorFX(SpriteBatch spriteBatch)
        {
            Vector2 origin = new Vector2(txt_rotor.Width / 2, txt_rotor.Height / 2);
            float rot = MathHelper.ToRadians(heloRotorRotation);
            Vector2 pos;

            for (int i = heloRotors.Count - 1; i >= 0; i--)
            {
                pos = heloRotors.ElementAt(i);
                spriteBatch.Draw(txt_rotor, pos, null, Color.White, rot, origin, 1f, SpriteEffects.None, Konstanten.LayerDepthEnemyHeloRotors);

                heloRotors.RemoveAt(i); //nur einen Animationszyklus
            }
        }

        /// <summary>
        /// High clouds drift at 0.5 pixels per update, against 0.2 for low clouds. Each cloud gets
        /// a depth 0.001 above the previous one, starting at base + 0.001, so three positions get
        /// base + 0.001, + 0.002 and + 0.003.
        /// </summary>
        public void AddHighClouds(List<Vector2> positions)
        {
            Texture2D texture = txt_cloud;
            Color color = Color.White;
            float layerDepth = Konstanten.LayerDepthCloudsHigh;
            Vector2 velocity = new Vector2(0.5f, 0f);

            float layerDepthIncrement = 0f;

            foreach (Vector2 pos in positions)
            {
                layerDepthIncrement += 0.001f;
                addCloud(pos, texture, color, layerDepth + layerDepthIncrement, velocity);
            }
        }
        /// <summary>
        /// Same as AddHighClouds, but with the low-cloud depth and the slower velocity.
        /// </summary>
        public void AddLowClouds(List<Vector2> positions)
        {
            Texture2D texture = txt_cloud;
            Color color = Color.White;
            float layerDepth = Konstanten.LayerDepthCloudsLow;
            Vector2 velocity = new Vector2(0.2f, 0f);

            float layerDepthIncrement = 0f;

            foreach (Vector2 pos in positions)
            {
                layerDepthIncrement += 0.001f;
                addCloud(pos, texture, color, layerDepth + layerDepthIncrement, velocity);
            }
        }

        /// <summary>
        /// displayArea is built here so that drawClouds can cull a cloud even before its first
        /// update.
        /// </summary>
        void addCloud(Vector2 pPosition, Texture2D pTexture, Color pColor, float pLayerDepth, Vector2 pVelocity)
        {
            EffektNeu cloud = new EffektNeu();
            cloud.position = pPosition;
            cloud.textur = pTexture;
            cloud.origin = new Vector2(cloud.textur.Width / 2, cloud.textur.Height / 2);
            cloud.displayArea = new Rectangle(
                        (int)(cloud.position.X - cloud.origin.X),
                        (int)(cloud.position.Y - cloud.origin.Y),
                        cloud.textur.Width,
                        cloud.textur.Height);
            // Not a drawn rotation: updateClouds turns the velocity by this 0.1 degrees on every
            // update.
            cloud.rotation = MathHelper.ToRadians(0.1f);
            cloud.Scaling = 1.0f;
            cloud.ModColor = pColor;
            cloud.layerDepth = pLayerDepth;
            cloud.velocity = pVelocity;

            clouds.Add(cloud);
        }

        void updateClouds()
        {
            EffektNeu cloud;

            for (int i = clouds.Count - 1; i >= 0; i--)
            {
                cloud = clouds[i];

                // Turning the velocity a little on every update bends the path into a circle of
                // 3600 updates per lap. At 0.5 pixels per update that is 1800 pixels around, a
                // radius of about 286 pixels; low clouds circle at about 115 pixels.
                cloud.velocity = Vector2.Transform(cloud.velocity, Matrix.CreateRotationZ(cloud.rotation));

                cloud.position = cloud.position + cloud.velocity;

                // Rebuilt after the move so culling uses the new position. It uses the unscaled
                // texture size, which matches because cloud Scaling is 1.
                cloud.displayArea = new Rectangle(
                    (int)(cloud.position.X - cloud.origin.X),
                    (int)(cloud.position.Y - cloud.origin.Y),
                    cloud.textur.Width,
                    cloud.textur.Height);

                clouds[i] = cloud;
            }
        }
        /// <summary>
        /// Clouds outside viewPort are skipped here but keep existing and moving.
        /// </summary>
        void drawClouds(SpriteBatch pSpriteBatch, Rectangle pViewPort)
        {
            foreach (EffektNeu cloud in clouds)
            {
                Rectangle testRectangle = cloud.displayArea;

                if (testRectangle.Intersects(pViewPort))
                {
                    pSpriteBatch.Draw(cloud.textur, cloud.position,
                                                          null, cloud.ModColor, 0,
                                                          cloud.origin, cloud.Scaling,
                                                          SpriteEffects.None, cloud.layerDepth);
                }
            }
        }
        /// <summary>
        /// Per-particle state held as a value type; changes made to a copy taken from a list are
        /// lost unless the copy is stored back.
        /// </summary>
        struct EffektNeu
        {
            public Vector2 position;
            /// <summary>
            /// velocity and displayArea are used only by clouds.
            /// </summary>
            public Vector2 velocity;
            public Texture2D textur;
            public Vector2 origin;
            public Rectangle displayArea;
            /// <summary>
            /// timeAlive counts updates since spawn, and maxAlter is the last age at which the
            /// particle is still updated.
            /// </summary>
            public int timeAlive;
            public int maxAlter;
            public float rotation;
            public float Scaling;
            public Color ModColor;
            public float layerDepth;
        }
    }
}
