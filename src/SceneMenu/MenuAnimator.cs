using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using AirSuP.SceneSinglePlayer;

namespace AirSuP.SceneMenu
{
    /// <summary>
    /// Driviert die Hintergrund-Animation im Menu-Screen.
    /// </summary>
    public class MenuAnimator:Microsoft.Xna.Framework.DrawableGameComponent
    {
        private ContentManager myContentManager;
        private SpriteBatch mySpriteBatch;

        /// <summary>
        /// Verwaltung aller Effektsprites im Spiel
        /// </summary>
        private VerwalterEffekte myVerwalterEffekte;

        /// <summary>
        /// Definition der serienweisen Kampfjäger
        /// </summary>
        private AircraftType FighterType;
        /// <summary>
        /// Serienweise Rakete für Kampfjäger, Rear Aspect
        /// </summary>
        private AircraftType RearAspectMissileType;
        /// <summary>
        /// Serienweise Rakete für Kampfjäger, All Aspect
        /// </summary>
        private AircraftType AllAspectMissileType;

        /// <summary>
        /// Zeiger auf die Grafik die die Rakete im Spiel darstellt
        /// </summary>
        private Texture2D txt_Missile;
        /// <summary>
        /// Grafik für die Kampfjäger
        /// </summary>
        private Texture2D txt_Fighter;
        /// <summary>
        /// Grafik für die Schatten/Sucher der Kampfjäger
        /// </summary>
        private Texture2D txt_FighterShadow;

        /// <summary>
        /// Maximale Breite des Spielfelds.
        /// </summary>
        private Int32 myMaxBreite;

        /// <summary>
        /// Maximale Höhe des Spielfelds.
        /// </summary>
        private Int32 myMaxHoehe;

        /// <summary>
        /// Index für erste und alle folgenden Spawn
        /// </summary>
        private Int32 spawnIndex;

        /// <summary>
        /// Jäger 1
        /// </summary>
        private AOenemyAircraft fighter1;
        /// <summary>
        /// Jäger 2
        /// </summary>
        private AOenemyAircraft fighter2;
        /// <summary>
        /// Jäger 3
        /// </summary>
        private AOenemyAircraft fighter3;

        /// <summary>
        /// Munitionsliste der Jäger 1
        /// </summary>
        private List<AOmissile> fighter1Missiles;
        /// <summary>
        /// Munitionsliste der Jäger 2
        /// </summary>
        private List<AOmissile> fighter2Missiles;
        /// <summary>
        /// Munitionsliste der Jäger 3
        /// </summary>
        private List<AOmissile> fighter3Missiles;

        /// <summary>
        /// Erstellt ein neues MenuAnimator Objekt.
        /// </summary>
        /// <param name="game">
        /// Zeiger auf den eigenen Spielzeiger.
        /// </param>
        public MenuAnimator(Game game)
            :
            base(game)
        {
            //nicht Sichtbar und nicht Aktualisieren
            this.Visible = false;
            // The component starts hidden and disabled, so Update and Draw do not run until
            // something switches them on. XNA still calls Initialize for a registered component.
            Enabled = false;
        }

        /// <summary>
        /// Wird von der Game-Engine aufgerufen um Grafikelemente zu laden.
        /// </summary>
        protected override void LoadContent()
        {
            // This uses the content manager created in Initialize. LoadContent runs from inside
            // base.Initialize, so that manager must exist first.
            txt_Missile = myContentManager.Load<Texture2D>("SpritesGameObjects/missile");
            txt_Fighter = myContentManager.Load<Texture2D>("SpritesGameObjects/enemyAircraft");
            txt_FighterShadow = myContentManager.Load<Texture2D>("SpritesGameObjects/FighterShadow");

            base.LoadContent();
        }

