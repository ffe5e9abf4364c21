/*
 * Supplies a fixed help page for the terrain and time zone choices: the constructor hands one
 * multi-line string to the HelpMainMenu base and names the instance after its class.
 */
namespace LanriMex
{
    /// <summary>
    /// Help for the Study Area Terrain and Time Zone group of the first programming step.
    /// </summary>
    public class HelpStep1first : HelpMainMenu
    {
        /// <summary>
        /// The three limits match the terrain codes the collar data file stores, 3C, 78 and B4,
        /// which are 60, 120 and 180 in hexadecimal.
        /// </summary>
        public HelpStep1first() : base("Study Area Terrain and Time Zone\n\n" +
                    "Terrain: choose the cover where the animal lives. It sets how long the logger keeps its GPS on while it tries to get a fix:\n" +
                    "  Open Field or Low Brush: 60 seconds.\n" +
                    "  Forest: 120 seconds.\n" +
                    "  Heavy Canopy: 180 seconds.\n" +
                    "A longer limit gives more fixes under thick cover but uses more battery.\n\n" +
                    "Time Zone: choose the time zone of the study area; a time zone must be chosen. Enter the VHF hours and fix times in this local time: the program turns them, and the logger clock, into GMT with this zone, and downloaded data is turned back into local time.")
        {
            this.Name = "HelpStep1first";
        }
    }
}
