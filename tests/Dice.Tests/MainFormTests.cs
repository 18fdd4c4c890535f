/*
 * Drives MainForm through its menu, keys and paint handler and checks its private state by
 * reflection. Each test starts from deleted settings, so Options returns its defaults until the
 * test stores its own, and uses a fresh form that is disposed afterwards. Modal dialogs are
 * answered through WithDialog, whose timer finds them while their message loop runs. Tests run one
 * at a time because they share the registry key, the open-forms list and, in the beep test,
 * standard error.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Dice.Tests {
    public class MainFormTests : IDisposable {

        const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

        readonly MainForm _form;

        public MainFormTests() {
            // Passing false lets the delete succeed when the key is absent; with no key every
            // Options getter falls back to its default, such as a one-second wait after a roll.
            Registry.CurrentUser.DeleteSubKeyTree(@"Software\Dice", false);
            _form = new MainForm();
        }

        public void Dispose() {
            _form.Dispose();
        }

        void Open() {
            _form.Show();
        }

        /// <summary>
        /// GetField returns null for an unknown name, so a misspelt name fails with a
        /// NullReferenceException rather than an assertion message.
        /// </summary>
        T Field<T>(string name) {
            return (T)typeof(MainForm).GetField(name, Private).GetValue(_form);
        }

        List<int[]> History {
            get { return Field<List<int[]>>("_rolledValues"); }
        }

        int DisplayIndex {
            // The tests expect this to be a zero-based position in History, with -1 when History
            // is empty.
            get { return (int)typeof(MainForm).GetMethod("GetDisplayIndex", Private).Invoke(_form, null); }
        }

        MenuItem Item(string text) {
            // Searches the top-level items and the submenu of the second one; Single throws when
            // the text is absent or repeated, so calling Item also asserts that the item exists.
            MenuItem[] items = _form.Menu.MenuItems.Cast<MenuItem>().Concat(_form.Menu.MenuItems[1].MenuItems.Cast<MenuItem>()).ToArray();
            return items.Single(item => item.Text == text);
        }

        void Press(Keys key) {
            // OnKeyDown is protected, so it is reached by reflection; the call dispatches to the
            // form's override as a real key press would.
            typeof(Control).GetMethod("OnKeyDown", Private).Invoke(_form, new object[] { new KeyEventArgs(key) });
        }

        void Paint() {
            using (Bitmap bitmap = new Bitmap(_form.ClientSize.Width, _form.ClientSize.Height))
            using (Graphics graphics = Graphics.FromImage(bitmap)) {
                // Calls the paint handler directly on an off-screen bitmap the size of the client
                // area, so it runs at once and any exception it throws fails the test.
                typeof(Control).GetMethod("OnPaint", Private).Invoke(_form, new object[] { new PaintEventArgs(graphics, _form.ClientRectangle) });
            }
        }

        /// <summary>
        /// Runs open, which shows a modal dialog, and hands that dialog to the action once it is
        /// shown; the action must close it.
        /// </summary>
        static void WithDialog(Action open, Action<Form> action) {
            // A Windows Forms timer ticks on the message loop that ShowDialog runs inside open, so
            // the tick handler reaches the dialog while open is still blocked.
            using (Timer timer = new Timer()) {
                timer.Interval = 50;
                timer.Tick += delegate {
                    Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(form => form.Modal && form.Visible);
                    if (dialog != null) {
                        // Stopping first keeps later ticks from handing the same dialog to the
                        // action again.
                        timer.Stop();
                        action(dialog);
                    }
                };
                timer.Start();
                open();
            }
        }

        static T Find<T>(Form form, string text) where T : Control {
            return form.Controls.OfType<T>().Single(control => control.Text == text);
        }

        [Fact]
        public void StartShowsD6() {
            Open();
            Paint();
            Assert.Equal("Dice", _form.Text);
            Assert.NotNull(_form.Icon);
            Assert.Equal(new[] { "Roll", "Menu" }, _form.Menu.MenuItems.Cast<MenuItem>().Select(item => item.Text));
            // With no stored settings the form starts as one D6 ranging 1 to 6, with no rolls.
            Assert.Equal("D6", Field<string>("_diceName"));
            Assert.Equal(1, Field<int>("_minValue"));
            Assert.Equal(6, Field<int>("_maxValue"));
            Assert.Empty(History);
        }

        [Fact]
        public void RollByItemAndEnterStaysInRangeAndReachesBothEnds() {
            // A zero wait keeps Roll enabled, so each Enter adds a roll.
            Options.SecondsToWaitAfterRoll = 0;
            Open();
            Item("Roll").PerformClick();
            for (int i = 0; i < 299; i++) { Press(Keys.Return); }
            Paint();
            Assert.Equal(300, History.Count);
            // One click and 299 Enter presses make 300 rolls, and the newest is shown at index
            // 299.
            Assert.Equal(299, DisplayIndex);
            int[] values = History.Select(roll => roll.Single()).ToArray();
            Assert.All(values, value => Assert.InRange(value, 1, 6));
            // Missing 1 or 6 in 300 rolls has a chance of about 2 × (5/6)^300, below 10^-23.
            Assert.Contains(1, values);
            Assert.Contains(6, values);
        }

        [Fact]
        public void DiceKindSetsRangeAndResetsCountAndHistory() {
            Options.SecondsToWaitAfterRoll = 0;
            Open();
            foreach (int sides in new[] { 2, 4, 6, 8, 10, 20, 100 }) {
                // A count of three and one roll come first, so the assertions show that choosing a
                // kind resets both.
                Press(Keys.D3);
                Press(Keys.Return);
                Item("D" + sides).PerformClick();
                Assert.Equal("D" + sides, Field<string>("_diceName"));
                Assert.Equal(1, Field<int>("_minValue"));
                Assert.Equal(sides, Field<int>("_maxValue"));
                Assert.Equal(1, Field<int>("_rollCount"));
                Assert.Empty(History);
            }
        }

        [Fact]
        public void DigitKeysSetDiceCountWithZeroForTen() {
            Open();
            Keys[] keys = { Keys.D1, Keys.D2, Keys.D3, Keys.D4, Keys.D5, Keys.D6, Keys.D7, Keys.D8, Keys.D9, Keys.D0 };
            for (int i = 0; i < keys.Length; i++) {
                Press(keys[i]);
                // D1 to D9 set counts 1 to 9 and D0 sets ten, so the count equals i + 1 at every
                // step.
                Assert.Equal(i + 1, Field<int>("_rollCount"));
            }
            Press(Keys.Return);
            Assert.Equal(10, History.Single().Length);
        }

        [Fact]
        public void HistoryBrowsingStopsAtBothEndsAndNewRollShowsNewest() {
            Options.SecondsToWaitAfterRoll = 0;
            Open();
            Press(Keys.Left);
            Assert.Equal(-1, DisplayIndex);
            for (int i = 0; i < 3; i++) { Press(Keys.Return); }
            Press(Keys.Left);
            // Three rolls fill indices 0 to 2 and show 2; Left moves to 1, two more stop at 0, and
            // three Right stop at 2.
            Assert.Equal(1, DisplayIndex);
            Press(Keys.Left);
            Press(Keys.Left);
            Assert.Equal(0, DisplayIndex);
            Press(Keys.Right);
            Press(Keys.Right);
            Press(Keys.Right);
            Assert.Equal(2, DisplayIndex);
            Press(Keys.Left);
            Press(Keys.Return);
            // From index 1 a new roll lands at 3 and is shown at once.
            Assert.Equal(3, DisplayIndex);
        }

        [Fact]
        public void DetailsToggleWithF8AndFollowTheOptionOnEachRoll() {
            Open();
            Press(Keys.D0);
            Press(Keys.Return);
            Assert.False(Field<bool>("_showDetails"));
            Press(Keys.F8);
            Assert.True(Field<bool>("_showDetails"));
            Paint();
            int[] values = History.Single();
            // The ten stored values are expected in ascending order.
            Assert.Equal(values.OrderBy(value => value), values);

            Options.ShowRollDetails = true;
            // With the option now on, F8 turns details off, and after the next roll they are
            // expected on again.
            Press(Keys.F8);
            Press(Keys.D2);
            Press(Keys.Return);
            Assert.True(Field<bool>("_showDetails"));
        }

        [Fact]
        public void ClearHistoryAsksAndClearsOnlyOnYes() {
            Open();
            Press(Keys.Return);
            // F9 asks first; No keeps the one roll and Yes clears the history.
            WithDialog(() => Press(Keys.F9), box => Find<Button>(box, "No").PerformClick());
            Assert.Single(History);
            WithDialog(() => Press(Keys.F9), box => Find<Button>(box, "Yes").PerformClick());
            Assert.Empty(History);
        }

        [Fact]
        public void WaitAfterRollDisablesRollUntilTheTimerTicks() {
            Open();
            MenuItem roll = Item("Roll");
            Press(Keys.Return);
            // With the default one-second wait, Roll is disabled right after a roll.
            Assert.False(roll.Enabled);
            Press(Keys.Return);
            roll.PerformClick();
            Assert.Single(History);
            DateTime end = DateTime.Now.AddSeconds(5);
            // DoEvents lets the enabling timer tick; the five-second limit ends the loop if it
            // never does, and the next assertion then fails.
            while (!roll.Enabled && DateTime.Now < end) { Application.DoEvents(); }
            Assert.True(roll.Enabled);
            Press(Keys.Return);
            Assert.Equal(2, History.Count);
            // Picking another kind of dice ends the wait at once.
            Item("D8").PerformClick();
            Assert.True(roll.Enabled);
        }

        [Fact]
        public void RollOnChangeRollsAfterKindOrCountChange() {
            Options.RollOnChange = true;
            Open();
            Paint();
            // With roll on change set, one roll is expected once the form is shown and painted.
            Assert.Single(History);
            Press(Keys.D3);
            Paint();
            // The count change replaces the history with one three-dice roll; Single throws if the
            // older roll is kept.
            Assert.Equal(3, History.Single().Length);
            Item("D20").PerformClick();
            Paint();
            Assert.InRange(History.Single().Single(), 1, 20);
        }

        [DllImport("libc")]
        static extern int dup(int fd);

        [DllImport("libc")]
        static extern int dup2(int fd, int fd2);

        [Fact]
        public void BeepOnRollBeepsThroughCoreDll() {
            Options.BeepOnRoll = true;
            Options.SecondsToWaitAfterRoll = 0;
            Open();
            string path = Path.GetTempFileName();
            // Standard error, descriptor 2, is saved by dup and pointed at the temporary file by
            // dup2, so whatever the form writes there during the two rolls lands in the file;
            // finally restores it even if a key press throws.
            int saved = dup(2);
            using (FileStream file = new FileStream(path, FileMode.Create)) {
                dup2((int)file.SafeFileHandle.DangerousGetHandle(), 2);
                try {
                    Press(Keys.Return);
                    Press(Keys.Return);
                } finally {
                    dup2(saved, 2);
                }
            }
            // Two rolls with beeping on are expected to write exactly two BEL characters.
            Assert.Equal("\a\a", File.ReadAllText(path));
        }

        /// <summary>
        /// Sets Show Exit and the wait in the options dialog and closes it with the button; returns
        /// whether Show Exit was checked when the dialog opened.
        /// </summary>
        bool EditOptions(bool showExit, int seconds, string button) {
            bool wasShowExit = false;
            WithDialog(Item("Options").PerformClick, dialog => {
                CheckBox chbShowExit = Find<CheckBox>(dialog, "Show Exit");
                wasShowExit = chbShowExit.Checked;
                chbShowExit.Checked = showExit;
                dialog.Controls.OfType<NumericUpDown>().Single().Value = seconds;
                dialog.Menu.MenuItems.Cast<MenuItem>().Single(item => item.Text == button).PerformClick();
            });
            return wasShowExit;
        }

        [Fact]
        public void OptionsDialogStoresOnOkOnlyAndIsApplied() {
            Open();
            // Show Exit starts unchecked, and OK stores both values at once.
            Assert.False(EditOptions(true, 0, "OK"));
            Assert.True(Options.ShowExit);
            Assert.Equal(0, Options.SecondsToWaitAfterRoll);
            Assert.NotNull(Item("Exit"));
            Press(Keys.Return);
            Press(Keys.Return);
            Assert.Equal(2, History.Count);

            // Cancel saw the stored Show Exit checked and leaves both stored values unchanged.
            Assert.True(EditOptions(false, 2, "Cancel"));
            Assert.True(Options.ShowExit);
            Assert.Equal(0, Options.SecondsToWaitAfterRoll);

            EditOptions(false, 2, "OK");
            // Item would throw here, so absence is checked on the submenu directly.
            Assert.DoesNotContain(_form.Menu.MenuItems[1].MenuItems.Cast<MenuItem>(), item => item.Text == "Exit");
            // The stored 2 seconds become a 2000 ms timer interval.
            Assert.Equal(2000, Field<Timer>("tmrEnableRoll").Interval);
        }

        [Fact]
        public void ExitClosesTheProgram() {
            Options.ShowExit = true;
            Open();
            Item("Exit").PerformClick();
            // Closing a form shown with Show disposes it.
            Assert.True(_form.IsDisposed);
        }

        [Fact]
        public void AboutShowsNameVersionAndAddress() {
            Open();
            string text = null;
            WithDialog(Item("About").PerformClick, dialog => {
                text = dialog.Controls.OfType<Label>().Single().Text;
                dialog.Close();
            });
            Assert.Equal("Dice" + Environment.NewLine + "1.0.0.0" + Environment.NewLine + "http://www.dicemaker.example/", text);
        }

        [Fact]
        public void HibernateKeepsOnlyTheNewestRoll() {
            Options.SecondsToWaitAfterRoll = 0;
            Open();
            for (int i = 0; i < 3; i++) { Press(Keys.Return); }
            int[] newest = History[2];
            Press(Keys.Left);
            Microsoft.WindowsCE.Forms.MobileDevice.RaiseHibernate();
            // After hibernation only the newest array is left, as the same instance, shown at
            // index 0 although index 1 was being browsed.
            Assert.Same(newest, History.Single());
            Assert.Equal(0, DisplayIndex);
        }

    }
}
