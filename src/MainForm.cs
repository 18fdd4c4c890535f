/*
 * Runs a dice roller form that rolls one to ten dice of a chosen size, keeps a history of rolls
 * and paints the current one. Menu clicks and key presses either change the die type or dice
 * count, which clears the history, or call Roll, which appends a new array of values and repaints.
 * The paint handler reads the shared history list and display index to draw the name, the range or
 * total, the roll and its position in the history. It may also roll once by itself when the
 * history is empty. After each roll a timer can disable rolling for a set number of seconds until
 * its tick enables it again.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Dice {
    /// <summary>
    /// Holds all dice state in instance fields. Every change calls Invalidate, so the Paint handler
    /// redraws from that state instead of drawing at the moment of change.
    /// </summary>
    public class MainForm : Form {

        private IContainer components = null;
        private MainMenu mnu;
        private MenuItem mnuRoll;
        private MenuItem mnuMenu;
        private MenuItem mnuD2;
        private MenuItem mnuD4;
        private MenuItem mnuD6;
        private MenuItem mnuD8;
        private MenuItem mnuD10;
        private MenuItem mnuD20;
        private MenuItem mnuD100;
        private MenuItem mnuOptionsSep;
        private MenuItem mnuAbout;
        private MenuItem mnuOptions;
        private Timer tmrEnableRoll;

        /// <summary>
        /// Starts from the option and is flipped by F8 for the current view. It is reset to the
        /// option on every new roll.
        /// </summary>
        bool _showDetails = Options.ShowRollDetails;

        string _diceName = "D6";
        int _minValue = 1;
        int _maxValue = 6;

        /// <summary>
        /// Roll history, oldest first. Each entry holds the separate values of one roll, one
        /// element per die. Changing the die type or count clears the list, so every entry matches
        /// the current count.
        /// </summary>
        List<int[]> _rolledValues = new List<int[]>();
        /// <summary>
        /// Any negative value, int.MinValue here, means follow the newest roll. GetDisplayIndex
        /// turns it into a real index, so every reset to int.MinValue makes the display jump to the
        /// latest roll.
        /// </summary>
        int _rolledValueIndex = int.MinValue;

        /// <summary>
        /// Number of dice per roll, 1 to 10 as set by the digit keys. It multiplies the range
        /// shown, so 3 dice of D6 gives 3 - 18.
        /// </summary>
        int _rollCount = 1;

        /// <summary>
        /// The Exit items are created here instead of in InitializeComponent so that CheckMenuExit
        /// can add or remove them from the menu at run time.
        /// </summary>
        MenuItem mnuExitSep = new MenuItem();
        MenuItem mnuExit = new MenuItem();

        public MainForm() {
            InitializeComponent();
            mnuExitSep.Text = "-";
            mnuExit.Text = "Exit";
            mnuExit.Click += new EventHandler(mnuExit_Click);
        }

        private void MainForm_Load(object sender, EventArgs e) {
            // The Windows CE Hibernate event is raised when the device is low on memory. The
            // handler shrinks the history in response.
            Microsoft.WindowsCE.Forms.MobileDevice.Hibernate += new EventHandler(MobileDevice_Hibernate);
            // The option is in seconds and the timer interval is in milliseconds, for example 2
            // gives 2000. It is read again after the options dialog closes, so a changed value
            // takes effect. A wait of 0 never starts the timer, but an interval must be over 0, so
            // it is at least 1.
            tmrEnableRoll.Interval = Math.Max(1, Options.SecondsToWaitAfterRoll * 1000);
            // Adds the Exit items at startup if the option asks for them.
            CheckMenuExit();
        }

        /// <summary>
        /// Drops every roll except the newest. The display index is left as it is, because
        /// GetDisplayIndex clamps any index past the end. A viewer at 3/5 then sees 1/1.
        /// </summary>
        private void MobileDevice_Hibernate(object sender, EventArgs e) {
            // With zero or one entries there is nothing to drop.
            if (_rolledValues.Count > 1) {
                int[] last = _rolledValues[_rolledValues.Count - 1];
                _rolledValues.Clear();
                _rolledValues.Add(last);
            }
        }

        private void mnuExit_Click(object sender, EventArgs e) {
            this.Close();
        }

        /// <summary>
        /// Draws from top to bottom: the dice name at the top, the range or total beneath it, the
        /// history position at the bottom, and the roll centered in the space between. The fonts
        /// are made on each paint from the option sizes and disposed at the end.
        /// </summary>
        private void MainForm_Paint(object sender, PaintEventArgs e) {
            using (Brush brush = new SolidBrush(SystemColors.ControlText)) {
                using (Font fontDiceName = new Font(this.Font.Name, Options.DiceNameFontSize, FontStyle.Bold))
                using (Font fontDiceRange = new Font(this.Font.Name, Options.DiceRangeFontSize, FontStyle.Regular))
                using (Font fontDiceRoll = new Font(this.Font.Name, Options.DiceRollFontSize, FontStyle.Bold))
                using (Font fontDiceRollDetails = new Font(this.Font.Name, Options.DiceRollDetailsFontSize, FontStyle.Bold))
                using (Font fontDiceIndex = new Font(this.Font.Name, Options.DiceIndexFontSize, FontStyle.Regular)) {

                    string sDiceName;
                    if (_rollCount == 1) {
                        sDiceName = _diceName;
                    } else {
                        sDiceName = _rollCount + "x " + _diceName;
                    }
                    Size sizeDiceName = e.Graphics.MeasureString(sDiceName, fontDiceName).ToSize();
                    e.Graphics.DrawString(sDiceName, fontDiceName, brush, this.ClientRectangle.Left + (this.ClientRectangle.Width - sizeDiceName.Width) / 2, this.ClientRectangle.Top);

                    string sDiceRange;
                    // The total replaces the range only in details mode with several dice.
                    // GetDisplayIndex is checked first because GetDisplayValue indexes the
                    // history, and an empty list has no entry. This text is built before the roll
                    // below, so on a paint that rolls it still shows the range.
                    if (_showDetails && _rollCount > 1 && GetDisplayIndex() >= 0) {
                        sDiceRange = GetDisplayValue().ToString();
                    } else {
                        sDiceRange = (_rollCount * _minValue) + " - " + (_rollCount * _maxValue);
                    }
                    Size sizeDiceRange = e.Graphics.MeasureString(sDiceRange, fontDiceRange).ToSize();
                    e.Graphics.DrawString(sDiceRange, fontDiceRange, brush, this.ClientRectangle.Left + (this.ClientRectangle.Width - sizeDiceRange.Width) / 2, this.ClientRectangle.Top + sizeDiceName.Height);

                    // A roll can happen here, on the first paint after a change. RollWithoutPaint
                    // is used because calling Invalidate inside Paint would schedule yet another
                    // paint.
                    if (Options.RollOnChange && _rolledValues.Count == 0) {
                        RollWithoutPaint();
                    }
                    if (_rolledValues.Count > 0) {

                        // The position is shown one-based, so the third of five rolls reads 3/5.
                        string sDiceIndex = (GetDisplayIndex() + 1) + "/" + GetDisplayCount();
                        Size sizeDiceIndex = e.Graphics.MeasureString(sDiceIndex, fontDiceIndex).ToSize();
                        e.Graphics.DrawString(sDiceIndex, fontDiceIndex, brush, this.ClientRectangle.Left + (this.ClientRectangle.Width - sizeDiceIndex.Width) / 2, this.ClientRectangle.Bottom - sizeDiceIndex.Height);

                        // topTop and topHeight bound the free band between the range line and the
                        // index line. The roll is centered vertically in that band.
                        int topTop = this.ClientRectangle.Top + sizeDiceName.Height + sizeDiceRange.Height;
                        int topHeight = this.ClientRectangle.Height - sizeDiceName.Height - sizeDiceRange.Height - sizeDiceIndex.Height;
                        if (_showDetails && _rollCount > 1) {
                            List<string> text = new List<string>();
                            // GetDisplayValues returns the array stored in the history, so
                            // Array.Sort reorders that stored roll in place. Its total does not
                            // change.
                            int[] values = this.GetDisplayValues();
                            Array.Sort(values);
                            // Splits the sorted values into rows of two to four, with shorter rows
                            // first. For example, 7 values become rows of 2, 2 and 3. The cases
                            // cover 1 to 10 values, the counts the digit keys can set.
                            switch (values.Length) {
                                case 1:
                                    text.Add(values[0].ToString());
                                    break;
                                case 2:
                                    text.Add(values[0] + " " + values[1]);
                                    break;
                                case 3:
                                    text.Add(values[0] + " " + values[1] + " " + values[2]);
                                    break;
                                case 4:
                                    text.Add(values[0] + " " + values[1]);
                                    text.Add(values[2] + " " + values[3]);
                                    break;
                                case 5:
                                    text.Add(values[0] + " " + values[1]);
                                    text.Add(values[2] + " " + values[3] + " " + values[4]);
                                    break;
                                case 6:
                                    text.Add(values[0] + " " + values[1] + " " + values[2]);
                                    text.Add(values[3] + " " + values[4] + " " + values[5]);
                                    break;
                                case 7:
                                    text.Add(values[0] + " " + values[1]);
                                    text.Add(values[2] + " " + values[3]);
                                    text.Add(values[4] + " " + values[5] + " " + values[6]);
                                    break;
                                case 8:
                                    text.Add(values[0] + " " + values[1]);
                                    text.Add(values[2] + " " + values[3] + " " + values[4]);
                                    text.Add(values[5] + " " + values[6] + " " + values[7]);
                                    break;
                                case 9:
                                    text.Add(values[0] + " " + values[1] + " " + values[2]);
                                    text.Add(values[3] + " " + values[4] + " " + values[5]);
                                    text.Add(values[6] + " " + values[7] + " " + values[8]);
                                    break;
                                case 10:
                                    text.Add(values[0] + " " + values[1] + " " + values[2]);
                                    text.Add(values[3] + " " + values[4] + " " + values[5]);
                                    text.Add(values[6] + " " + values[7] + " " + values[8] + " " + values[9]);
                                    break;
                            }
                            // The first row's height stands in for every row when centering the
                            // block. With three rows of height 20 in a band of 100, the block
                            // starts 20 below topTop.
                            Size sizeDiceText = e.Graphics.MeasureString(text[0], fontDiceRollDetails).ToSize();
                            int topDiceText = topTop + (topHeight - sizeDiceText.Height * text.Count) / 2;
                            for (int i = 0; i < text.Count; i++) {
                                Size sizeText = e.Graphics.MeasureString(text[i], fontDiceRollDetails).ToSize();
                                e.Graphics.DrawString(text[i], fontDiceRollDetails, brush, this.ClientRectangle.Left + (this.ClientRectangle.Width - sizeText.Width) / 2, topDiceText);
                                topDiceText += sizeText.Height;
                            }
                        } else {
                            // Without details, the single number is the sum of all dice in the
                            // roll.
                            string sDiceRoll = GetDisplayValue().ToString();
                            Size sizeDiceRoll = e.Graphics.MeasureString(sDiceRoll, fontDiceRoll).ToSize();
                            e.Graphics.DrawString(sDiceRoll, fontDiceRoll, brush, this.ClientRectangle.Left + (this.ClientRectangle.Width - sizeDiceRoll.Width) / 2, topTop + (topHeight - sizeDiceRoll.Height) / 2);
                        }
                    }

                }
            }
        }

        private void mnuRoll_Click(object sender, EventArgs e) {
            Roll();
        }

        private void mnuD2_Click(object sender, EventArgs e) {
            SetBaseDice("D2", 1, 2);
        }

        private void mnuD4_Click(object sender, EventArgs e) {
            SetBaseDice("D4", 1, 4);
        }

        private void mnuD6_Click(object sender, EventArgs e) {
            SetBaseDice("D6", 1, 6);
        }

        private void mnuD8_Click(object sender, EventArgs e) {
            SetBaseDice("D8", 1, 8);
        }

        private void mnuD10_Click(object sender, EventArgs e) {
            SetBaseDice("D10", 1, 10);
        }

        private void mnuD20_Click(object sender, EventArgs e) {
            SetBaseDice("D20", 1, 20);
        }

        private void mnuD100_Click(object sender, EventArgs e) {
            SetBaseDice("D100", 1, 100);
        }

        private void mnuAbout_Click(object sender, EventArgs e) {
            Medo.Windows.Forms.AboutBox.ShowDialog(this, new Uri("http://www.dicemaker.example/"));
        }

        /// <summary>
        /// Switching the die type resets the count to 1 and clears the history, since old rolls
        /// came from another range. It then ends any post-roll wait so the new die can be rolled at
        /// once.
        /// </summary>
        private void SetBaseDice(string diceName, int minValue, int maxValue) {
            _diceName = diceName;
            _minValue = minValue;
            _maxValue = maxValue;
            _rollCount = 1;
            _rolledValues.Clear();
            _rolledValueIndex = int.MinValue;
            this.Invalidate();
            RollStopWait();
        }

        /// <summary>
        /// Does the same reset as SetBaseDice but keeps the die. The digit keys call it.
        /// </summary>
        private void SetRollCount(int count) {
            _rollCount = count;
            _rolledValues.Clear();
            _rolledValueIndex = int.MinValue;
            this.Invalidate();
            RollStopWait();
        }

        /// <summary>
        /// Shared by the Roll menu and the Return key. Checking mnuRoll.Enabled makes the key obey
        /// the same post-roll wait as the menu.
        /// </summary>
        private void Roll() {
            if (!mnuRoll.Enabled) { return; }
            RollWithoutPaint();
            this.Invalidate();
            RollStartWait();
            if (Options.BeepOnRoll) {
                // coredll exists on Windows CE. On desktop Windows this call throws
                // DllNotFoundException, and the user32 export is used instead.
                try {
                    NativeMethods.MessageBeep(NativeMethods.BEEP);
                } catch (DllNotFoundException) {
                    NativeMethods.MessageBeepWin32(NativeMethods.BEEP);
                }
            }
        }

        /// <summary>
        /// With a wait of 0 the Roll menu stays enabled and the timer never runs.
        /// </summary>
        private void RollStartWait() {
            if (Options.SecondsToWaitAfterRoll == 0) { return; }
            mnuRoll.Enabled = false;
            // The timer's first tick calls RollStopWait, which disables the timer again, so it
            // fires once per roll.
            tmrEnableRoll.Enabled = true;
        }

        private void RollStopWait() {
            mnuRoll.Enabled = true;
            tmrEnableRoll.Enabled = false;
        }

        /// <summary>
        /// Draws one value per die between _minValue and _maxValue and appends the roll. It then
        /// resets the index so the new roll is shown. It never repaints, so the paint handler can
        /// call it.
        /// </summary>
        private void RollWithoutPaint() {
            int[] rolledValues = new int[_rollCount];
            for (int i = 0; i < _rollCount; i++) {
                rolledValues[i] = Medo.Random.NextBetween(_minValue, _maxValue);
            }
            _rolledValues.Add(rolledValues);
            _rolledValueIndex = int.MinValue;
            // Each roll reverts any F8 toggle to the option's setting.
            _showDetails = Options.ShowRollDetails;
        }

        /// <summary>
        /// Maps the stored index to a usable one. An empty history gives -1, a negative or
        /// too-large index gives the newest entry, and any other index is returned as is. For
        /// example, with 4 rolls and int.MinValue it returns 3.
        /// </summary>
        private int GetDisplayIndex() {
            if (_rolledValues.Count == 0) {
                return -1;
            } else {
                if (_rolledValueIndex < 0) {
                    return _rolledValues.Count - 1;
                } else if (_rolledValueIndex >= _rolledValues.Count) {
                    return _rolledValues.Count - 1;
                } else {
                    return _rolledValueIndex;
                }
            }
        }

        /// <summary>
        /// Clamps the index to the valid range, so Left at the first roll and Right at the last
        /// roll stay put. Once set, the index stays fixed until a new roll or a reset.
        /// </summary>
        private void SetDisplayIndex(int index) {
            if (_rolledValues.Count == 0) {
                _rolledValueIndex = int.MinValue;
                return;
            }
            if (index < 0) {
                _rolledValueIndex = 0;
                return;
            }
            if (index >= _rolledValues.Count) {
                _rolledValueIndex = _rolledValues.Count - 1;
                return;
            }
            _rolledValueIndex = index;
        }

        private int GetDisplayCount() {
            return _rolledValues.Count;
        }

        /// <summary>
        /// The history must not be empty, because GetDisplayIndex would then return -1. For
        /// example, a roll of 2, 5 and 6 gives 13.
        /// </summary>
        private int GetDisplayValue() {
            int displayIndex = this.GetDisplayIndex();
            int sum = 0;
            for (int i = 0; i < _rolledValues[displayIndex].Length; i++) {
                sum += _rolledValues[displayIndex][i];
            }
            return sum;
        }

        private int[] GetDisplayValues() {
            return _rolledValues[this.GetDisplayIndex()];
        }

        private void MainForm_KeyDown(object sender, KeyEventArgs e) {
            // Keys reach this handler because KeyPreview is set in InitializeComponent.
            switch (e.KeyData) {

                case Keys.Return:
                    Roll();
                    break;
                // Left and Right step from the roll currently shown. From the follow-newest state,
                // Left moves to the roll before the newest.
                case Keys.Left:
                    SetDisplayIndex(this.GetDisplayIndex() - 1);
                    this.Invalidate();
                    break;
                case Keys.Right:
                    SetDisplayIndex(this.GetDisplayIndex() + 1);
                    this.Invalidate();
                    break;

                case Keys.D1:
                    SetRollCount(1);
                    break;
                case Keys.D2:
                    SetRollCount(2);
                    break;
                case Keys.D3:
                    SetRollCount(3);
                    break;
                case Keys.D4:
                    SetRollCount(4);
                    break;
                case Keys.D5:
                    SetRollCount(5);
                    break;
                case Keys.D6:
                    SetRollCount(6);
                    break;
                case Keys.D7:
                    SetRollCount(7);
                    break;
                case Keys.D8:
                    SetRollCount(8);
                    break;
                case Keys.D9:
                    SetRollCount(9);
                    break;
                // D0 stands for ten dice, the highest count.
                case Keys.D0:
                    SetRollCount(10);
                    break;

                case Keys.F8:
                    _showDetails = !_showDetails;
                    this.Invalidate();
                    break;
                // Clearing asks for confirmation first. Afterwards, if RollOnChange is on, the
                // next paint rolls again.
                case Keys.F9:
                    if (MessageBox.Show("Do you want to clear history list?", "Dice", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes) {
                        _rolledValues.Clear();
                        _rolledValueIndex = int.MinValue;
                        this.Invalidate();
                    }
                    break;
            }
        }

        private void mnuOptions_Click(object sender, EventArgs e) {
            using (Form frm = new OptionsForm()) {
                frm.Owner = this;
                // The Exit items are updated only when the dialog is accepted.
                if (frm.ShowDialog() == DialogResult.OK) {
                    this.CheckMenuExit();
                }
            }
            tmrEnableRoll.Interval = Math.Max(1, Options.SecondsToWaitAfterRoll * 1000);
        }

        private void tmrEnableRoll_Tick(object sender, EventArgs e) {
            this.RollStopWait();
        }

        /// <summary>
        /// The Contains checks stop the separator and Exit from being added twice or removed when
        /// absent. That lets this run after every options change.
        /// </summary>
        private void CheckMenuExit() {
            if (Options.ShowExit && !this.mnuMenu.MenuItems.Contains(this.mnuExit)) {
                this.mnuMenu.MenuItems.Add(this.mnuExitSep);
                this.mnuMenu.MenuItems.Add(this.mnuExit);
            } else if (!Options.ShowExit && this.mnuMenu.MenuItems.Contains(this.mnuExit)) {
                this.mnuMenu.MenuItems.Remove(this.mnuExitSep);
                this.mnuMenu.MenuItems.Remove(this.mnuExit);
            }
        }

        /// <summary>
        /// The designer container is disposed only on an explicit Dispose call, not from a
        /// finalizer.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the menu bar: Roll as one top item and a Menu submenu with the die types, Options
        /// and About. Exit is appended later by CheckMenuExit.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.mnu = new System.Windows.Forms.MainMenu();
            this.mnuRoll = new System.Windows.Forms.MenuItem();
            this.mnuMenu = new System.Windows.Forms.MenuItem();
            this.mnuD2 = new System.Windows.Forms.MenuItem();
            this.mnuD4 = new System.Windows.Forms.MenuItem();
            this.mnuD6 = new System.Windows.Forms.MenuItem();
            this.mnuD8 = new System.Windows.Forms.MenuItem();
            this.mnuD10 = new System.Windows.Forms.MenuItem();
            this.mnuD20 = new System.Windows.Forms.MenuItem();
            this.mnuD100 = new System.Windows.Forms.MenuItem();
            this.mnuOptionsSep = new System.Windows.Forms.MenuItem();
            this.mnuOptions = new System.Windows.Forms.MenuItem();
            this.mnuAbout = new System.Windows.Forms.MenuItem();
            this.tmrEnableRoll = new System.Windows.Forms.Timer();
            this.SuspendLayout();
            // 
            // mnu
            // 
            this.mnu.MenuItems.Add(this.mnuRoll);
            this.mnu.MenuItems.Add(this.mnuMenu);
            // 
            // mnuRoll
            // 
            this.mnuRoll.Text = "Roll";
            this.mnuRoll.Click += new System.EventHandler(this.mnuRoll_Click);
            // 
            // mnuMenu
            // 
            this.mnuMenu.MenuItems.Add(this.mnuD2);
            this.mnuMenu.MenuItems.Add(this.mnuD4);
            this.mnuMenu.MenuItems.Add(this.mnuD6);
            this.mnuMenu.MenuItems.Add(this.mnuD8);
            this.mnuMenu.MenuItems.Add(this.mnuD10);
            this.mnuMenu.MenuItems.Add(this.mnuD20);
            this.mnuMenu.MenuItems.Add(this.mnuD100);
            this.mnuMenu.MenuItems.Add(this.mnuOptionsSep);
            this.mnuMenu.MenuItems.Add(this.mnuOptions);
            this.mnuMenu.MenuItems.Add(this.mnuAbout);
            this.mnuMenu.Text = "Menu";
            // 
            // mnuD2
            // 
            this.mnuD2.Text = "D2";
            this.mnuD2.Click += new System.EventHandler(this.mnuD2_Click);
            // 
            // mnuD4
            // 
            this.mnuD4.Text = "D4";
            this.mnuD4.Click += new System.EventHandler(this.mnuD4_Click);
            // 
            // mnuD6
            // 
            this.mnuD6.Text = "D6";
            this.mnuD6.Click += new System.EventHandler(this.mnuD6_Click);
            // 
            // mnuD8
            // 
            this.mnuD8.Text = "D8";
            this.mnuD8.Click += new System.EventHandler(this.mnuD8_Click);
            // 
            // mnuD10
            // 
            this.mnuD10.Text = "D10";
            this.mnuD10.Click += new System.EventHandler(this.mnuD10_Click);
            // 
            // mnuD20
            // 
            this.mnuD20.Text = "D20";
            this.mnuD20.Click += new System.EventHandler(this.mnuD20_Click);
            // 
            // mnuD100
            // 
            this.mnuD100.Text = "D100";
            this.mnuD100.Click += new System.EventHandler(this.mnuD100_Click);
            // 
            // mnuOptionsSep
            // 
            this.mnuOptionsSep.Text = "-";
            // 
            // mnuOptions
            // 
            this.mnuOptions.Text = "Options";
            this.mnuOptions.Click += new System.EventHandler(this.mnuOptions_Click);
            // 
            // mnuAbout
            // 
            this.mnuAbout.Text = "About";
            this.mnuAbout.Click += new System.EventHandler(this.mnuAbout_Click);
            // 
            // tmrEnableRoll
            // 
            this.tmrEnableRoll.Tick += new System.EventHandler(this.tmrEnableRoll_Tick);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(176, 180);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Menu = this.mnu;
            this.Name = "MainForm";
            this.Text = "Dice";
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.MainForm_Paint);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MainForm_KeyDown);
            this.ResumeLayout(false);
        }

        #region NativeMethods

        /// <summary>
        /// Declares MessageBeep from two libraries so Roll can beep on both Windows CE and desktop
        /// Windows.
        /// </summary>
        static class NativeMethods {
            internal const uint BEEP = 0xFFFFFFFF; // system beep

            /// <summary>
            /// Plays a waveform sound.
            /// </summary>
            /// <param name="uType">The sound to play.</param>
            /// <returns>TRUE if successful, FALSE if not.</returns>
            [DllImport("coredll", EntryPoint = "MessageBeep", SetLastError = true)]
            internal static extern bool MessageBeep(uint uType);

            /// <summary>
            /// The same entry point from user32, used when coredll cannot be loaded.
            /// </summary>
            [DllImport("user32", EntryPoint = "MessageBeep", SetLastError = true)]
            internal static extern bool MessageBeepWin32(uint uType);
        }

        #endregion NativeMethods

    }
}