        /// <summary>
        /// Hilfsmethode für das Spielerzeugen Objekt.
        /// </summary>
        public override void Initialize()
        {
            //Verwaltung der Grafiken über Standard
            myContentManager = new ContentManager(Game.Services);
            // Asset names in LoadContent are resolved below this folder.
            myContentManager.RootDirectory = "Content";

            // base.Initialize calls LoadContent, so the content manager above has to be set before
            // this call. Textures exist only afterwards, which the fighters spawned below rely on.
            base.Initialize();

            //Texturen initialisieren
            mySpriteBatch = new SpriteBatch(Game.GraphicsDevice);

            //Effektverwalter
            myVerwalterEffekte = new VerwalterEffekte(this);
            myVerwalterEffekte.initialisiere();

            //Definitionen der Fluggeräte
            FighterType = new AircraftType();
            FighterType.missileLaunchDelay = Konstanten.EnemyFighter_missileLaunchDelay;
            FighterType.engagementRange = Konstanten.EnemyFighter_MaxEngagementRange;
            FighterType.maxSpeed = Konstanten.EnemyFighter_MaxSpeed;
            FighterType.minSpeed = Konstanten.EnemyFighter_MinSpeed;
            FighterType.acceleration = Konstanten.EnemyFighter_Acceleration;
            FighterType.turnRate = Konstanten.EnemyFighter_TurnRate;
            FighterType.maxShots = Konstanten.EnemyFighter_maxShots;
            RearAspectMissileType = new AircraftType();
            RearAspectMissileType.acceleration = Konstanten.MissileType1_Acceleration;
            RearAspectMissileType.maxSpeed = Konstanten.MissileType1_MaxSpeed;
            RearAspectMissileType.maxFuel = Konstanten.MissileType1_MaxFuel;    //6sek
            RearAspectMissileType.engagementRange = Konstanten.MissileType1_MaxEngagementRange;
            RearAspectMissileType.maxATA = Konstanten.MissileType1_MaxATA;
            // The two missile types differ only in minTAA: 120 here and 0 for the all-aspect type.
            RearAspectMissileType.minTAA = Konstanten.MissileType1_MinTAA;
            RearAspectMissileType.turnRate = Konstanten.MissileType1_TurnRate;
            AllAspectMissileType = new AircraftType();
            AllAspectMissileType.acceleration = Konstanten.MissileType2_Acceleration;
            AllAspectMissileType.maxSpeed = Konstanten.MissileType2_MaxSpeed;
            AllAspectMissileType.maxFuel = Konstanten.MissileType2_MaxFuel;    //6sek
            AllAspectMissileType.engagementRange = Konstanten.MissileType2_MaxEngagementRange;
            AllAspectMissileType.maxATA = Konstanten.MissileType2_MaxATA;
            AllAspectMissileType.minTAA = Konstanten.MissileType2_MinTAA;
            AllAspectMissileType.turnRate = Konstanten.MissileType2_TurnRate;

            //Spawndaten
            myMaxBreite = Game.GraphicsDevice.Viewport.Width;
            // The spawn corners and the out-of-field test in moveAircraft both use this size. It
            // is read once here and again in Reset.
            myMaxHoehe = Game.GraphicsDevice.Viewport.Height;

            // The first three spawns take the top-left, bottom-left and top-right corners; the
            // next respawn takes bottom-right.
            spawnIndex = 0;

            //Fighter spawnen
            fighter1 = spawnFighter();
            fighter2 = spawnFighter();
            // spawnFighter reads spawnIndex and the field size, so both must be set before these
            // calls.
            fighter3 = spawnFighter();

            //Missileliste erstellen
            fighter1Missiles = new List<AOmissile>();
            // Update and Draw iterate these lists, so they must exist before the component is
            // enabled.
            fighter2Missiles = new List<AOmissile>();
            fighter3Missiles = new List<AOmissile>();
        }

        /// <summary>
        /// Stellt den Anfangszustand des Scenes wieder her.
        /// </summary>
        public void Reset()
        {
            //Spawndaten
            myMaxBreite = Game.GraphicsDevice.Viewport.Width;
            // Re-reading the viewport lets a changed size move the spawn corners and the field
            // border.
            myMaxHoehe = Game.GraphicsDevice.Viewport.Height;

            // Restarting the rotation gives the same corner layout as the first start.
            spawnIndex = 0;

            //Fighter spawnen
            fighter1 = spawnFighter();
            fighter2 = spawnFighter();
            fighter3 = spawnFighter();

            //Missileliste erstellen
            fighter1Missiles = new List<AOmissile>();
            fighter2Missiles = new List<AOmissile>();
            // Missiles still in flight are dropped with the old lists.
            fighter3Missiles = new List<AOmissile>();

            //Effekteverwalter
            myVerwalterEffekte.Reset();
        }


