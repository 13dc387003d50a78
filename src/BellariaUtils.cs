/*
 * Builds a new player's whole progression in memory, reads over it what an earlier run saved in
 * PlayerPrefs, and writes it back as text keys. InitGame must run first: SavePlayerData does
 * nothing until it has finished, and LoadPlayerData fills the characters, vehicles, episodes and
 * checkpoints that InitGame created, matching each saved entry to the object at the same position.
 * The fuel methods share PlayerProgression.LastRefuel, the moment the count toward the next fuel
 * unit started, and each ends by recomputing GameInfo.TimeForFullTank. The rest are small helpers
 * for options, credits, achievement reclaims, shared freak items and the texts for numbers, times
 * and stars.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Game-wide helpers: the progression (created on the first launch, saved to and read back from
/// PlayerPrefs), the options, fuel, credits, and the texts for times, stars and numbers.
/// </summary>
public static class BellariaUtils
{
    /// <summary>
    /// One fuel unit comes back every five minutes, up to PlayerProgression.MaxFuel.
    /// </summary>
    private static readonly TimeSpan FuelInterval = TimeSpan.FromMinutes(5);

    /// <summary>
    /// One shared item of each freak item type.
    /// </summary>
    private static Dictionary<Type, NorriTra.FreakItem> freakItems = new Dictionary<Type, NorriTra.FreakItem>();

    #region Progression
    /// <summary>
    /// Creates the progression of a new player, then reads over it what an earlier run saved.
    /// </summary>
    public static void InitGame()
    {
        // Replaced with a new, empty dictionary, so after a second InitGame the GetFreakItem<T>
        // calls create new items and none are carried over from the earlier progression.
        freakItems = new Dictionary<Type, NorriTra.FreakItem>();

        PlayerProgression.Credits = 0;
        PlayerProgression.PremiumCredits = 0;
        PlayerProgression.AmountOfPurchasedCurrency = 0;
        PlayerProgression.Paid = false;
        PlayerProgression.Level = 1;
        PlayerProgression.MaxFuel = 10;
        // A new player starts with a full tank, so UpdateFuelTimer keeps the refill count stopped
        // until fuel is spent.
        PlayerProgression.Fuel = PlayerProgression.MaxFuel;
        PlayerProgression.UnlimitedFuel = false;
        PlayerProgression.LastRefuel = DateTime.Now;
        // Three slots. LoadPlayerData writes saved entry i into slot i, so the array has to exist
        // before the load.
        PlayerProgression.EventsBought = new bool[3];
        PlayerProgression.PurchaseEvent = string.Empty;

        // Positions in this list are what identify a character in the save: SavePlayerData writes
        // one entry per character in this order, and LoadPlayerData reads entry i back into
        // Characters[i]. Reordering or inserting here moves saved progress onto the wrong
        // character.
        PlayerProgression.Characters = new List<NorriTra.Character>
        {
            new NorriTra.Dude(),
            new NorriTra.Dude2(),
            new NorriTra.Dude3()
        };
        // The same position rule holds for the eight vehicles: saved entry i is read back into
        // Vehicles[i].
        PlayerProgression.Vehicles = new List<NorriTra.Vehicle>
        {
            new NorriTra.HillbillyCar(),
            new NorriTra.GhettoCar(),
            new NorriTra.ScifiCar(),
            new NorriTra.TankCar(),
            new NorriTra.EscobarCar(),
            new NorriTra.BatmanCar(),
            new NorriTra.PandaCar(),
            new NorriTra.F1()
        };
        PlayerProgression.Episodes = new List<NorriTra.Episode>();
        // Steps through the integer values from Hillbilly to FreakCircus inclusive, adding one
        // episode per value in enum order. The saved episode entries are matched to this list by
        // index.
        for (Enums.Episode code = Enums.Episode.Hillbilly; code <= Enums.Episode.FreakCircus; code++)
        {
            PlayerProgression.Episodes.Add(CreateEpisode(code));
        }

        PlayerProgression.Stats = new Stats();
        PlayerProgression.Reclaims = new List<Reclaim>();
        PlayerProgression.CurrentSigninDay = 0;
        // DateTime.MinValue is earlier than any real clock time.
        PlayerProgression.NextSignRefreshTime = DateTime.MinValue;
        PlayerProgression.NextShareRewardRefreshTime = DateTime.MinValue;
        PlayerProgression.NextInGameShareRewardRefreshTime = DateTime.MinValue;
        PlayerProgression.NextOneYuanFullFuelRefreshTime = DateTime.MinValue;
        PlayerProgression.LastActiveVehicle = 0;
        PlayerProgression.LastActiveCharacter = 0;
        PlayerProgression.LastActiveEpisode = 0;
        PlayerProgression.LastActiveCheckpoint = 0;
        PlayerProgression.TutorialCompleted = false;
        PlayerProgression.ShopTutorialCompleted = false;

        // GetString returns the default "FALSE" when the key does not exist, so a first launch
        // skips the load and keeps the values above. The load needs every list built first,
        // because it writes into the existing objects rather than creating them.
        if (PlayerPrefs.GetString("SAVED", "FALSE") == "TRUE")
        {
            LoadPlayerData();
        }

        // Set only after the load, so SavePlayerData cannot write over the saved data with a
        // half-built progression. GameInfo.Init then runs on the finished progression.
        PlayerProgression.Initialized = true;
        GameInfo.Init();
    }

    /// <summary>
    /// Builds an episode with its level data. Each checkpoint before the boss has three objectives:
    /// finish, finish within its time, and finish without damage (in Escobar: deliver its sacks).
    /// Every episode after the prologue ends with the boss checkpoint.
    /// </summary>
    public static NorriTra.Episode CreateEpisode(Enums.Episode code)
    {
        NorriTra.Episode episode;
        // Only Escobar gets its own episode type; every other code uses the base Episode.
        if (code == Enums.Episode.Escobar)
        {
            episode = new NorriTra.Escobar();
        }
        else
        {
            episode = new NorriTra.Episode();
        }
        episode.Code = code;
        episode.EpisodeRewards = new List<NorriTra.Reward>();

        // FastTime requirements in seconds, one per checkpoint before the boss.
        float[] fastTimes = null;
        // BallSack requirements, one per checkpoint, then the boss race's.
        int[] sacks = null;

        // Each case sets one FastTime per checkpoint before the boss, and, except in the prologue,
        // the star requirement, fuel cost and end rewards.
        switch (code)
        {
            case Enums.Episode.Prologue:
                // A single checkpoint with no boss, fuel cost or rewards set here.
                fastTimes = new float[] { 60f };
                break;

            case Enums.Episode.Hillbilly:
                // Five checkpoints, from 35 s rising by 5 s each. With the boss checkpoint added
                // below, Hillbilly has six checkpoints in all.
                fastTimes = new float[] { 35f, 40f, 45f, 50f, 55f };
                episode.BossStarRequirements = 10;
                episode.FuelCost = 1;
                episode.EpisodeRewards.Add(new NorriTra.VehicleReward { RewardValue = 2 });
                episode.EpisodeRewards.Add(new NorriTra.Reward { RewardType = Enums.Reward.Credits, RewardValue = 5000 });
                break;

            case Enums.Episode.Ghetto:
                fastTimes = new float[] { 40f, 45f, 50f, 55f, 60f, 65f };
                episode.BossStarRequirements = 12;
                episode.FuelCost = 1;
                episode.EpisodeRewards.Add(new NorriTra.VehicleReward { RewardValue = 3 });
                episode.EpisodeRewards.Add(new NorriTra.Reward { RewardType = Enums.Reward.Credits, RewardValue = 10000 });
                break;

            case Enums.Episode.Scifi:
                fastTimes = new float[] { 45f, 50f, 55f, 60f, 65f, 70f, 75f };
                episode.BossStarRequirements = 14;
                episode.FuelCost = 2;
                episode.EpisodeRewards.Add(new NorriTra.VehicleReward { RewardValue = 4 });
                episode.EpisodeRewards.Add(new NorriTra.Reward { RewardType = Enums.Reward.Credits, RewardValue = 15000 });
                break;

            case Enums.Episode.Communism:
                fastTimes = new float[] { 50f, 55f, 60f, 65f, 70f, 75f, 80f, 85f };
                episode.BossStarRequirements = 16;
                episode.FuelCost = 2;
                episode.EpisodeRewards.Add(new NorriTra.VehicleReward { RewardValue = 5 });
                episode.EpisodeRewards.Add(new NorriTra.Reward { RewardType = Enums.Reward.Credits, RewardValue = 20000 });
                break;

            case Enums.Episode.Escobar:
                fastTimes = new float[] { 55f, 60f, 65f, 70f, 75f, 80f, 85f, 90f, 95f };
                // Ten entries for nine checkpoints: indexes 0 to 8 go to the checkpoints and index
                // 9 to the boss race. For example, checkpoint index 3 has to deliver 2 sacks and
                // the boss race 3.
                sacks = new int[] { 1, 1, 1, 2, 2, 2, 3, 3, 3, 3 };
                episode.BossStarRequirements = 18;
                episode.FuelCost = 3;
                episode.EpisodeRewards.Add(new NorriTra.Reward { RewardType = Enums.Reward.Character, RewardValue = 1 });
                episode.EpisodeRewards.Add(new NorriTra.Reward { RewardType = Enums.Reward.PremiumCredits, RewardValue = 50 });
                break;

            case Enums.Episode.FreakCircus:
                fastTimes = new float[] { 60f, 65f, 70f, 75f };
                // The last episode asks for 8 stars and is the only one with three end rewards.
                episode.BossStarRequirements = 8;
                episode.FuelCost = 3;
                episode.EpisodeRewards.Add(new NorriTra.Reward { RewardType = Enums.Reward.Credits, RewardValue = 50000 });
                episode.EpisodeRewards.Add(new NorriTra.Reward { RewardType = Enums.Reward.PremiumCredits, RewardValue = 100 });
                episode.EpisodeRewards.Add(new NorriTra.Reward { RewardType = Enums.Reward.Booster, RewardValue = 3 });
                break;
        }

        episode.Checkpoints = new List<CheckpointData>();
        // Each checkpoint gets its objectives in a fixed order: Completed, FastTime, then BallSack
        // or NoDamage. SavePlayerData and LoadPlayerData store the done flags in this same order.
        for (int i = 0; i < fastTimes.Length; i++)
        {
            CheckpointData checkpoint = new CheckpointData();
            checkpoint.Objectives = new List<Objective>();
            checkpoint.Objectives.Add(new Completed());
            checkpoint.Objectives.Add(new FastTime { Requirement = fastTimes[i] });
            // sacks is set only in the Escobar case, so only Escobar checkpoints swap NoDamage for
            // a sack objective.
            if (sacks != null)
            {
                checkpoint.Objectives.Add(new BallSack { Requirement = sacks[i] });
            }
            else
            {
                checkpoint.Objectives.Add(new NoDamage());
            }
            episode.Checkpoints.Add(checkpoint);
        }

        // The boss is always the last checkpoint, so an episode has fastTimes.Length + 1
        // checkpoints. Outside Escobar the boss has no objectives, and its saved entry holds only
        // the unlocked flag and the best time.
        if (code != Enums.Episode.Prologue)
        {
            CheckpointData boss = new CheckpointData();
            boss.Boss = true;
            boss.Objectives = new List<Objective>();
            // The Escobar boss race is won only with its sacks delivered (FinishLine).
            if (sacks != null)
            {
                boss.Objectives.Add(new BallSack { Requirement = sacks[fastTimes.Length] });
            }
            episode.Checkpoints.Add(boss);
        }

        // A new player has the prologue and the first checkpoint of Hillbilly open.
        if (code <= Enums.Episode.Hillbilly)
        {
            episode.Available = true;
            // Only the first checkpoint is open; every other checkpoint starts locked.
            episode.Checkpoints[0].Unlocked = true;
        }

        return episode;
    }

    /// <summary>
    /// Writes the whole progression to PlayerPrefs, one key per field; lists are written as
    /// entries separated by ';' whose values are separated by ','.
    /// </summary>
    public static void SavePlayerData()
    {
        // Before InitGame there is nothing to save, and writing would replace the saved data.
        if (!PlayerProgression.Initialized)
        {
            return;
        }

        PlayerPrefs.SetString("CREDITS", PlayerProgression.Credits.ToString());
        PlayerPrefs.SetString("PREMIUM_CREDITS", PlayerProgression.PremiumCredits.ToString());
        // Bools are stored as "TRUE" or "FALSE". LoadPlayerData compares with "TRUE", so any other
        // text reads back as false.
        PlayerPrefs.SetString("PAID", ToText(PlayerProgression.Paid));
        PlayerPrefs.SetString("LEVEL", PlayerProgression.Level.ToString());
        PlayerPrefs.SetString("FUEL", PlayerProgression.Fuel.ToString());
        PlayerPrefs.SetString("UNLIMITED_FUEL", ToText(PlayerProgression.UnlimitedFuel));
        // Stored as a tick count, a plain integer that reads back exactly through ToDate whatever
        // the culture.
        PlayerPrefs.SetString("LAST_REFUEL", ToText(PlayerProgression.LastRefuel));

        List<string> entries = new List<string>();
        foreach (bool bought in PlayerProgression.EventsBought)
        {
            entries.Add(ToText(bought));
        }
        // One line of flags, for example "TRUE,FALSE,FALSE".
        PlayerPrefs.SetString("EVENTS_BOUGHT", string.Join(",", entries.ToArray()));

        entries.Clear();
        foreach (NorriTra.Character character in PlayerProgression.Characters)
        {
            // Bought, level and experience, for example "TRUE,3,120". Entries are joined with ';'
            // in list order.
            entries.Add(ToText(character.Bought) + "," + character.CurrentLevel + "," + character.CurrentExp);
        }
        PlayerPrefs.SetString("CHARACTERS", string.Join(";", entries.ToArray()));

        entries.Clear();
        foreach (NorriTra.Vehicle vehicle in PlayerProgression.Vehicles)
        {
            // Five values per vehicle: bought, then the top speed, spin, suspension and tire
            // upgrade counts.
            entries.Add(ToText(vehicle.Bought) + "," + vehicle.TopSpeedUpgrades + "," + vehicle.SpinUpgrades + ","
                + vehicle.SuspensionUpgrades + "," + vehicle.TireUpgrades);
        }
        PlayerPrefs.SetString("VEHICLES", string.Join(";", entries.ToArray()));

        entries.Clear();
        foreach (NorriTra.Episode episode in PlayerProgression.Episodes)
        {
            // Availability, boss beaten and endless score. Each episode's checkpoints go under a
            // key of their own, below.
            entries.Add(ToText(episode.Available) + "," + ToText(episode.BossBeaten) + "," + ToText(episode.EndlessScore));

            // Per checkpoint: unlocked, best time, then each objective's done flag.
            List<string> checkpoints = new List<string>();
            foreach (CheckpointData checkpoint in episode.Checkpoints)
            {
                // A checkpoint outside Escobar, for example, might read
                // "TRUE,42.5,TRUE,FALSE,FALSE": unlocked, a best time of 42.5, then the done flags
                // of Completed, FastTime and NoDamage.
                string text = ToText(checkpoint.Unlocked) + "," + ToText(checkpoint.BestTime);
                foreach (Objective objective in checkpoint.Objectives)
                {
                    text += "," + ToText(objective.Done);
                }
                checkpoints.Add(text);
            }
            // Adding an enum to a string uses its name, so the key reads for example
            // "CHECKPOINTS_Hillbilly". LoadPlayerData builds the key the same way.
            PlayerPrefs.SetString("CHECKPOINTS_" + episode.Code, string.Join(";", checkpoints.ToArray()));
        }
        PlayerPrefs.SetString("EPISODES", string.Join(";", entries.ToArray()));

        // In Enums.FreakItem order.
        entries.Clear();
        // Enum.GetValues lists the values sorted by their numbers, and LoadPlayerData walks the
        // same list, so entry i belongs to the same item on both sides.
        foreach (Enums.FreakItem code in Enum.GetValues(typeof(Enums.FreakItem)))
        {
            NorriTra.FreakItem item = GameInfo.GetFreakItem(code);
            // Bought, enabled and the count, for example "TRUE,FALSE,2".
            entries.Add(ToText(item.Buy) + "," + ToText(item.Enabled) + "," + item.Count);
        }
        PlayerPrefs.SetString("FREAK_ITEMS", string.Join(";", entries.ToArray()));

        Stats stats = PlayerProgression.Stats;
        // Fourteen values in a fixed order, read back by position 0 to 13. The three floats go
        // through the invariant culture.
        PlayerPrefs.SetString("STATS", string.Join(",", new string[]
        {
            ToText(stats.OverallGametime), ToText(stats.AirTime), ToText(stats.MetersTravelled),
            stats.FrontFlips.ToString(), stats.BackFlips.ToString(), stats.Deaths.ToString(),
            stats.BoostUsed.ToString(), stats.TakeHit.ToString(), stats.LevelStar.ToString(),
            stats.MaxUpgrade.ToString(), stats.MaxLevelCount.ToString(), stats.CharacterCount.ToString(),
            stats.ChargeCount.ToString(), stats.FreakStuffCount.ToString()
        }));

        // Per reclaim: the Enums.Achievement value and the level.
        entries.Clear();
        foreach (Reclaim reclaim in PlayerProgression.Reclaims)
        {
            // The achievement is stored as its enum number, for example "2,3" for value 2 at level
            // 3.
            entries.Add((int)reclaim.AchievementType + "," + reclaim.Level);
        }
        PlayerPrefs.SetString("RECLAIMS", string.Join(";", entries.ToArray()));

        PlayerPrefs.SetString("SIGNIN_DAY", PlayerProgression.CurrentSigninDay.ToString());
        PlayerPrefs.SetString("NEXT_SIGN_REFRESH", ToText(PlayerProgression.NextSignRefreshTime));
        PlayerPrefs.SetString("NEXT_SHARE_REWARD_REFRESH", ToText(PlayerProgression.NextShareRewardRefreshTime));
        PlayerPrefs.SetString("NEXT_INGAME_SHARE_REWARD_REFRESH", ToText(PlayerProgression.NextInGameShareRewardRefreshTime));
        PlayerPrefs.SetString("NEXT_ONEYUAN_FULLFUEL_REFRESH", ToText(PlayerProgression.NextOneYuanFullFuelRefreshTime));

        PlayerPrefs.SetString("LAST_ACTIVE_VEHICLE", PlayerProgression.LastActiveVehicle.ToString());
        PlayerPrefs.SetString("LAST_ACTIVE_CHARACTER", PlayerProgression.LastActiveCharacter.ToString());
        PlayerPrefs.SetString("LAST_ACTIVE_EPISODE", PlayerProgression.LastActiveEpisode.ToString());
        PlayerPrefs.SetString("LAST_ACTIVE_CHECKPOINT", PlayerProgression.LastActiveCheckpoint.ToString());

        PlayerPrefs.SetString("TUTORIAL_COMPLETED", ToText(PlayerProgression.TutorialCompleted));
        PlayerPrefs.SetString("SHOP_TUTORIAL_COMPLETED", ToText(PlayerProgression.ShopTutorialCompleted));

        // Written last, after every other key, so InitGame starts loading only once a complete
        // save exists. PlayerPrefs.Save then writes the keys to disk.
        PlayerPrefs.SetString("SAVED", "TRUE");
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Reads back what SavePlayerData wrote, over the new player's progression.
    /// </summary>
    private static void LoadPlayerData()
    {
        // Read without defaults, since every key was written before SAVED became "TRUE".
        PlayerProgression.Credits = int.Parse(PlayerPrefs.GetString("CREDITS"));
        PlayerProgression.PremiumCredits = int.Parse(PlayerPrefs.GetString("PREMIUM_CREDITS"));
        PlayerProgression.Paid = PlayerPrefs.GetString("PAID") == "TRUE";
        PlayerProgression.Level = int.Parse(PlayerPrefs.GetString("LEVEL"));
        PlayerProgression.Fuel = int.Parse(PlayerPrefs.GetString("FUEL"));
        PlayerProgression.UnlimitedFuel = PlayerPrefs.GetString("UNLIMITED_FUEL") == "TRUE";
        PlayerProgression.LastRefuel = ToDate(PlayerPrefs.GetString("LAST_REFUEL"));

        // Events first: buying the panda or F1 car sets its event too.
        string[] entries = PlayerPrefs.GetString("EVENTS_BOUGHT").Split(',');
        // Each flag goes back into the slot at its position.
        for (int i = 0; i < entries.Length; i++)
        {
            PlayerProgression.EventsBought[i] = entries[i] == "TRUE";
        }

        entries = PlayerPrefs.GetString("CHARACTERS").Split(';');
        // Entry i is written into Characters[i], which InitGame created in the order the save
        // used.
        for (int i = 0; i < entries.Length; i++)
        {
            string[] values = entries[i].Split(',');
            NorriTra.Character character = PlayerProgression.Characters[i];
            character.Bought = values[0] == "TRUE";
            character.CurrentLevel = int.Parse(values[1]);
            character.CurrentExp = int.Parse(values[2]);
        }

        entries = PlayerPrefs.GetString("VEHICLES").Split(';');
        for (int i = 0; i < entries.Length; i++)
        {
            string[] values = entries[i].Split(',');
            NorriTra.Vehicle vehicle = PlayerProgression.Vehicles[i];
            vehicle.Bought = values[0] == "TRUE";
            vehicle.TopSpeedUpgrades = int.Parse(values[1]);
            vehicle.SpinUpgrades = int.Parse(values[2]);
            vehicle.SuspensionUpgrades = int.Parse(values[3]);
            vehicle.TireUpgrades = int.Parse(values[4]);
        }

        entries = PlayerPrefs.GetString("EPISODES").Split(';');
        for (int i = 0; i < entries.Length; i++)
        {
            string[] values = entries[i].Split(',');
            NorriTra.Episode episode = PlayerProgression.Episodes[i];
            episode.Available = values[0] == "TRUE";
            episode.BossBeaten = values[1] == "TRUE";
            // Read with the invariant culture, like ToText wrote it, so "12.5" parses the same on
            // every device.
            episode.EndlessScore = ToFloat(values[2]);

            // The key is built from the episode's code, so each block of checkpoints finds its own
            // episode even though the episodes themselves are matched by index.
            string[] checkpoints = PlayerPrefs.GetString("CHECKPOINTS_" + episode.Code).Split(';');
            for (int j = 0; j < checkpoints.Length; j++)
            {
                values = checkpoints[j].Split(',');
                CheckpointData checkpoint = episode.Checkpoints[j];
                checkpoint.Unlocked = values[0] == "TRUE";
                checkpoint.BestTime = ToFloat(values[1]);
                // Loops over the objectives CreateEpisode built, reading their flags from index 2
                // on, after the unlocked flag and the best time.
                for (int k = 0; k < checkpoint.Objectives.Count; k++)
                {
                    checkpoint.Objectives[k].Done = values[2 + k] == "TRUE";
                }
            }
        }

        entries = PlayerPrefs.GetString("FREAK_ITEMS").Split(';');
        // The same value order SavePlayerData used, so the item in entry i has the same code.
        Array codes = Enum.GetValues(typeof(Enums.FreakItem));
        for (int i = 0; i < entries.Length; i++)
        {
            string[] values = entries[i].Split(',');
            NorriTra.FreakItem item = GameInfo.GetFreakItem((Enums.FreakItem)codes.GetValue(i));
            item.Buy = values[0] == "TRUE";
            item.Enabled = values[1] == "TRUE";
            item.Count = int.Parse(values[2]);
        }

        string[] stats = PlayerPrefs.GetString("STATS").Split(',');
        PlayerProgression.Stats.OverallGametime = ToFloat(stats[0]);
        PlayerProgression.Stats.AirTime = ToFloat(stats[1]);
        PlayerProgression.Stats.MetersTravelled = ToFloat(stats[2]);
        PlayerProgression.Stats.FrontFlips = int.Parse(stats[3]);
        PlayerProgression.Stats.BackFlips = int.Parse(stats[4]);
        PlayerProgression.Stats.Deaths = int.Parse(stats[5]);
        PlayerProgression.Stats.BoostUsed = int.Parse(stats[6]);
        PlayerProgression.Stats.TakeHit = int.Parse(stats[7]);
        PlayerProgression.Stats.LevelStar = int.Parse(stats[8]);
        PlayerProgression.Stats.MaxUpgrade = int.Parse(stats[9]);
        PlayerProgression.Stats.MaxLevelCount = int.Parse(stats[10]);
        PlayerProgression.Stats.CharacterCount = int.Parse(stats[11]);
        PlayerProgression.Stats.ChargeCount = int.Parse(stats[12]);
        PlayerProgression.Stats.FreakStuffCount = int.Parse(stats[13]);

        // Splitting an empty string yields one empty entry that would not parse, so an empty list
        // of reclaims is skipped. The list from InitGame is empty, so each saved reclaim is added
        // once.
        string reclaims = PlayerPrefs.GetString("RECLAIMS");
        if (reclaims != string.Empty)
        {
            foreach (string entry in reclaims.Split(';'))
            {
                string[] values = entry.Split(',');
                PlayerProgression.Reclaims.Add(new Reclaim()
                {
                    AchievementType = (Enums.Achievement)int.Parse(values[0]),
                    Level = int.Parse(values[1])
                });
            }
        }

        PlayerProgression.CurrentSigninDay = int.Parse(PlayerPrefs.GetString("SIGNIN_DAY"));
        PlayerProgression.NextSignRefreshTime = ToDate(PlayerPrefs.GetString("NEXT_SIGN_REFRESH"));
        PlayerProgression.NextShareRewardRefreshTime = ToDate(PlayerPrefs.GetString("NEXT_SHARE_REWARD_REFRESH"));
        PlayerProgression.NextInGameShareRewardRefreshTime = ToDate(PlayerPrefs.GetString("NEXT_INGAME_SHARE_REWARD_REFRESH"));
        PlayerProgression.NextOneYuanFullFuelRefreshTime = ToDate(PlayerPrefs.GetString("NEXT_ONEYUAN_FULLFUEL_REFRESH"));

        PlayerProgression.LastActiveVehicle = int.Parse(PlayerPrefs.GetString("LAST_ACTIVE_VEHICLE"));
        PlayerProgression.LastActiveCharacter = int.Parse(PlayerPrefs.GetString("LAST_ACTIVE_CHARACTER"));
        PlayerProgression.LastActiveEpisode = int.Parse(PlayerPrefs.GetString("LAST_ACTIVE_EPISODE"));
        PlayerProgression.LastActiveCheckpoint = int.Parse(PlayerPrefs.GetString("LAST_ACTIVE_CHECKPOINT"));

        PlayerProgression.TutorialCompleted = PlayerPrefs.GetString("TUTORIAL_COMPLETED") == "TRUE";
        PlayerProgression.ShopTutorialCompleted = PlayerPrefs.GetString("SHOP_TUTORIAL_COMPLETED") == "TRUE";
    }

    private static string ToText(bool value)
    {
        // Uppercase, because every reader compares with "TRUE".
        return value ? "TRUE" : "FALSE";
    }

    private static string ToText(float value)
    {
        // The invariant culture always writes a point, for example "1.5". A culture that writes
        // "1,5" would split the value apart at the ',' separator.
        return value.ToString(CultureInfo.InvariantCulture);
    }

    private static string ToText(DateTime value)
    {
        // Ticks are 100-nanosecond units since the start of year 1.
        return value.Ticks.ToString();
    }

    private static float ToFloat(string text)
    {
        return float.Parse(text, CultureInfo.InvariantCulture);
    }

    private static DateTime ToDate(string text)
    {
        return new DateTime(long.Parse(text));
    }

    /// <summary>
    /// The level of the first reclaim for this achievement, or 0 when there is none.
    /// </summary>
    public static int GetAchievementReclaims(Enums.Achievement achievement)
    {
        foreach (Reclaim reclaim in PlayerProgression.Reclaims)
        {
            if (reclaim.AchievementType == achievement)
            {
                return reclaim.Level;
            }
        }
        return 0;
    }

    /// <summary>
    /// Makes one shared item per type the first time it is asked for; later calls return that same
    /// object until InitGame replaces the dictionary.
    /// </summary>
    public static T GetFreakItem<T>() where T : NorriTra.FreakItem, new()
    {
        NorriTra.FreakItem item;
        if (!freakItems.TryGetValue(typeof(T), out item))
        {
            item = new T();
            freakItems.Add(typeof(T), item);
        }
        return (T)item;
    }
    #endregion

    #region Options
    public static void SetOption(string key, string value)
    {
        // Saved to disk at once, so the option is kept even if the game is closed straight away.
        PlayerPrefs.SetString(key, value);
        PlayerPrefs.Save();
    }

    public static bool GetSFXEnabled()
    {
        // Sound is on until the option is set to something other than "TRUE".
        return PlayerPrefs.GetString("SFX_ENABLED", "TRUE") == "TRUE";
    }

    public static bool GetMusicEnabled()
    {
        return PlayerPrefs.GetString("MUSIC_ENABLED", "TRUE") == "TRUE";
    }

    /// <summary>
    /// The code of the chosen language, English until one is chosen.
    /// </summary>
    public static string GetLanguageString()
    {
        return PlayerPrefs.GetString("LANGUAGE", "en");
    }

    public static void SetFrameCap()
    {
        // Asks the engine for at most 60 frames per second.
        Application.targetFrameRate = 60;
    }

    /// <summary>
    /// The game is played with a remote, so the screen is kept on.
    /// </summary>
    public static void SetScreenSettings()
    {
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
    }
    #endregion

    #region Fuel
    /// <summary>
    /// With refill, gives back the fuel units that came back since LastRefuel (while the game was
    /// closed or in the background), then works out when the tank is full.
    /// </summary>
    public static void InitFuel(bool refill)
    {
        // Nothing comes back with a full tank, because UpdateFuelTimer holds LastRefuel at the
        // current time while it is full.
        if (refill && PlayerProgression.Fuel < PlayerProgression.MaxFuel)
        {
            // Whole intervals only. For example, Fuel 4 of 10 and 17 minutes since LastRefuel give
            // 3 units.
            int units = (int)((DateTime.Now - PlayerProgression.LastRefuel).Ticks / FuelInterval.Ticks);
            if (units > 0)
            {
                // Capped at MaxFuel: with 9 of 10 the same 3 units give 10.
                PlayerProgression.Fuel = Math.Min(PlayerProgression.MaxFuel, PlayerProgression.Fuel + units);
                // LastRefuel moves forward by the intervals it paid out, 15 minutes in the
                // example, so the 2 minutes left over still count toward the next unit.
                PlayerProgression.LastRefuel = PlayerProgression.LastRefuel.AddTicks(FuelInterval.Ticks * units);
            }
        }
        UpdateFuelTimer();
    }

    /// <summary>
    /// The time left until the next fuel unit comes back, below zero once it is due. While the
    /// tank is full the count does not run: it starts from the moment fuel is spent.
    /// </summary>
    public static TimeSpan UpdateFuelTimer()
    {
        // With a full tank or unlimited fuel, LastRefuel is held at the current time, so time
        // spent full does not count toward later refills.
        if (PlayerProgression.UnlimitedFuel || PlayerProgression.Fuel >= PlayerProgression.MaxFuel)
        {
            PlayerProgression.LastRefuel = DateTime.Now;
            GameInfo.TimeForFullTank = DateTime.Now;
            return FuelInterval;
        }

        // One interval per missing unit after LastRefuel. For example, with 7 of 10, the tank is
        // full 15 minutes after LastRefuel.
        GameInfo.TimeForFullTank = PlayerProgression.LastRefuel.AddTicks(FuelInterval.Ticks * (PlayerProgression.MaxFuel - PlayerProgression.Fuel));
        // This only reports the time left. The unit itself is added by InitFuel(true), which
        // counts the whole intervals since LastRefuel.
        return PlayerProgression.LastRefuel + FuelInterval - DateTime.Now;
    }

    public static void UseFuel(int amount)
    {
        if (PlayerProgression.UnlimitedFuel)
        {
            return;
        }

        // Spent from a full tank, the count toward the next unit starts now.
        if (PlayerProgression.Fuel >= PlayerProgression.MaxFuel)
        {
            PlayerProgression.LastRefuel = DateTime.Now;
        }
        // The amount is subtracted without a floor here; UpdateFuelTimer then sets the new
        // full-tank time.
        PlayerProgression.Fuel -= amount;
        UpdateFuelTimer();
    }

    public static string GetFuelText()
    {
        // For example "7/10".
        return PlayerProgression.Fuel + "/" + PlayerProgression.MaxFuel;
    }
    #endregion

    #region Credits
    public static void AddCredits(int amount)
    {
        PlayerProgression.Credits += amount;
    }

    public static void AddPremiumCredits(int amount)
    {
        PlayerProgression.PremiumCredits += amount;
    }
    #endregion

    #region Texts
    /// <summary>
    /// The number in a name such as "Episode 3" or "Checkpoint 10", 0 when it has none.
    /// </summary>
    public static int ParseNumber(string s)
    {
        // Collects every digit in the text in order, wherever it stands. For example, "Checkpoint
        // 10" gives 10 and "Ep2 Cp10" gives 210.
        string digits = string.Empty;
        foreach (char c in s)
        {
            if (char.IsDigit(c))
            {
                digits += c;
            }
        }

        if (digits == string.Empty)
        {
            return 0;
        }
        return int.Parse(digits);
    }

    /// <summary>
    /// 83.456 seconds gives "1:23" (Basic), "01:23.45" (WatchClock) or "0h 01m 23s" (Casual).
    /// </summary>
    public static string GetClockFormat(this float seconds, Enums.ClockFormat format)
    {
        // TotalMinutes and TotalHours are truncated, so minutes keep counting past 59 in Basic and
        // WatchClock. For example, 3700 s gives "61:40" in Basic.
        TimeSpan time = TimeSpan.FromSeconds(seconds);
        switch (format)
        {
            case Enums.ClockFormat.WatchClock:
                // Milliseconds / 10 gives hundredths: 456 ms becomes 45, with no rounding up.
                return string.Format("{0:D2}:{1:D2}.{2:D2}", (int)time.TotalMinutes, time.Seconds, time.Milliseconds / 10);
            case Enums.ClockFormat.Casual:
                return string.Format("{0}h {1:D2}m {2:D2}s", (int)time.TotalHours, time.Minutes, time.Seconds);
        }
        // Basic, and any format without its own case.
        return string.Format("{0}:{1:D2}", (int)time.TotalMinutes, time.Seconds);
    }

    public static string GetStarText(int unlocked, int required)
    {
        // For example, 12 stars out of 14 gives "12/14".
        return unlocked + "/" + required;
    }
    #endregion
}
