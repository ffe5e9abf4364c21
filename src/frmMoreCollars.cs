namespace LanriMex {
    /// <summary>
    /// Asked after a W501 is programmed; ProgramGpsCollar_Click programs the next logger with the
    /// same options on Yes.
    /// </summary>
    public class frmMoreCollars : Confirmation {
        public frmMoreCollars() : base("Program another Gps Logger with the same program?", "More Gps Loggers") {
            this.Name = "frmMoreCollars";
        }
    }
}