        /// <summary>
        /// Aktualisierung des Animators, bzw. seiner Aktionen.
        /// </summary>
        /// <param name="gameTime">
        /// StopUhr Objekt.
        /// </param>
        public override void Update(GameTime gameTime)
        {
            // Order matters: fighters go first and may mark missiles dead, missiles then move, and
            // removal comes last. A missile marked dead in updateFighters stays in its list until
            // the cleanup below.
            base.Update(gameTime);

            //Aktion der Flieger kalkulieren
            updateFighters();

            //Flugbewegungen der Raketen kalkulieren
            updateMissiles();

            //Effekte aktualisieren
            myVerwalterEffekte.Update(gameTime);

            //Aufräumen
            for (Int32 i = fighter1Missiles.Count - 1; i >= 0; i--)
            {
                // The loop runs backwards so RemoveAt does not shift entries not yet visited.
                // Removal happens here, apart from the foreach loops, because a List may not
                // change while it is being enumerated.
                AOmissile myMissile = fighter1Missiles.ElementAt(i);
                if (myMissile.IsAlive == false)
                {
                    fighter1Missiles.RemoveAt(i);
                }
            }
            for (Int32 i = fighter2Missiles.Count - 1; i >= 0; i--)
            {
                //Menge neu holen
                AOmissile myMissile = fighter2Missiles.ElementAt(i);
                if (myMissile.IsAlive == false)
                {
                    fighter2Missiles.RemoveAt(i);
                }
            }
            for (Int32 i = fighter3Missiles.Count - 1; i >= 0; i--)
            {
                //Menge neu holen
                AOmissile myMissile = fighter3Missiles.ElementAt(i);
                if (myMissile.IsAlive == false)
                {
                    fighter3Missiles.RemoveAt(i);
                }
            }
        }

        /// <summary>
        /// Generiert die Flugbewegungen der Kampfjäger.
        /// </summary>
        private void updateFighters()
        {
            //Wurden die Fighter zerstört wird neues Spawnen lassen
            if (fighter1.IsAlive == false)
            {
                // A respawn takes the next corner in the rotation, not the fighter's former
                // corner. The dead fighter's missiles stay in its list and keep flying.
                fighter1 = spawnFighter();
            }
            if (fighter2.IsAlive == false)
            {
                fighter2 = spawnFighter();
            }
            if (fighter3.IsAlive == false)
            {
                fighter3 = spawnFighter();
            }

            // Each fighter in turn chases the next and evades the previous, in the ring 1 to 2 to
            // 3 to 1, the same pairing updateMissiles uses for homing. A fighter killed in an
            // earlier call this frame is seen as dead by later calls and is respawned next frame.
            AOenemyAircraft pilot = null;
            AOenemyAircraft prey = null;
            AOenemyAircraft hunter = null;
            List<AOmissile> preyMissiles = null;
            List<AOmissile> hunterMissiles = null;
            List<AOmissile> pilotMissiles = null;

            //Flugbewegungen der Fighter
            pilot = fighter1;
            prey = fighter2;
            hunter = fighter3;
            pilotMissiles = fighter1Missiles;
            preyMissiles = fighter2Missiles;
            hunterMissiles = fighter3Missiles;
            //Aktualisieren
            updateFighter(pilot, prey, hunter, pilotMissiles, preyMissiles, hunterMissiles);

            pilot = fighter2;
            prey = fighter3;
            hunter = fighter1;
            pilotMissiles = fighter2Missiles;
            preyMissiles = fighter3Missiles;
            hunterMissiles = fighter1Missiles;
            //Aktualisieren
            updateFighter(pilot, prey, hunter, pilotMissiles, preyMissiles, hunterMissiles);

            pilot = fighter3;
            prey = fighter1;
            hunter = fighter2;
            pilotMissiles = fighter3Missiles;
            preyMissiles = fighter1Missiles;
            hunterMissiles = fighter2Missiles;
            //Aktualisieren
            updateFighter(pilot, prey, hunter, pilotMissiles, preyMissiles, hunterMissiles);
        }


