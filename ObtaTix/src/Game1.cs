/*
 * Declares the shared state of the game's main class, with a constructor and an Initialize
 * override. Static platform switches, textures, rectangles and content managers are reachable from
 * other classes without a Game1 instance. Per-instance fields hold the menu, gameplay, results,
 * audio and purchase state. The constructor sets the thread culture, the graphics device manager,
 * the orientations and the platform switches, then creates the purchase observer. Initialize then
 * starts the engine on the graphics device, creates four content managers, sets up adverts when
 * the switch allows it, builds the viewports and calls base.Initialize last.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO.IsolatedStorage;
using System.Threading;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace ObtaTix
{
	public partial class Game1 : Game
	{
       
        /// <summary>
        /// The platform switches are static, so any class can read them as Game1.Platform_X. The
        /// constructor overwrites every one of them, so their default false values are never what
        /// gameplay sees.
        /// </summary>
        public static Boolean Platform_AchievementsEnabled;
        public static Boolean Platform_OnlineScoresEnabled;
        public static Boolean Platform_LinksToStoreEnabled;
        public static Boolean Platform_InAppPurchasesEnabled;
        public static Boolean Platform_GamePadSupported;
        public static Boolean Platform_AdvertsEnabled;
        public static Boolean Platform_WindowsPhone;
        public static Boolean Platform_Amazon;
        public static Boolean Platform_LeaderboardsEnabled;

        /// <summary>
        /// Both of these are static, so they are shared by every part of the program that reads
        /// them, not held per game instance.
        /// </summary>
        public static Boolean CustomSoundtrack;
        public static Boolean BackButtonPressed;
        private Boolean backbuttoncanbepressed;
        
        
        bool DebugMode;
        bool ScreenFlash = false;

        

        //Framerate
        Vector3 DebugPrintOut = Vector3.Zero;
        
        /// <summary>
        /// FrameDrop and DrawFrameRate start at their defaults: false and zero.
        /// </summary>
        bool FrameDrop;
        float DrawFrameRate = 0;
        /// <summary>
        /// Created when the field is initialised, so it exists before the constructor body runs.
        /// </summary>
        private TVModeMessage.TVModeMessageManager tvmdemessage = new TVModeMessage.TVModeMessageManager();
        //drag
        bool DragDraggedBeyondTollerance = false;
        /// <summary>
        /// Starts at zero; with DragDraggedBeyondTollerance false, a fresh game has no drag in
        /// progress.
        /// </summary>
        float TotalDistanceDragged = 0;

        bool TimeAttack = false;

        float HoldTime;
        float BlackScreenAlpha;
        Vector2 TapReleaseLocation;

        int BGFadeSpeed = 700;
        float BlackScreenTargetAlpha = 0;
        

        int NumberOfTimesPlayed = 0;
        /// <summary>
        /// Created at field initialisation, like the player object below, so neither needs a null
        /// check once construction finishes.
        /// </summary>
        private ContollerNavigation.ControllerNavigationMatrix controllermatrix = new ContollerNavigation.ControllerNavigationMatrix();

        /// <summary>
        /// Height in pixels of the vertical arrow buttons, stored as a float for drawing maths.
        /// </summary>
        private float VerticalArrowButtonHeight = 130f;
        private Player_Dir.Obbenex_Player obbenexplayer = new Player_Dir.Obbenex_Player();
        
        
        /// <summary>
        /// Every effect and screen-element list is created empty when the field is initialised.
        /// Loops over them are therefore safe before any item is added, and an empty list just
        /// draws or updates nothing.
        /// </summary>
        private List<NumberClass> Numbers = new List<NumberClass>();
        private List<ExplodingThing> explodingthings = new List<ExplodingThing>();
        private List<LevelNames> levelnames = new List<LevelNames>();
        private List<LinkingLines> linkinglines = new List<LinkingLines>();
        private List<TimerFadeout> timerfadeout = new List<TimerFadeout>();
        private List<ExplodingBox> explodingbox = new List<ExplodingBox>();
        private List<ColoursClass> coloursclass = new List<ColoursClass>();
        private List<ResultsAccuracy> resultsaccuracy = new List<ResultsAccuracy>();
        private List<Gradients> gradients = new List<Gradients>();
        private List<LogoLetters> logoletters = new List<LogoLetters>();
        private List<LevelStats> levelstats = new List<LevelStats>();
        private List<LevelCompleteHelix> levelcompletehelix = new List<LevelCompleteHelix>();
        private List<ResultsScreenText> resultsscreentext = new List<ResultsScreenText>();
        private List<DNAScore> dnascore = new List<DNAScore>();
        private List<DNAScore_Flash> dnascoreflash = new List<DNAScore_Flash>();
        private List<ScoreNumbers> scorenumbers = new List<ScoreNumbers>();
        private List<Cascade> cascade = new List<Cascade>();
        private List<LevelCompleteFontText> levelcompletefonttext = new List<LevelCompleteFontText>();
        private List<Leveleffects> leveleffects = new List<Leveleffects>();
        private List<TutorialText> tutorialtext = new List<TutorialText>();
        private List<ChainIcons> chainicons = new List<ChainIcons>();

        private GraphicsDeviceManager graphics;


        /// <summary>
        /// None of the sprite batches is created by the constructor or by Initialize, so each is
        /// null until it is assigned.
        /// </summary>
        public SpriteBatch blendbatch;
        public SpriteBatch PointBlendBatch;
        /// <summary>
        /// Internal static, so other classes in the assembly can draw through this batch without
        /// holding a Game1 reference.
        /// </summary>
        internal static SpriteBatch SpriteBatchNumberFrames;
        private SpriteBatch pointSpriteBatch;
        private SpriteBatch pointSpritebatchbopLayer;
        private SpriteBatch spritebatch;
        private SpriteBatch spritebatchtoplayer;

        
        /// <summary>
        /// Static and internal, so layout code in other classes shares one resolution value.
        /// </summary>
        internal static Vector2 ScreenResolution;

        /// <summary>
        /// Starts true, so the screen resolution is still marked as needing to be read.
        /// </summary>
        bool GetScreenRes = true;

        public Vector2 DragDelta;
        public Vector2 OldDragPosition;

        private float ColourInversion = 0;

        /// <summary>
        /// Trial mode starts off and its flash timer starts at zero.
        /// </summary>
        public Boolean TrialMode = false;
        public float TrialFlashTimer = 0;


        public Boolean AllRanksComplete = false;
        public Boolean AREYOUSUREyouwanttodelete = false;
        public Boolean datadeleted = false;
        public bool survivalmode = false;
        public bool invertmode = false;
        public Boolean inverted = false;
        public int levelscomplete = 0;
        /// <summary>
        /// The chain timer and counter both start at zero, so no chain is in progress at startup.
        /// </summary>
        public float ChainTimer = 0;
        public int ChainCounter = 0;
        public Boolean reversing = false;

        public SoundEffect SFXButton01;
        public SoundEffect SFXButton02;
        public SoundEffect SFXButton03;
        public SoundEffect SFXButton04;
        public SoundEffect SFXButton05;
        public SoundEffect SFXButton06;
        public SoundEffect SFXButton07;
        public SoundEffect SFXButton08;
        public SoundEffect SFXButton09;
        public SoundEffect SFXButton10;

        public SoundEffect SFXBackButton;

        public SoundEffect SFXConfirm;
        public SoundEffect SFXConfirm2;
        public SoundEffect SFX_Fail;

        public SoundEffect SFXWButton04;
        public SoundEffect SFXWButton06;
        public SoundEffect SFXWButton07;
        public SoundEffect SFXWButton08;
        public SoundEffect SFXWButton09;

        public SoundEffect SFXClick;
        public SoundEffect InGameMusic;

        public SoundEffect ChainPitch;
        /// <summary>
        /// Starts at zero; it belongs with the ChainPitch sound above.
        /// </summary>
        public float ChainPitchValue = 0;

        
        public Song song;
        public Boolean pausemenuactive = false;
        public int Pausemenustate = 0;


        /// <summary>
        /// Volume starts at 0.0 while MaxVolume and VolumeSpeed are both 1.0, and music and sound
        /// effects both start enabled at full effect volume.
        /// </summary>
        public Boolean musicstart = true;
        public float MaxVolume = 1.0f;
        public float VolumeSpeed = 1.0f;
        public float Volume = 0.0f;
        public bool MusicActive = true;
        public bool SFXActive = true;
        public float SFXVolume = 1.0f;
        public bool Gamestart = true;
        /// <summary>
        /// The chain timer default is 1.2 seconds if DeltaTime is measured in seconds.
        /// </summary>
        public float chainTimerDefault = 1.2f;
        public float HintTimer = 0;
        /// <summary>
        /// The hint timer starts at zero and its fixed value is 3.5.
        /// </summary>
        public float StaticHintTimer = 3.5f;
        public float introtimeout = 0.0f;
        Boolean retract = false;
        public int introstate = 0;
        public bool HasBeenTapped;
        public Vector2 mouseposition = new Vector2(0f, 0f);

	    public Texture2D MousePointer;
        public Texture2D MenuX; 
        public Texture2D NumericTileSheet;
        public Texture2D WhitePixelAlpha;
        public Texture2D ScanLine;
        public Texture2D gradient1;
        public Texture2D gradientedge;
        public Texture2D ScoreDNA;
        public Texture2D ScoreDNAGlow;
        public Texture2D ScoreDNAFlash;
        public Texture2D Plus;
        public Texture2D PlusChain01;
        public Texture2D PlusChain02;
        public Texture2D PlusChain03;
        public Texture2D PlusChain04;
        public Texture2D PlusChain05;

        /// <summary>
        /// Stored as a float of 0.08. The running CascadeTimer and the cascade sound counter both
        /// start at zero.
        /// </summary>
        public float CascdeTimerStatic = 0.08f;
        public float CascadeTimer = 0;
        public int CascadeSFXCounter = 0;
        /// <summary>
        /// All six tier flags start false, as does linesborn.
        /// </summary>
        public bool tier1active = false;
        public bool tier2active = false;
        public bool tier3active = false;
        public bool tier4active = false;
        public bool tier5active = false;
        public bool tier6active = false;
        public bool linesborn = false;
        public int counter2 = 0;
        public int NumbersInCorrectTierThatWillBeChecked = 0;

        public bool startreleased = false;
        /// <summary>
        /// The start pause begins at 1 and only one level starts unlocked.
        /// </summary>
        public float startpause = 1f;
        public int levelsunlocked = 1;
        /// <summary>
        /// The game starts paused, over a black background colour.
        /// </summary>
        public bool gamepaused = true;
        public Color backgroundcolour = new Color(0, 0, 0);
        public bool modestart = true;
        public bool CanMouseClick = true;
        public bool overlap = true;
        public int mode = 6;

        public int GamePerformance;

        public bool levelcomplete = false;
        public float WrongMoveTimer = 0;
        public bool WrongMove = false;


        public int MenuScroll = 0;
        public Boolean MenuScrolActive = false;
        public Boolean MenuScrollUp = false;

        public string ScoreString;
        public float CurrentScore = 0;
        /// <summary>
        /// Starts as Gamestates.NoLevelActive, so no level counts as won or failed before play
        /// begins.
        /// </summary>
        public int LevelActiveWonOrFailed = Gamestates.NoLevelActive;


       public bool LevelTimeUpFail = false;
       
        public float score;
        public int ActiveLevel;
        public float DeltaTime;
        public int numberofquads;

        /// <summary>
        /// Static, so its value is shared rather than held per instance.
        /// </summary>
        public static Vector2 MaxTimeRemaining;
        public float TimeBonus;
        public Vector2 TimeRemainingScale;
        public Vector2 TimeRemainingScaleOld;
        public float TimePenalty;
        public int NumberOfRounds;
        public int NumberOfRoundsRemaining;
        public float NumberOfNumbersIncreaseperround;
        public float NumberOfNumbersIncreaseCounter;

        public Texture2D LeveleffectsSprite01;
        public Texture2D LeveleffectsSprite02;
        public Texture2D LeveleffectsSprite03;
        public Texture2D LeveleffectsSprite04;

        public Texture2D DownArrow;

        public Texture2D Helix;
        public Texture2D HelixParts;
        public Texture2D HelixUltraGlow;

        public Texture2D SCIcon01;
        public Texture2D SCIcon02;
        public Texture2D SCIcon03;
        public Texture2D SCIcon04;
        public Texture2D SCIcon05;
        public Texture2D SCIcon06;
        public Texture2D SCIcon07;
        public Texture2D SCIcon08;
        public Texture2D SCIcon09;
        public Texture2D SCIcon00;


        public Texture2D helixempty;
        public Texture2D helixlvl1;
        public Texture2D helixlvl2;
        public Texture2D helixlvl3;

        /// <summary>
        /// scanlinecycle, rnd and rnd2 all start at zero because they are value-type fields with
        /// default values.
        /// </summary>
        public int scanlinecycle;

        public int rnd = 0;
        public int rnd2 = 0;

	    public Boolean Overlaptest;

        public SpriteFont ScoreFont;
        public SpriteFont Intellivision;

        public Boolean CustomSountrackOLD = false;

        //Base setup for Touch controls

        private Boolean MouseDown = false;
        public Vector2 TapLocation;

        private PurchasingDelay PDelay = new PurchasingDelay();
        private GameObject BtnClr = new GameObject();
        /// <summary>
        /// The invert whiteness starts at 180, which fits within a colour channel's 0 to 255 range.
        /// </summary>
        private int WhitenessofInvert = 180;
        private int CircleWidth = 320;
        /// <summary>
        /// Its 320 by 320 size matches CircleWidth's starting value, with the top-left corner at
        /// (512, 160).
        /// </summary>
        private Rectangle CircleRect = new Rectangle(512, 160, 320, 320);
        /// <summary>
        /// A 1 by 1 source rectangle at x 0, y 868. The 2 by 2 rectangle below shares the same
        /// corner, so both sample the same area of a texture.
        /// </summary>
        public Rectangle WhitePixelRectangle = new Rectangle(0, 868, 1, 1);
        public Rectangle WhitePixel2x2Rectangle = new Rectangle(0, 868, 2, 2);
        private DNASwabs DnaSwabs = new DNASwabs();
        private int NumberWidth = 80;
        /// <summary>
        /// An 80 by 80 rectangle at (832, 80), the same width as NumberWidth.
        /// </summary>
        private Rectangle SquareFrameDrawRect = new Rectangle(832, 80, 80, 80);

        /// <summary>
        /// Sets the platform and device setup; GraphicsDeviceManager is created here because the
        /// framework needs it before Initialize runs.
        /// </summary>
        public Game1()
        {
            // The invariant culture makes number formatting and parsing on this thread use the
            // same rules on every device locale. For example, 1.5f becomes "1.5" and never "1,5".
            Thread.CurrentThread.CurrentUICulture = CultureInfo.InvariantCulture;
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            graphics = new GraphicsDeviceManager(this);
            // Assets loaded through the default Content manager are looked up under the Content
            // folder.
            Content.RootDirectory = "Content";
            graphics.IsFullScreen = true;
            // On this host the pointer is the mouse, so its cursor shows over the game.
            IsMouseVisible = true;
            // Only the two landscape orientations are allowed, so the screen can flip between them
            // but never turn portrait.
            graphics.SupportedOrientations = DisplayOrientation.LandscapeLeft | DisplayOrientation.LandscapeRight;

            // Some switches are assigned twice, and the later assignment wins. Final values:
            // online scores, in-app purchases, gamepad, adverts, Windows Phone and Amazon are off;
            // store links, leaderboards and achievements are on.
            Platform_AchievementsEnabled = false;
            Platform_OnlineScoresEnabled = true;
            Platform_LinksToStoreEnabled = true;
            Platform_InAppPurchasesEnabled = false;
            Platform_GamePadSupported = false;
            Platform_AdvertsEnabled = false;
            Platform_WindowsPhone = false;
            Platform_Amazon = false;
            Platform_InAppPurchasesEnabled = false;
            Platform_OnlineScoresEnabled = false;
            Platform_LeaderboardsEnabled = true;
            Platform_AchievementsEnabled = true;
            Platform_Amazon = false;

            // The observer gets this instance, so purchase callbacks can reach the game's state.
            purchaseObserver = new InAppPurchaseObserver(this);
        }

        protected override void Initialize()
		{
            // GraphicsDevice is ready by the time Initialize runs, so the engine can be started
            // here.
            SEngine.Initialization.InitializeSEngine(GraphicsDevice);
      
            // Each content manager has its own asset cache over the same root folder. Calling
            // Unload on one releases only its own assets and leaves the others' loaded.
            SplashMngr = new ContentManager(Services, "Content");
            MusicMngr = new ContentManager(Services, "Content");
            SFXMngr = new ContentManager(Services, "Content");
            EffecstMngr = new ContentManager(Services, "Content");
         
            // With the constructor's values this switch is false, so the advert setup is skipped.
            if (Game1.Platform_AdvertsEnabled == true)
            {
                initializeAdvertizing();
            }
            // Called before base.Initialize, so the viewports exist before the framework goes on
            // to LoadContent.
            initializeViewPorts();
			// base.Initialize runs last because it moves on to content loading, which may need the
			// managers and viewports created above.
			base.Initialize();
		}

        public Boolean dragactive = false;
        Boolean dragdragged = false;

        

        /// <summary>
        /// gamestate and the level helper fields start at their defaults; no level is marked as
        /// newly unlocked.
        /// </summary>
        GameState gamestate;
        Boolean NewLevelUnlockedThisTime = false;
        int basevalue;
        int TempLevel;
        

        /*
         * 
         * Localization and Content Languages
         * 
         * 
         */

        public SEngine.Localization.Language languagetoload;

        //NAGS
        private Boolean ObbenexNagShown = false;
        /// <summary>
        /// Each nag-shown flag starts false, so no nag counts as shown yet.
        /// </summary>
        private Boolean HiraganaNagShown = false;
        private Boolean SpaceLiftNagShown = false;
        private Boolean ObbenexRushNagShown = false;
        private Boolean AtomicPilotNagShown = false;

        /// <summary>
        /// AdvertTimer starts at zero.
        /// </summary>
        private float AdvertTimer = 0;

        //ADVERT TO LOAD

        private Texture2D HPPAd;

	    private int AdObbenexRate_Hiragana_SpaceLift;

        private string St01;
        private string St02;
        private string St03;
        private string St04;

        private string St05;
        private string St06;

        private string St07;

        /// <summary>
        /// The three touch arrays are declared but not allocated here, so each is null until it is
        /// assigned.
        /// </summary>
        private Vector2[] MultiTouchLocationArray;
        private Vector2[] MultiTouchPositionArray;
        private Vector2[] MultiTouchArrayLastFrame;

	    /// <summary>
	    /// Both start at zero.
	    /// </summary>
	    private int NearDeathRandom = 0;

        private float AlarmPlayed = 0.0f;

        /// <summary>
        /// The static screen-ratio values are shared across classes and start at zero until they
        /// are computed.
        /// </summary>
        public static Vector2 ScreenResolutionCalcValue;
        public static float ScreenXAddValue;
        public static float OffRatioScaleValue;
        public static float ScreenRatioUpwardsMultiplier;
        public static float ScreenRatioReductionMultiplier;

        private bool BypassMissionInfo;
        private bool AllTimesComplete;
        private float DNABallsPos;
        private bool chainlost;
        private float InGameBallsTimer;
        private float CurrentVolatileRankProgression;
        private float VolatileRankAlpha;
        private int CurrentVolatileRank;

        private string Pt1;
        private string Pt2;
        private string Pt3;
        private Vector2[] KPurchadseButtonPositions;
        private string[] KPurchaseButtonStrings;
        private bool IAPOverride;
        private bool DifficultyWarningOverride;
        private bool JapaneseActive;
        private ObtaTix.Engine.Localization.Language language;

        private Vector2[] LetterPositions;
        private Vector2[] LetterTargetPositions;
        private float[] ObbenexRushTargetX;
        private float ObbenexRush_Alpha;
        private float[] Accelerations;
        private string[] theLogoLetters;
        private float RushAlpha;
        private float LogoScreenTimer;
        private bool lerpactive;
        /// <summary>
        /// The logo animation starts with letter 1 active and the logo alpha at 0.1, moving towards
        /// 0.4. Letters are drawn at 12.5 times scale, falling towards y 150 with an acceleration
        /// speed of 50.
        /// </summary>
        private int ActiveLogoLetter = 1;
        private float ObbenexALpha = 0.1f;
        private float LogoAlphaTarget = 0.4f;
        private float LogoCharacterScale = 12.5f;
        private float LogoTargetY = 150f;
        private float AccelerationSpeed = 50f;
        private bool LogoFalling = true;

        private bool newranking;
        private bool NewKnowedgeEarned;
        private int NewRank;
        private int CurrentRank;
        private float ResultsscreenTimer;
        private int ResultsScreenState;
        private int NewKnowledge;
        private float resultsAlpha;
        private float ResultsTargetAlpha;
        private float Knowledgeearned;
        private float OldScore;
        private int TimesPlayedMultiplier;
        private bool NewHighScoreAttained;
        private string RoundsRemainingString;
        /// <summary>
        /// The rank timer defaults to 1. At least 50 new knowledge is set as the minimum.
        /// </summary>
        private float RankTimerDefault = 1f;
        private int MinimumNewKnowledge = 50;
        /// <summary>
        /// The array has five slots, but each GameObject slot is null until it is filled in.
        /// </summary>
        private GameObject[] ResultsTextColour = new GameObject[5];

        private List<string> tutStrings;

        /*
         *          New Menu Tings
         * 
         * -----------------------------------
         * Menu buttons array and position array
         * Worldnames to disply for each button
         * 
         * ----------------------------------- 
         *  */

        private string[] OptionButtonNames;
        private Vector2[] OptionButtonPositions;
        private Boolean KanjiModeActive = false;

        Credits.CreditsManager creditsManager;
        public int rushselectedset = 0;

        private string[] PerkButtonNames;
        private string[] PerkButtonNamesSecondLine;

        /// <summary>
        /// Starts at (5, 5).
        /// </summary>
        private Vector2 ExtraorSelectedButton = new Vector2(5, 5);

        private Vector2[] PerkButtonPositions;
        private Vector2[] BonusBarPositions;
        private int[] PerkPrices;


        /// <summary>
        /// The effects draw value starts at full strength, 1.0.
        /// </summary>
        private float EffectsDrawValue = 1.0f;


        //Ability to return from Perks menu to where it was ever on new screen size
        float ReturnFromPerksMenuX = 0;

        /// <summary>
        /// The purchase alpha and proposed cost start at zero, and the purchase outcome starts
        /// false.
        /// </summary>
        float KnowldgePurchaseAlpha = 0;
        int ProposedKnowledgePurchaseCost = 0;
        int PurchaseType_Level_KBonus_TBonus_NRTimePenalty_NRChain_NRTheme_NRLockedMission = 0;
        Boolean KnowledgePurchaseOutcome = false;

        /// <summary>
        /// The knowledge, chain and theme unlock counters start at zero; time bonus and time
        /// penalty start at their default of zero too.
        /// </summary>
        int UnlockedTimeBonus;
        int UnlockedKnowledgeBonus = 0;
        int UnlockedChainBonus = 0;
        int UnlockedTimePenalty;
        int UnlockedThemes = 0;

        int EvolutionLevel;
        int EvolutionProgress;

        int NumberOfTotalPlays;

        Boolean MaxedRankInvalidPurchase = false;

        private List<string> perkStrings;
        private bool purchaseDialogActivated;
        /// <summary>
        /// BTNcount starts at 11, and the time bonus percentage at 30.
        /// </summary>
        private int BTNcount = 11;
        private float TimeBonusPercentage = 30f;
        /// <summary>
        /// The two sound instance lists are created empty, so they can be added to or looped over
        /// straight away.
        /// </summary>
        private List<SoundEffectInstance> ActiveInstances = new List<SoundEffectInstance>();
        private List<SoundEffectInstance> ActiveButtonInstances = new List<SoundEffectInstance>();
        /// <summary>
        /// The menu button volume override is 0.5, half of the full 1.0 effect volume.
        /// </summary>
        private float MenButtonVolumeOverride = 0.5f;


        /// <summary>
        /// These per-world arrays are not allocated here. NumberOfWorlds, at 6, is the size they
        /// would be expected to have.
        /// </summary>
        float[] WorldPercentages;
        Boolean[] WorldsWithPerfectRanks;
        Boolean[] NewLevelsAvailableInThisWorld;
        Boolean[] NewLevelsCanBePurchasedInThisWorld;
        /// <summary>
        /// Six worlds for the main mode, while NumberofWorldsInObbenexRush below is 2.
        /// </summary>
        int NumberOfWorlds = 6;
        public int ObbenexRushDisableTutorialValue = 12;
        float[] LevelTimes;

        public int TotalKnowledge = 0;

        //Build an array for the scores on each level, so we can do a percentage, whenever the player returns to the menu screen from gameplay.
        public StructMissionInfo[] LevelScores;

        /// <summary>
        /// Both bonus values start at zero.
        /// </summary>
        float BaseTimeUnlockedBonusValue;
        float TimeBonusUnlockedBonusValue;

        public int FinalNumberofNumbersIncrease;

        private Boolean SpecificNumbers;

        Boolean ResultsMusicToPlay = false;
        SoundEffect SFXExplosion;
        SoundEffect SFX_ChildOf4;
        SoundEffect SFXGB;

        private Boolean SFXPlayed = false;

        /// <summary>
        /// The render scale and Y scale start at 1, which means no scaling, and XOffset starts at
        /// (200, 240).
        /// </summary>
        private float RenderScale = 1f;
        private float Yscale = 1f;
        private Vector2 XOffset = new Vector2(200f, 240f);

        /// <summary>
        /// Assigned in Initialize. MusicMngr is internal static, so other classes can load music
        /// through it.
        /// </summary>
        private ContentManager SplashMngr;
        internal static ContentManager MusicMngr;
        private ContentManager EffecstMngr;
        private ContentManager SFXMngr;
        // backround splash
        private Texture2D SplashOverlay;
        private Texture2D SplashTileSet;
        private Texture2D SplashFIngers;
        private Texture2D JapaneseTutorialText;
        private float SplashTimer;

        private float ScreenFadeAlpha;
        private float ScreenFadeTargetAlpha = 0;

        /// <summary>
        /// Starts false, so assets are not marked as loaded until the loading code sets it.
        /// </summary>
        bool AssetsLoaded = false;

        float TimerFlashFlippierCountDownTimeThing = 0; 
        
        /// <summary>
        /// The two rank thresholds are given as percentages: 0 for the first and 75 for the second.
        /// </summary>
        float Rank1THresholdPercent = 0f;
        float Rank2THresholdPercent = 75f;
        int OldKnowledge;
        int OldRank;

        bool perfectScoreAttained = false;

        /// <summary>
        /// Starts at -1, which cannot be a valid array index, so the first colour-set comparison
        /// always finds a change.
        /// </summary>
        private int pastsurvivalcolourset = -1;
        private bool TitleSCreen = true;
        /// <summary>
        /// Dark green RGB (30, 45, 30) is the base button colour.
        /// </summary>
        public Color BaseButtonColor = new Color(30, 45, 30);

        Boolean ClickWillSkipIntro = false;
        Boolean IsClickingIntro = false;

        private float DragTolleranceDistance = 0;

        /// <summary>
        /// Starts false with a zero timer.
        /// </summary>
        Boolean FingerHasbeenreleasedSinceZoomAllowingPlayToBepressed = false;
        float FingerHasbeenreleasedSinceZoomAllowingPlayToBepressedTimer = 0;

        public SpriteFont NewFont;

        /// <summary>
        /// The menu ball, in-game ball and zygote lists are created empty, as is the menu target
        /// controller.
        /// </summary>
        private List<DNAMenuBalls> menuballs = new List<DNAMenuBalls>();
        private List<DNAMenuBalls> IngameBalls = new List<DNAMenuBalls>();
        private MenuTargetController MenuTargetOrigin = new MenuTargetController();
        private List<Zygote> zygotes = new List<Zygote>();
       
        private Vector2 MenuOrigin;
        private Vector2 MenuTargetZoom;
        private Vector2 MenuZoom;     
        private float MenuZoomlerpTimer;
        private float MenulerpTimer;
       
        private float ScrollTime;
        /// <summary>
        /// The scroll interval is 0.2.
        /// </summary>
        private float scrollInterval = 0.2f;
        private Vector2 DNAGrowth;
        private Vector2 DNATargetGrowth;
        private float MenuAlpha;
        private float MenuTargetAlpha;

        private Vector2 SelectedWorldOrigin;
        
        private float MenuBlendSpeed;

        private float Growthspeed;



        /// <summary>
        /// Starts false.
        /// </summary>
        bool MiniPhone = false;

        /// <summary>
        /// The current world starts at 1 and the mission view zoom level at 20.
        /// </summary>
        private int CurrentWorld = 1;
        private int MissionViewZoomLevel = 20;
        
        int SelectedMission = 0;




        private float MenuLineAlpha = 0;

        //To start/check which one...
        int StartWorld_Chain_Zoom = 0;

        /// <summary>
        /// Starts at zero.
        /// </summary>
        float KnowledgeTransferPauseTimerPause = 0;

        /// <summary>
        /// Both confirmation flags start false, so neither a delete nor an exit happens without
        /// being set first.
        /// </summary>
        Boolean DeleteConfirmed = false;
        Boolean ExitConfirmed = false;
        private int EvolutionProgressThisRound;
        private int EvolutionLevelAtStartOfResults;
        
        float TargetResultsRetyrAlphaForFadeOut = 0;
        float ResultsRetyrAlphaForFadeOut = 0;




        Boolean FadingToPlay = false;

        Boolean BalssAutoScroll = false;
        
        

        /// <summary>
        /// Coins are drawn at 0.12 scale around an origin of (35, 35), starting on frame 0 with a
        /// zero frame timer.
        /// </summary>
        float CoinScaleMultiplier = 0.12f;        
        Vector2 CoinORigin = new Vector2(35, 35);
        int CoinFrame = 0;
        Rectangle CoinRectangle;

        float CoinFrameTimer = 0;
        Boolean ScrollButtonToReachNewMissionHasBeenPressed_NewMissionHasNotBeenReached = false;

        GameObject PulsingGreenColor = new GameObject();
        GameObject[] PulsingButtons; 

        
        /// <summary>
        /// The DNA pause default is 3.0, and the running pause starts at zero.
        /// </summary>
        float DNADefaultPauseTime = 3.0f;
        float DNAPauseTime = 0.0f;


        /// <summary>
        /// Base multipliers: start time 10, time penalty 25, evolution 10, chain 5, with a level-up
        /// base of 1000.
        /// </summary>
        int StartTimeMultiplierBaseValue = 10;
        int TimePenaltyMultiplierBaseValue = 25;
        int EvolutionMultiplierBaseValue = 10;
        int ChainMultiplierBaseValue = 5;
        int baseLevelupvalue = 1000;
        public int NumberofWorldsInObbenexRush = 2;
        /// <summary>
        /// The world name and level-count arrays are declared without allocation, so each is null
        /// until filled.
        /// </summary>
        string[] WorldNames;
         
        string[] MiniPhoneWorldNames;


        int[] NumberofLevelsPerworld;


        Vector2 MenuVerticalDragOffset = new Vector2(0, 0);



        
        /// <summary>
        /// FreezeZoom and its target both start at zero.
        /// </summary>
        float FreezeZoom = 0;
        float FreezeZoomTargetValue = 0;

        float freezezoomblendspeed;



        /// <summary>
        /// Both zygote flags start false.
        /// </summary>
        Boolean ViewingZygotte = false;

        //override pausebutton for viewing zygote screens.
        Boolean UseZygoteStrings = false;


        FPSCounter fpscounter;
        /// <summary>
        /// Public, so other code can read or replace the viewport list.
        /// </summary>
        public List<Viewport> viewports;
        private Viewport vp;

        // Taper Off Adverts
        float defaultAdvertRefreshRate = 20f;
        /// <summary>
        /// Starts at zero against the 20 default refresh rate above.
        /// </summary>
        float AdvertRefreshTimer = 0;



        /// <summary>
        /// The effect atlas textures and sprite rectangles are internal static, so effect classes
        /// can use them without a Game1 instance.
        /// </summary>
        internal static Texture2D EffectAtlus01;
        internal static Texture2D EffectAtlus02;
        internal static Texture2D EffectAtlus03;
        internal static Texture2D EffectAtlus04;
        internal static Texture2D EffectAtlus05;
        internal static Texture2D EffectAtlus06;



        internal static Rectangle Sprite01Rect;
        internal static Rectangle Sprite02Rect;
        internal static Rectangle Sprite03Rect;
        internal static Rectangle Sprite04Rect;


        #region InAppPurchases

        /// <summary>
        /// All three pack flags start false, so nothing counts as bought when the game first
        /// starts.
        /// </summary>
        Boolean Pack1Purchased = false;
        Boolean Pack2Purchased = false;
        Boolean Pack3Purchased = false;

        private InAppPurchaseObserver purchaseObserver;
        
        /// <summary>
        /// Store product identifiers; as const strings their values are compiled into every place
        /// they are used.
        /// </summary>
        const string identifierPack1 = "com.aldezo.obbenex.maxknowledge";
        const string identifierPack2 = "com.aldezo.obbenex.maxtime";
        const string identifierPack3 = "com.aldezo.obbenex.BuyKnowledge";

        const string NRidentifierPack1 = "com.aldezo.obbenexrush.coinmultiplier01";
        const string NRidentifierPack2 = " comaldezo.obbenexrush.coinmultiplier02";
        const string NRidentifierPack3 = "com.aldezo.obbenexrush.buycoins";

        /// <summary>
        /// Static, so the list is built once for the type; it holds a single achievement
        /// identifier.
        /// </summary>
        static List<string> achievementsId = new List<string>()
        {
           "com.aldezo.obbenexrush.win5gamesinrow"
         };
        /// <summary>
        /// Static list of seven leaderboard identifiers taken from Constants, built once when the
        /// type is first used.
        /// </summary>
        static List<string> leaderboardsId = new List<string>()
        {
            Constants.COM_ALDEZO_OBBENEXRUSH_PROGRESSIONRANKS, Constants.COM_ALDEZO_OBBENEXRUSH_HIGHSCORES, Constants.COM_ALDEZO_OBBENEXRUSH_LOSINGRANKS, Constants.COM_ALDEZO_OBBENEXRUSH_COMPLETEDLEVELS,
            Constants.COM_ALDEZO_OBBENEXRUSH_COMPLETEDLEVELS_INVERTED, Constants.COM_ALDEZO_OBBENEXRUST_COMPLETEDLEVELS_SURVIVAL, Constants.COM_ALDEZO_OBBENEXRUSH_HIGHSCORES_INVERTED,
        };

        #endregion

	}
}
