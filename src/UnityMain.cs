/*
 * Drives the game's screen: it draws the immediate-mode interface each frame and plays out game
 * events as a timed queue of text lines. Game logic reports events through GMsg and the Feedback
 * methods, which append lines to backlog; a backtick splits a line into text and a tag, where tags
 * either refresh the displayed stat copies (lcash, lday and the rest) or are commands ("picture",
 * "bgsound", "messagebox", "endbox", "delay") whose arguments wait in delayedMessages in the same
 * order. Update releases one line per linedelay seconds while no message box is open, and OnGUI
 * draws the screen chosen by mode, offering action buttons only once the queue has drained. Start
 * builds the styles, audio channel and lists and registers this object as GameMain.gui before
 * GameMain.Initialize runs.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class UnityMain : MonoBehaviour, IGUI {
  /// <summary>
  /// Selects what OnGUI draws: Main and GoToSleep share the picture, stats and log panels, Item,
  /// Anime, Manga and Game list entries from showitems, and Shop lists a filtered catalogue with
  /// category tabs.
  /// </summary>
  public enum MenuMode {
    None,
    Main,
    GoToSleep,
    Item,
    Anime,
    Manga,
    Game,
    Shop,
    Status
  }
  
  /// <summary>
  /// Virtual x of the right-hand column of action buttons; each button is 20 units wide, so the
  /// column ends at 97.5 of the 100-unit width.
  /// </summary>
  public const float SIDE_BUTTON_X = 77.5f;
  /// <summary>
  /// Virtual layout size: every rectangle is written in these units and scaled to pixels by
  /// ConvertX and ConvertY, so 100 by 75 spans the whole window at any resolution.
  /// </summary>
  public const int VIRTUAL_WIDTH = 100;
  public const int VIRTUAL_HEIGHT = 75;
  
  /// <summary>
  /// Styles are static and shared by every screen, built by InitializeStyles; the separate
  /// GUIStyleState fields are kept because ShowPicture swaps the textures inside the foreground and
  /// background states at run time.
  /// </summary>
  public static GUIStyle pictureStyle = null;
  public static GUIStyle buttonStyle = null;
  public static GUIStyle selectedButtonStyle = null;
  public static GUIStyleState buttonStyle_normal = null;
  public static GUIStyleState buttonStyle_selected = null;
  public static GUIStyleState buttonStyle_hover = null;
  public static GUIStyle windowstyle = null;
  public static GUIStyleState windowstyle_normal = null;
  public static GUIStyle logStyle = null;
  public static GUIStyleState logStyle_normal = null;
  public static GUIStyle itemListStyle = null;
  public static GUIStyleState itemListStyle_normal = null;
  public static GUIStyle headerStyle = null;
  public static GUIStyle storyStyle = null;
  public static GUIStyle messageBoxStyle = null;
  public static GUIStyle backgroundStyle = null;
  public static GUIStyleState backgroundStyle_normal = null;
  public static GUIStyle foregroundStyle = null;
  public static GUIStyleState foregroundStyle_normal = null;
  public static GUIStyle inWindowStyle = null;
  public static GUIStyleState inWindowStyle_normal = null;
  
  /// <summary>
  /// Current screen; changed by the button handlers, EndTurn, ReturnToMain and UseItemButton, and
  /// read by OnGUI and DisplayItems.
  /// </summary>
  private MenuMode mode;
  
  private Vector2 logScrollPosition;
  private Vector2 itemScrollPosition;
  
  public int log_display_lines = 10;
  
  /// <summary>
  /// Lines already released by Update, oldest first; DisplayLog shows them newest first with
  /// everything from the first backtick cut off.
  /// </summary>
  public List<string> log;
  /// <summary>
  /// Pending lines in order: plain text, text followed by "`tag" or "`tag`delta", or a bare command
  /// such as "`picture"; GMsg appends and Update consumes from the front.
  /// </summary>
  public List<string> backlog;
  /// <summary>
  /// Arguments for queued commands, read from the front; each argument has to be appended together
  /// with its command line and in the same order, or later commands would pick up the wrong value.
  /// </summary>
  public List<string> delayedMessages;
  /// <summary>
  /// Entries listed by DisplayItems; selectedItem indexes into it, so every replacement of this
  /// list also resets selectedItem to -1.
  /// </summary>
  public List<Item> showitems;
  
  /// <summary>
  /// Seconds between released lines; linedelayleft counts down in Update and is set to 0.01 after
  /// picture and sound commands and to 4 after a delay command.
  /// </summary>
  public float linedelay = 1f;
  public float linedelayleft = 0;
  
  private Item.ItemType filterType = Item.ItemType.Food;
  
  /// <summary>
  /// OnGUI draws nothing until Start has finished and set this.
  /// </summary>
  public bool ready = false;
  /// <summary>
  /// Set when the player may choose an action; handlers clear it before calling into GameMain so
  /// the action column disappears at once.
  /// </summary>
  public bool allowaction = false;
  
  /// <summary>
  /// Static so it is reachable without an instance; while it is set, Update releases no lines and
  /// OnGUI draws it in place of the current screen's buttons.
  /// </summary>
  public static MessageBox messageBox;
  
  public string currency = "Y";
  
  /// <summary>
  /// True once the backlog has drained; OnGUI shows action and sleep buttons only while this is
  /// set.
  /// </summary>
  public bool backlogempty = true;
  
  public Texture2D frontPicture;
  public Texture2D backPicture;
  
  /// <summary>
  /// Clip last loaded into the channel; PlaySound compares its name with the requested one to avoid
  /// restarting the same track, and MuteButton clears it.
  /// </summary>
  private AudioClip backgroundSound;
  private AudioSource backgroundChannel;
  
  private bool mute;
  
  /// <summary>
  /// Index into showitems of the highlighted entry, or -1 for none.
  /// </summary>
  private int selectedItem = -1;
  
  /// <summary>
  /// Last name passed to PlaySound, kept even while muted so MuteButton can resume it.
  /// </summary>
  private string currentsound = string.Empty;
  
  /// <summary>
  /// Displayed copies of the GameMain stats; they follow the backlog rather than the game state, so
  /// the stats panel changes in step with the log lines.
  /// </summary>
  public int lcash;
  public int lday;
  public int ldepression;
  public int lcourage;
  public int lsocial;
  public int lhope;
  public int lhealth;
  
  /// <summary>
  /// Loads every texture and the font from Resources by name and builds all shared styles; it has
  /// to run before OnGUI draws and before ShowPicture swaps a texture.
  /// </summary>
  public static void InitializeStyles() {
    pictureStyle = new GUIStyle();
    pictureStyle.stretchHeight = true;
    pictureStyle.stretchWidth = true;
    
    // One font is loaded and assigned to every text style below.
    Font font = (Font) Resources.Load("fixedsys500c");
    
    buttonStyle_normal = new GUIStyleState();
    buttonStyle_normal.background = (Texture2D) Resources.Load("button");
    
    buttonStyle_selected = new GUIStyleState();
    buttonStyle_selected.background = (Texture2D) Resources.Load("button_selected");
    
    buttonStyle_hover = new GUIStyleState();
    buttonStyle_hover.background = (Texture2D) Resources.Load("button_hover");
    
    buttonStyle = new GUIStyle();
    buttonStyle.normal = buttonStyle_normal;
    buttonStyle.hover = buttonStyle_hover;
    // Pressed buttons show the selected texture; selectedButtonStyle uses that texture for all of
    // its states, so a highlighted list entry looks pressed without being clicked.
    buttonStyle.active = buttonStyle_selected;
    buttonStyle.alignment = TextAnchor.MiddleCenter;
    buttonStyle.font = font;
    buttonStyle.wordWrap = true;
    
    selectedButtonStyle = new GUIStyle();
    selectedButtonStyle.normal = buttonStyle_selected;
    selectedButtonStyle.hover = buttonStyle_selected;
    selectedButtonStyle.active = buttonStyle_selected;
    selectedButtonStyle.font = font;
    selectedButtonStyle.alignment = TextAnchor.MiddleCenter;
    selectedButtonStyle.wordWrap = true;
    
    windowstyle_normal = new GUIStyleState();
    windowstyle_normal.background = (Texture2D) Resources.Load("button");
    
    windowstyle = new GUIStyle();
    windowstyle.normal = windowstyle_normal;
    windowstyle.font = font;
    windowstyle.fontSize = 14;
    windowstyle.wordWrap = true;
    
    inWindowStyle_normal = new GUIStyleState();
    inWindowStyle_normal.background = (Texture2D) Resources.Load("white");
    
    inWindowStyle = new GUIStyle();
    inWindowStyle.normal = inWindowStyle_normal;
    inWindowStyle.font = font;
    inWindowStyle.fontSize = 14;
    inWindowStyle.wordWrap = true;
    
    logStyle_normal = new GUIStyleState();
    logStyle_normal.background = (Texture2D) Resources.Load("logwindow");
    
    logStyle = new GUIStyle();
    logStyle.normal = logStyle_normal;
    logStyle.font = font;
    logStyle.fontSize = 14;
    logStyle.wordWrap = true;
    
    itemListStyle_normal = new GUIStyleState();
    itemListStyle_normal.background = (Texture2D) Resources.Load("itemwindow");
    
    itemListStyle = new GUIStyle();
    itemListStyle.normal = itemListStyle_normal;
    itemListStyle.font = font;
    itemListStyle.fontSize = 14;
    itemListStyle.alignment = TextAnchor.MiddleCenter;
    itemListStyle.wordWrap = true;
    
    headerStyle = new GUIStyle();
    headerStyle.font = font;
    headerStyle.fontSize = 24;
    headerStyle.alignment = TextAnchor.MiddleCenter;
    
    storyStyle = new GUIStyle();
    storyStyle.font = font;
    storyStyle.fontSize = 16;
    storyStyle.alignment = TextAnchor.MiddleCenter;
    storyStyle.wordWrap = true;
    
    messageBoxStyle = new GUIStyle();
    messageBoxStyle.font = font;
    messageBoxStyle.wordWrap = true;
    messageBoxStyle.alignment = TextAnchor.MiddleCenter;
    messageBoxStyle.fontSize = 14;
    
    // Background and foreground start with the general pictures; ShowPicture later replaces the
    // textures inside these same state objects.
    backgroundStyle = new GUIStyle();
    backgroundStyle_normal = new GUIStyleState();
    backgroundStyle_normal.background = (Texture2D) Resources.Load("general2back");
    backgroundStyle.normal = backgroundStyle_normal;
    
    foregroundStyle = new GUIStyle();
    foregroundStyle_normal = new GUIStyleState();
    foregroundStyle_normal.background = (Texture2D) Resources.Load("general2");
    foregroundStyle.normal = foregroundStyle_normal;
    foregroundStyle.stretchHeight = true;
    foregroundStyle.stretchWidth = true;
  }
  
  /// <summary>
  /// Start order matters: styles and the audio channel are needed by PlaySound and ShowPicture, and
  /// the lists must exist before GameMain.Initialize so any feedback it triggers has a queue to
  /// land in.
  /// </summary>
  private void Start() {
    ready = false;
    
    InitializeStyles();
    
    logScrollPosition = new Vector2(0,0);
    itemScrollPosition = new Vector2(0,0);
    
    // Default items shown in shop
    filterType = Item.ItemType.Food;
    
    frontPicture = (Texture2D) Resources.Load("general2");
    backPicture = (Texture2D) Resources.Load("general2back");
    
    // The channel is added to the main camera's object before the first PlaySound, which reads
    // backgroundChannel.
    backgroundChannel = (AudioSource) Camera.main.gameObject.AddComponent("AudioSource");
    this.PlaySound("BackgroundNoisePassive");
    
    log = new List<string>();
    backlog = new List<string>();
    delayedMessages = new List<string>();
    
    showitems = new List<Item>();
    
    // GameMain reports back through gui, so it is registered before initialization.
    GameMain.gui = this;
    GameMain.Initialize();
    
    // Queues the general picture and active background noise; they take effect when Update reaches
    // them, replacing the passive sound started above.
    ReturnToMain();
    
    // Ready!
    ready = true;
    
    // Initial stuff
    GameMain.day = 1;
    // Day 1 is set after ready, and UpdateStats copies it and the other stats into the displayed
    // fields before StartDay queues the first day's lines.
    UpdateStats();
    
    GameMain.StartDay();
  }
  
  /// <summary>
  /// Releases at most one backlog line per frame once its countdown expires, runs its command or
  /// stat tag, then adds the frame time to the play-time statistic.
  /// </summary>
  private void Update() {
    // No line is released while a message box is open, so text queued after a box waits until the
    // box is gone.
    if (backlog.Count > 0 && messageBox == null) {
      backlogempty = false;
      linedelayleft -= Time.deltaTime;
      if (linedelayleft <= 0) {
        // A backtick splits text from tags: "Day 3 has started.`day" gives two parts, "`delay"
        // gives "" and "delay", and "You pay Y40 in rent.`cash`-40" gives three parts.
        string[] split = backlog[0].Split(new string[] {"`"}, StringSplitOptions.None);
        if (split.Length > 1) {
          // With a bare tag the displayed stat is copied from GameMain, jumping straight to its
          // current value at this line.
          if (split.Length == 2) {
            switch (split[1]) {
              case "day":
              lday = GameMain.day;
              break;
              case "cash":
              lcash = GameMain.cash;
              break;
              case "depression":
              ldepression = GameMain.depression;
              break;
              case "courage":
              lcourage = GameMain.courage;
              break;
              case "social":
              lsocial = GameMain.social;
              break;
              
              case "hope":
              lhope = GameMain.hope;
              break;
              case "health":
              lhealth = GameMain.health;
              break;
              // Opens a box with the next argument; the command line itself is not logged, and
              // returning keeps this frame from releasing more.
              case "messagebox":
              messageBox = new MessageBox(delayedMessages[0]);
              delayedMessages.Remove(delayedMessages[0]);
              backlog.Remove(backlog[0]);
              linedelayleft = linedelay;
              if (backlog.Count == 0) {
                backlogempty = true;
                UpdateStats();
              }
              return;
              // Opens the ending box from the first two arguments, title then text, as queued by
              // ShowEnding, and returns without logging.
              case "endbox":
              messageBox = new MessageBox(delayedMessages[0],delayedMessages[1], true);
              linedelayleft = linedelay;
              if (backlog.Count == 0) {
                backlogempty = true;
                UpdateStats();              
              }
              return;
              // The picture changes and the next line follows after only 0.01 seconds, so a
              // picture command does not cost a full line delay.
              case "picture":
              ShowPicture(delayedMessages[0]);
              delayedMessages.Remove(delayedMessages[0]);
              backlog.Remove(backlog[0]);
              linedelayleft = 0.01f;
              if (backlog.Count == 0) {
                backlogempty = true;
                UpdateStats();              
              }
              return;
              // Same short delay as a picture command; the sound change is not logged.
              case "bgsound":
              PlaySound(delayedMessages[0]);
              delayedMessages.Remove(delayedMessages[0]);
              backlog.Remove(backlog[0]);
              linedelayleft = 0.01f;
              if (backlog.Count == 0) {
                backlogempty = true;
                UpdateStats();              
              }
              return;
              // Removes the command and holds the next line back for four seconds.
              case "delay":
              backlog.Remove(backlog[0]);
              linedelayleft = 4.0f;
              if (backlog.Count == 0) {
                backlogempty = true;
                UpdateStats();              
              }
              return;
            }
          }
          else {
            // With a delta the displayed stat is shifted instead of copied: "`cash`50" adds 50 to
            // lcash; the delta text is parsed with Convert.ToInt32, so "-40" subtracts 40.
            int val = System.Convert.ToInt32(split[2]);
            switch (split[1]) {
              case "day":
              lday += val;
              break;
              case "cash":
              lcash += val;
              break;
              case "depression":
              ldepression += val;
              break;
              case "courage":
              lcourage += val;
              break;
              case "social":
              lsocial += val;
              break;
              case "hope":
              lhope += val;
              break;
              case "health":
              lhealth += val;
              break;
            }
          }
        }
        // Text lines, with any stat tag still attached, go to the log and the countdown restarts.
        log.Add(backlog[0]);
        backlog.Remove(backlog[0]);
        linedelayleft = linedelay;
      }
      // Once the queue drains, all displayed stats are resynced with GameMain, so a shift missed
      // by the tags is corrected here.
      if (backlog.Count == 0) {
        backlogempty = true;
        UpdateStats();
      }
    }
    
    // Any exception from updating the play-time statistic is swallowed, so Update finishes for the
    // frame.
    try {
      GameMain.stat.playTime += Time.deltaTime;
    }
    catch (Exception) {
      
    }
  }
  
  /// <summary>
  /// Copies every GameMain stat into the displayed fields at once, ignoring where the backlog has
  /// reached.
  /// </summary>
  public void UpdateStats() {
    lday = GameMain.day;
    lcash = GameMain.cash;
    ldepression = GameMain.depression;
    lcourage = GameMain.courage;
    lsocial = GameMain.social;
    lhope = GameMain.hope;
    lhealth = GameMain.health;
  }
  
  /// <summary>
  /// The sound and prompt are queued, but allowaction is set immediately; OnGUI still hides the
  /// buttons until the prompt and everything before it has been released.
  /// </summary>
  public void AllowAction() {
    ChangeSound("BackgroundNoiseActive");
    GMsg("<Please choose an action.>");
    allowaction = true;
  }
  
  /// <summary>
  /// Switching to GoToSleep removes the action column; the sleep button appears once the queued
  /// lines have played.
  /// </summary>
  public void EndTurn() {
    ChangePicture("general");
    ChangeSound("BackgroundNoisePassive");
    GMsg("The day has ended.");
    allowaction = false;
    mode = MenuMode.GoToSleep;
  }
  
  /// <summary>
  /// Silence is queued, so it takes effect when reached in the backlog, just before the ending
  /// lines queued by ShowEnding.
  /// </summary>
  public void EndGame(GameMain.EndingFlag ending) {
    ChangeSound("Silence");
    this.ShowEnding(ending);
    
  }
  
  /// <summary>
  /// Sets the camera colour (white only for SocietyEnd, otherwise black) and queues the title and
  /// text as two arguments for an "endbox" command, preceded by a four-second delay.
  /// </summary>
  public void ShowEnding(GameMain.EndingFlag ending) {
    Camera.main.backgroundColor = Color.black;
    string message = string.Empty;
    
    switch (ending) {
      case GameMain.EndingFlag.DepressionEnd:
      delayedMessages.Add("Goodbye, cruel world.");
      message = "You have suffered for long enough. You suffer every day, yet you keep on living. Enough. If there's such an easy way out, why do you keep struggling? Society never wanted you anyways. You were always alone in this world. Nobody is going to miss you.\n\nYet, tears roll down your cheeks as you put your head into the noose. Could life really have been different? Would it really have been possible for you to be happy?\n\nWell...none of that matters now. This is the end.\n\nGoodbye, cruel world...";
      break;
      case GameMain.EndingFlag.HealthEnd:
      delayedMessages.Add("I can't...move...anymore...");
      message = "You feel terrible. Dizzy, nauseous, a splitting headache, and your entire body aches. You try to get up, but you can barely even move your arms and legs. Coughing to the point where you almost suffocate, you realize you should take better care of yourself.\n\nBut you can't even get up anymore. And despite the pain, you're starting to feel sleepy. It couldn't be...that it's already...too late...?\n\nAs you think that, you slowly lose consciousness...";
      break;
      case GameMain.EndingFlag.RentEnd:
      delayedMessages.Add("When life collapses");
      message = "You read the letter again, and again, and again. But its contents do not change. You, who cannot even go outside without having a panic attack, will be homeless by the end of the week. Your home, the only safe place in this merciless world, will be taken from you.\n\nThat's where it has to end. There is nothing left in your life. Your life was already incredibly cruel, and it will only get worse from here on. If that is how life will be...\n\n...then you would much prefer death.";
      break;
      case GameMain.EndingFlag.SocietyEnd:
      Camera.main.backgroundColor = Color.white;
      delayedMessages.Add("A new life");
      message = "You step outside. You walk around in the open. You interact with people on the street. You buy from store clerks without any trouble. And then, at some point, you start to notice.\n\nOnly a short time ago, you were unable to even go outside. Yet here you are, freely walking through crowded streets. Talking to strangers. Free to go wherever you want to go without fear of humiliation.\n\nNaturally, this life is still far from perfect. But you've overcome problems others couldn't even imagine. No matter what problems you will face in the future, you will overcome them.\n\nStep by step, you will overcome all obstacles to live the life you want to live, go where you want to go, and do what you want to do. The future is looking bright.";
      break;
    }
    
    // The second argument is the ending text with the day count appended, e.g. "...(Play time: 42
    // days)"; it is read as delayedMessages[1] after the title added above.
    delayedMessages.Add(message + "\n\n(Play time: " + GameMain.day + " days)");
    GMsg("`delay");
    GMsg("`endbox");
  }
  
  /// <summary>
  /// Queues a line; anything after a backtick is a tag handled by Update and hidden by DisplayLog.
  /// </summary>
  public void GMsg(string message) {
    backlog.Add(message);
  }
  
  /// <summary>
  /// Queues a picture change by name; ShowPicture runs when Update reaches the command.
  /// </summary>
  public void ChangePicture(string name) {
    delayedMessages.Add(name);
    GMsg("`picture");
  }
  
  /// <summary>
  /// Maps a picture name to its number of numbered variants and swaps the foreground and background
  /// textures; names not listed leave both unchanged.
  /// </summary>
  public void ShowPicture(string name) {
    int variants = -1;
    
    switch (name) {
      case "anime":
      variants = 5;
      break;
      case "board":
      variants = 5;
      break;
      case "game":
      variants = 5;
      break;
      case "general":
      variants = 5;
      break;
      case "manga":
      variants = 5;
      break;
      case "mmo":
      variants = 5;
      break;
      case "welfare":
      variants = 3;
      break;
      case "work":
      variants = 5;
      break;
      case "shopanime":
      variants = 0;
      break;
      case "shopfood":
      variants = 0;
      break;
      case "shopgames":
      variants = 0;
      break;
      case "shopmanga":
      variants = 0;
      break;
      case "outside":
      variants = 0;
      break;
    }
    
    if (variants == -1) {
      return;
    }
    
    string picname = name;
    // With variants, a random suffix from 1 to the count is added: Next(5) gives 0 to 4, so
    // "anime" becomes "anime1" to "anime5", and "welfare" becomes "welfare1" to "welfare3"; a
    // count of 0 uses the name as is, e.g. "outside".
    if (variants > 0) {
      int num = new System.Random().Next(variants) + 1;
      picname += num;
    }
    
    // The backdrop is the chosen foreground name plus "back", e.g. "anime3back" or "outsideback".
    string bpicname = picname + "back";
    
    foregroundStyle_normal.background = (Texture2D) Resources.Load(picname);
    foregroundStyle.normal = foregroundStyle_normal;
    
    backgroundStyle_normal.background = (Texture2D) Resources.Load(bpicname);
    backgroundStyle.normal = backgroundStyle_normal;
  }
  
  /// <summary>
  /// Queues a background sound change by name; PlaySound runs when Update reaches the command.
  /// </summary>
  public void ChangeSound(string name) {
    delayedMessages.Add(name);
    GMsg("`bgsound");
  }
  
  /// <summary>
  /// Plays the named clip on a loop on the single background channel; "Silence" or the mute flag
  /// stops the channel instead.
  /// </summary>
  public void PlaySound(string name) {
    currentsound = name;
    // currentsound is recorded before this check, so a track requested while muted is what
    // MuteButton resumes.
    if (name == "Silence" || mute) {
      backgroundChannel.Stop();
      return;
    }
    
    // Requesting the clip that is already loaded does nothing, so repeated ChangeSound calls do
    // not restart the loop.
    if (backgroundSound != null && backgroundSound.name == name) {
      return;
    }
    
    try {
      backgroundSound = (AudioClip) Resources.Load(name);
      backgroundChannel.clip = backgroundSound;
      backgroundChannel.loop = true;
      backgroundChannel.Play();
    }
    catch( Exception) {
      // If loading or playing the requested clip throws, the passive background noise is played
      // instead.
      backgroundSound = (AudioClip) Resources.Load("BackgroundNoisePassive");
      backgroundChannel.clip = backgroundSound;
      backgroundChannel.loop = true;
      backgroundChannel.Play();
    }
  }
  
  public void Msg(string message) {
    GMsg(message);
  }
  
  // IGUI Stuff
  // ItemFeedback(): Feedback for popular entertainment items
  public void ItemFeedback(Item item) {
    // Food gets no text here; FoodFeedback reports eating separately.
    if (item.type == Item.ItemType.Food) {
      return;
    }
    
    ChangeSound("BackgroundNoisePassive");
    switch (item.type) {
      case Item.ItemType.Anime:
      ChangePicture("anime");
      GMsg("You watch " + item.name + ".");
      break;
      case Item.ItemType.Manga:
      ChangePicture("manga");
      GMsg("You read " + item.name + ".");
      break;
      case Item.ItemType.Game:
      ChangePicture("game");
      // A game with usesLeft of zero or less is reported as finished rather than played.
      if (item.usesLeft > 0) {
        GMsg("You play " + item.name + ".");
      }
      else {
        GMsg("You finish " + item.name + ".");
      }
      break;
    }
    // Holds the next line back four seconds after the activity text.
    GMsg("`delay");
  }
  
  /// <summary>
  /// The "day" tag copies GameMain.day into the display when this line appears.
  /// </summary>
  public void DayFeedback(int day) {
    ChangeSound("BackgroundNoisePassive");
    ChangePicture("general");
    GMsg("Day " + day + " has started.`day");
  }
  
  // Almost every action has some kind of cost/gain, yet only a few of those deserve some extra bit
  // of text. That is what these are for.
  public void CashFeedback(int amount) {
    if (amount != 0) {
      if (amount < 0) {
        GMsg("You spend " + currency + Math.Abs(amount) + ".`cash");
      }
      else {
        GMsg("You gain " + currency + amount + "!`cash");
      }
    }
  }
  
  /// <summary>
  /// Same pattern as CashFeedback for depression: positive reads as an increase, negative as a
  /// decrease, and the bare tag resyncs the displayed value.
  /// </summary>
  public void DepressionFeedback(int amount) {
    if (amount != 0) {
      if (amount > 0) {
        GMsg("Your depression increases by " + amount + ".`depression");
      }
      else {
        GMsg("Your depression decreases by " + Math.Abs(amount) + ".`depression");
      }
    }
  }
  
  /// <summary>
  /// Zero is skipped; the bare courage tag copies GameMain.courage into the display when the line
  /// appears.
  /// </summary>
  public void CourageFeedback(int amount) {
    if (amount != 0) {
      if (amount > 0) {
        GMsg("You gain " + amount + " courage.`courage");
      }
      else {
        GMsg("You lose " + Math.Abs(amount) + " courage.`courage");
      }
    }
  }
  
  /// <summary>
  /// Zero is skipped; the bare social tag copies GameMain.social into the display when the line
  /// appears.
  /// </summary>
  public void SocialFeedback(int amount) {
    if (amount != 0) {
      if (amount > 0) {
        GMsg("You gain " + amount + " social contact.`social");
      }
      else {
        GMsg("You lose " + Math.Abs(amount) + " social contact.`social");
      }
    }
  }
  
  /// <summary>
  /// Zero is skipped; the bare hope tag copies GameMain.hope into the display when the line
  /// appears.
  /// </summary>
  public void HopeFeedback(int amount) {
    if (amount != 0) {
      if (amount > 0) {
        GMsg("You gain " + amount + " hope.`hope");
      }
      else {
        GMsg("You lose " + Math.Abs(amount) + " hope.`hope");
      }
    }
  }
  
  /// <summary>
  /// Zero is skipped; the bare health tag copies GameMain.health into the display when the line
  /// appears.
  /// </summary>
  public void HealthFeedback(int amount) {
    if (amount != 0) {
      if (amount > 0) {
        GMsg("Your health increases by " + amount + ".`health");
      }
      else {
        GMsg("Your health decreases by " + Math.Abs(amount) + ".`health");
      }
    }
  }
  
  public void ParentFeedback(int amount) {
    if (amount != 0) {
      // A delta tag shifts the displayed cash by exactly this amount at this line:
      // ParentFeedback(50) queues "...`cash`50", raising lcash by 50.
      GMsg("You receive " + currency + amount + " from your parents.`cash`" + amount);
    }
  }

  public void WelfareFeedback(int amount) {
    if (amount != 0) {
      GMsg("You receive " + currency + amount + " in welfare.`cash`" + amount);
    }
  }
	
  public void MMOSubscriptionFeedback(int amount) {
    if (amount != 0) {
      // The amount is negated in the tag so the display drops: MMOSubscriptionFeedback(15) ends in
      // "`cash`-15".
      GMsg("You pay " + currency + amount + " for your MMO subscription.`cash`" + (-amount));
    }
  }
  
  public void RentFeedback(int amount) {
    if (amount != 0) {
      // As with the subscription, RentFeedback(40) ends in "`cash`-40", lowering the displayed
      // cash by 40.
      GMsg("You pay " + currency + amount + " in rent.`cash`" + (-amount));
    }
  }
  
  // When a person is forced to be "idle" for a day, this is used in the secondary effect
  public void IllnessFeedback(int amount) {
    // The amount argument is not used in the message.
    GMsg("You are unable to do anything today due to illness.");
  }
  
  public void FoodFeedback(Item item) {
    GMsg("You eat your " + item.name + ".");
  }
  
  public void FoodFailedFeedback() {
    // The health tag resyncs displayed health when this line appears.
    GMsg("You don't have anything to eat today!`health");
  }
  
  public void FoodFinishFeedback() {
    // Scans the owned items for any food and queues a box only if none is left.
    bool found = false;
    for (int i = 0; i < GameMain.items.Count; i++) {
      if (GameMain.items[i].type == Item.ItemType.Food) {
        found = true;
        break;
      }
    }
    if (!found) {
      delayedMessages.Add("That was your last food. It is\n recommended that you buy new food.");
      GMsg("`messagebox");
    }
  }
  
  public void BoardFeedback() {
    ChangeSound("BackgroundNoiseActive");
    ChangePicture("board");
    GMsg("You spend your day browsing textboards.");
    GMsg("`delay");
  }
  
  public void MMOFeedback() {
    ChangeSound("BackgroundNoiseActive");
    ChangePicture("mmo");
    GMsg("You play MMORPGs all day.");
    GMsg("`delay");
  }
  
  public void InvoluntaryMMOFeedback() {
    ChangeSound("BackgroundNoiseActive");
    ChangePicture("mmo");
    GMsg("You decide to spend today playing that one awesome MMO again.");
    GMsg("`delay");
  }
  
  public void OutsideFeedback() {
    ChangePicture("outside");
    ChangeSound("Silence");
    GMsg("You muster up all of your courage and step outside.");
    GMsg("`delay");
  }
  
  public void OutsideFinishFeedback() {
    // The message is chosen by social contact in steps of ten: social 35 fails the checks below
    // 11, 21 and 31 and matches below 41, giving "You managed to spend some time outside by
    // avoiding people."
    if (GameMain.social < 11) {
      delayedMessages.Add("That was one of the worst experiences you've ever had in your life.");
    }
    else if (GameMain.social < 21) {
      delayedMessages.Add("The outside world was absolutely terrifying.");
    }
    else if (GameMain.social < 31) {
      delayedMessages.Add("That was extremely stressful. Fortunately the streets were practically empty.");
    }
    else if (GameMain.social < 41) {
      delayedMessages.Add("You managed to spend some time outside by avoiding people.");
    }
    else if (GameMain.social < 51) {
      delayedMessages.Add("Walking past people was a scary experience, but fortunately nobody recognized you.");
    }
    else if (GameMain.social < 61) {
      delayedMessages.Add("You managed to walk through crowded streets.");
    }
    else if (GameMain.social < 71) {
      delayedMessages.Add("You were able to walk around outside, and even answered a question somebody asked you.");
    }
    else if (GameMain.social < 81) {
      delayedMessages.Add("You were no longer anxious about walking around in the open.");
    }
    else if (GameMain.social < 91) {
      delayedMessages.Add("While outside, you had casual conversations with people.");
    }
    else if (GameMain.social < 96) {
      delayedMessages.Add("The outside world...it isn't so bad after all.");
    }
    
    // The same bound as the last branch, so a box command is queued only when an argument was
    // added; at 96 or above neither is queued.
    if (GameMain.social < 96) {
      GMsg("`messagebox");
    }
  }
  
  public void WorkFeedback() {
    ChangeSound("BackgroundNoiseActive");
    ChangePicture("work");
    GMsg("You spend all day doing work on the internet for money.");
    GMsg("`delay");
  }
  
  public void WelfareApplyFeedback() {
    ChangeSound("BackgroundNoisePassive");
    ChangePicture("welfare");
    GMsg("You apply for welfare money.");
    GMsg("`delay");
  }
  
  public void WelfareChangeFeedback(int amount) {
    // Zero means refusal, a positive amount is a plain log line, and a negative amount opens a box
    // quoting the new income from GameMain.welfare_income.
    if (amount == 0) {
      GMsg("However, your application was refused.");
    }
    else if (amount > 0) {
      GMsg("You will be granted an additional " + currency + amount + " per week in welfare!");
    }
    else if (amount < 0) {
      delayedMessages.Add("The government has decided to lower your welfare income by " + currency +  Math.Abs(amount) + " to " + currency + GameMain.welfare_income + ".");
      GMsg("`messagebox");
    }
  }
  
  public void WelfareFailFeedback() {
    ChangeSound("BackgroundNoisePassive");
    ChangePicture("welfare");
    GMsg("You spend all day preparing your application, but in the end you don't have the courage to send it.");
    GMsg("`delay");
  }
  
  public void WorkFinishFeedback(int amount) {
    if (amount == 0) {
      GMsg("You were unable to find internet work today.");
    }
    else {
      GMsg("You managed to earn " + currency + amount + " today.`cash");
    }
  }
  
  public void MMOFailFeedback() {
    delayedMessages.Add("Your account is blocked until you pay your unpaid subscription fees.");
    GMsg("`messagebox");
    // Returns to the main screen and sets allowaction again, since MMOButton cleared it before the
    // attempt failed.
    ReturnToMain();
  }
  
  public void MMOCantFeedback() {
    GMsg("You strongly regret being unable to play your MMO.");
  }
  
  public void ParentDropFeedback(int amount) {
    if (amount != 0) {
      // Nonzero drops only; if GameMain.parent_income is still above zero the box reports the
      // reduced amount, otherwise it reports that support has ended.
      if (GameMain.parent_income != 0) {
        delayedMessages.Add("Due to financial problems, your parents have decided to send you " + currency + Math.Abs(amount) + " less per week. You now get " + currency + GameMain.parent_income + " per week.");
        GMsg("`messagebox");
      }
      else {
        delayedMessages.Add("Your parents are in serious financial trouble, and they can no longer support you. You will no longer get money from your parents.");
        GMsg("`messagebox");
      }
    }
  }
  
  public void GetSickFeedback(int duration) {
    // Duration picks the wording: below 2 (including 0 or negative) "sick", 2 "very sick", 3
    // "incredibly sick", 4 and above "about to die".
    if (duration < 2) {
      delayedMessages.Add("You feel sick.");
      GMsg("`messagebox");
    }
    else if (duration < 3) {
      delayedMessages.Add("You feel very sick.");
      GMsg("`messagebox");
    }
    else if (duration < 4) {
      delayedMessages.Add("You feel incredibly sick.");
      GMsg("`messagebox");
    }
    else {
      delayedMessages.Add("You feel like you're about to die.");
      GMsg("`messagebox");
    }
  }
  
  /// <summary>
  /// Scales a virtual x or width to pixels, rounded to a whole number: on a 1280-pixel screen
  /// ConvertX(25) is 25/100*1280 = 320.
  /// </summary>
  public static float ConvertX(float x) {
    return Convert.ToInt32((x / VIRTUAL_WIDTH) * Screen.width);
  }
  
  /// <summary>
  /// Scales a virtual y or height the same way: on a 720-pixel screen ConvertY(37.5f) is
  /// 37.5/75*720 = 360.
  /// </summary>
  public static float ConvertY(float y) {
    return Convert.ToInt32((y / VIRTUAL_HEIGHT) * Screen.height);
  }
  
  // General display functions
  private void DisplayTitle() {
    // Title image across the top centre, virtual x 30 to 70 and y 0 to 10.
    GUI.Box(
      new Rect(ConvertX(30),ConvertY(0),ConvertX(40),ConvertY(10)),
      (Texture) Resources.Load("title"),
      pictureStyle
    );
  }
  
  private void DisplayStats() {
    // Shows the displayed copies, not GameMain's values, so numbers change as their log lines
    // appear.
    GUI.Box(
      new Rect(ConvertX(2.5f),ConvertY(12.5f),ConvertX(20),ConvertY(40)),
      "Day " + lday + "\n\nCash: " + currency + lcash + "\n\nDepression: " + ldepression + "\n\nCourage: " + lcourage + "\nHope: " + lhope + "\nHealth: " + lhealth + "\n\nSocial contact: " + lsocial,
      itemListStyle
    );
  }
  
  private void DisplayLog() {
    string mytext = string.Empty;
    // Builds the text newest first, keeping only the part before the first backtick so tags never
    // show.
    for (int i = log.Count - 1; i > -1; i--) {
      if (i > -1) {
        mytext += log[i].Split(new string[] {"`"}, StringSplitOptions.None)[0] + "\n";
      }
    }
    
    // The inner view is narrower than the frame and the last argument forces a vertical bar, so
    // only vertical scrolling is offered.
    logScrollPosition = GUI.BeginScrollView(
      new Rect(ConvertX(25),ConvertY(55),ConvertX(50),ConvertY(19.5f)),
      logScrollPosition,
      new Rect(ConvertX(25),ConvertY(55),ConvertX(47.5f),ConvertY(200)),
      false,
      true
    );
    GUI.TextArea(
      new Rect(ConvertX(26),ConvertY(55),ConvertX(48),ConvertY(200)),
      mytext,
      logStyle
    );
    GUI.EndScrollView();
  }
  
  private void DisplayItems() {
    // Content height is 7.5 units per entry, at least the 47.5-unit frame: 10 entries give 75
    // units and scroll, 3 entries give 22.5 and are raised to 47.5.
    float height = showitems.Count * 7.5f;
    if (height < 47.5f) {
      height = 47.5f;
    }
    itemScrollPosition = GUI.BeginScrollView(
      new Rect(ConvertX(5),ConvertY(12.5f),ConvertX(65),ConvertY(47.5f)),
      itemScrollPosition,
      new Rect(ConvertX(5),ConvertY(12.5f),ConvertX(62.5f),ConvertY(height)),
      false,
      true
    );
    
    GUI.Box(new Rect(ConvertX(5),ConvertY(12.5f),ConvertX(62.5f),ConvertY(47.5f)), GUIContent.none, itemListStyle);
    
    // Entries are stacked in 7.5-unit rows from y 12.5; in the shop each label gets its price,
    // e.g. "Name (Y20)".
    for (int i = 0; i < showitems.Count; i++) {
      string text = showitems[i].name;
      if (mode == MenuMode.Shop) {
        text += " (" + currency + showitems[i].price + ")";
      }
      
      // The highlighted entry is drawn with the selected style and its click is ignored; clicking
      // any other entry selects it.
      if (selectedItem != i) {
        if (
          GUI.Button(
            new Rect(ConvertX(5),ConvertY(12.5f + 7.5f * i),ConvertX(62.5f),ConvertY(7.5f)),
            text,
            buttonStyle
          )
        ) {
          selectedItem = i;
        }
      }
      else {
        GUI.Button(
          new Rect(ConvertX(5),ConvertY(12.5f + 7.5f * i),ConvertX(62.5f),ConvertY(7.5f)),
          text,
          selectedButtonStyle
        );
      }
      
    }
    GUI.EndScrollView();
    
    string mytext = string.Empty;
    // The right-hand panel shows the selected entry's name, price in the shop, and description,
    // and stays empty with nothing selected.
    if (selectedItem > -1) {
      Item currItem = showitems[selectedItem];
      mytext = currItem.name + "\n\n";
      if (mode == MenuMode.Shop) {
        mytext += "Price: " + currency + currItem.price + "\n\n";
      }
      mytext += currItem.description;
    }
    else {
      mytext = string.Empty;
    }
    
    GUI.Box(
      new Rect(ConvertX(72.5f),ConvertY(12.5f),ConvertX(27.5f),ConvertY(47.5f)),
      mytext,
      itemListStyle
    );
  }
  
  /// <summary>
  /// Shares its slot with the shop's buy button; the label names the action, e.g. "Watch".
  /// </summary>
  private void DisplayUseButton(string text) {
    if (
      GUI.Button(
        new Rect(ConvertX(20),ConvertY(65),ConvertX(20),ConvertY(5)),
        text,
        buttonStyle
      )
    ) {
      UseItemButton();
    }
  }
  
  private void DisplayCancelButton() {
    if (
      GUI.Button(
        new Rect(ConvertX(60),ConvertY(65),ConvertX(20),ConvertY(5)),
        "Back",
        buttonStyle
      )
    ) {
      ReturnToMain();
    }
  }
  
  /// <summary>
  /// A click with nothing selected only opens a hint box; GameMain.BuyItem decides whether the
  /// purchase succeeds.
  /// </summary>
  private void DisplayBuyButton() {
    if (
      GUI.Button(
        new Rect(ConvertX(20),ConvertY(65),ConvertX(20),ConvertY(5)),
        "Buy",
        buttonStyle
      )
    ) {
      if (selectedItem < 0) {
        messageBox = new MessageBox("Please select an item to buy first.");
        return;
      }
      if (GameMain.BuyItem(showitems[selectedItem])) {
        messageBox = new MessageBox("Bought " + showitems[selectedItem].name + "!");
        // The item is read before FilterShopItems, which replaces showitems and resets the
        // selection; the refresh then drops entries that are now sold out.
        GMsg("Bought " + showitems[selectedItem].name + " (" + currency + showitems[selectedItem].price + ").`cash");
        FilterShopItems(filterType);
      }
      else {
        messageBox = new MessageBox("You don't have enough money to buy that!");
      }
    }
  }
  
  /// <summary>
  /// Rebuilds showitems from the matching catalogue (food for any other type) and queues the
  /// matching shop picture and the passive sound.
  /// </summary>
  private void FilterShopItems(Item.ItemType type) {
    filterType = type;
    selectedItem = -1;
    List<Item> items;
    switch (type) {
      case Item.ItemType.Anime:
      items = GameMain.anime;
      break;
      case Item.ItemType.Manga:
      items = GameMain.manga;
      break;
      case Item.ItemType.Game:
      items = GameMain.games;
      break;
      default:
      items = GameMain.food;
      break;
    }
    
    // A new list is built, so the catalogue lists are not changed; only entries that are not sold
    // out and are released are kept.
    showitems = new List<Item>();
    for (int i=0; i < items.Count; i++) {
      if (!items[i].soldOut && items[i].Released()) {
        showitems.Add(items[i]);
      }
    }
    
    ChangeSound("BackgroundNoisePassive");
    switch (type) {
      case Item.ItemType.Anime:
      ChangePicture("shopanime");
      break;
      case Item.ItemType.Manga:
      ChangePicture("shopmanga");
      break;
      case Item.ItemType.Game:
      ChangePicture("shopgames");
      break;
      case Item.ItemType.Food:
      ChangePicture("shopfood");
      break;
    }
  }
  
  // Calls appropriate GUI functions above
  private void OnGUI() {
    // Draws the current screen each GUI event; nothing is drawn until Start has finished.
    if (!ready) {
      return;
    }
    
    // Once an ending is set and its box is open, only the box is drawn and every other panel is
    // skipped.
    if (GameMain.endingFlag != GameMain.EndingFlag.None && messageBox != null && messageBox.ending) {
      messageBox.Display();
      return;
    }
    
    // Full-screen backdrop in virtual units 100 by 75, using the texture ShowPicture last set.
    GUI.Box(
      new Rect(ConvertX(0),ConvertY(0),ConvertX(100),ConvertY(75)),
      string.Empty,
      backgroundStyle
    );
    // The foreground picture appears only on the main and sleep screens, centred at virtual x 25
    // to 75.
    if (mode == MenuMode.Main || mode == MenuMode.GoToSleep) {
      GUI.Box(
        new Rect(ConvertX(25),ConvertY(16.25f),ConvertX(50),ConvertY(37.5f)),
        string.Empty,
        foregroundStyle
      );
    }
    switch (mode) {
      case MenuMode.None:
      break;
      case MenuMode.Main:
      DisplayTitle();
      DisplayStats();
      DisplayLog();
      // An open box replaces the buttons; returning here keeps them from being drawn or clicked
      // beneath it.
      if (messageBox != null) {
        messageBox.Display();
        return;
      }
      
      // Actions need both flags: allowaction from AllowAction or ReturnToMain, and an empty
      // backlog so events finish playing first. Buttons are spaced 5 units apart from y 10 to 55.
      if (allowaction && backlogempty) {
        if (
          GUI.Button(
            new Rect(ConvertX(SIDE_BUTTON_X),ConvertY(10),ConvertX(20),ConvertY(5)),
            "Buy things online",
            buttonStyle
          )
        ) {
          BuyButton();
        }
        if (
          GUI.Button(
            new Rect(ConvertX(SIDE_BUTTON_X),ConvertY(15),ConvertX(20),ConvertY(5)),
            "Browse textboards",
            buttonStyle
          )
        ) {
          BrowseButton();
        }
        if (
          GUI.Button(
            new Rect(ConvertX(SIDE_BUTTON_X),ConvertY(20),ConvertX(20),ConvertY(5)),
            "Watch anime",
            buttonStyle
          )
        ) {
          AnimeButton();
        }
        if (
          GUI.Button(
            new Rect(ConvertX(SIDE_BUTTON_X),ConvertY(25),ConvertX(20),ConvertY(5)),
            "Read manga",
            buttonStyle
          )
        ) {
          MangaButton();
        }
        if (
          GUI.Button(
            new Rect(ConvertX(SIDE_BUTTON_X),ConvertY(30),ConvertX(20),ConvertY(5)),
            "Play games",
            buttonStyle
          )
        ) {
          GameButton();
        }
        if (
          GUI.Button(
            new Rect(ConvertX(SIDE_BUTTON_X),ConvertY(35),ConvertX(20),ConvertY(5)),
            "Play MMORPGs",
            buttonStyle
          )
        ) {
          MMOButton();
        }
        if (
          GUI.Button(
            new Rect(ConvertX(SIDE_BUTTON_X),ConvertY(40),ConvertX(20),ConvertY(5)),
            "Go outside",
            buttonStyle
          )
        ) {
          OutsideButton();
        }
        if (
          GUI.Button(
            new Rect(ConvertX(SIDE_BUTTON_X),ConvertY(45),ConvertX(20),ConvertY(5)),
            "Do internet work",
            buttonStyle
          )
        ) {
          WorkButton();
        }
        if (
          GUI.Button(
            new Rect(ConvertX(SIDE_BUTTON_X),ConvertY(50),ConvertX(20),ConvertY(5)),
            "Apply for welfare",
            buttonStyle
          )
        ) {
          WelfareButton();
        }
        if (
          GUI.Button(
            new Rect(ConvertX(SIDE_BUTTON_X),ConvertY(55),ConvertX(20),ConvertY(5)),
            "View items",
            buttonStyle
          )
        ) {
          ItemButton();
        }
        string muteText = "Mute";
        if (mute) {
          muteText = "Unmute";
        }
        // The mute toggle appears only together with the action buttons.
        if (
          GUI.Button(
            new Rect(ConvertX(90),ConvertY(70),ConvertX(7.5f),ConvertY(2.5f)),
            muteText,
            buttonStyle
          )
        ) {
          MuteButton();
        }
        
      }
      
      break;
      
      case MenuMode.GoToSleep:
      DisplayTitle();
      DisplayStats();
      DisplayLog();
      
      if (messageBox != null) {
        messageBox.Display();
        return;
      }
      
      // The sleep button waits for the backlog, so the day's last lines are read before it can be
      // pressed.
      if (backlogempty) {
        if (
          GUI.Button(
            new Rect(ConvertX(SIDE_BUTTON_X),ConvertY(10),ConvertX(20),ConvertY(5)),
            "Go to sleep",
            buttonStyle
          )
        ) {
          // The mode is set back to Main before EndDay runs, so the main screen is active for
          // whatever EndDay queues.
          mode = MenuMode.Main;
          GameMain.EndDay();
        }
      }
      break;
      
      case MenuMode.Item:
      DisplayItems();
      if (messageBox != null) {
        messageBox.Display();
        return;
      }
      
      // The item list only views owned items, so it has a Back button and no use button.
      if (
        GUI.Button(
          new Rect(ConvertX(40),ConvertY(65),ConvertX(20),ConvertY(5)),
          "Back",
          buttonStyle
        )
      ) {
        ReturnToMain();
      }
      break;
      
      case MenuMode.Anime:
      DisplayItems();
      if (messageBox != null) {
        messageBox.Display();
        return;
      }
      
      // Anime, Manga and Game screens differ only in the use button's label; UseItemButton handles
      // all three.
      DisplayUseButton("Watch");
      DisplayCancelButton();
      break;
      
      case MenuMode.Manga:
      DisplayItems();
      if (messageBox != null) {
        messageBox.Display();
        return;
      }
      
      DisplayUseButton("Read");
      DisplayCancelButton();
      break;
      
      case MenuMode.Game:
      DisplayItems();
      if (messageBox != null) {
        messageBox.Display();
        return;
      }
      
      DisplayUseButton("Play");
      DisplayCancelButton();
      break;
      
      case MenuMode.Shop:
      // Entries and details are hidden while a box is open, while the tabs and cash stay visible.
      if (messageBox == null) {
        DisplayItems();
      }
      
      // The active tab is drawn with the selected style and its click is ignored; any other tab
      // refilters the list, which also clears the selection.
      if (filterType == Item.ItemType.Food) {
        GUI.Button(
          new Rect(ConvertX(5),ConvertY(5),ConvertX(20),ConvertY(5)),
          "Food",
          selectedButtonStyle
        );
      }
      else if (
        GUI.Button(
          new Rect(ConvertX(5),ConvertY(5),ConvertX(20),ConvertY(5)),
          "Food",
          buttonStyle
        )
      ) {
        FilterShopItems(Item.ItemType.Food);
      }
      
      if (filterType == Item.ItemType.Anime) {
        GUI.Button(
          new Rect(ConvertX(25),ConvertY(5),ConvertX(20),ConvertY(5)),
          "Anime",
          selectedButtonStyle
        );
      }
      else if (
        GUI.Button(
          new Rect(ConvertX(25),ConvertY(5),ConvertX(20),ConvertY(5)),
          "Anime",
          buttonStyle
        )
      ) {
        FilterShopItems(Item.ItemType.Anime);
      }
      
      if (filterType == Item.ItemType.Manga) {
        GUI.Button(
          new Rect(ConvertX(45),ConvertY(5),ConvertX(20),ConvertY(5)),
          "Manga",
          selectedButtonStyle
        );
      }
      else if (
        GUI.Button(
          new Rect(ConvertX(45),ConvertY(5),ConvertX(20),ConvertY(5)),
          "Manga",
          buttonStyle
        )
      ) {
        FilterShopItems(Item.ItemType.Manga);
      }
      
      if (filterType == Item.ItemType.Game) {
        GUI.Button(
          new Rect(ConvertX(65),ConvertY(5),ConvertX(20),ConvertY(5)),
          "Games",
          selectedButtonStyle
        );
      }
      else if (
        GUI.Button(
          new Rect(ConvertX(65),ConvertY(5),ConvertX(20),ConvertY(5)),
          "Games",
          buttonStyle
        )
      ) {
        FilterShopItems(Item.ItemType.Game);
      }
      
      // Cash here reads GameMain.cash directly, so it shows a purchase at once instead of waiting
      // for the backlog.
      GUI.TextArea(
        new Rect(ConvertX(86.25f),ConvertY(5),ConvertX(12.5f),ConvertY(5)),
        "Cash: " + currency + GameMain.cash,
        itemListStyle
      );
      
      // An open box hides the Buy and Back buttons.
      if (messageBox != null) {
        messageBox.Display();
        return;
      }
      
      DisplayBuyButton();
      DisplayCancelButton();
      
      break;
    }
  }
  
  // Button events
  public void BuyButton() {
    // The shop opens on the food tab each time.
    FilterShopItems(Item.ItemType.Food);
    mode = MenuMode.Shop;
  }
  
  public void BrowseButton() {
    // Clearing allowaction first removes the action column while GameMain handles the activity.
    allowaction = false;
    GameMain.BrowseBoards();
  }
  
  public void AnimeButton() {
    // Lists only owned anime in a new list, clearing any old selection; MangaButton and GameButton
    // do the same for their types.
    selectedItem = -1;
    showitems = new List<Item>();
    for (int i = 0; i < GameMain.items.Count; i++) {
      if (GameMain.items[i].type == Item.ItemType.Anime) {
        showitems.Add(GameMain.items[i]);
      }
    }
    mode = MenuMode.Anime;
  }
  
  public void MangaButton() {
    selectedItem = -1;
    showitems = new List<Item>();
    for (int i = 0; i < GameMain.items.Count; i++) {
      if (GameMain.items[i].type == Item.ItemType.Manga) {
        showitems.Add(GameMain.items[i]);
      }
    }
    mode = MenuMode.Manga;
  }
  
  public void GameButton() {
    selectedItem = -1;
    showitems = new List<Item>();
    for (int i = 0; i < GameMain.items.Count; i++) {
      if (GameMain.items[i].type == Item.ItemType.Game) {
        showitems.Add(GameMain.items[i]);
      }
    }
    mode = MenuMode.Game;
  }
  
  public void MMOButton() {
    allowaction = false;
    GameMain.PlayMMO();
  }
  
  public void OutsideButton() {
    allowaction = false;
    // When GameMain.GoOutside returns false, a box explains why and actions are allowed again, so
    // the day is not used up.
    if (!GameMain.GoOutside()) {
      messageBox = new MessageBox("You stand in front of your door, but you can't bring up the courage to open it.");
      allowaction = true;
    }
  }
  
  public void WorkButton() {
    allowaction = false;
    GameMain.WorkOnline();
  }
  
  public void WelfareButton() {
    allowaction = false;
    GameMain.ApplyForWelfare();
  }
  
  public void ItemButton() {
    selectedItem = -1;
    // showitems becomes the same list object as GameMain.items, not a copy, so the view follows
    // changes to owned items.
    showitems = GameMain.items;
    mode = MenuMode.Item;
  }
  
  public void StatusButton() {
  }
  
  public void MuteButton() {
    // Unmuting replays the remembered track; muting also clears backgroundSound so PlaySound's
    // same-clip check will not block that replay.
    if (mute) {
      mute = false;
      PlaySound(currentsound);
    }
    else {
      mute = true;
      backgroundChannel.Stop();
      backgroundSound = null;
    }
  }
  
  public void UseItemButton() {
    // With a selection the screen returns to Main before GameMain.Entertainment runs, so its
    // feedback plays on the main screen; without one only a hint box appears.
    if (selectedItem > -1) {
      mode = MenuMode.Main;
      GameMain.Entertainment(showitems[selectedItem]);
    }
    else {
      messageBox = new MessageBox("Please select an item to use first.");
    }
  }
  
  /// <summary>
  /// Queues the general picture and active sound, then enables actions immediately; buttons still
  /// wait for the queue to drain.
  /// </summary>
  public void ReturnToMain() {
    ChangePicture("general");
    ChangeSound("BackgroundNoiseActive");
    
    mode = MenuMode.Main;
    allowaction = true;
  }
  
  public void Hax() {
    Application.LoadLevel("Status");
  }
}