        /// <summary>
        /// Spawne neuen gegnerischen Flieger an den vordefinierten
        /// Koordinaten.
        /// </summary>
        /// <returns>
        /// Der neu gespawnte Flieger.
        /// </returns>
        private AOenemyAircraft spawnFighter()
        {
            AOenemyAircraft myFighter;

            Vector2 mySpawnPosition;
            Single mySpawnHeading;

            //Index bestimmt wo und wie der naechste Gegner gespawnt wird
            switch (spawnIndex)
            {
                case 0:
                    // Headings are compass degrees, clockwise from north, pointing from each
                    // corner into the field: 135 from top-left, 45 from bottom-left, 225 from
                    // top-right and 315 from bottom-right.
                    mySpawnPosition = new Vector2(0, 0);
                    mySpawnHeading = 135.0f;
                    spawnIndex++;   //Nächste Spawn im Index
                    break;
                case 1:
                    mySpawnPosition = new Vector2(0, myMaxHoehe);
                    mySpawnHeading = 45.0f;
                    spawnIndex++;   //Nächste Spawn im Index
                    break;
                case 2:
                    mySpawnPosition = new Vector2(myMaxBreite, 0);
                    mySpawnHeading = 225.0f;
                    spawnIndex++;   //Nächste Spawn im Index
                    break;
                // This case handles index 3 and wraps back to 0. With four corners and three
                // fighters, consecutive spawns always land on different corners.
                default:
                    mySpawnPosition = new Vector2(myMaxBreite, myMaxHoehe);
                    mySpawnHeading = 315.0f;
                    spawnIndex = 0; //Nächste Spawn im Index
                    break;
            }

            //Neuen Flieger
            myFighter = new AOenemyAircraft(
                    mySpawnPosition,
                    ref txt_Fighter,
                    ref txt_FighterShadow,
                    mySpawnHeading,
                    3.5f,
                    FighterType,
                    AllAspectMissileType);
            myFighter.IsLaunching = false;

            return myFighter;
        }


