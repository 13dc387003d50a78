/*
 * Routes in-game player actions and level-flow events: the back key by current window, pause and
 * resume, exit and restart, finishing checkpoints and boss episodes, boosts, springs, tokens and
 * objective stars. State is shared through the static GameInfo, GameManager and PlayerProgression
 * objects rather than held here. Scene changes follow one pattern: set the destination in
 * GameInfo, lock the buttons, toggle the curtain, then run LoadMenu or Restart after 0.75 s via
 * Invoke. Time.timeScale is set back to 1 first, because Invoke runs on scaled time and would
 * never fire while the game is frozen by pause.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Random = UnityEngine.Random;

public class GameEvents : MonoBehaviour
{
    public delegate void WhenFlip();

    public delegate void WhenGetToken();

    /// <summary>
    /// Subscribers are called from GetToken after TokenCount has been increased; with no subscriber
    /// the call is skipped.
    /// </summary>
    public static WhenGetToken whenGetToken;
    public static Vector3 MouseWP;
    public static Vector3 OldMouseWP;
    private static GameEvents _instance = null;
    public static int FlipCount = 0;
    private Collider2D onPressCollider;
    private Collider2D onReleaseCollider;
    private GameObject _pressedButton;

    public static WhenFlip whenFlip;

    /// <summary>
    /// Supplies the credit type and base price charged by OnBuyVehicleClick and is flagged Bought
    /// on success.
    /// </summary>
    public NorriTra.Vehicle VehicleToBuy;

    //新机制相关
    public bool CanUseSpring;
    /// <summary>
    /// CanUseBoost and CanUseSpring gate UseBoost and UseSpring; when false those calls return
    /// without doing anything.
    /// </summary>
    public bool CanUseBoost;
    public bool PandaCarTakeHit;  
    /// <summary>
    /// When true, every successful boost also switches F1Invincible on.
    /// </summary>
    public bool F1MaxUpgrade;
    private bool Invincible;

    /// <summary>
    /// Seconds added to Car.FartingTime to give the total length of F1 invincibility.
    /// </summary>
    public float ExtreInvincibleTime;


    #region instance and functions

    /// <summary>
    /// Same lazy lookup as the sound manager: found once by FindObjectOfType, then cached; null
    /// while none is in the scene.
    /// </summary>
    public static GameEvents instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<GameEvents>();
            }
            return _instance;
        }
    }

    public static bool IsDragging { get; set; }

    public static bool IsScrolling { get; set; }

    public static bool IsHorizontalScrolling { get; set; }

    public bool BackButtonDisabled { get; set; }

    public bool GUIButtonsDisabled { get; set; }

    /// <summary>
    /// Accumulated by GetToken during a run and paid out as credits in FinishLevel.
    /// </summary>
    public int TokenCount { get; set; }

    public int ExperienceCount { get; set; }

    public GameObject PressedButton
    {
        get { return _pressedButton; }
        set { _pressedButton = value; }
    }

    #endregion

    /// <summary>
    /// Maps the back key to the action for the current window. MainMenu does nothing, and any
    /// window not listed exits the level. BackButtonDisabled is set during scene transitions so a
    /// second press cannot start another one.
    /// </summary>
    public void Back()
    {
        if (!BackButtonDisabled)
        {
            switch (GameInfo.CurrentWindow)
            {
                case Enums.Window.Pause:
                    OnResumeButtonClick();
                    break;
                case Enums.Window.Game:
                    OnPauseButtonClick();
                    break;
                case Enums.Window.Dead:
                    OnExitButtonClick();
                    break;
                case Enums.Window.Victory:
                    OnExitButtonClick();
                    break;
                case Enums.Window.OutOfFuel:
                    OnExitButtonClick();
                    break;
                case Enums.Window.Shop:
                    UIManagerGame.instance.HideShop();
                    break;
                case Enums.Window.MainMenu:
                    break;
                case Enums.Window.IapFail:
                    UIManagerGame.instance.HidePurchaseFailDialog();
                    break;
                default:
                    OnExitButtonClick();
                    break;
            }
        }
    }


    /// <summary>
    /// Only CheckpointChing gives a different sound; every other value, including the default,
    /// plays the click.
    /// </summary>
    public void PlayUISound(Enums.UISounds sound = Enums.UISounds.Default)
    {
        switch (sound)
        {
            case Enums.UISounds.Default:
                GameSoundManager.instance.PlayClick();
                break;
            case Enums.UISounds.CheckpointChing:
                GameSoundManager.instance.PlayChing();
                break;
            default:
                GameSoundManager.instance.PlayClick();
                break;
        }
    }

    #region Button OnClick Events

    public void OnPauseButtonClick()
    {
        GameInfo.CurrentWindow = Enums.Window.Pause;
        GameManager.IsPaused = true;
        GameSoundManager.instance.TogglePause(true);
        GameSoundManager.instance.PlayPauseEffect();
        // Freezing time also stops Invoke timers, which is why every path that leaves the pause
        // sets timeScale back to 1.
        Time.timeScale = 0;
        UIManagerGame.instance.ShowPauseMenu();
    }

    public void OnExitButtonClick()
    {
        Time.timeScale = 1;
        GameManager.IsPaused = false;
        GameManager.IsRunning = false;
        GameInfo.EndlessLevel = false;
        GameInfo.BossBattle = false;
        GameInfo.NextScene = Enums.Scene.Menu;
        // Needs a Car and a Head in the scene. Making both kinematic stops physics from moving
        // them during the curtain delay.
        FindObjectOfType<Car>().rigidbody2D.isKinematic = true;
        FindObjectOfType<Head>().rigidbody2D.isKinematic = true;

        // Picks the window the menu opens on: the car tuning tab when the current vehicle can be
        // upgraded, otherwise the episode selector.
        if (Shop.CanUpgrade(GameInfo.CurrentVehicle))
        {
            GameInfo.CurrentWindow = Enums.Window.Tuning;
            GameInfo.CurrentTab = Enums.Tab.Car;
        }
        else
        {
            GameInfo.CurrentWindow = Enums.Window.EpisodeSelector;
        }

        CurtainPanel.instance.Toggle();
        // Buttons stay locked until the scene loads, so nothing else can be pressed during the
        // 0.75 s curtain.
        BackButtonDisabled = true;
        GUIButtonsDisabled = true;

        GameInfo.CurrentCharacter.DeactivateCharacterSkill();
        GameInfo.CurrentVehicle.DeactivateMaxUpgradeSkill();
        // Leaving any level marks the shop tutorial as finished.
        PlayerProgression.ShopTutorialCompleted = true;
        GameInfo.TutorialShop = Enums.TutorialShopState.Done;

        Invoke("LoadMenu", 0.75f);
    }

    /// <summary>
    /// The shop opens when the purchase returns false, letting the player get more credits.
    /// </summary>
    public void OnBuyVehicleClick(Transform Panel)
    {
        if (Shop.PurchaseItem(VehicleToBuy.CreditType, VehicleToBuy.BasePrice))
        {
            VehicleToBuy.Bought = true;
            UIManagerGame.instance.VehicleBought(Panel);
        }
        else
        {
            UIManagerGame.instance.ShowShop();
        }
    }

    public void OnRestartButtonClick()
    {
        // Counts each restart; FinishLevel and OnBossVictory reset the counter to 0.
        GameManager.FailCounter++;
        BackButtonDisabled = true;
        GUIButtonsDisabled = true;
        // Puts the text of every Hilight object back to sorting order 0 before the scene changes.
        foreach (var item in FindObjectsOfType<Hilight>())
        {
            item.GetComponentInChildren<TextMesh>().renderer.sortingOrder = 0;
        }

        FindObjectOfType<Car>().rigidbody2D.isKinematic = true;

        if (PlayerProgression.UnlimitedFuel)
        {
            Time.timeScale = 1;
            CurtainPanel.instance.Toggle();
            GameInfo.CurrentCharacter.DeactivateCharacterSkill();
            GameInfo.CurrentVehicle.DeactivateMaxUpgradeSkill();
            Invoke("Restart", 0.75f);
        }
        else
        {
            // Example: with Fuel 3 and FuelCost 5 the result is -2, so the out-of-fuel window
            // opens; with Fuel 5 and cost 5 the result is 0, so the run restarts and Fuel becomes
            // 0.
            if ((PlayerProgression.Fuel - GameInfo.CurrentEpisodeData.FuelCost) < 0)
            {
                Time.timeScale = 1;
                // No restart follows, so the buttons are unlocked again for this window's exit.
                BackButtonDisabled = false;
                GUIButtonsDisabled = false;
                GameInfo.CurrentWindow = Enums.Window.OutOfFuel;
                UIManagerGame.instance.OutOfFuel();
            }
            else
            {
                PlayerProgression.Fuel -= GameInfo.CurrentEpisodeData.FuelCost;
                Time.timeScale = 1;
                CurtainPanel.instance.Toggle();
                GameInfo.CurrentCharacter.DeactivateCharacterSkill();
                GameInfo.CurrentVehicle.DeactivateMaxUpgradeSkill();
                Invoke("Restart", 0.75f);
            }
        }
    }

    /// <summary>
    /// Invoked 0.75 s after a curtain toggle. It saves player data before loading PreloaderScene,
    /// so changes made during the level are stored first.
    /// </summary>
    private void LoadMenu()
    {
        Time.timeScale = 1;
        GameInfo.PreviousWindow = Enums.Window.Game;
        BellariaUtils.SavePlayerData();
        Application.LoadLevel("PreloaderScene");
    }

    /// <summary>
    /// Reached through Invoke after fuel has been charged; it saves and reloads GameScene, and the
    /// window goes back to Game.
    /// </summary>
    private void Restart()
    {
        BellariaUtils.SavePlayerData();
        Application.LoadLevel("GameScene");
        GameInfo.CurrentWindow = Enums.Window.Game;
    }

    public void OnResumeButtonClick()
    {
        Time.timeScale = 1;
        // During a boss countdown IsPaused is left true even though time and the window resume.
        if (!GameManager.BossCountDown)
        {
            GameManager.IsPaused = false;
        }
        GameInfo.CurrentWindow = Enums.Window.Game;
        GameSoundManager.instance.TogglePause(false);
        UIManagerGame.instance.HidePauseMenu();
    }

    public void OnSFXButtonClick()
    {
        // The option is stored as "TRUE" or "FALSE". The Disabled sprite under the named button
        // path is shown while sound effects are off.
        GameInfo.SFXEnabled = !GameInfo.SFXEnabled;
        BellariaUtils.SetOption("SFX_ENABLED", GameInfo.SFXEnabled.ToString().ToUpper());
        GameObject.Find("SFX Button/SFX Sprite/Disabled").GetComponent<SpriteRenderer>().enabled = !GameInfo.SFXEnabled ;
    }

    public void OnMusicButtonClick()
    {
        // Same pattern as the sound effects toggle, saved under MUSIC_ENABLED.
        GameInfo.MusicEnabled = !GameInfo.MusicEnabled;
        BellariaUtils.SetOption("MUSIC_ENABLED", GameInfo.MusicEnabled.ToString().ToUpper());
        GameObject.Find("Music Button/Music Sprite/Disabled").GetComponent<SpriteRenderer>().enabled = !GameInfo.MusicEnabled;
    }

    #endregion

    #region other stuff


    public void AirScoreTrigger(bool value)
    {
        if (value)
        {
            UIManagerGame.instance.ShowAirScore();
        }
        else
        {
            UIManagerGame.instance.HideAirScore();
        }
    }


    /// <summary>
    /// The score also sets the sound pitch at one thousandth of its value: 1500 points gives 1.5.
    /// Nothing happens once the player is dead.
    /// </summary>
    public void AirScoreTrigger(int value)
    {
        if (!GameManager.IsDead)
        {
            UIManagerGame.instance.SetAirScore(value);
            var soundPitch = (float)value;
            GameSoundManager.instance.PlayAirScoreEffect(soundPitch * .001f);
        }
    }

    /// <summary>
    /// Ignored after death; otherwise shows the banner and rechecks achievements against the
    /// current stats.
    /// </summary>
    public void LevelUpTrigger()
    {
        if (!GameManager.IsDead)
        {
            UIManagerGame.instance.ShowLevelUp();
            GameManager.UpdateAchievements(PlayerProgression.Stats);
        }
    }


    public void SpinScoreTrigger(bool value)
    {
        if (value)
        {
            UIManagerGame.instance.ShowSpinScore();
        }
        else
        {
            UIManagerGame.instance.HideSpinScore();
        }
    }


    /// <summary>
    /// Ignored after death; otherwise shows the flip score and plays its effect.
    /// </summary>
    public void SpinScoreTrigger(int value)
    {
        if (!GameManager.IsDead)
        {
            UIManagerGame.instance.SetSpinScore(value);
            GameSoundManager.instance.PlayFlipScoreEffect();
        }
    }


    public void ScoreSuccesfull()
    {
        UIManagerGame.instance.UpdateExperience();
    }


    #endregion

    #region OnWithZoomEvents

    public void FinishTutorial()
    {
        // Sends the menu load toward the pre-level cutscene.
        GameInfo.NextScene = Enums.Scene.CutScene;
        GameInfo.CutScene = Enums.CutScene.PreScene;
        Invoke("LoadMenu", 0.75f);//invoke中的字符串是将要在某时执行的方法的名字
        CurtainPanel.instance.Toggle();
    }

    /// <summary>
    /// Episode and checkpoint numbers in GameInfo are 1-based, hence the -1 indexing. Example:
    /// episode 2, checkpoint 3 reads Episodes[1].Checkpoints[2], and the next checkpoint is
    /// Checkpoints[3].
    /// </summary>
    public void FinishLevel(Transform cameraTarget)
    {
        GameManager.FailCounter = 0;
        UIManagerGame.instance.DisableBottomUI();

        CheckpointData currentData = null;
        CheckpointData nextData = null;

        //第几关----

        currentData = PlayerProgression.Episodes[GameInfo.CurrentEpisode-1].Checkpoints[GameInfo.CurrentCheckpoint-1];

        // A next checkpoint exists only while the current number is below the count. On the last
        // checkpoint nextData stays null and FinishGame sets up the closing cutscene.
        if (GameInfo.CurrentCheckpoint < PlayerProgression.Episodes[GameInfo.CurrentEpisode - 1].Checkpoints.Count)
        {
            nextData = PlayerProgression.Episodes[GameInfo.CurrentEpisode - 1].Checkpoints[GameInfo.CurrentCheckpoint];
            // A BestTime of 0 means this checkpoint was never finished, so the first clear moves
            // the resume point to the next checkpoint.
            if (currentData.BestTime == 0)
            {
                PlayerProgression.LastActiveEpisode = GameInfo.CurrentEpisode ;
                PlayerProgression.LastActiveCheckpoint = GameInfo.CurrentCheckpoint + 1;
            }

        }
        else//所有关通过
        {
            FinishGame();
        }
        GameInfo.CurrentCheckpointData = currentData;


        GameManager.IsPaused = true;

        bool newRecord = false;
        bool firstTime = true;
        int objectivesCompleted = 0;
        // Objectives are marked done here, before the unlock check below, so clearing one on this
        // run can already unlock the next checkpoint.
        CalculateObjectives(currentData, ref objectivesCompleted);

        // Example: a stored best of 42.0 and a timer of 38.5 give a new record; a timer of 45.0
        // keeps 42.0 and reports neither a record nor a first time.
        if (currentData.BestTime == 0)
        {
            currentData.BestTime = GameManager.AscendingTimer;
            newRecord = true;
        }
        else
        {
            firstTime = false;
            if (currentData.BestTime > GameManager.AscendingTimer)
            {
                currentData.BestTime = GameManager.AscendingTimer;
                newRecord = true;
            }
        }

        // Any done objective unlocks the next checkpoint, including objectives completed on
        // earlier runs.
        if (currentData.Objectives.Any(item => item.Done) && nextData != null)
        {
            nextData.Unlocked = true;
        }

        // The tokens picked up on the way are paid as credits.
        BellariaUtils.AddCredits(TokenCount);
        UIManagerGame.instance.UpdateCredits(PlayerProgression.Credits);

        // The camera moves to cameraTarget while the victory window opens and the car's motors are
        // cut.
        SmoothCamera2D.instance.SetTarget(cameraTarget);
        GameInfo.CurrentWindow = Enums.Window.Victory;
        UIManagerGame.instance.ShowVictoryWindow(objectivesCompleted, currentData.Objectives, newRecord, firstTime);
        GameSoundManager.instance.PlayFanfare(true);
        Car.instance.DisableMotors(true);
    }

    /// <summary>
    /// Rewards and the resume point are applied only the first time the boss is beaten. Example: in
    /// episode 2, currentE is 1 and nextE is 2, so LastActiveEpisode becomes 3 at checkpoint 1, and
    /// Episodes[2] is opened if it exists.
    /// </summary>
    private void OnBossVictory()
    {
       
        int currentE = GameInfo.CurrentEpisode - 1;
        int nextE = GameInfo.CurrentEpisode;
        Time.timeScale = 1;
        GameManager.IsPaused = false;
        GameManager.IsDead = false;
        GameManager.FailCounter = 0;
        GameInfo.CurrentWindow =Enums.Window.EpisodeSelector;


        if (!GameInfo.CurrentEpisodeData.BossBeaten)
        {
            foreach (var Reward in PlayerProgression.Episodes[currentE].EpisodeRewards)
            {
                Reward.GetReward();
                // A vehicle reward sends the player to the garage instead of the episode selector.
                if (Reward is NorriTra.VehicleReward)
                {
                    GameInfo.CurrentWindow = Enums.Window.Garage;
                }
            }
            PlayerProgression.LastActiveEpisode = nextE +1;
            PlayerProgression.LastActiveCheckpoint = 1;
        }
        GameInfo.CurrentEpisodeData.BossBeaten = true;
        // nextE is the 0-based index of the following episode, so this check keeps it inside the
        // list on the last episode.
        if (GameInfo.CurrentEpisode < PlayerProgression.Episodes.Count)
        {
            PlayerProgression.Episodes[nextE].Available = true;
            PlayerProgression.Episodes[nextE].Checkpoints[0].Unlocked = true;
        }
        GameInfo.NeedShowCommitDialog = true;

        // Sets up the post-level cutscene, then locks the buttons and loads the menu behind the
        // curtain like the other exits.
        GameInfo.IsRetry = true;
        GameInfo.NextScene = Enums.Scene.CutScene;
        GameInfo.PreviousWindow = Enums.Window.Game;
        GameInfo.CutScene = Enums.CutScene.AfterScene;
        BackButtonDisabled = true;
        GUIButtonsDisabled = true;
        Invoke("LoadMenu", 0.75f);
        CurtainPanel.instance.Toggle();
    }


    private void OnBossLose()
    {
        Time.timeScale = 1;
        IngameCharacterController.instance.Die(Enums.DeathType.BossLose);
    }

    private void PlayVictoryWindow()
    {
        GameSoundManager.instance.PlayVictoryWindow();
    }


    /// <summary>
    /// A win plays the fanfare and handles rewards and unlocks. A loss kills the character with the
    /// boss-lose death type after restoring normal time.
    /// </summary>
    public void FinishEpisode(bool playerWin = true)
    {
        


        if (playerWin)
        {
            GameSoundManager.instance.PlayFanfare(true);
            OnBossVictory();
        }
        else
        {
            OnBossLose();
        }
        
    }
    /// <summary>
    /// Only sets the cutscene target; the scene change itself comes from a later LoadMenu call.
    /// </summary>
    public void FinishGame()
    {
        GameInfo.CurrentVehicle.DeactivateMaxUpgradeSkill();
        GameInfo.NextScene = Enums.Scene.CutScene;
        GameInfo.CutScene = Enums.CutScene.AfterScene;
        GameInfo.NextScene = Enums.Scene.CutScene;
    }

    #endregion



    #region ----------

    public void UseBoost()
    {
        if (!CanUseBoost) return;

        // The slurp plays whenever boosts are enabled, even if no boost is left.
        GameSoundManager.instance.PlayRedBullSlurb();
        if (!GameInfo.Tutorial)
        {
            // Outside the tutorial, boosts come from GameInfo.BoostCount and are counted in stats.
            // In the tutorial they come from TutorialManager.BoostShots and are not counted.
            if (GameInfo.BoostCount > 0)
            {
                Car.instance.IsFarting = true;
                IngameCharacterController.instance.FartFace();
                GameInfo.BoostCount--;
                StatsCounter.instance.AddBoost();
                // With the F1 upgrade each boost restarts the invincibility timer through the
                // F1Invincible setter.
                if (instance.F1MaxUpgrade)
                {
                    instance.F1Invincible = true;
                }
                // The button is given the remaining count, so it can reflect how many are left.
                UIManagerGame.instance.HideFartButton(GameInfo.BoostCount);
            }
        }
        else
        {
            if (TutorialManager.instance.BoostShots > 0)
            {
                Car.instance.IsFarting = true;
                IngameCharacterController.instance.FartFace();
                TutorialManager.instance.BoostShots--;
                UIManagerGame.instance.HideFartButton(TutorialManager.instance.BoostShots);
            }
        }
    }

    //按钮点击相关（方法）
    //弹跳
    public void UseSpring()
    {
        // The spring works only while both wheels touch the ground, and one charge is used per
        // jump.
        if (CarInfo.isFrontAir || CarInfo.isRearAir || !CanUseSpring) return;
        if (GameInfo.SpringCount > 0)
        {
            Car.instance.DoJump();
            GameInfo.SpringCount--;
            UIManagerGame.instance.HideSpringButton(GameInfo.SpringCount);
        }
    }

    public void OnNextButtonClick()
    {
        // The checkpoint is advanced before the restart charges fuel, so it stays advanced even if
        // the restart stops at the out-of-fuel window.
        GameInfo.CurrentCheckpoint++;
        GameInfo.CurrentCheckpointData = PlayerProgression.Episodes[GameInfo.CurrentEpisode - 1].Checkpoints[GameInfo.CurrentCheckpoint - 1];
        OnRestartButtonClick();
    }

    //倒计时

    public void ToggleCountdown(int count)
    {
        // Each tick plays a sound and shows the number; at 0 or below the text is shown and then
        // hidden straight away.
        GameSoundManager.instance.PlayCountDownTick(count);
        UIManagerGame.instance.SetCountdownText(count.ToString());
        if (count <= 0)
        {
            EndCountdown();
        }
    }

    public void EndCountdown()
    {
        UIManagerGame.instance.HideCountdownText();
    }
    public void GetToken(int tokenCollect)
    {
        TokenCount += tokenCollect;
        if (whenGetToken != null)
        {
            whenGetToken();
        }
    }

    /// <summary>
    /// objectivesCompleted counts objectives done on this run or earlier ones. Only newly done ones
    /// add a stats star and light a star. A Completed objective is always satisfied here.
    /// </summary>
    private void CalculateObjectives(CheckpointData currentCheckpoint, ref int objectivesCompleted)
    {
        foreach (Objective item in currentCheckpoint.Objectives)
        {
            if (item is Completed)
            {
                if (!item.Done)
                {
                    item.Done = true;
                    objectivesCompleted++;
                    StatsCounter.instance.AddLevelStar();
                    Stars.instance.SetStar(item);
                }
                else
                {
                    objectivesCompleted++;
                }
            }
            else if (item is FastTime)
            {
                if (!item.Done)
                {
                    // Example: with Requirement 30 and ExtraTime 5, a timer of 33 completes the
                    // objective and 35 does not, because the comparison is strict.
                    if (GameManager.AscendingTimer < (item as FastTime).Requirement + GameInfo.ExtraTime)
                    {
                        item.Done = true;
                        objectivesCompleted++;
                        StatsCounter.instance.AddLevelStar();
                        Stars.instance.SetStar(item);
                    }
                }
                else
                {
                    objectivesCompleted++;
                }
            }
            else if (item is NoDamage)
            {
                if (!item.Done)
                {
                    if (GameManager.DamageTaken == false)
                    {
                        item.Done = true;
                        objectivesCompleted++;
                        StatsCounter.instance.AddLevelStar();
                        Stars.instance.SetStar(item);
                    }
                }
                else
                {
                    objectivesCompleted++;
                }
            }
            else if(item is BallSack)
            {
                BallSack BsObjective = item as BallSack;

                // Without a SackCounter in the scene this objective is neither completed nor
                // counted, even if it was done before.
                if (SackCounter.instance != null)
                {
                    if (!BsObjective.Done)
                    {
                        if (SackCounter.instance.SackCount >= BsObjective.Requirement)
                        {
                            objectivesCompleted++;
                            item.Done = true;
                            StatsCounter.instance.AddLevelStar();
                            Stars.instance.SetStar(item);
                        }
                    }
                    else
                    {
                        objectivesCompleted++;
                    }
                }
                else
                {

                }
            }

        }
    }

    #endregion

    //新机制相关
    #region 新机制
    public bool F1Invincible //无敌判定
    {
        get
        {
            return Invincible;
        }
        // Turning invincibility on cancels any pending DisableInvincible and schedules a new one,
        // so repeated boosts extend the time rather than stacking timers.
        set
        {
            Invincible = value;

            if (value)
            {
                CancelInvoke("DisableInvincible");
                Invoke("DisableInvincible", (Car.FartingTime + ExtreInvincibleTime));
            }
        }
    }
    private void DisableInvincible()
    {
        Invincible = false;
    }

    /// <summary>
    /// Each call compounds: after two calls gravity is 0.85 × 0.85 = 0.7225 of its value, applied 1
    /// s (scaled time) after each call.
    /// </summary>
    public void BatmanCarMaxUpgrade()    //重力减少15%
    {
        StartCoroutine(BatmanCarSkill());
    }
    private IEnumerator BatmanCarSkill()
    {
        yield return new WaitForSeconds(1F);
        Car.instance.rigidbody2D.gravityScale *= .85F;
    }

    #endregion

    #region 商店相关
    /// <summary>
    /// A null item adds 1000 premium credits directly. Otherwise the shop handles the purchase, and
    /// both balances are redrawn either way.
    /// </summary>
    public void OnPremiumCreditButtonClick(PurchaseItem purchasableItem)
    {
        UIManagerGame.instance.HideShop();
        float delayTime = 2f;
        if (purchasableItem != null)
        {
            if (Shop.BuyPremiumCredits(purchasableItem, true))
            {
            }
        }
        else
        {
            PlayerProgression.PremiumCredits += 1000;
        }
        UIManagerGame.instance.UpdatePremiumCredits(PlayerProgression.PremiumCredits);
        UIManagerGame.instance.UpdateCredits(PlayerProgression.Credits);

    }

    public void OnCloseShopClick()
    {
        UIManagerGame.instance.HideShop();
    }
    #endregion

    #region 分享
    //分享直接进入前台
    public void OnFriendShareClicked()
    {
        // Random.Range on ints excludes the upper bound, so the value passed is 1 to 8.
        VkSDK.Instance.FriendShare(DDService.OnInGameShareFinished, Random.Range(1, 9));
    }
    //分享到朋友圈
    public void OnWeiXinShareClicked()
    {
        // Same as the friend share, with a random value from 1 to 8.
        VkSDK.Instance.WeiXinShare(DDService.OnInGameShareFinished, Random.Range(1, 9));
    }
    #endregion

    #region Purchasing

    public void OnClosePurchaseFailedDialogClicked()
    {
        UIManagerGame.instance.HidePurchaseFailDialog();
    }
    #endregion

    public byte[] GetScreenShot()
    {
        byte[] configurationData = new byte[1];
        return configurationData;
    }
}
