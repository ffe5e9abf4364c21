/*
 * Supplies a fixed help page for the VHF hours and mortality choices, passing one multi-line
 * string to the HelpMainMenu base and naming the instance after its class.
 */
namespace LanriMex
{
    /// <summary>
    /// Help for the VHF Transmitter group (VHF hours and mortality) of the first programming step.
    /// </summary>
    public class HelpStep1second : HelpMainMenu
    {
        /// <summary>
        /// The mortality hours listed match the collar data file's mortality_time characters 4, 6,
        /// 8, A and C, where A stands for 10 and C for 12.
        /// </summary>
        public HelpStep1second() : base("VHF Transmitter\n\n" +
                    "On 24 Hours/Day: the VHF beacon is on all day.\n" +
                    "Time On / Time Off: otherwise the beacon is on only from the Time On hour to the Time Off hour each day, in local time, to save battery. The hours may run past midnight (for example 22:00 to 02:00). The beacon must be on for at least 1 hour a day; make certain it is on during all hours when you will be searching for animals.\n\n" +
                    "Activate Mortality: when the logger has not moved for the chosen time (4, 6, 8, 10 or 12 hours), the beacon switches to the mortality pulse rate. One time must be chosen when mortality is activated. For the W501, choose a slow or a fast mortality pulse rate.")
        {
            this.Name = "HelpStep1second";
        }
    }
}