        /// <summary>
        /// Each frame, for one pilot: missile hits, evasion check, mid-air collisions, steering and
        /// move, missile hits again at the new position, then a possible launch at the prey. A
        /// pilot destroyed before the move neither turns, moves nor fires.
        /// </summary>
        private void updateFighter(
            AOenemyAircraft pFighter,
            AOenemyAircraft pPrey,
            AOenemyAircraft pHunter,
            List<AOmissile> pFighterMissiles,
            List<AOmissile> pPreyMissiles,
            List<AOmissile> pHunterMissiles)
        {
            AbfangGeometrie myGeometry;

            //Kollosionskalkulationen
            //Prey
            Int32 myAusweichen = Konstanten.GERADEAUS;
            // Any missile touching the pilot counts, including the prey's missiles, which home on
            // a different fighter. Every touching missile is used up, even several in one frame.
            foreach (AOmissile myMissile in pPreyMissiles)
            {
                Rectangle myMissileRectangle = myMissile.CollisionRectangle;
                if (myMissileRectangle.Intersects(pFighter.CollisionRectangle) == true)
                {
                    //Rakete Explodiert
                    myVerwalterEffekte.addMissileExplosion(myMissile.Position);
                    myVerwalterEffekte.addAircraftExplosion(pFighter.Position);
                    myMissile.IsAlive = false;
                    pFighter.IsAlive = false;
                }
            }
            //Hunter
            foreach (AOmissile myMissile in pHunterMissiles)
            {
                //Rakete Explodiert
                Rectangle myMissileRectangle = myMissile.CollisionRectangle;
                // Hunter missiles are the ones homing on this pilot.
                if (myMissileRectangle.Intersects(pFighter.CollisionRectangle) == true)
                {
                    //Rakete Explodiert
                    myVerwalterEffekte.addMissileExplosion(myMissile.Position);
                    myVerwalterEffekte.addAircraftExplosion(pFighter.Position);
                    myMissile.IsAlive = false;
                    pFighter.IsAlive = false;
                }
            }

            //Wurde Flugzeug bereits zerstört
            if (pFighter.IsAlive == false)
            {
                // The wreck stays in place this frame and is replaced at the next updateFighters.
                return;
            }

            //Ausweichkalkulierung
            myGeometry = HilfsKlasse.berechneAbfangGeometrie(pFighter, pHunter);
            // Evasion happens only within 200 units of the hunter and within 120 degrees of the
            // nose. A positive ATA turns left and a negative one turns right. ATA of exactly 0, or
            // beyond plus or minus 120, gives no evasion.
            if (myGeometry.targetRange < Konstanten.FighterCollisionWarnRange)
            {
                if ((myGeometry.ATA > 0.0f) && (myGeometry.ATA < 120.0f))
                {
                    myAusweichen = Konstanten.LINKS;
                } else if ((myGeometry.ATA < 0.0f) && (myGeometry.ATA > -120.0f)) {
                    myAusweichen = Konstanten.RECHTS;
                }
            }

            //Collision
            //Zwischen Prey und Fighter
            Rectangle myFighterRectangle = pFighter.CollisionRectangle;
            Rectangle myPreyRectangle = pPrey.CollisionRectangle;
            // The alive check keeps a wreck from exploding twice when a later pilot still overlaps
            // it.
            if ((myFighterRectangle.Intersects(myPreyRectangle) == true)
                && (pPrey.IsAlive == true))
            {
                myVerwalterEffekte.addAircraftExplosion(pPrey.Position);
                myVerwalterEffekte.addAircraftExplosion(pFighter.Position);
                pPrey.IsAlive = false;
                pFighter.IsAlive = false;
            }
            //Zwischen Hunter und Fighter
            Rectangle myHunterRectangle = pHunter.CollisionRectangle;
            if ((myFighterRectangle.Intersects(myHunterRectangle) == true)
                && (pHunter.IsAlive == true))
            {
                myVerwalterEffekte.addAircraftExplosion(pHunter.Position);
                myVerwalterEffekte.addAircraftExplosion(pFighter.Position);
                pHunter.IsAlive = false;
                pFighter.IsAlive = false;
            }
            //Wurde Flugzeug bei einer Kollision zerstört
            if (pFighter.IsAlive == false)
            {
                // Collision kills skip steering, the move and firing.
                return;
            }

            //Flugbewegung des Fighters bestimmen
            if (myAusweichen == Konstanten.LINKS)
            {
                // Evasion overrides the chase. With the prey dead and no threat, the pilot circles
                // to the right.
                pFighter.changeFlightDirection(-1.0f);
            } else if (myAusweichen == Konstanten.RECHTS) {
                pFighter.changeFlightDirection(1.0f);
            } else if (pPrey.IsAlive == true) {
                //Prey verfolgen
                myGeometry = HilfsKlasse.berechneAbfangGeometrie(pFighter, pPrey);
                // An ATA of exactly 0 means no turn.
                if (myGeometry.ATA > 0)
                {
                    //Rechtskurve
                    pFighter.changeFlightDirection(+1.0f);
                } else if (myGeometry.ATA < 0) {
                    //Linkskurve
                    pFighter.changeFlightDirection(-1.0f);
                }
            } else {
                    //Rechtskurve
                    pFighter.changeFlightDirection(1.0f);
            }
            // Speed is increased every frame, whatever the turn.
            pFighter.accelerate();
            // Leaving the field destroys the fighter; moveAircraft has already applied the new
            // position.
            if (moveAircraft(pFighter) == false)
            {
                //Ausserhalb des Spielfelds geraten.
                //Zerstoeren
                myVerwalterEffekte.addAircraftExplosion(pFighter.Position);
                pFighter.IsAlive = false;
            }

            //Kollosionskalkulationen
            //Prey
            foreach (AOmissile myMissile in pPreyMissiles)
            {
                // The missile check is repeated after the move so contact at the new position
                // counts in this same frame.
                Rectangle myMissileRectangle = myMissile.CollisionRectangle;
                if (myMissileRectangle.Intersects(pFighter.CollisionRectangle) == true)
                {
                    //Rakete Explodiert
                    myVerwalterEffekte.addMissileExplosion(myMissile.Position);
                    myVerwalterEffekte.addAircraftExplosion(pFighter.Position);
                    myMissile.IsAlive = false;
                    pFighter.IsAlive = false;
                }
            }
            //Hunter
            foreach (AOmissile myMissile in pHunterMissiles)
            {
                //Rakete Explodiert
                Rectangle myMissileRectangle = myMissile.CollisionRectangle;
                if (myMissileRectangle.Intersects(pFighter.CollisionRectangle) == true)
                {
                    //Rakete Explodiert
                    myVerwalterEffekte.addMissileExplosion(myMissile.Position);
                    myVerwalterEffekte.addAircraftExplosion(pFighter.Position);
                    myMissile.IsAlive = false;
                    pFighter.IsAlive = false;
                }
            }

            //Raketenstart berechnen
            if ((pPrey.IsAlive == true)
                && (pFighter.prepareMissile() == true))
            {
                // This is reached only with a live prey and prepareMissile returning true. Because
                // of &&, prepareMissile is not called while the prey is dead. The geometry is
                // recomputed because the pilot has moved.
                myGeometry = HilfsKlasse.berechneAbfangGeometrie(pFighter, pPrey);
                if (pFighter.acquireTarget(myGeometry) == true)
                {
                    //Raketenstart ist moeglich wenn immer noch Raketen im Magazin
                    pFighterMissiles.Add(new AOmissile(
                        pFighter.Position,
                        ref txt_Missile,
                        pFighter.Heading,
                        pFighter.Velocity,
                        pFighter.MissileType));
                    // The missile starts with the pilot's position, heading and speed, and uses
                    // the missile type given to the fighter at spawn.
                    pFighter.launchMissile();
                }
            }
        }

