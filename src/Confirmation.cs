/*
 * Shows a fixed-size black prompt with a message and Yes/No buttons, where Enter answers Yes and
 * Esc answers No; subclasses pass their own text and caption through the protected constructor.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace LanriMex {
    /// <summary>
    /// Erase warning. Yes and No close the form with their own DialogResult, which EraseData_Click
    /// reads. The other Yes/No prompts derive from it with their own text.
    /// </summary>
    public class Confirmation : Form {
        private Label message;
        private Button Yes;
        private Button No;

        public Confirmation() : this("All data and the program stored in the Gps Logger will be erased. Continue?", "Erase Gps Logger") {
        }

        protected Confirmation(string text, string caption) {
            // Runs first because it creates the message label that the next line fills.
            InitializeComponent();
            this.message.Text = text;
            this.Text = caption;
        }

        #region Windows Form Designer generated code

        private void InitializeComponent() {
            this.message = new Label();
            this.Yes = new Button();
            this.No = new Button();
            this.SuspendLayout();
            this.message.Font = new Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.message.ForeColor = Color.Yellow;
            this.message.Location = new Point(20, 20);
            this.message.Name = "message";
            this.message.Size = new Size(380, 80);
            this.message.TabIndex = 0;
            this.Yes.BackColor = Color.Lime;
            this.Yes.DialogResult = DialogResult.Yes;
            this.Yes.Font = new Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.Yes.Location = new Point(90, 110);
            this.Yes.Name = "Yes";
            this.Yes.Size = new Size(100, 30);
            this.Yes.TabIndex = 1;
            this.Yes.Text = "Yes";
            this.Yes.UseVisualStyleBackColor = false;
            this.No.BackColor = Color.Red;
            this.No.DialogResult = DialogResult.No;
            this.No.Font = new Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.No.Location = new Point(230, 110);
            this.No.Name = "No";
            this.No.Size = new Size(100, 30);
            this.No.TabIndex = 2;
            this.No.Text = "No";
            this.No.UseVisualStyleBackColor = false;
            this.AcceptButton = this.Yes;
            this.BackColor = Color.Black;
            this.CancelButton = this.No;
            this.ClientSize = new Size(420, 160);
            this.ControlBox = false;
            this.Controls.Add(this.message);
            this.Controls.Add(this.Yes);
            this.Controls.Add(this.No);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Name = "Confirmation";
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }

        #endregion
    }
}
