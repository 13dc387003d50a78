/*
 * Fills the inherited Map with one list of ButtonInfo per in-game window. The coordinates place
 * the buttons on a grid, and in each list the entry at (0,0) is the one InitButton starts on by
 * default.
 */
using System.Collections.Generic;

public class ButtonMap_Game : WindowToButtonMap
{
    public ButtonMap_Game()
    {
        // Dictionary.Add throws on a duplicate key, so existing entries are cleared first.
        Map.Clear();

        // Resume at (0,0) is the default. Restart and Exit sit straight below it, and SFX and
        // Music sit one row above, offset by half a unit to either side.
        Map.Add(Enums.Window.Pause,
            new List<ButtonInfo>()
			{
				new ButtonInfo("Pause Panel/Resume Button", 0f, 0f),
				new ButtonInfo("Pause Panel/Restart Button", 0f, -1f),
				new ButtonInfo("Pause Panel/Exit Button", 0f, -2f),
				new ButtonInfo("Pause Panel/SFX Button", 0.5f, 1f),
				new ButtonInfo("Pause Panel/Music Button", -0.5f, 1f)
			});

        // The buy button at (1,1) is a squared distance of 2 from Exit.
        Map.Add(Enums.Window.Dead, 
			new List<ButtonInfo>()
			{
				new ButtonInfo("InGame Top Bar/Game Over Notification Box/Exit Button", 0, 0),
                new ButtonInfo("InGame Top Bar/Game Over Notification Box/NotBoughtVehicle/buy-button", 1, 1),
			});

        Map.Add(Enums.Window.Victory,
			new List<ButtonInfo>()
			{
				new ButtonInfo("Victory Panel/Continue Button", 0, 0)
			});

        Map.Add(Enums.Window.OutOfFuel,
            new List<ButtonInfo>()
			{
				new ButtonInfo("Out Of Fuel Panel/Exit Button", 0, 0)
			});

        // The four gem buttons form the y=0 row from -1 to 2, so Gem 125 starts selected. Close
        // sits apart at (3,1).
        Map.Add(Enums.Window.Shop,
			new List<ButtonInfo>()
			{
				new ButtonInfo("Shop Panel/Credits Holder/Gem 60", -1,0),
				new ButtonInfo("Shop Panel/Credits Holder/Gem 125", 0,0),
				new ButtonInfo("Shop Panel/Credits Holder/Gem 220", 1,0),
				new ButtonInfo("Shop Panel/Credits Holder/Gem 360", 2,0),
				new ButtonInfo("Shop Panel/Close Button", 3,1)
			});
        Map.Add(Enums.Window.IapFail,
            new List<ButtonInfo>()
			{
				new ButtonInfo("Purchase Failed Dialog/Use Gems Button",0,0)
			});
    }
        
}