        /// <summary>
        /// Generiert die Flugbewegungen der Raketen.
        /// </summary>
        private void updateMissiles()
        {
            //alle Raketen der Fighter bearbeiten
            foreach (AOmissile myMissile in fighter1Missiles)
            {
                // Each list homes on the next fighter in the ring. The field is read each frame,
                // so a missile follows whichever fighter holds that slot, including a respawned
                // one.
                updateMissile(myMissile, fighter2);
            }
            foreach (AOmissile myMissile in fighter2Missiles)
            {
                updateMissile(myMissile, fighter3);
            }
            foreach (AOmissile myMissile in fighter3Missiles)
            {
                updateMissile(myMissile, fighter1);
            }
        }


        private void updateMissile(AOmissile pMissile, AOenemyAircraft pTarget)
        {
            AirborneObject myTarget = null;
            // This default geometry is used only when a target is acquired below.
            AbfangGeometrie myGeometry = new AbfangGeometrie();

            //Wird nur aktualisiert wenn noch Treibstoff da ist
            if (pMissile.checkFuelLeft() == false)
            {
                //Rakete ist am Ende ihrer Laufzeit angekommen
                myVerwalterEffekte.addMissileExplosion(pMissile.Position);
                // This is reached on the call after fuel is spent; with maxFuel 100 that is the
                // 101st update.
                pMissile.IsAlive = false;
                return;
            }

            //Ziel festlegen
            if (pTarget.IsAlive == true)
            {
                // Acquisition is rechecked every frame. A missile that loses its target keeps its
                // heading and can regain the target later.
                myGeometry = HilfsKlasse.berechneAbfangGeometrie(pMissile, pTarget);
                if (pMissile.AcquireTarget(myGeometry) == true)
                {
                    myTarget = pTarget;
                }
            }

            //Flugbewegung festlegen
            if (myTarget != null)
            {
                // The turn request is the full angle off the nose to the target.
                pMissile.changeFlightDirection(myGeometry.ATA);
            }

            //Manoverbewegung und Stelle des Fliegers eintragen
            pMissile.accelerate();
            //Fliegen
            if (moveAircraft(pMissile) == false)
            {
                //Ausserhalb des Spielfelds geraten.
                //Zerstoeren
                myVerwalterEffekte.addMissileExplosion(pMissile.Position);
                // The exhaust effect below is still added for a missile destroyed here.
                pMissile.IsAlive = false;
            }

            //Schweif der Rakete zeichnen
            myVerwalterEffekte.AddMissileExhaust(
                pMissile.getExhaustPosition(),
                pMissile.Heading);
        }

