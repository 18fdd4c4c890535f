/*
 * Lets the user edit the stored settings. Load copies each Options value into its control, OK
 * writes every control back to Options and closes with OK, and Cancel closes without writing
 * anything, so only OK changes what later reads of Options return.
 */
using System;
using System.Windows.Forms;

namespace Dice {
    public class OptionsForm : Form {

        private MainMenu mnu;
        private MenuItem mnuOk;
        private MenuItem mnuCancel;
        private CheckBox chbShowRollDetails;
        private CheckBox chbRollOnChange;
        private CheckBox chbBeepOnRoll;
        private CheckBox chbShowExit;
        private Label lblSecondsToWaitAfterRoll;
        private NumericUpDown nudSecondsToWaitAfterRoll;

        public OptionsForm() {
            InitializeComponent();
        }

        private void OptionsForm_Load(object sender, EventArgs e) {
            chbShowRollDetails.Checked = Options.ShowRollDetails;
            chbRollOnChange.Checked = Options.RollOnChange;
            chbBeepOnRoll.Checked = Options.BeepOnRoll;
            chbShowExit.Checked = Options.ShowExit;
            // The control takes 0 to 60, so a stored value outside that range makes this
            // assignment throw.
            nudSecondsToWaitAfterRoll.Value = Options.SecondsToWaitAfterRoll;
        }

        private void mnuOk_Click(object sender, EventArgs e) {
            Options.ShowRollDetails = chbShowRollDetails.Checked;
            Options.RollOnChange = chbRollOnChange.Checked;
            Options.BeepOnRoll = chbBeepOnRoll.Checked;
            Options.ShowExit = chbShowExit.Checked;
            Options.SecondsToWaitAfterRoll = (int)nudSecondsToWaitAfterRoll.Value;
            // Setting DialogResult closes the dialog when it is shown modally.
            this.DialogResult = DialogResult.OK;
        }

        private void mnuCancel_Click(object sender, EventArgs e) {
            this.DialogResult = DialogResult.Cancel;
        }

        private void InitializeComponent() {
            this.mnu = new System.Windows.Forms.MainMenu();
            this.mnuOk = new System.Windows.Forms.MenuItem();
            this.mnuCancel = new System.Windows.Forms.MenuItem();
            this.chbShowRollDetails = new System.Windows.Forms.CheckBox();
            this.chbRollOnChange = new System.Windows.Forms.CheckBox();
            this.chbBeepOnRoll = new System.Windows.Forms.CheckBox();
            this.chbShowExit = new System.Windows.Forms.CheckBox();
            this.lblSecondsToWaitAfterRoll = new System.Windows.Forms.Label();
            this.nudSecondsToWaitAfterRoll = new System.Windows.Forms.NumericUpDown();
            this.SuspendLayout();
            // 
            // mnu
            // 
            this.mnu.MenuItems.Add(this.mnuOk);
            this.mnu.MenuItems.Add(this.mnuCancel);
            // 
            // mnuOk
            // 
            this.mnuOk.Text = "OK";
            this.mnuOk.Click += new System.EventHandler(this.mnuOk_Click);
            // 
            // mnuCancel
            // 
            this.mnuCancel.Text = "Cancel";
            this.mnuCancel.Click += new System.EventHandler(this.mnuCancel_Click);
            // 
            // chbShowRollDetails
            // 
            this.chbShowRollDetails.Location = new System.Drawing.Point(4, 4);
            this.chbShowRollDetails.Size = new System.Drawing.Size(168, 20);
            this.chbShowRollDetails.Text = "Show roll details";
            // 
            // chbRollOnChange
            // 
            this.chbRollOnChange.Location = new System.Drawing.Point(4, 28);
            this.chbRollOnChange.Size = new System.Drawing.Size(168, 20);
            this.chbRollOnChange.Text = "Roll on change";
            // 
            // chbBeepOnRoll
            // 
            this.chbBeepOnRoll.Location = new System.Drawing.Point(4, 52);
            this.chbBeepOnRoll.Size = new System.Drawing.Size(168, 20);
            this.chbBeepOnRoll.Text = "Beep on roll";
            // 
            // chbShowExit
            // 
            this.chbShowExit.Location = new System.Drawing.Point(4, 76);
            this.chbShowExit.Size = new System.Drawing.Size(168, 20);
            this.chbShowExit.Text = "Show Exit";
            // 
            // lblSecondsToWaitAfterRoll
            // 
            this.lblSecondsToWaitAfterRoll.Location = new System.Drawing.Point(4, 104);
            this.lblSecondsToWaitAfterRoll.Size = new System.Drawing.Size(112, 20);
            this.lblSecondsToWaitAfterRoll.Text = "Wait after roll (s):";
            // 
            // nudSecondsToWaitAfterRoll
            // 
            this.nudSecondsToWaitAfterRoll.Location = new System.Drawing.Point(120, 102);
            this.nudSecondsToWaitAfterRoll.Maximum = new decimal(60);
            this.nudSecondsToWaitAfterRoll.Size = new System.Drawing.Size(52, 22);
            // 
            // OptionsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(176, 180);
            this.Controls.Add(this.chbShowRollDetails);
            this.Controls.Add(this.chbRollOnChange);
            this.Controls.Add(this.chbBeepOnRoll);
            this.Controls.Add(this.chbShowExit);
            this.Controls.Add(this.lblSecondsToWaitAfterRoll);
            this.Controls.Add(this.nudSecondsToWaitAfterRoll);
            this.Menu = this.mnu;
            this.Name = "OptionsForm";
            this.Text = "Options";
            this.Load += new System.EventHandler(this.OptionsForm_Load);
            this.ResumeLayout(false);
        }

    }
}
