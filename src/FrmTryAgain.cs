namespace LanriMex {
    /// <summary>
    /// Asked after a failed programming attempt; ProgramGpsCollar_Click repeats the attempt on Yes.
    /// </summary>
    public class FrmTryAgain : Confirmation {
        public FrmTryAgain() : base("Try programming the Gps Logger again?", "Try Again") {
            this.Name = "FrmTryAgain";
        }
    }
}