        /// <summary>
        /// Überträgt die Flugbewegung auf das angegebene Flieger-Objekt.
        /// Objekt muss bereits die Aenderung kalkulierten und eingetragen haben.
        /// </summary>
        /// <param name="pAircraft">
        /// Flugzeug dessen Flugbewegung zu berechnen ist.
        /// </param>
        /// <returns>
        /// True falls der Flugzeug im Spielfeld ist.
        /// False falls der Flugzeug ausserhalb vom Spielfeld ist.
        /// </returns>
        private Boolean moveAircraft(AirborneObject pAircraft)
        {
            //Berechnete Fluggeschwindigkeit
            pAircraft.VelocityVector =
                HilfsKlasse.berechneGeschwindigkeitsVektor(pAircraft.Heading, pAircraft.Velocity);

            //Ausgabe der Bewegung im min(Flieger, Vector) bleiben
            Single myNeuBewegung = Math.Min(pAircraft.VMax, pAircraft.VelocityVector.Length());
            // Capping the stored speed at VMax also caps the velocity vector built from it next
            // frame. For example, 10.3 with VMax 10 is stored as 10.
            pAircraft.Velocity = myNeuBewegung;

            //Bewegung eintragen
            pAircraft.Position += pAircraft.VelocityVector;

            //Prüfen ob innerhalb von Spielfeld
            if ((pAircraft.Position.X < 0)
                || (pAircraft.Position.Y < 0)
                || (pAircraft.Position.X > myMaxBreite)
                || (pAircraft.Position.Y > myMaxHoehe))
            {
                // Only positions strictly outside count. A position exactly on 0 or on the width
                // or height is in the field, so a fighter starting on a corner is not destroyed
                // for that.
                return false;
            }
            return true;
        }

        /// <summary>
        /// Prüft mit SpielObjekt bereits zerstört wurde.
        /// </summary>
        /// <param name="pObject">
        /// Zu überprüfendes Objekt.
        /// </param>
        /// <returns>
        /// True falls Objekt zerstört ist.
        /// False falls Objekt noch aktiv ist.
        /// </returns>
        private Boolean isDestroyed(SpielObjekt pObject)
        {
            if (pObject.IsAlive == false)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Zeichnet die Bewegungen des Animators.
        /// </summary>
        /// <param name="gameTime">
        /// StopUhr Objekt.
        /// </param>
        public override void Draw(GameTime gameTime)
        {
            // Sprites are sorted back to front by layerDepth, so the order of the calls below does
            // not decide overlap.
            base.Draw(gameTime);

            //Alle Objekte zeichnen
            mySpriteBatch.Begin(SpriteSortMode.BackToFront, null);

            //Flugzeug-Effekte
            myVerwalterEffekte.Draw(mySpriteBatch,
                    new Rectangle(0, 0, myMaxBreite, myMaxHoehe));
	        
            //Fighter Bodies
            fighter1.Draw(mySpriteBatch);
            // Destroyed fighters are still drawn until they are replaced in the next Update.
            fighter2.Draw(mySpriteBatch);
            fighter3.Draw(mySpriteBatch);

            //Raketen
            foreach (AOmissile myMissile in fighter1Missiles)
            {
                myMissile.Draw(mySpriteBatch);
            }
            foreach (AOmissile myMissile in fighter2Missiles)
            {
                myMissile.Draw(mySpriteBatch);
            }
            foreach (AOmissile myMissile in fighter3Missiles)
            {
                myMissile.Draw(mySpriteBatch);
            }

            // Sprites are sorted and drawn on End.
            mySpriteBatch.End();
        }
    }
}
