namespace LanriMex {
    /// <summary>
    /// Collar self-test question, answered Yes or No; Diagnostics_Click reads the DialogResult.
    /// </summary>
    public class DiagConfirmation : Confirmation {
        public DiagConfirmation() : base("Run the Gps Logger self-test? Touch the magnet to the logger after Yes.", "Gps Logger Diagnostics") {
            this.Name = "DiagConfirmation";
        }
    }
}
