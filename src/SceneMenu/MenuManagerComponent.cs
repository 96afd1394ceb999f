/*
 * Runs every menu screen of the game as one state machine: the menueZustand value in
 * aktuellesMenue decides, each frame, which Update method reads input and which Draw method
 * renders. Input comes from the current and previous gamepad and keyboard states held by the Spiel
 * game object, so buttons and keys act only on the frame they go down, while the analog stick is
 * throttled by thumbStickUpdateCountdown. All screens share the cursor aktuelleAuswahl and each
 * reads it its own way; a transition sets it to the entry to highlight next, and the mission
 * carousel keeps its own index in aktuelleLevelSelection. Actions that leave the menu (starting a
 * mission, continuing, aborting, exiting, saving options) are handed to Spiel, and callers choose
 * the screen shown next through the public init, save and restore methods.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;

namespace AirSuP.SceneMenu
{
	/// <summary>
	/// Drawable component whose navigation state is private; from outside it is steered through the
	/// inherited Enabled and Visible flags and the public init, save and restore methods at the end
	/// of the class.
	/// </summary>
	public class MenuManagerComponent:DrawableGameComponent
	{
		/// <summary>
		/// Screen states. Update and Draw each switch on the current one, but MehrSpielerMenue and
		/// HighScoreMenue have no branch in either, so in those states no input is read and only an
		/// empty sprite batch is drawn. StartButtonMenue is the enum's default value, which is what
		/// altesMenue holds before saveMenuState first runs.
		/// </summary>
		enum menueZustand{StartButtonMenue,HauptMenue,NeuesSpielMenue,NeuesSpielMenueConfirm,MehrSpielerMenue,HighScoreMenue,Optionsmenue,TutorialMenue,ExitGameMenue,PausenMenue,PausenMenueOptionen,PausenMenueAbort};
		/// <summary>
		/// aktuellesMenue is the live screen; altesMenue is only the snapshot written by
		/// saveMenuState and read back by restoreMenuState.
		/// </summary>
		private menueZustand aktuellesMenue,altesMenue;
		/// <summary>
		/// aktuelleAuswahl is the highlighted entry of whichever screen is active, so its range
		/// depends on the state (0..3 main menu, 0..2 options and pause, 0..1 confirm dialogs and
		/// PC how-to). aktuelleLevelSelection is the carousel index 0..11, kept separately so it
		/// survives screens that reuse aktuelleAuswahl; the alte pair mirrors both for save and
		/// restore.
		/// </summary>
		private int aktuelleAuswahl,alteAuswahl,aktuelleLevelSelection,alteLevelSelection;
		/// <summary>
		/// Frames left before the analog stick may move the cursor again. Update lowers it by one
		/// per frame down to zero, and a stick move sets it to Konstanten.ThumbStickUpdateDelay, so
		/// a held stick steps at that pace; D-pad and arrow keys ignore it and rely on press edges.
		/// </summary>
		private int thumbStickUpdateCountdown;
		//textures for a possible background, i.e. if the spritebackground doesnt cut it
		private Texture2D txt_background;
		private Texture2D txt_title;
		/// <summary>
		/// Key hint overlays, drawn at the screen origin with HUD depth only on the PC version;
		/// txt_keys_mainMenu is also reused by the exit, pause and abort screens.
		/// </summary>
		private Texture2D txt_keys_mainMenu,txt_keys_newGameMenu,txt_keys_howToMenu,txt_keys_optionsMenu,txt_keys_hinweis;
		private Texture2D txt_pressStartButton;
		private Texture2D txt_newgame,txt_options,txt_howto,txt_exit;
		private Texture2D txt_newgame_select,txt_options_select,txt_howto_select,txt_exit_select;
		private Texture2D txt_levelCompleted,txt_levelLocked;
		/// <summary>
		/// Overlay for missions Spiel reports as demo-locked; it takes priority over the locked and
		/// completed overlays in DrawNewGameMenu.
		/// </summary>
		private Texture2D txt_demoLocked;
		//mission select preview pictures
		private Texture2D txt_lvl1_preview,txt_lvl2_preview,txt_lvl3_preview,txt_lvl4_preview,txt_lvl5_preview,txt_lvl6_preview,txt_lvl7_preview,txt_lvl8_preview,txt_lvl9_preview,txt_lvl10_preview,txt_lvl11_preview,txt_lvl12_preview;
		//neues Spiel
		private Texture2D txt_missionObjective,txt_takeOff;
		//pause menu
		private Texture2D txt_pauseContinueGame,txt_pauseContinueGame_select;
		/// <summary>
		/// Question image of the abort dialog; the OK and cancel images below are shared with the
		/// exit dialog.
		/// </summary>
		private Texture2D txt_abort_confirm;
		//mission abort menu
		private Texture2D txt_ok, txt_ok_select,txt_cancel,txt_cancel_select;
		//options menu
		private Texture2D txt_soundfx,txt_music,txt_dot,txt_saveoptions,txt_soundfx_select,txt_music_select,txt_save_select;
		//howto menu
		private Texture2D txt_howToControls, txt_howToKeys;
		private Texture2D txt_exit_confirm;
		/// <summary>
		/// Unselected main menu images in the order campaign, options, how-to, exit; this order is
		/// the index UpdateMainMenu maps to target screens, and its Count bounds the cursor.
		/// </summary>
		private List<Texture2D> MainMenuEntries;
		/// <summary>
		/// Highlighted twins of MainMenuEntries at the same indices; DrawMainMenu draws the one at
		/// aktuelleAuswahl instead of the plain image.
		/// </summary>
		private List<Texture2D> MainMenuSelections;
		/// <summary>
		/// The twelve mission previews in level order; index i is handed to Spiel's lock and
		/// completion queries and becomes level i+1 when the mission starts.
		/// </summary>
		private List<Texture2D> MissionSelectMenuEntries;
		/// <summary>
		/// Sound effects, music and save rows; only its Count is used for cursor bounds, while the
		/// highlighted row image is chosen by a switch in DrawOptionsMenu.
		/// </summary>
		private List<Texture2D> OptionsMenuEntries;
		/// <summary>
		/// Pause entries continue, options, abort at matching indices; the last two reuse the main
		/// menu's options and exit textures.
		/// </summary>
		private List<Texture2D> PauseMenuEntries,PauseMenuSelections;
		/// <summary>
		/// Taken from Game.Services in Initialize; every navigation, selection and volume preview
		/// sound goes through it.
		/// </summary>
		private AudioKomponente audioKomponente;
		private ContentManager contentMgr;
		private SpriteBatch spriteBatch;
		//konstanten für menu-textvalues
		private int myKonstanterOffSet;
		/// <summary>
		/// Extra gap of 30 pixels placed below the highlighted entry; every entry after it moves
		/// down by this amount.
		/// </summary>
		private int myKonstanterOffSetAufschlagUnten;
		/// <summary>
		/// Horizontal step between carousel previews: half the first preview's width plus 10, so
		/// half-scale neighbours leave a 10 pixel gap.
		/// </summary>
		private int myNewGameKonstanterOffSet;
		/// <summary>
		/// Extra shift for previews right of the selected one, half the preview width, because the
		/// full-size selected preview extends rightward from the centre position.
		/// </summary>
		private int myNewGameKonstanterOffSetAufschlagRechts;
		/// <summary>
		/// Top-left anchor shared by the title, the stacked menus and the dialogs, computed once in
		/// Initialize.
		/// </summary>
		private Vector2 myMainMenuPosition;

		/// <summary>
		/// Starts hidden and disabled, so Update and Draw are not called until its Enabled and
		/// Visible flags are switched on.
		/// </summary>
		public MenuManagerComponent(Game game):base(game)
		{
			this.Visible=false;
			this.Enabled=false;
		}

		/// <summary>
		/// Creates lists, audio link, content manager and sprite batch, then calls base.Initialize,
		/// which in XNA runs LoadContent. The layout values after that call read txt_title and
		/// txt_lvl1_preview, so they must stay after it or those textures would still be null. The
		/// first screen is the main menu, not the start-button screen.
		/// </summary>
		public override void Initialize()
		{
			// The lists must exist before base.Initialize, because LoadContent fills them.
			MainMenuEntries=new List<Texture2D>();
			MainMenuSelections=new List<Texture2D>();
			MissionSelectMenuEntries=new List<Texture2D>();
			OptionsMenuEntries=new List<Texture2D>();
			PauseMenuEntries=new List<Texture2D>();
			PauseMenuSelections=new List<Texture2D>();
			aktuellesMenue=menueZustand.HauptMenue;
			aktuelleAuswahl=0;
			aktuelleLevelSelection=0;
			thumbStickUpdateCountdown=0;
			// An AudioKomponente has to be registered in Game.Services before this component
			// initializes; sounds are played through this reference with no null check.
			audioKomponente=(AudioKomponente)Game.Services.GetService(typeof(AudioKomponente));
			// A private content manager rooted at Content; the SpritesMenu asset paths in
			// LoadContent are relative to that root.
			contentMgr=new ContentManager(Game.Services);
			contentMgr.RootDirectory="Content";
			spriteBatch=new SpriteBatch(Game.GraphicsDevice);
			base.Initialize();
			myKonstanterOffSet=30;
			myKonstanterOffSetAufschlagUnten=30;
			// Centres the title on the viewport, then moves 40 right and 100 down, in integer
			// math. For a 1280x720 viewport and a 400x100 title: X = 640-200+40 = 480, Y =
			// 360-50+100 = 410, and DrawMenuTitle then places the title at Y 245.
			myMainMenuPosition=new Vector2(GraphicsDevice.Viewport.Width/2-txt_title.Width/2+40,GraphicsDevice.Viewport.Height/2-txt_title.Height/2+100);
			// With a 400 pixel wide preview this step is 210 and the right-side extra below is
			// 200.
			myNewGameKonstanterOffSet=txt_lvl1_preview.Width/2+10;
			myNewGameKonstanterOffSetAufschlagRechts=txt_lvl1_preview.Width/2;
		}

		/// <summary>
		/// Loads every menu texture and fills the entry lists. The order of the Add calls fixes the
		/// index each entry has for aktuelleAuswahl and the Update switch statements, so reordering
		/// them changes which action a cursor position triggers.
		/// </summary>
		protected override void LoadContent()
		{
			txt_background=contentMgr.Load<Texture2D>("SpritesMenu/menu_background");
			txt_title=contentMgr.Load<Texture2D>("SpritesMenu/menu_title");
			txt_keys_mainMenu=contentMgr.Load<Texture2D>("SpritesMenu/keys_mainMenu");
			txt_keys_newGameMenu=contentMgr.Load<Texture2D>("SpritesMenu/keys_missionSelect");
			txt_keys_howToMenu=contentMgr.Load<Texture2D>("SpritesMenu/keys_howToMenu");
			txt_keys_optionsMenu=contentMgr.Load<Texture2D>("SpritesMenu/keys_optionsMenu");
			txt_keys_hinweis=contentMgr.Load<Texture2D>("SpritesMenu/keys_hinweis");
			txt_pressStartButton=contentMgr.Load<Texture2D>("SpritesMenu/menu_start");
			txt_newgame=contentMgr.Load<Texture2D>("SpritesMenu/menu_campaign");
			txt_options=contentMgr.Load<Texture2D>("SpritesMenu/menu_options");
			txt_howto=contentMgr.Load<Texture2D>("SpritesMenu/menu_howto");
			txt_exit=contentMgr.Load<Texture2D>("SpritesMenu/menu_exit");
			MainMenuEntries.Add(txt_newgame);
			MainMenuEntries.Add(txt_options);
			MainMenuEntries.Add(txt_howto);
			MainMenuEntries.Add(txt_exit);
			txt_newgame_select=contentMgr.Load<Texture2D>("SpritesMenu/menu_campaign_select");
			txt_options_select=contentMgr.Load<Texture2D>("SpritesMenu/menu_options_select");
			txt_howto_select=contentMgr.Load<Texture2D>("SpritesMenu/menu_howto_select");
			txt_exit_select=contentMgr.Load<Texture2D>("SpritesMenu/menu_exit_select");
			MainMenuSelections.Add(txt_newgame_select);
			MainMenuSelections.Add(txt_options_select);
			MainMenuSelections.Add(txt_howto_select);
			MainMenuSelections.Add(txt_exit_select);
			// Only the continue images are pause-specific; options and exit entries share the main
			// menu textures.
			txt_pauseContinueGame=contentMgr.Load<Texture2D>("SpritesMenu/menu_continue");
			PauseMenuEntries.Add(txt_pauseContinueGame);
			PauseMenuEntries.Add(txt_options);
			PauseMenuEntries.Add(txt_exit);
			txt_pauseContinueGame_select=contentMgr.Load<Texture2D>("SpritesMenu/menu_continue_select");
			PauseMenuSelections.Add(txt_pauseContinueGame_select);
			PauseMenuSelections.Add(txt_options_select);
			PauseMenuSelections.Add(txt_exit_select);
			//common texts
			txt_abort_confirm=contentMgr.Load<Texture2D>("SpritesMenu/menu_abort_confirm");
			txt_ok=contentMgr.Load<Texture2D>("SpritesMenu/menu_ok");
			txt_cancel=contentMgr.Load<Texture2D>("SpritesMenu/menu_cancel");
			txt_ok_select=contentMgr.Load<Texture2D>("SpritesMenu/menu_ok_select");
			txt_cancel_select=contentMgr.Load<Texture2D>("SpritesMenu/menu_cancel_select");
			//mission select
			txt_levelCompleted=contentMgr.Load<Texture2D>("SpritesMenu/menu_completed");
			txt_levelLocked=contentMgr.Load<Texture2D>("SpritesMenu/menu_locked");
			txt_demoLocked=contentMgr.Load<Texture2D>("SpritesMenu/menu_demoLocked");
			txt_lvl1_preview=contentMgr.Load<Texture2D>("SpritesMenu/previewInterceptor");
			txt_lvl2_preview=contentMgr.Load<Texture2D>("SpritesMenu/previewCanal");
			txt_lvl3_preview=contentMgr.Load<Texture2D>("SpritesMenu/previewIslands");
			txt_lvl4_preview=contentMgr.Load<Texture2D>("SpritesMenu/previewDowntown");
			txt_lvl5_preview=contentMgr.Load<Texture2D>("SpritesMenu/previewBananas");
			txt_lvl6_preview=contentMgr.Load<Texture2D>("SpritesMenu/previewWrap");
			txt_lvl7_preview=contentMgr.Load<Texture2D>("SpritesMenu/previewPearl");
			txt_lvl8_preview=contentMgr.Load<Texture2D>("SpritesMenu/previewCrisis");
			txt_lvl9_preview=contentMgr.Load<Texture2D>("SpritesMenu/previewEagles");
			txt_lvl10_preview=contentMgr.Load<Texture2D>("SpritesMenu/previewFalcon");
			txt_lvl11_preview=contentMgr.Load<Texture2D>("SpritesMenu/previewCounterstrike");
			txt_lvl12_preview=contentMgr.Load<Texture2D>("SpritesMenu/previewFirefight");
			// Added in level order, so list index i stands for level i+1.
			MissionSelectMenuEntries.Add(txt_lvl1_preview);
			MissionSelectMenuEntries.Add(txt_lvl2_preview);
			MissionSelectMenuEntries.Add(txt_lvl3_preview);
			MissionSelectMenuEntries.Add(txt_lvl4_preview);
			MissionSelectMenuEntries.Add(txt_lvl5_preview);
			MissionSelectMenuEntries.Add(txt_lvl6_preview);
			MissionSelectMenuEntries.Add(txt_lvl7_preview);
			MissionSelectMenuEntries.Add(txt_lvl8_preview);
			MissionSelectMenuEntries.Add(txt_lvl9_preview);
			MissionSelectMenuEntries.Add(txt_lvl10_preview);
			MissionSelectMenuEntries.Add(txt_lvl11_preview);
			MissionSelectMenuEntries.Add(txt_lvl12_preview);
			//neues spiel confirm menu
			txt_missionObjective=contentMgr.Load<Texture2D>("SpritesMenu/menu_missionObjective");
			txt_takeOff=contentMgr.Load<Texture2D>("SpritesMenu/menu_takeoff");
			//howto menu
			txt_howToControls=contentMgr.Load<Texture2D>("SpritesMenu/howToControls");
			txt_howToKeys=contentMgr.Load<Texture2D>("SpritesMenu/howToKeys");
			//optionen menu
			txt_soundfx=contentMgr.Load<Texture2D>("SpritesMenu/menu_soundfx");
			txt_music=contentMgr.Load<Texture2D>("SpritesMenu/menu_music");
			txt_saveoptions=contentMgr.Load<Texture2D>("SpritesMenu/menu_save");
			// Three rows; index 2 is the save row, which UpdateOptionsMenu treats as the only way
			// out.
			OptionsMenuEntries.Add(txt_soundfx);
			OptionsMenuEntries.Add(txt_music);
			OptionsMenuEntries.Add(txt_saveoptions);
			// A single volume dot, repeated by DrawOptionsMenu to show the level of the
			// highlighted volume row.
			txt_dot=contentMgr.Load<Texture2D>("SpritesMenu/menu_dot");
			txt_soundfx_select=contentMgr.Load<Texture2D>("SpritesMenu/menu_soundfx_select");
			txt_music_select=contentMgr.Load<Texture2D>("SpritesMenu/menu_music_select");
			txt_save_select=contentMgr.Load<Texture2D>("SpritesMenu/menu_save_select");
			//exit game
			txt_exit_confirm=contentMgr.Load<Texture2D>("SpritesMenu/menu_exit_confirm");
			base.LoadContent();
		}

		/// <summary>
		/// Lowers the stick throttle first, then routes this frame's input to the handler of the
		/// active screen. Only one handler runs per frame, so a screen change made by a handler is
		/// first handled on the next frame.
		/// </summary>
		public override void Update(GameTime gameTime)
		{
			//allgemein thumbsticksteuerung fuer die menus
			if(thumbStickUpdateCountdown>0){thumbStickUpdateCountdown--;}
			//umsetzung input
			switch(aktuellesMenue)
			{
				case menueZustand.StartButtonMenue:UpdateStartMenu();break;
				case menueZustand.HauptMenue:UpdateMainMenu();break;
				case menueZustand.NeuesSpielMenue:UpdateNewGameMenu();break;
				case menueZustand.NeuesSpielMenueConfirm:UpdateNewGameMenuConfirm();break;
				case menueZustand.Optionsmenue:UpdateOptionsMenu();break;
				case menueZustand.TutorialMenue:UpdateHowToMenu();break;
				case menueZustand.ExitGameMenue:UpdateExitGameMenu();break;
				case menueZustand.PausenMenue:UpdatePausenMenu();break;
				case menueZustand.PausenMenueOptionen:UpdatePausenMenuOptionen();break;
				case menueZustand.PausenMenueAbort:UpdatePausenMenuAbort();break;
			}
		}

		/// <summary>
		/// On the PC version the start screen is passed through at once with player one and no
		/// sound. Otherwise pads One to Four are polled directly through GamePad.GetState rather
		/// than Spiel's cached states, and the lowest-numbered pad showing Start becomes the
		/// player; the break keeps later pads from overriding it.
		/// </summary>
		private void UpdateStartMenu()
		{
			//for pc-version
			if(((Spiel)Game).IsPCversion)
			{
				((Spiel)Game).initialisiereSpieler(PlayerIndex.One);
				aktuellesMenue=menueZustand.HauptMenue;
				aktuelleAuswahl=0;
				return;
			}
			//von 0 bis 3 daten besorgen
			for(var idx=PlayerIndex.One;idx<=PlayerIndex.Four;idx++)
			{
				// Start is checked as held, not as a press edge, so a Start already held when this
				// screen opens is accepted on its first frame.
				if(GamePad.GetState(idx).Buttons.Start==ButtonState.Pressed)
				{
					((Spiel)Game).initialisiereSpieler(idx);
					//wait for an unpaused Gamepad with start button pressed
					aktuellesMenue=menueZustand.HauptMenue;
					aktuelleAuswahl=0;
					audioKomponente.playSoundMenuSelection();
					break;
				}
			}
		}

		/// <summary>
		/// A or Enter on a fresh press opens the screen under the cursor and returns at once, so
		/// navigation is not also applied to the new screen's cursor in the same frame. Otherwise
		/// up and down move the cursor within 0..MainMenuEntries.Count-1; a press at either end is
		/// ignored without sound.
		/// </summary>
		private void UpdateMainMenu()
		{
			// Spiel supplies this frame's and last frame's states; comparing them turns a held
			// button into one event on the frame it goes down.
			var myGamePadState=((Spiel)Game).MyGamePadStateAktuell;
			var myLastGamePadState=((Spiel)Game).MyGamePadStateVorher;
			var myKeyBoardState=((Spiel)Game).KeyBoardStateAktuell;
			var myLastKeyboardState=((Spiel)Game).KeyBoardStateVorher;
			var myButtons=myGamePadState.Buttons;
			if((myButtons.A==ButtonState.Pressed&&myLastGamePadState.Buttons.A==ButtonState.Released)||(myKeyBoardState.IsKeyDown(Keys.Enter)&&myLastKeyboardState.IsKeyUp(Keys.Enter)))
			{
				switch(aktuelleAuswahl)
				{
					// Each target screen opens with cursor 0; the sub-screens set it back to this
					// entry's index when they return.
					case 0:aktuellesMenue=menueZustand.NeuesSpielMenue;aktuelleAuswahl=0;audioKomponente.playSoundMenuSelection();return;
					case 1:aktuellesMenue=menueZustand.Optionsmenue;aktuelleAuswahl=0;audioKomponente.playSoundMenuSelection();return;
					case 2:aktuellesMenue=menueZustand.TutorialMenue;aktuelleAuswahl=0;audioKomponente.playSoundMenuSelection();return;
					case 3:aktuellesMenue=menueZustand.ExitGameMenue;aktuelleAuswahl=0;audioKomponente.playSoundMenuSelection();return;
				}
			}
			var myThumbsticks=myGamePadState.ThumbSticks;
			// Stick up past the dead zone counts only while the throttle is zero; D-pad up and the
			// Up key count on their press edge regardless of it.
			if(((myThumbsticks.Left.Y>Konstanten.ThumbStickBlindZone)&&(thumbStickUpdateCountdown==0))||((myGamePadState.DPad.Up==ButtonState.Pressed&&myLastGamePadState.DPad.Up==ButtonState.Released)||(myKeyBoardState.IsKeyDown(Keys.Up)&&myLastKeyboardState.IsKeyUp(Keys.Up))))
			{
				if(aktuelleAuswahl>0){aktuelleAuswahl--;audioKomponente.playSoundMenuNavigation();thumbStickUpdateCountdown=Konstanten.ThumbStickUpdateDelay;}
			}
			if(((myGamePadState.ThumbSticks.Left.Y<-Konstanten.ThumbStickBlindZone)&&(thumbStickUpdateCountdown==0))||(myGamePadState.DPad.Down==ButtonState.Pressed&&myLastGamePadState.DPad.Down==ButtonState.Released)||(myKeyBoardState.IsKeyDown(Keys.Down)&&myLastKeyboardState.IsKeyUp(Keys.Down)))
			{
				// With four entries the cursor stops at 3.
				if(aktuelleAuswahl<MainMenuEntries.Count-1){aktuelleAuswahl++;audioKomponente.playSoundMenuNavigation();thumbStickUpdateCountdown=Konstanten.ThumbStickUpdateDelay;}
			}
		}

		/// <summary>
		/// Mission carousel. The cursor is reloaded from aktuelleLevelSelection every frame because
		/// the confirm screen and other screens reset aktuelleAuswahl to 0; each change is written
		/// back, so both stay equal while this screen is active.
		/// </summary>
		private void UpdateNewGameMenu()
		{
			var myGamePadState=((Spiel)Game).MyGamePadStateAktuell;
			var myLastGamePadState=((Spiel)Game).MyGamePadStateVorher;
			var myKeyBoardState=((Spiel)Game).KeyBoardStateAktuell;
			var myLastKeyboardState=((Spiel)Game).KeyBoardStateVorher;
			aktuelleAuswahl=aktuelleLevelSelection;
			var myButtons=myGamePadState.Buttons;
			// Confirming a locked mission does nothing and falls through to the back and
			// navigation checks; an unlocked one opens the confirm screen with
			// aktuelleLevelSelection kept for it.
			if((myButtons.A==ButtonState.Pressed&&myLastGamePadState.Buttons.A==ButtonState.Released)||(myKeyBoardState.IsKeyDown(Keys.Enter)&&myLastKeyboardState.IsKeyUp(Keys.Enter)))
				if(!((Spiel)Game).isLevelLocked(aktuelleAuswahl)){audioKomponente.playSoundMenuSelection();aktuelleAuswahl=0;aktuellesMenue=menueZustand.NeuesSpielMenueConfirm;return;}
			// Back returns to the main menu and resets the carousel to the first mission, so the
			// next visit starts at mission 1.
			if((myButtons.B==ButtonState.Pressed&&myLastGamePadState.Buttons.B==ButtonState.Released)||(myKeyBoardState.IsKeyDown(Keys.Escape)&&myLastKeyboardState.IsKeyUp(Keys.Escape)))
			{
				//b or keyboard escape
				aktuellesMenue=menueZustand.HauptMenue;
				aktuelleAuswahl=0;
				aktuelleLevelSelection=aktuelleAuswahl;
				audioKomponente.playSoundMenuSelection();
			}
			else
			{
				var myThumbsticks=myGamePadState.ThumbSticks;
				// Navigation only runs when back was not pressed this frame. Left and right step
				// within 0..11 (MissionSelectMenuEntries.Count-1), and each step is stored in
				// aktuelleLevelSelection so DrawNewGameMenu centres that preview.
				if(((myThumbsticks.Left.X<-Konstanten.ThumbStickBlindZone)&&(thumbStickUpdateCountdown==0))||((myGamePadState.DPad.Left==ButtonState.Pressed&&myLastGamePadState.DPad.Left==ButtonState.Released)||(myKeyBoardState.IsKeyDown(Keys.Left)&&myLastKeyboardState.IsKeyUp(Keys.Left))))
				{
					if(aktuelleAuswahl>0){aktuelleAuswahl--;aktuelleLevelSelection=aktuelleAuswahl;audioKomponente.playSoundMenuNavigation();thumbStickUpdateCountdown=Konstanten.ThumbStickUpdateDelay;}
				}
				if(((myGamePadState.ThumbSticks.Left.X>Konstanten.ThumbStickBlindZone)&&(thumbStickUpdateCountdown==0))||(myGamePadState.DPad.Right==ButtonState.Pressed&&myLastGamePadState.DPad.Right==ButtonState.Released)||(myKeyBoardState.IsKeyDown(Keys.Right)&&myLastKeyboardState.IsKeyUp(Keys.Right)))
				{
					if(aktuelleAuswahl<MissionSelectMenuEntries.Count-1){aktuelleAuswahl++;aktuelleLevelSelection=aktuelleAuswahl;audioKomponente.playSoundMenuNavigation();thumbStickUpdateCountdown=Konstanten.ThumbStickUpdateDelay;}
				}
			}
		}

		/// <summary>
		/// A starts the selected mission; B returns to the carousel with the same mission still
		/// highlighted, since aktuelleLevelSelection is not touched here.
		/// </summary>
		private void UpdateNewGameMenuConfirm()
		{
			var myGamePadState=((Spiel)Game).MyGamePadStateAktuell;
			var myLastGamePadState=((Spiel)Game).MyGamePadStateVorher;
			var myKeyBoardState=((Spiel)Game).KeyBoardStateAktuell;
			var myLastKeyboardState=((Spiel)Game).KeyBoardStateVorher;
			var myButtons=myGamePadState.Buttons;
			if((myButtons.A==ButtonState.Pressed&&myLastGamePadState.Buttons.A==ButtonState.Released)||(myKeyBoardState.IsKeyDown(Keys.Enter)&&myLastKeyboardState.IsKeyUp(Keys.Enter)))
			{
				// Levels are 1-based: carousel index 0 starts level 1 and index 11 starts level
				// 12. The state is set back to the carousel before handing over to Spiel, so the
				// menu reopens on mission select unless a caller chooses another screen.
				int level=aktuelleLevelSelection+1;
				aktuellesMenue=menueZustand.NeuesSpielMenue;
				audioKomponente.playSoundMenuSelection();
				((Spiel)Game).aktiviereVerwalterSinglePlayer(level);
				return;
			}
			if((myButtons.B==ButtonState.Pressed&&myLastGamePadState.Buttons.B==ButtonState.Released)||(myKeyBoardState.IsKeyDown(Keys.Escape)&&myLastKeyboardState.IsKeyUp(Keys.Escape)))
			{
				//b or keyboard escape
				aktuellesMenue=menueZustand.NeuesSpielMenue;
				audioKomponente.playSoundMenuSelection();
			}
		}

		/// <summary>
		/// Serves both the main options screen and the pause options screen; the active state
		/// decides where the save row returns to, and that exit also saves preferences. B and
		/// Escape have no effect here. Rows 0 and 1 change effects and music volume with left and
		/// right.
		/// </summary>
		private void UpdateOptionsMenu()
		{
			var myGamePadState=((Spiel)Game).MyGamePadStateAktuell;
			var myLastGamePadState=((Spiel)Game).MyGamePadStateVorher;
			var myKeyBoardState=((Spiel)Game).KeyBoardStateAktuell;
			var myLastKeyboardState=((Spiel)Game).KeyBoardStateVorher;
			if((myGamePadState.Buttons.A==ButtonState.Pressed&&myLastGamePadState.Buttons.A==ButtonState.Released)||(myKeyBoardState.IsKeyDown(Keys.Enter)&&myLastKeyboardState.IsKeyUp(Keys.Enter)))
			{
				//select menue item in optionsmenu
				//ok
				if(aktuelleAuswahl==2)
				{
					// Returning with cursor 1 highlights the options entry, which sits at index 1
					// in both the main and the pause list.
					if(aktuellesMenue==menueZustand.Optionsmenue)
					{
						aktuellesMenue=menueZustand.HauptMenue;
						aktuelleAuswahl=1;
						audioKomponente.playSoundMenuSelection();
						//saving options on the fly
						((Spiel)Game).speicherePreferences();
						return;
					}
					else if(aktuellesMenue==menueZustand.PausenMenueOptionen)
					{
						aktuellesMenue=menueZustand.PausenMenue;
						aktuelleAuswahl=1;
						audioKomponente.playSoundMenuSelection();
						//saving options on the fly
						((Spiel)Game).speicherePreferences();
						return;
					}
				}
			}
			var myThumbsticks=myGamePadState.ThumbSticks;
			// Up and down move between the three rows with the same throttle and edge rules as the
			// main menu.
			if(((myThumbsticks.Left.Y>Konstanten.ThumbStickBlindZone)&&(thumbStickUpdateCountdown==0))||((myGamePadState.DPad.Up==ButtonState.Pressed&&myLastGamePadState.DPad.Up==ButtonState.Released)||(myKeyBoardState.IsKeyDown(Keys.Up)&&myLastKeyboardState.IsKeyUp(Keys.Up))))
			{
				if(aktuelleAuswahl>0){aktuelleAuswahl--;audioKomponente.playSoundMenuNavigation();thumbStickUpdateCountdown=Konstanten.ThumbStickUpdateDelay;}
			}
			if(((myGamePadState.ThumbSticks.Left.Y<-Konstanten.ThumbStickBlindZone)&&(thumbStickUpdateCountdown==0))||((myGamePadState.DPad.Down==ButtonState.Pressed&&myLastGamePadState.DPad.Down==ButtonState.Released)||(myKeyBoardState.IsKeyDown(Keys.Down)&&myLastKeyboardState.IsKeyUp(Keys.Down))))
				if(aktuelleAuswahl<OptionsMenuEntries.Count-1){aktuelleAuswahl++;audioKomponente.playSoundMenuNavigation();thumbStickUpdateCountdown=Konstanten.ThumbStickUpdateDelay;}
			// Left lowers the highlighted volume by Konstanten.DefaultVolumeIncr and stops at 0;
			// with an increment of 0.1, for example, 0.3 becomes 0.2 and 0.05 becomes 0. For sound
			// effects a sample is played so the new level can be heard.
			if(((myGamePadState.ThumbSticks.Left.X<-Konstanten.ThumbStickBlindZone)&&(thumbStickUpdateCountdown==0))||((myGamePadState.DPad.Left==ButtonState.Pressed&&myLastGamePadState.DPad.Left==ButtonState.Released)||(myKeyBoardState.IsKeyDown(Keys.Left)&&myLastKeyboardState.IsKeyUp(Keys.Left))))
			{
				if(aktuelleAuswahl==0)
				{
					var tempLautstaerke=((Spiel)Game).LautstaerkeEffekte-Konstanten.DefaultVolumeIncr;
					if(tempLautstaerke<0f)tempLautstaerke=0f;
					((Spiel)Game).LautstaerkeEffekte=tempLautstaerke;
					audioKomponente.lautStaerkeAktualisieren();
					audioKomponente.playSoundFXExample();
				}
				else if(aktuelleAuswahl==1)
				{
					var tempLautstaerke=((Spiel)Game).LautstaerkeMusik-Konstanten.DefaultVolumeIncr;
					if(tempLautstaerke<0f)tempLautstaerke=0f;
					((Spiel)Game).LautstaerkeMusik=tempLautstaerke;
					audioKomponente.lautStaerkeAktualisieren();
				}
				// The throttle is reset even when the save row is highlighted and no volume
				// changed.
				thumbStickUpdateCountdown=Konstanten.ThumbStickUpdateDelay;
			}
			// Right raises the highlighted volume by one increment; after each change
			// lautStaerkeAktualisieren is called so AudioKomponente applies the value now stored
			// in Spiel.
			if(((myGamePadState.ThumbSticks.Left.X>Konstanten.ThumbStickBlindZone)&&(thumbStickUpdateCountdown==0))||((myGamePadState.DPad.Right==ButtonState.Pressed&&myLastGamePadState.DPad.Right==ButtonState.Released)||(myKeyBoardState.IsKeyDown(Keys.Right)&&myLastKeyboardState.IsKeyUp(Keys.Right))))
			{
				if(aktuelleAuswahl==0)
				{
					var tempLautstaerke=((Spiel)Game).LautstaerkeEffekte+Konstanten.DefaultVolumeIncr;
					((Spiel)Game).LautstaerkeEffekte=tempLautstaerke;
					audioKomponente.lautStaerkeAktualisieren();
					audioKomponente.playSoundFXExample();
				}
				else if(aktuelleAuswahl==1)
				{
					var tempLautstaerke=((Spiel)Game).LautstaerkeMusik+Konstanten.DefaultVolumeIncr;
					((Spiel)Game).LautstaerkeMusik=tempLautstaerke;
					audioKomponente.lautStaerkeAktualisieren();
				}
				thumbStickUpdateCountdown=Konstanten.ThumbStickUpdateDelay;
			}
		}

		/// <summary>
		/// B or Escape returns to the main menu with cursor 2, the how-to entry. On the PC version
		/// left and right switch aktuelleAuswahl between 0 (keys page) and 1 (controller page); on
		/// other builds the cursor stays at 0.
		/// </summary>
		private void UpdateHowToMenu()
		{
			var myGamePadState=((Spiel)Game).MyGamePadStateAktuell;
			var myLastGamePadState=((Spiel)Game).MyGamePadStateVorher;
			var myKeyBoardState=((Spiel)Game).KeyBoardStateAktuell;
			var myLastKeyboardState=((Spiel)Game).KeyBoardStateVorher;
			var myButtons=myGamePadState.Buttons;
			if((myButtons.B==ButtonState.Pressed&&myLastGamePadState.Buttons.B==ButtonState.Released)||(myKeyBoardState.IsKeyDown(Keys.Escape)&&myLastKeyboardState.IsKeyUp(Keys.Escape)))
			{
				//b or keyboard escape
				aktuellesMenue=menueZustand.HauptMenue;
				aktuelleAuswahl=2;
				audioKomponente.playSoundMenuSelection();
			}
			else
			{
				//let the user switch between controls and keys of the pc-version
				//on an xbox controller is no need to make it usuable anyway
				if(((Spiel)Game).IsPCversion)
				{
					var myThumbsticks=myGamePadState.ThumbSticks;
					if(((myThumbsticks.Left.X<-Konstanten.ThumbStickBlindZone)&&(thumbStickUpdateCountdown==0))||((myGamePadState.DPad.Left==ButtonState.Pressed&&myLastGamePadState.DPad.Left==ButtonState.Released)||(myKeyBoardState.IsKeyDown(Keys.Left)&&myLastKeyboardState.IsKeyUp(Keys.Left))))
					{
						// These steps also write aktuelleLevelSelection, so the page left open
						// here becomes the carousel's starting mission the next time mission
						// select opens.
						if(aktuelleAuswahl>0){aktuelleAuswahl--;aktuelleLevelSelection=aktuelleAuswahl;audioKomponente.playSoundMenuNavigation();thumbStickUpdateCountdown=Konstanten.ThumbStickUpdateDelay;}
					}
					if(((myGamePadState.ThumbSticks.Left.X>Konstanten.ThumbStickBlindZone)&&(thumbStickUpdateCountdown==0))||(myGamePadState.DPad.Right==ButtonState.Pressed&&myLastGamePadState.DPad.Right==ButtonState.Released)||(myKeyBoardState.IsKeyDown(Keys.Right)&&myLastKeyboardState.IsKeyUp(Keys.Right)))
						if(aktuelleAuswahl<1){aktuelleAuswahl++;aktuelleLevelSelection=aktuelleAuswahl;audioKomponente.playSoundMenuNavigation();thumbStickUpdateCountdown=Konstanten.ThumbStickUpdateDelay;}
				}
			}
		}

		/// <summary>
		/// Exit confirmation: index 0 is OK and quits through Spiel.exitGame, index 1 is cancel and
		/// returns to the main menu with the exit entry (3) highlighted. The dialog opens on OK
		/// because the main menu passes cursor 0.
		/// </summary>
		private void UpdateExitGameMenu()
		{
			var myGamePadState=((Spiel)Game).MyGamePadStateAktuell;
			var myLastGamePadState=((Spiel)Game).MyGamePadStateVorher;
			var myKeyBoardState=((Spiel)Game).KeyBoardStateAktuell;
			var myLastKeyboardState=((Spiel)Game).KeyBoardStateVorher;
			var myButtons=myGamePadState.Buttons;
			if((myButtons.A==ButtonState.Pressed&&myLastGamePadState.Buttons.A==ButtonState.Released)||(myKeyBoardState.IsKeyDown(Keys.Enter)&&myLastKeyboardState.IsKeyUp(Keys.Enter)))
			{
				//ok
				if(aktuelleAuswahl==0){((Spiel)Game).exitGame();return;}
				else if(aktuelleAuswahl==1){aktuellesMenue=menueZustand.HauptMenue;aktuelleAuswahl=3;audioKomponente.playSoundMenuSelection();return;}
			}
			// Up and down switch between the two buttons, clamped to 0..1.
			var myThumbsticks=myGamePadState.ThumbSticks;
			if(((myThumbsticks.Left.Y>Konstanten.ThumbStickBlindZone)&&(thumbStickUpdateCountdown==0))||((myGamePadState.DPad.Up==ButtonState.Pressed&&myLastGamePadState.DPad.Up==ButtonState.Released)||(myKeyBoardState.IsKeyDown(Keys.Up)&&myLastKeyboardState.IsKeyUp(Keys.Up))))
			{
				if(aktuelleAuswahl>0){aktuelleAuswahl--;audioKomponente.playSoundMenuNavigation();thumbStickUpdateCountdown=Konstanten.ThumbStickUpdateDelay;}
			}
			if(((myGamePadState.ThumbSticks.Left.Y<-Konstanten.ThumbStickBlindZone)&&(thumbStickUpdateCountdown==0))||((myGamePadState.DPad.Down==ButtonState.Pressed&&myLastGamePadState.DPad.Down==ButtonState.Released)||(myKeyBoardState.IsKeyDown(Keys.Down)&&myLastKeyboardState.IsKeyUp(Keys.Down))))
				if(aktuelleAuswahl<1){aktuelleAuswahl++;audioKomponente.playSoundMenuNavigation();thumbStickUpdateCountdown=Konstanten.ThumbStickUpdateDelay;}
		}

		/// <summary>
		/// Pause list: continue (0), options (1), abort (2). Continue resets this component to the
		/// main menu with cursor 0 before calling Spiel.continueGame and plays no sound; the other
		/// two open their sub-screens with cursor 0.
		/// </summary>
		private void UpdatePausenMenu()
		{
			var myGamePadState=((Spiel)Game).MyGamePadStateAktuell;
			var myLastGamePadState=((Spiel)Game).MyGamePadStateVorher;
			var myKeyBoardState=((Spiel)Game).KeyBoardStateAktuell;
			var myLastKeyboardState=((Spiel)Game).KeyBoardStateVorher;
			var myButtons=myGamePadState.Buttons;
			if((myButtons.A==ButtonState.Pressed&&myLastGamePadState.Buttons.A==ButtonState.Released)||(myKeyBoardState.IsKeyDown(Keys.Enter)&&myLastKeyboardState.IsKeyUp(Keys.Enter)))
			{
				switch(aktuelleAuswahl)
				{
					//fortsetzen
					case 0:aktuellesMenue=menueZustand.HauptMenue;
						//disable menu
						aktuelleAuswahl=0;((Spiel)Game).continueGame();return;
					//optionen
					case 1:aktuellesMenue=menueZustand.PausenMenueOptionen;aktuelleAuswahl=0;audioKomponente.playSoundMenuSelection();return;
					//abbrechen
					case 2:aktuellesMenue=menueZustand.PausenMenueAbort;aktuelleAuswahl=0;audioKomponente.playSoundMenuSelection();return;
				}
			}
			//navigating through the view
			var myThumbsticks=myGamePadState.ThumbSticks;
			// Navigation is bounded by PauseMenuEntries.Count-1, i.e. 0..2.
			if(((myThumbsticks.Left.Y>Konstanten.ThumbStickBlindZone)&&(thumbStickUpdateCountdown==0))||((myGamePadState.DPad.Up==ButtonState.Pressed&&myLastGamePadState.DPad.Up==ButtonState.Released)||(myKeyBoardState.IsKeyDown(Keys.Up)&&myLastKeyboardState.IsKeyUp(Keys.Up))))
			{
				if(aktuelleAuswahl>0){aktuelleAuswahl--;audioKomponente.playSoundMenuNavigation();thumbStickUpdateCountdown=Konstanten.ThumbStickUpdateDelay;}
			}
			if(((myGamePadState.ThumbSticks.Left.Y<-Konstanten.ThumbStickBlindZone)&&(thumbStickUpdateCountdown==0))||((myGamePadState.DPad.Down==ButtonState.Pressed&&myLastGamePadState.DPad.Down==ButtonState.Released)||(myKeyBoardState.IsKeyDown(Keys.Down)&&myLastKeyboardState.IsKeyUp(Keys.Down))))
				if(aktuelleAuswahl<PauseMenuEntries.Count-1){aktuelleAuswahl++;audioKomponente.playSoundMenuNavigation();thumbStickUpdateCountdown=Konstanten.ThumbStickUpdateDelay;}
		}

		/// <summary>
		/// Same input handling as the main options screen; UpdateOptionsMenu reads aktuellesMenue
		/// to send the save row back to the pause menu.
		/// </summary>
		private void UpdatePausenMenuOptionen()
		{
			UpdateOptionsMenu();
		}

		/// <summary>
		/// Abort confirmation: OK (0) calls Spiel.abortGame, cancel (1) returns to the pause menu
		/// with the abort entry (2) highlighted; up and down are clamped to 0..1.
		/// </summary>
		private void UpdatePausenMenuAbort()
		{
			var myGamePadState=((Spiel)Game).MyGamePadStateAktuell;
			var myLastGamePadState=((Spiel)Game).MyGamePadStateVorher;
			var myKeyBoardState=((Spiel)Game).KeyBoardStateAktuell;
			var myLastKeyboardState=((Spiel)Game).KeyBoardStateVorher;
			var myButtons=myGamePadState.Buttons;
			if((myButtons.A==ButtonState.Pressed&&myLastGamePadState.Buttons.A==ButtonState.Released)||(myKeyBoardState.IsKeyDown(Keys.Enter)&&myLastKeyboardState.IsKeyUp(Keys.Enter)))
			{
				//ok
				if(aktuelleAuswahl==0){((Spiel)Game).abortGame();return;}
				else if(aktuelleAuswahl==1){aktuellesMenue=menueZustand.PausenMenue;aktuelleAuswahl=2;audioKomponente.playSoundMenuSelection();return;}
			}
			var myThumbsticks=myGamePadState.ThumbSticks;
			if(((myThumbsticks.Left.Y>Konstanten.ThumbStickBlindZone)&&(thumbStickUpdateCountdown==0))||((myGamePadState.DPad.Up==ButtonState.Pressed&&myLastGamePadState.DPad.Up==ButtonState.Released)||(myKeyBoardState.IsKeyDown(Keys.Up)&&myLastKeyboardState.IsKeyUp(Keys.Up))))
			{
				if(aktuelleAuswahl>0){aktuelleAuswahl--;audioKomponente.playSoundMenuNavigation();thumbStickUpdateCountdown=Konstanten.ThumbStickUpdateDelay;}
			}
			if(((myGamePadState.ThumbSticks.Left.Y<-Konstanten.ThumbStickBlindZone)&&(thumbStickUpdateCountdown==0))||((myGamePadState.DPad.Down==ButtonState.Pressed&&myLastGamePadState.DPad.Down==ButtonState.Released)||(myKeyBoardState.IsKeyDown(Keys.Down)&&myLastKeyboardState.IsKeyUp(Keys.Down))))
				if(aktuelleAuswahl<1){aktuelleAuswahl++;audioKomponente.playSoundMenuNavigation();thumbStickUpdateCountdown=Konstanten.ThumbStickUpdateDelay;}
		}

		/// <summary>
		/// Opens one sprite batch for the whole menu and lets the active screen's helpers add to
		/// it. With BackToFront sorting a smaller layerDepth lands in front, which is why overlays
		/// use depths slightly below the image they cover.
		/// </summary>
		public override void Draw(GameTime gameTime)
		{
			spriteBatch.Begin(SpriteSortMode.BackToFront,BlendState.AlphaBlend);
			//eigenes menu-gezeichne
			switch(aktuellesMenue)
			{
				// Screens outside a running mission draw the cropped background first; the
				// carousel and how-to screens leave out the title.
				case menueZustand.StartButtonMenue:DrawMenuBackground();DrawMenuTitle();DrawStartButtonMenu();break;
				case menueZustand.HauptMenue:DrawMenuBackground();DrawMenuTitle();DrawMainMenu();break;
				case menueZustand.NeuesSpielMenue:DrawMenuBackground();DrawNewGameMenu();break;
				case menueZustand.NeuesSpielMenueConfirm:DrawMenuBackground();DrawNewGameMenu();DrawNewGameMenuConfirm();break;
				case menueZustand.Optionsmenue:DrawMenuBackground();DrawMenuTitle();DrawOptionsMenu();break;
				case menueZustand.TutorialMenue:DrawMenuBackground();DrawHowToMenu();break;
				case menueZustand.ExitGameMenue:DrawMenuBackground();DrawMenuTitle();DrawExitGameMenu();break;
				// Pause screens skip the background sprite and draw only the title and their own
				// entries.
				case menueZustand.PausenMenue:DrawMenuTitle();DrawPausenMenu();break;
				case menueZustand.PausenMenueOptionen:DrawMenuTitle();DrawPausenMenuOptionen();break;
				case menueZustand.PausenMenueAbort:DrawMenuTitle();DrawPausenMenuAbort();break;
			}
			// End submits the sorted batch, so every draw helper has to run between Begin and End.
			spriteBatch.End();
			base.Draw(gameTime);
		}

		/// <summary>
		/// Crops a viewport-sized rectangle from the centre of the background texture and draws it
		/// at the screen origin. A 1920x1080 texture on a 1280x720 viewport uses the source
		/// rectangle (320, 180, 1280, 720).
		/// </summary>
		private void DrawMenuBackground()
		{
			spriteBatch.Draw(txt_background,Vector2.Zero,new Rectangle((txt_background.Width-GraphicsDevice.Viewport.Width)/2,(txt_background.Height-GraphicsDevice.Viewport.Height)/2,GraphicsDevice.Viewport.Width,GraphicsDevice.Viewport.Height),Color.White,0f,Vector2.Zero,1,SpriteEffects.None,Konstanten.LayerDepthMenuBackground);
		}

		private void DrawMenuTitle()
		{
			// Same X as the menu anchor, 165 pixels above it.
			var drawPosition=new Vector2(myMainMenuPosition.X,myMainMenuPosition.Y-165);
			spriteBatch.Draw(txt_title,drawPosition,null,Color.White,0,Vector2.Zero,1f,SpriteEffects.None,Konstanten.LayerDepthMenuEntry);
		}

		/// <summary>
		/// Press-start prompt at the menu anchor; on PC the key hint image is added at the origin.
		/// </summary>
		private void DrawStartButtonMenu()
		{
			if(((Spiel)Game).IsPCversion){spriteBatch.Draw(txt_keys_hinweis,Vector2.Zero,null,Color.White,0,Vector2.Zero,1f,SpriteEffects.None,Konstanten.LayerDepthHUD);}
			spriteBatch.Draw(txt_pressStartButton,myMainMenuPosition,null,Color.White,0,Vector2.Zero,1f,SpriteEffects.None,Konstanten.LayerDepthMenuEntry);
		}

		/// <summary>
		/// Stacks the entries downward from myMainMenuPosition, 30 pixels apart, drawing the
		/// highlighted image for the cursor entry and an extra 30 pixel gap below it.
		/// </summary>
		private void DrawMainMenu()
		{
			//tasten 
			if(((Spiel)Game).IsPCversion){spriteBatch.Draw(txt_keys_mainMenu,Vector2.Zero,null,Color.White,0,Vector2.Zero,1f,SpriteEffects.None,Konstanten.LayerDepthHUD);}
			//erster menuentrag hat keine negative verschiebung
			var verschiebung=0;
			//eintrag fuer eintrag zeichnen
			//leerzeichen zwischen den menueeintraegen
			for(var i=0;i<MainMenuEntries.Count;i++)
			{
				var vers=myKonstanterOffSet*i;
				// With cursor 1 the entries land at Y offsets 0, 30, 90 and 120: the gap shifts
				// only the entries after the highlighted one.
				vers+=verschiebung;
				//test ob der aktuelle eintrag ausgewaehlt ist
				//wenns ausgewaehl ist, soll eine innere oder aenderung stattfinden
				//also schriftfarbe etc
				if(aktuelleAuswahl==i)
				{
					var drawPosition=new Vector2(myMainMenuPosition.X,myMainMenuPosition.Y+vers);
					spriteBatch.Draw(MainMenuSelections.ElementAt(i),drawPosition,null,Color.White,0,Vector2.Zero,1f,SpriteEffects.None,Konstanten.LayerDepthMenuSelection);
					// Set after the highlighted entry is drawn, so it affects only later
					// iterations.
					verschiebung=myKonstanterOffSetAufschlagUnten;
				}
				else
				{
					var drawPosition=new Vector2(myMainMenuPosition.X,myMainMenuPosition.Y+vers);
					spriteBatch.Draw(MainMenuEntries.ElementAt(i),drawPosition,null,Color.White,0,Vector2.Zero,1f,SpriteEffects.None,Konstanten.LayerDepthMenuEntry);
				}
			}
		}

		/// <summary>
		/// Draws the selected preview full size in the centre and every other preview at half scale
		/// on one row to its left or right, each covered by a demo-locked, locked or completed
		/// overlay when Spiel reports that state.
		/// </summary>
		private void DrawNewGameMenu()
		{
			if(((Spiel)Game).IsPCversion)
			{
				//tasten 
				spriteBatch.Draw(txt_keys_newGameMenu,Vector2.Zero,null,Color.White,0,Vector2.Zero,1f,SpriteEffects.None,Konstanten.LayerDepthHUD);
			}
			// Centre position derived from the first preview's size, so every preview is placed as
			// if it had that size.
			var myMittelpunkt=new Vector2((GraphicsDevice.Viewport.Width-txt_lvl1_preview.Width)/2,(GraphicsDevice.Viewport.Height-txt_lvl1_preview.Height)/2);
			for(var i=0;i<MissionSelectMenuEntries.Count;i++)
			{
				Vector2 zeichenPosition;
				float zeichenSkalierung,zeichenTiefe;
				//wenn eintrag selected, dann ganz normal
				if(aktuelleLevelSelection==i)
				{
					zeichenPosition=myMittelpunkt;
					zeichenSkalierung=1f;
					zeichenTiefe=Konstanten.LayerDepthMenuSelection;
				}
				//wenn eintrag nicht selected, dann den skalierten und verschobenen zeichnen
				else
				{
					// Signed distance in slots from the selection, negative to the left.
					var abstand=i-aktuelleLevelSelection;
					var verschiebung=myNewGameKonstanterOffSet*abstand;
					//bilder recht vom mittelpunkt halb so weit verschieben, da bei skalierung 0,5 automatisch in bildmitte skaliert wird
					if(abstand>0){verschiebung+=myNewGameKonstanterOffSetAufschlagRechts;}
					// Scaling uses the top-left origin, so half-scale previews share the selected
					// preview's top edge. With a 400 pixel preview: distance -1 starts at
					// centre-210 and ends at centre-10, distance +1 starts at centre+410 while the
					// full image ends at centre+400, distance +2 starts at centre+620; every gap
					// is 10 pixels.
					zeichenPosition=new Vector2(myMittelpunkt.X+verschiebung,myMittelpunkt.Y);
					zeichenSkalierung=0.5f;
					zeichenTiefe=Konstanten.LayerDepthMenuEntry;
				}
				spriteBatch.Draw(MissionSelectMenuEntries.ElementAt(i),zeichenPosition,null,Color.White,0,Vector2.Zero,zeichenSkalierung,SpriteEffects.None,zeichenTiefe);
				//menu-eintraege uebereilander zeichnen
				if(((Spiel)Game).isDemoLocked(i))
				{
					// Overlays share the preview's position and scale and sit 0.001 closer in
					// depth so they draw in front; only the first matching condition is drawn.
					spriteBatch.Draw(txt_demoLocked,zeichenPosition,null,Color.White,0,Vector2.Zero,zeichenSkalierung,SpriteEffects.None,zeichenTiefe-0.001f);
				}
				else if(((Spiel)Game).isLevelLocked(i))
				{
					spriteBatch.Draw(txt_levelLocked,zeichenPosition,null,Color.White,0,Vector2.Zero,zeichenSkalierung,SpriteEffects.None,zeichenTiefe-0.001f);
				}
				else if(((Spiel)Game).isLevelCompleted(i))
				{
					spriteBatch.Draw(txt_levelCompleted,zeichenPosition,null,Color.White,0,Vector2.Zero,zeichenSkalierung,SpriteEffects.None,zeichenTiefe-0.001f);
				}
			}
		}

		/// <summary>
		/// Draws the take-off prompt 150 pixels below the menu anchor and the mission objective 25
		/// to the left and 265 above the anchor (150-415), both at depth 0.558 over the carousel.
		/// </summary>
		private void DrawNewGameMenuConfirm()
		{
			var mylocation=new Vector2(myMainMenuPosition.X,myMainMenuPosition.Y+150);
			spriteBatch.Draw(txt_takeOff,mylocation,null,Color.White,0,Vector2.Zero,1f,SpriteEffects.None,0.558f);
			mylocation.X=mylocation.X-25;
			mylocation.Y=mylocation.Y-415;
			spriteBatch.Draw(txt_missionObjective,mylocation,null,Color.White,0,Vector2.Zero,1f,SpriteEffects.None,0.558f);
		}

		/// <summary>
		/// Same stacked layout as the main menu with three rows; for a highlighted volume row it
		/// also draws one dot per whole volume increment to the right of the row image.
		/// </summary>
		private void DrawOptionsMenu()
		{
			//tasten 
			if(((Spiel)Game).IsPCversion){spriteBatch.Draw(txt_keys_optionsMenu,Vector2.Zero,null,Color.White,0,Vector2.Zero,1f,SpriteEffects.None,Konstanten.LayerDepthHUD);}
			//erster menuentrag hat keine negative verschiebung
			var verschiebung=0;
			int schrittWeite=20;
			// The dot row starts 421 pixels right of the row's X, with dots 20 pixels apart.
			int startKoordinateX=421;
			for(var i=0;i<OptionsMenuEntries.Count;i++)
			{
				var vers=myKonstanterOffSet*i;
				vers+=verschiebung;
				//test ob der aktuelle eintrag ausgewaehlt ist
				//wenns ausgewaehl ist, soll eine innere oder aenderung stattfinden
				//also schriftfarbe etc
				if(aktuelleAuswahl==i)
				{
					var zPosition=new Vector2(myMainMenuPosition.X,myMainMenuPosition.Y+vers);
					switch(aktuelleAuswahl)
					{
						case 0:
							spriteBatch.Draw(txt_soundfx_select,zPosition,null,Color.White,0,Vector2.Zero,1f,SpriteEffects.None,Konstanten.LayerDepthMenuSelection);
							//audio volumen größe darstellen
							var yPositionMitteHorizontalerstrichinsounds=zPosition+new Vector2(startKoordinateX,0);
							// Whole increments only, truncated toward zero: with an increment of
							// 0.1, volume 0.5 gives 5 dots at offsets 0, 20, 40, 60 and 80 past
							// the start, and volume 0 draws none.
							var zHowMuchDots=(int)(((Spiel)Game).LautstaerkeEffekte/Konstanten.DefaultVolumeIncr);
							for(var j=0;j<zHowMuchDots;j++)
							{
								var startKoordinateDot=j*schrittWeite;
								spriteBatch.Draw(txt_dot,yPositionMitteHorizontalerstrichinsounds+new Vector2(startKoordinateDot,0),null,Color.White,0,Vector2.Zero,1f,SpriteEffects.None,0.559f);
							}
							break;
						case 1:
							spriteBatch.Draw(txt_music_select,zPosition,null,Color.White,0,Vector2.Zero,1f,SpriteEffects.None,Konstanten.LayerDepthMenuSelection);
							//audio volumen größe darstellen
							var yPositionMitteHorizontalerstrichinmusic=zPosition+new Vector2(startKoordinateX,0);
							var zHowMuchDots_music=(int)(((Spiel)Game).LautstaerkeMusik/Konstanten.DefaultVolumeIncr);
							for(var j=0;j<zHowMuchDots_music;j++)
							{
								var startKoordinateDot=j*schrittWeite;
								spriteBatch.Draw(txt_dot,yPositionMitteHorizontalerstrichinmusic+new Vector2(startKoordinateDot,0),null,Color.White,0,Vector2.Zero,1f,SpriteEffects.None,0.559f);
							}
							break;
						case 2:
							spriteBatch.Draw(txt_save_select,zPosition,null,Color.White,0,Vector2.Zero,1f,SpriteEffects.None,Konstanten.LayerDepthMenuSelection);
							break;
					}
					// As in DrawMainMenu, rows after the highlighted one move down an extra 30
					// pixels.
					verschiebung=myKonstanterOffSetAufschlagUnten;
				}
				else
				{
					var drawPosition=new Vector2(myMainMenuPosition.X,myMainMenuPosition.Y+vers);
					spriteBatch.Draw(OptionsMenuEntries.ElementAt(i),drawPosition,null,Color.White,0,Vector2.Zero,1f,SpriteEffects.None,Konstanten.LayerDepthMenuEntry);
				}
			}
		}

		/// <summary>
		/// Chooses the two-page PC layout or the single controller page according to
		/// Spiel.IsPCversion.
		/// </summary>
		private void DrawHowToMenu()
		{
			//draw tasten controller
			if(((Spiel)Game).IsPCversion)
			{
				//two views, two seperate functions
				DrawHowToMenuPC();
			}
			else
			{
				DrawHowToMenuXBox();
			}
		}

		/// <summary>
		/// Both pages are placed with txt_howToControls' size. The active page is full size at the
		/// centred position 20 pixels below centre; the other is half size beside it, keys to the
		/// left (half width, so it ends exactly at the centred X) and controls to the right,
		/// starting at the full image's right edge.
		/// </summary>
		private void DrawHowToMenuPC()
		{
			var myViewport=GraphicsDevice.Viewport;
			var howToControlsPosition=new Vector2((myViewport.Width-txt_howToControls.Width)/2,(GraphicsDevice.Viewport.Height-txt_howToControls.Height)/2+20);
			var howToKeysPosition=new Vector2(howToControlsPosition.X-txt_howToControls.Width/2,howToControlsPosition.Y);
			var howToControlsSmallPosition=new Vector2(howToControlsPosition.X+txt_howToControls.Width,howToControlsPosition.Y);
			// draw tasten keys
			spriteBatch.Draw(txt_keys_howToMenu,Vector2.Zero,null,Color.White,0,Vector2.Zero,1f,SpriteEffects.None,Konstanten.LayerDepthHUD);
			//draw sub-menu
			if(aktuelleAuswahl==0)
			{
				spriteBatch.Draw(txt_howToKeys,howToControlsPosition,null,Color.White,0,Vector2.Zero,1f,SpriteEffects.None,Konstanten.LayerDepthMenuSelection);
				spriteBatch.Draw(txt_howToControls,howToControlsSmallPosition,null,Color.White,0,Vector2.Zero,0.5f,SpriteEffects.None,Konstanten.LayerDepthMenuEntry);
			}
			else
			{
				spriteBatch.Draw(txt_howToKeys,howToKeysPosition,null,Color.White,0,Vector2.Zero,0.5f,SpriteEffects.None,Konstanten.LayerDepthMenuEntry);
				spriteBatch.Draw(txt_howToControls,howToControlsPosition,null,Color.White,0,Vector2.Zero,1f,SpriteEffects.None,Konstanten.LayerDepthMenuSelection);
			}
		}

		/// <summary>
		/// Shows the controller page only, full size and centred 20 pixels below the viewport
		/// centre; the cursor is not read here.
		/// </summary>
		private void DrawHowToMenuXBox()
		{
			var myViewport=GraphicsDevice.Viewport;
			var howToControlsPosition=new Vector2((myViewport.Width-txt_howToControls.Width)/2,(GraphicsDevice.Viewport.Height-txt_howToControls.Height)/2+20);
			//draw xbox controls overview
			spriteBatch.Draw(txt_howToControls,howToControlsPosition,null,Color.White,0,Vector2.Zero,1f,SpriteEffects.None,Konstanten.LayerDepthMenuEntry);
		}

		/// <summary>
		/// Exit question at the anchor with OK and cancel beneath it. OK sits 60 pixels below the
		/// anchor; cancel lands at 120 when OK is highlighted (extra gap after the highlight) and
		/// at 90 when cancel is highlighted.
		/// </summary>
		private void DrawExitGameMenu()
		{
			if(((Spiel)Game).IsPCversion)
			{
				//tasten 
				spriteBatch.Draw(txt_keys_mainMenu,Vector2.Zero,null,Color.White,0,Vector2.Zero,1f,SpriteEffects.None,Konstanten.LayerDepthHUD);
			}
			//questionmark sign
			spriteBatch.Draw(txt_exit_confirm,myMainMenuPosition,null,Color.White,0,Vector2.Zero,1f,SpriteEffects.None,Konstanten.LayerDepthMenuEntry);
			var verschiebung=myKonstanterOffSet+myKonstanterOffSetAufschlagUnten;
			if(aktuelleAuswahl==0)
			{
				spriteBatch.Draw(txt_ok_select,new Vector2(myMainMenuPosition.X,myMainMenuPosition.Y+verschiebung),null,Color.White,0,Vector2.Zero,1f,SpriteEffects.None,Konstanten.LayerDepthMenuSelection);
				verschiebung+=myKonstanterOffSet+myKonstanterOffSetAufschlagUnten;
				spriteBatch.Draw(txt_cancel,new Vector2(myMainMenuPosition.X,myMainMenuPosition.Y+verschiebung),null,Color.White,0,Vector2.Zero,1f,SpriteEffects.None,Konstanten.LayerDepthMenuEntry);
			}
			else
			{
				spriteBatch.Draw(txt_ok,new Vector2(myMainMenuPosition.X,myMainMenuPosition.Y+verschiebung),null,Color.White,0,Vector2.Zero,1f,SpriteEffects.None,Konstanten.LayerDepthMenuEntry);
				verschiebung+=myKonstanterOffSet;
				spriteBatch.Draw(txt_cancel_select,new Vector2(myMainMenuPosition.X,myMainMenuPosition.Y+verschiebung),null,Color.White,0,Vector2.Zero,1f,SpriteEffects.None,Konstanten.LayerDepthMenuSelection);
			}
		}

		//pausenmenu
		private void DrawPausenMenu()
		{
			//tasten 
			if(((Spiel)Game).IsPCversion){spriteBatch.Draw(txt_keys_mainMenu,Vector2.Zero,null,Color.White,0,Vector2.Zero,1f,SpriteEffects.None,Konstanten.LayerDepthHUD);}
			//erster menuentrag hat keine negative verschiebung
			var verschiebung=0;
			//eintrag fuer eintrag zeichnen
			//leerzeichen zwischen den menueeintraegen
			for(var i=0;i<PauseMenuEntries.Count;i++)
			{
				// Same layout as DrawMainMenu over PauseMenuEntries; with cursor 0 the offsets are
				// 0, 60 and 90.
				var vers=myKonstanterOffSet*i;
				vers+=verschiebung;
				//test ob der aktuelle eintrag ausgewaehlt ist
				//wenns ausgewaehl ist, soll eine innere oder aenderung stattfinden
				//also schriftfarbe etc
				if(aktuelleAuswahl==i)
				{
					var drawPosition=new Vector2(myMainMenuPosition.X,myMainMenuPosition.Y+vers);
					spriteBatch.Draw(PauseMenuSelections.ElementAt(i),drawPosition,null,Color.White,0,Vector2.Zero,1f,SpriteEffects.None,Konstanten.LayerDepthMenuSelection);
					verschiebung=myKonstanterOffSetAufschlagUnten;
				}
				else
				{
					var drawPosition=new Vector2(myMainMenuPosition.X,myMainMenuPosition.Y+vers);
					spriteBatch.Draw(PauseMenuEntries.ElementAt(i),drawPosition,null,Color.White,0,Vector2.Zero,1f,SpriteEffects.None,Konstanten.LayerDepthMenuEntry);
				}
			}
		}

		/// <summary>
		/// Reuses the options drawing, so both contexts show the same cursor and volume values.
		/// </summary>
		private void DrawPausenMenuOptionen()
		{
			this.DrawOptionsMenu();
		}

		/// <summary>
		/// Abort question with OK and cancel, using the exit dialog's offsets: OK 60 below the
		/// anchor, cancel at 120 or 90 depending on which button is highlighted.
		/// </summary>
		private void DrawPausenMenuAbort()
		{
			if(((Spiel)Game).IsPCversion)
			{
				//tasten 
				spriteBatch.Draw(txt_keys_mainMenu,Vector2.Zero,null,Color.White,0,Vector2.Zero,1f,SpriteEffects.None,Konstanten.LayerDepthHUD);
			}
			//questionmark sign
			spriteBatch.Draw(txt_abort_confirm,myMainMenuPosition,null,Color.White,0,Vector2.Zero,1f,SpriteEffects.None,Konstanten.LayerDepthMenuEntry);
			var verschiebung=myKonstanterOffSet+myKonstanterOffSetAufschlagUnten;
			if(aktuelleAuswahl==0)
			{
				spriteBatch.Draw(txt_ok_select,new Vector2(myMainMenuPosition.X,myMainMenuPosition.Y+verschiebung),null,Color.White,0,Vector2.Zero,1f,SpriteEffects.None,Konstanten.LayerDepthMenuSelection);
				verschiebung+=myKonstanterOffSet+myKonstanterOffSetAufschlagUnten;
				spriteBatch.Draw(txt_cancel,new Vector2(myMainMenuPosition.X,myMainMenuPosition.Y+verschiebung),null,Color.White,0,Vector2.Zero,1f,SpriteEffects.None,Konstanten.LayerDepthMenuEntry);
			}
			else
			{
				spriteBatch.Draw(txt_ok,new Vector2(myMainMenuPosition.X,myMainMenuPosition.Y+verschiebung),null,Color.White,0,Vector2.Zero,1f,SpriteEffects.None,Konstanten.LayerDepthMenuEntry);
				verschiebung+=myKonstanterOffSet;
				spriteBatch.Draw(txt_cancel_select,new Vector2(myMainMenuPosition.X,myMainMenuPosition.Y+verschiebung),null,Color.White,0,Vector2.Zero,1f,SpriteEffects.None,Konstanten.LayerDepthMenuSelection);
			}
		}

		//methoden fuer den spielmanager
		public void initPauseMenu(){aktuellesMenue=menueZustand.PausenMenue;aktuelleAuswahl=0;}
		/// <summary>
		/// The init methods set a screen with the cursor on entry 0 and leave
		/// aktuelleLevelSelection unchanged.
		/// </summary>
		public void initMainMenu(){aktuellesMenue=menueZustand.HauptMenue;aktuelleAuswahl=0;}
		/// <summary>
		/// On the PC version the next Update moves straight on from this screen to the main menu.
		/// </summary>
		public void initStartButtonMenue(){aktuellesMenue=menueZustand.StartButtonMenue;aktuelleAuswahl=0;}
		/// <summary>
		/// Keeps one snapshot of screen, cursor and carousel index; a second call overwrites the
		/// first.
		/// </summary>
		public void saveMenuState(){altesMenue=aktuellesMenue;alteAuswahl=aktuelleAuswahl;alteLevelSelection=aktuelleLevelSelection;}
		/// <summary>
		/// Copies the snapshot back; called before any saveMenuState, it yields StartButtonMenue
		/// with both indices 0, the fields' default values.
		/// </summary>
		public void restoreMenuState(){aktuellesMenue=altesMenue;aktuelleAuswahl=alteAuswahl;aktuelleLevelSelection=alteLevelSelection;}
	}
}
