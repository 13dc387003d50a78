/*
 * Fills the inherited dictionary with one list of button entries per window, all built in the
 * constructor, so a new instance holds the complete table and needs no further calls. Each entry
 * names a button by a slash-separated path from the window's root objects, followed by two float
 * values and sometimes a flag; reverse and time are set through object initializers where needed.
 * The same path can appear under several windows with a different pair of floats each time, so
 * lookups must go through the window key, not the path alone.
 */
using System.Collections.Generic;
using Enums;
/// <summary>
/// Derives from WindowToButtonMap only to populate its public Map; it adds no fields or methods of
/// its own.
/// </summary>
public class ButtonMap_Menu : WindowToButtonMap
{
    /// <summary>
    /// Every list is created here in a fixed order, and each List keeps its entries in the order
    /// they are written.
    /// </summary>
    public ButtonMap_Menu()
    {
        // The base class field initializer has already created an empty dictionary, so after this
        // call the table holds exactly the windows added below. Dictionary.Add throws
        // ArgumentException on a repeated key, so each Window value may be added only once.
        this.Map.Clear();

        // The main menu mixes buttons from three roots: Top Bar, MainMenu Panel and Bottom Bar.
        // The fuel, achievement, shop, options and sign-in entries set time to 0.65, the Next
        // button sets 2.1, and the rest keep whatever default ButtonInfo gives time. Only the
        // options button sets reverse.
        this.Map.Add(Window.MainMenu, new List<ButtonInfo>
			{
                new ButtonInfo("Top Bar/Top Left Container/Fuel Button", -3f, 6f){time = 0.65f},
                new ButtonInfo("MainMenu Panel/Top Left Container/Achievement Button", -2.5f, 6f){time = 0.65f},
                new ButtonInfo("Top Bar/Top Right Container/Shop Button", -1f, 6f){time = 0.65f},
                new ButtonInfo("Top Bar/Top Right Container/Options Button", 0f, 6f){reverse = true, time = 0.65f},
                new ButtonInfo("MainMenu Panel/Top Left Container/Sign In Button", -3.1f, 3f){time = 0.65f},
                new ButtonInfo("MainMenu Panel/Events_BUTTON", -1f, 3f),
                new ButtonInfo("MainMenu Panel/Character_button/button", -3.1f, 0f),
                new ButtonInfo("MainMenu Panel/Garage Button", -1f, 0f),
                new ButtonInfo("Bottom Bar/Next Button", 0f, 0f){time = 2.1f}
                }
            );

        // The fuel window has three entries: the close button with second value 1, and the two
        // fuel contents on 0, the second of them at first value -1. None sets time or reverse, so
        // all three take ButtonInfo's defaults.
        this.Map.Add(Window.Fuel, new List<ButtonInfo>
		{
            new ButtonInfo("Fuel Panel/Close Button", 0f, 1f),
			new ButtonInfo("Fuel Panel/Normal Fuel Content/Full Fuel", 0f, 0f),
			new ButtonInfo("Fuel Panel/Normal Fuel Content/OneYuan Full Fuel", -1f, 0f)
		});

        // Options lists close at 0,0 and the music and SFX entries, which share first value -1 and
        // take second values -1 and -2, one step apart in the order they are listed.
        this.Map.Add(Window.Options, new List<ButtonInfo>
		{
			new ButtonInfo("Options Panel/Close Button", 0f, 0f),
			new ButtonInfo("Options Panel/Options Container/Music Button", -1f, -1f),
			new ButtonInfo("Options Panel/Options Container/SFX Button", -1f, -2f)
		});

        // The character window holds the choose button, both arrows of the change control, two
        // upgrade buttons and a close button. Only the close button sets reverse, and its pair 2,2
        // is the largest in this list.
        this.Map.Add(Window.Characters, new List<ButtonInfo>
		{
			new ButtonInfo("Character Panel/Character Info/Choose Button", 0f, 0f),
			new ButtonInfo("Character Panel/Character Change/Change Button/LeftArrow", -0.5f, 1f),
			new ButtonInfo("Character Panel/Character Change/Change Button/RightArrow", 0f, 1f),
            new ButtonInfo("Character Panel/Upgrade_credit", 1f, 0.5f),
			new ButtonInfo("Character Panel/Upgrade_premium_credit", 1.7f, 0.5f),
			new ButtonInfo("Character Panel/Close Button", 2f, 2f){reverse = true},
		});

        // The three event content entries share first value -0.04 and differ in the second by 0.01
        // each (0.52, 0.51, 0.5), so their values stay distinct and ordered while nearly equal.
        // The close and navigation buttons use values at or near whole numbers.
        this.Map.Add(Window.Events, new List<ButtonInfo>
		{
			new ButtonInfo("Event_Panel/Event_contents/event_content_batman", -0.04f, 0.52f),
			new ButtonInfo("Event_Panel/Event_contents/event_content_panda", -0.04f, 0.51f),
			new ButtonInfo("Event_Panel/Event_contents/event_content_f1", -0.04f, 0.5f),
			new ButtonInfo("Event_Panel/Close Button", 0f, 2f),
			new ButtonInfo("Event_Panel/right_button", 0f, 0f),
			new ButtonInfo("Event_Panel/left_button", -0.1f, 0f)
		});

        // In the shop window the four gem entries step the first value by 1, from -1 to 2. All
        // four share time 1.65, the only place that value appears in this table; the close button
        // keeps the default time.
        this.Map.Add(Window.Shop, new List<ButtonInfo>
		{
			new ButtonInfo("Shop Panel/Close Button", 2.1f, 1f),
			new ButtonInfo("Shop Panel/Credits Holder/Gem 60", -1f, 0f){time = 1.65f},
			new ButtonInfo("Shop Panel/Credits Holder/Gem 125", 0f, 0f){time = 1.65f},
			new ButtonInfo("Shop Panel/Credits Holder/Gem 220", 1f, 0f){time = 1.65f},
			new ButtonInfo("Shop Panel/Credits Holder/Gem 360", 2f, 0f){time = 1.65f}
		});

		// Sign-in needs only its close button and the reward board's sign in button.
		this.Map.Add(Window.Signin, new List<ButtonInfo>
		{
			new ButtonInfo("Sign in Panel/Close Button", 0.5f, 1.1f),
			new ButtonInfo("Sign in Panel/Reward Board/Sign in Button", 0f, 0f)
		});

		// The stats window has 29 entries: close, two tab buttons, then thirteen reclaim buttons
		// and their thirteen achievement items. Reclaim button N uses first value -0.5 and item N
		// uses -1, and both use second value -0.1 times N; for example, item 5 gives reclaim
		// (-0.5, -0.5) and item (-1, -0.5). All 26 achievement entries pass true as the fourth
		// argument. The two tab buttons share first value -2 and take -0.1 and -0.2, the same as
		// items 1 and 2.
		this.Map.Add(Window.Stats, new List<ButtonInfo>
		{
			new ButtonInfo("Stats Panel/Close Button", 0f, 0f),
			new ButtonInfo("Stats Panel/Tab Container/Achievements Tab Button", -2f, -0.1f),
			new ButtonInfo("Stats Panel/Tab Container/Stats Tab Button", -2f, -0.2f),
			new ButtonInfo("Stats Panel/Achievements Container/Achievements Holder/Achievement Item1/Reclaim Button", -0.5f, -0.1f, true),
			new ButtonInfo("Stats Panel/Achievements Container/Achievements Holder/Achievement Item2/Reclaim Button", -0.5f, -0.2f, true),
			new ButtonInfo("Stats Panel/Achievements Container/Achievements Holder/Achievement Item3/Reclaim Button", -0.5f, -0.3f, true),
			new ButtonInfo("Stats Panel/Achievements Container/Achievements Holder/Achievement Item4/Reclaim Button", -0.5f, -0.4f, true),
			new ButtonInfo("Stats Panel/Achievements Container/Achievements Holder/Achievement Item5/Reclaim Button", -0.5f, -0.5f, true),
			new ButtonInfo("Stats Panel/Achievements Container/Achievements Holder/Achievement Item6/Reclaim Button", -0.5f, -0.6f, true),
			new ButtonInfo("Stats Panel/Achievements Container/Achievements Holder/Achievement Item7/Reclaim Button", -0.5f, -0.7f, true),
			new ButtonInfo("Stats Panel/Achievements Container/Achievements Holder/Achievement Item8/Reclaim Button", -0.5f, -0.8f, true),
			new ButtonInfo("Stats Panel/Achievements Container/Achievements Holder/Achievement Item9/Reclaim Button", -0.5f, -0.9f, true),
			new ButtonInfo("Stats Panel/Achievements Container/Achievements Holder/Achievement Item10/Reclaim Button", -0.5f, -1f, true),
			new ButtonInfo("Stats Panel/Achievements Container/Achievements Holder/Achievement Item11/Reclaim Button", -0.5f, -1.1f, true),
			new ButtonInfo("Stats Panel/Achievements Container/Achievements Holder/Achievement Item12/Reclaim Button", -0.5f, -1.2f, true),
			new ButtonInfo("Stats Panel/Achievements Container/Achievements Holder/Achievement Item13/Reclaim Button", -0.5f, -1.3f, true),
			new ButtonInfo("Stats Panel/Achievements Container/Achievements Holder/Achievement Item1", -1f, -0.1f, true),
			new ButtonInfo("Stats Panel/Achievements Container/Achievements Holder/Achievement Item2", -1f, -0.2f, true),
			new ButtonInfo("Stats Panel/Achievements Container/Achievements Holder/Achievement Item3", -1f, -0.3f, true),
			new ButtonInfo("Stats Panel/Achievements Container/Achievements Holder/Achievement Item4", -1f, -0.4f, true),
			new ButtonInfo("Stats Panel/Achievements Container/Achievements Holder/Achievement Item5", -1f, -0.5f, true),
			new ButtonInfo("Stats Panel/Achievements Container/Achievements Holder/Achievement Item6", -1f, -0.6f, true),
			new ButtonInfo("Stats Panel/Achievements Container/Achievements Holder/Achievement Item7", -1f, -0.7f, true),
			new ButtonInfo("Stats Panel/Achievements Container/Achievements Holder/Achievement Item8", -1f, -0.8f, true),
			new ButtonInfo("Stats Panel/Achievements Container/Achievements Holder/Achievement Item9", -1f, -0.9f, true),
			new ButtonInfo("Stats Panel/Achievements Container/Achievements Holder/Achievement Item10", -1f, -1f, true),
			new ButtonInfo("Stats Panel/Achievements Container/Achievements Holder/Achievement Item11", -1f, -1.1f, true),
			new ButtonInfo("Stats Panel/Achievements Container/Achievements Holder/Achievement Item12", -1f, -1.2f, true),
			new ButtonInfo("Stats Panel/Achievements Container/Achievements Holder/Achievement Item13", -1f, -1.3f, true)
		});

        // The garage repeats the three Top Bar buttons of the main menu with new values (second
        // value 3 instead of 6) and the same time and reverse settings. It adds both Bottom Bar
        // arrows at second value -1, with the car button at 0,0.
        this.Map.Add(Window.Garage, new List<ButtonInfo> {
            new ButtonInfo("Top Bar/Top Left Container/Fuel Button", -0.25f, 3f){time = 0.65f},
            new ButtonInfo("Top Bar/Top Right Container/Shop Button", 0.15f, 3f){time = 0.65f},
            new ButtonInfo("Top Bar/Top Right Container/Options Button", 0.2f, 3f){reverse = true, time = 0.65f},
            new ButtonInfo("Garage Panel/Car_Button", 0f, 0f),
            new ButtonInfo("Bottom Bar/Next Button", 0.2f, -1f),
            new ButtonInfo("Bottom Bar/Previous Button", -0.25f, -1f)
        });

        // Tuning pairs two tabs with their contents. Tab 1 sits at first value -5.1 over four
        // cells at -5, and tab 3 sits at -4 over six cells at -4 that pass true; each column steps
        // its second value down by 0.1 from 1.1. The Next button uses time 2.1 as on the main
        // menu, and the Top Bar buttons keep 0.65 with options reversed.
        this.Map.Add(Window.Tuning, new List<ButtonInfo>
        {
            new ButtonInfo("Tuning Panel/Tabs/Tab 1", -5.1f, 4f),
            new ButtonInfo("Tuning Panel/Tabs/Tab 3", -4f, 4f),
            new ButtonInfo("Top Bar/Top Right Container/Shop Button", -0.4f, 4f){time = 0.65f},
            new ButtonInfo("Top Bar/Top Right Container/Options Button", 0f, 4f){reverse = true, time = 0.65f},
            new ButtonInfo("Tuning Panel/Tabs/Tab 1 Content/Top Speed Cell", -5f, 1.1f),
            new ButtonInfo("Tuning Panel/Tabs/Tab 1 Content/Spin Cell", -5f, 1f),
            new ButtonInfo("Tuning Panel/Tabs/Tab 1 Content/Tires Cell", -5f, 0.9f),
            new ButtonInfo("Tuning Panel/Tabs/Tab 1 Content/Suspension Cell", -5f, 0.8f),
            new ButtonInfo("Tuning Panel/Tabs/Tab 3 Content/Target/Boost Cell", -4f, 1.1f, true),
            new ButtonInfo("Tuning Panel/Tabs/Tab 3 Content/Target/Helmet Cell", -4f, 1f, true),
            new ButtonInfo("Tuning Panel/Tabs/Tab 3 Content/Target/Magnet Cell", -4f, 0.9f, true),
            new ButtonInfo("Tuning Panel/Tabs/Tab 3 Content/Target/Ballon Cell", -4f, 0.8f, true),
            new ButtonInfo("Tuning Panel/Tabs/Tab 3 Content/Target/Spring Cell", -4f, 0.7f, true),
            new ButtonInfo("Tuning Panel/Tabs/Tab 3 Content/Target/ExtraTime Cell", -4f, 0.6f, true),
            new ButtonInfo("Bottom Bar/Next Button", 0f, 0f){time = 2.1f},
            new ButtonInfo("Bottom Bar/Previous Button", -1f, 0f)
        });

        // The episode selector lists all 45 map checkpoints (6, 7, 8, 9, 10 and 5 per episode) in
        // episode order. The first value rises by 0.1 per checkpoint from -2.2 to 2.2, and the
        // second varies among -0.01, 0 and 0.01; each checkpoint passes an explicit false and time
        // 0.65. The Top Bar buttons follow at second value 6, and the garage holder and back
        // button sit at -5, both with time 2.1. The checkpoint paths follow the Map Holder/Episode
        // N naming that TVMapScroll looks up.
        this.Map.Add(Window.EpisodeSelector, new List<ButtonInfo>
        {
            new ButtonInfo("Episode Panel/Map Holder/Episode 1/Checkpoint 1", -2.2f, 0.01f, false){time = 0.65f},
            new ButtonInfo("Episode Panel/Map Holder/Episode 1/Checkpoint 2", -2.1f, 0f, false){time = 0.65f},
            new ButtonInfo("Episode Panel/Map Holder/Episode 1/Checkpoint 3", -2f, -0.01f, false){time = 0.65f},
            new ButtonInfo("Episode Panel/Map Holder/Episode 1/Checkpoint 4", -1.9f, 0f, false){time = 0.65f},
            new ButtonInfo("Episode Panel/Map Holder/Episode 1/Checkpoint 5", -1.8f, 0.01f, false){time = 0.65f},
            new ButtonInfo("Episode Panel/Map Holder/Episode 1/Checkpoint 6", -1.7f, -0.01f, false){time = 0.65f},
            new ButtonInfo("Episode Panel/Map Holder/Episode 2/Checkpoint 1", -1.6f, 0f, false){time = 0.65f},
            new ButtonInfo("Episode Panel/Map Holder/Episode 2/Checkpoint 2", -1.5f, 0.01f, false){time = 0.65f},
            new ButtonInfo("Episode Panel/Map Holder/Episode 2/Checkpoint 3", -1.4f, 0.01f, false){time = 0.65f},
            new ButtonInfo("Episode Panel/Map Holder/Episode 2/Checkpoint 4", -1.3f, 0f, false){time = 0.65f},
            new ButtonInfo("Episode Panel/Map Holder/Episode 2/Checkpoint 5", -1.2f, 0f, false){time = 0.65f},
            new ButtonInfo("Episode Panel/Map Holder/Episode 2/Checkpoint 6", -1.1f, 0.01f, false){time = 0.65f},
            new ButtonInfo("Episode Panel/Map Holder/Episode 2/Checkpoint 7", -1f, 0f, false){time = 0.65f},
            new ButtonInfo("Episode Panel/Map Holder/Episode 3/Checkpoint 1", -0.9f, -0.01f, false){time = 0.65f},
            new ButtonInfo("Episode Panel/Map Holder/Episode 3/Checkpoint 2", -0.8f, 0f, false){time = 0.65f},
            new ButtonInfo("Episode Panel/Map Holder/Episode 3/Checkpoint 3", -0.7f, 0.01f, false){time = 0.65f},
            new ButtonInfo("Episode Panel/Map Holder/Episode 3/Checkpoint 4", -0.6f, 0.01f, false){time = 0.65f},
            new ButtonInfo("Episode Panel/Map Holder/Episode 3/Checkpoint 5", -0.5f, -0.01f, false){time = 0.65f},
            new ButtonInfo("Episode Panel/Map Holder/Episode 3/Checkpoint 6", -0.4f, 0f, false){time = 0.65f},
            new ButtonInfo("Episode Panel/Map Holder/Episode 3/Checkpoint 7", -0.3f, 0.01f, false){time = 0.65f},
            new ButtonInfo("Episode Panel/Map Holder/Episode 3/Checkpoint 8", -0.2f, 0f, false){time = 0.65f},
            new ButtonInfo("Episode Panel/Map Holder/Episode 4/Checkpoint 1", -0.1f, -0.01f, false){time = 0.65f},
            new ButtonInfo("Episode Panel/Map Holder/Episode 4/Checkpoint 2", 0f, 0f, false){time = 0.65f},
            new ButtonInfo("Episode Panel/Map Holder/Episode 4/Checkpoint 3", 0.1f, 0.01f, false){time = 0.65f},
            new ButtonInfo("Episode Panel/Map Holder/Episode 4/Checkpoint 4", 0.2f, 0f, false){time = 0.65f},
            new ButtonInfo("Episode Panel/Map Holder/Episode 4/Checkpoint 5", 0.3f, -0.01f, false){time = 0.65f},
            new ButtonInfo("Episode Panel/Map Holder/Episode 4/Checkpoint 6", 0.4f, 0f, false){time = 0.65f},
            new ButtonInfo("Episode Panel/Map Holder/Episode 4/Checkpoint 7", 0.5f, 0.01f, false){time = 0.65f},
            new ButtonInfo("Episode Panel/Map Holder/Episode 4/Checkpoint 8", 0.6f, 0f, false){time = 0.65f},
            new ButtonInfo("Episode Panel/Map Holder/Episode 4/Checkpoint 9", 0.7f, -0.01f, false){time = 0.65f},
            new ButtonInfo("Episode Panel/Map Holder/Episode 5/Checkpoint 1", 0.8f, 0f, false){time = 0.65f},
            new ButtonInfo("Episode Panel/Map Holder/Episode 5/Checkpoint 2", 0.9f, 0.01f, false){time = 0.65f},
            new ButtonInfo("Episode Panel/Map Holder/Episode 5/Checkpoint 3", 1f, 0.01f, false){time = 0.65f},
            new ButtonInfo("Episode Panel/Map Holder/Episode 5/Checkpoint 4", 1.1f, 0f, false){time = 0.65f},
            new ButtonInfo("Episode Panel/Map Holder/Episode 5/Checkpoint 5", 1.2f, -0.01f, false){time = 0.65f},
            new ButtonInfo("Episode Panel/Map Holder/Episode 5/Checkpoint 6", 1.3f, 0f, false){time = 0.65f},
            new ButtonInfo("Episode Panel/Map Holder/Episode 5/Checkpoint 7", 1.4f, 0.01f, false){time = 0.65f},
            new ButtonInfo("Episode Panel/Map Holder/Episode 5/Checkpoint 8", 1.5f, 0.01f, false){time = 0.65f},
            new ButtonInfo("Episode Panel/Map Holder/Episode 5/Checkpoint 9", 1.6f, 0f, false){time = 0.65f},
            new ButtonInfo("Episode Panel/Map Holder/Episode 5/Checkpoint 10", 1.7f, -0.01f, false){time = 0.65f},
            new ButtonInfo("Episode Panel/Map Holder/Episode 6/Checkpoint 1", 1.8f, 0.01f, false){time = 0.65f},
            new ButtonInfo("Episode Panel/Map Holder/Episode 6/Checkpoint 2", 1.9f, 0.01f, false){time = 0.65f},
            new ButtonInfo("Episode Panel/Map Holder/Episode 6/Checkpoint 3", 2f, 0f, false){time = 0.65f},
            new ButtonInfo("Episode Panel/Map Holder/Episode 6/Checkpoint 4", 2.1f, -0.01f, false){time = 0.65f},
            new ButtonInfo("Episode Panel/Map Holder/Episode 6/Checkpoint 5", 2.2f, 0f, false){time = 0.65f},
			new ButtonInfo("Top Bar/Top Left Container/Fuel Button", -2.3f, 6f){time = 0.65f},
            new ButtonInfo("Top Bar/Top Right Container/Shop Button", 2.3f, 6f){time = 0.65f},
            new ButtonInfo("Top Bar/Top Right Container/Options Button", 2.4f, 6f){reverse = true, time = 0.65f},
            new ButtonInfo("Garage Button Holder", -2.3f, -5f){time = 2.1f},
			new ButtonInfo("Episode Panel/backToMainMenu",  2.4f, -5f){time = 2.1f}
        });

        // The level preview lists play, close and the car tip button. It then lists six quick-shop
        // cells that share first value 2, pass true and step the second value from 0 down to -5.
        this.Map.Add(Window.LevelPreview, new List<ButtonInfo>
        {
            new ButtonInfo("Level Panel/Play Button", 0f, 0f),
            new ButtonInfo("Level Panel/Close Button", 1f, 6f),
            new ButtonInfo("Level Panel/Tip_Car/Extra_button", -1f, 0f),
            new ButtonInfo("Level Panel/Quick Shop/Item List/Boost Cell", 2f, 0f, true),
            new ButtonInfo("Level Panel/Quick Shop/Item List/Helmet Cell", 2f, -1f, true),
            new ButtonInfo("Level Panel/Quick Shop/Item List/Magnet Cell", 2f, -2f, true),
            new ButtonInfo("Level Panel/Quick Shop/Item List/Ballon Cell", 2f, -3f, true),
            new ButtonInfo("Level Panel/Quick Shop/Item List/Spring Cell", 2f, -4f, true),
            new ButtonInfo("Level Panel/Quick Shop/Item List/ExtraTime Cell", 2f, -5f, true)
        });

        // The boss preview uses the level preview layout under the Boss Panel root, with the same
        // six quick-shop cells and values, but without the car tip button.
        this.Map.Add(Window.BossPreview, new List<ButtonInfo>
        {
            new ButtonInfo("Boss Panel/Available Container/Play Button", 0f, 0f),
            new ButtonInfo("Boss Panel/Close Button", 1f, 6f),
            new ButtonInfo("Boss Panel/Quick Shop/Item List/Boost Cell", 2f, 0f, true),
            new ButtonInfo("Boss Panel/Quick Shop/Item List/Helmet Cell", 2f, -1f, true),
            new ButtonInfo("Boss Panel/Quick Shop/Item List/Magnet Cell", 2f, -2f, true),
            new ButtonInfo("Boss Panel/Quick Shop/Item List/Ballon Cell", 2f, -3f, true),
            new ButtonInfo("Boss Panel/Quick Shop/Item List/Spring Cell", 2f, -4f, true),
            new ButtonInfo("Boss Panel/Quick Shop/Item List/ExtraTime Cell", 2f, -5f, true)
        });

        // Quit confirmation puts close at 1,1 and places okay and cancel side by side on second
        // value 0, with okay at first value -1.
        this.Map.Add(Window.QuitConfirmation, new List<ButtonInfo>
		{
			new ButtonInfo("Exit Confirmation Dialog/Close Button", 1f, 1f),
			new ButtonInfo("Exit Confirmation Dialog/Okay Button", -1f, 0f),
			new ButtonInfo("Exit Confirmation Dialog/Cancel Button", 0f, 0f)
		});
		// The out-of-coins dialog offers the use-gems button and a close button, with the same 1,1
		// close pair used by the other dialogs.
		this.Map.Add(Window.UseGems, new List<ButtonInfo>
		{
			new ButtonInfo("Out Of Coins Dialog/Use Gems Button", 0f, 0f),
			new ButtonInfo("Out Of Coins Dialog/Close Button", 1f, 1f)
		});
		// The purchase failed window has a single entry at 0,0.
		this.Map.Add(Window.IapFail, new List<ButtonInfo>
		{
			new ButtonInfo("Purchase Failed Dialog/Use Gems Button", 0f, 0f)
		});
		// The reward panel likewise has only its play button at 0,0.
		this.Map.Add(Window.Reward, new List<ButtonInfo>
		{
			new ButtonInfo("Reward Panel/Play Button", 0f, 0f)
		});
		// Buy-more-gems pairs a shop button that has time 0.65 with the shared 1,1 close pair.
		this.Map.Add(Window.BuyGems, new List<ButtonInfo>
		{
            new ButtonInfo("Buy More Gems Dialog/Shop Button", 0f, 0f){time = 0.65f},
			new ButtonInfo("Buy More Gems Dialog/Close Button", 1f, 1f)
		});
	}
}
