using Microsoft.Win32;

namespace Dice {
    /// <summary>
    /// Settings kept across runs in HKEY_CURRENT_USER\Software\Dice. Each is read when it is
    /// used, so a value stored by the options dialog takes effect at once.
    /// </summary>
    internal static class Options {

        private const string KeyName = @"Software\Dice";

        public static bool ShowRollDetails {
            get { return Read("ShowRollDetails", 0) != 0; }
            set { Write("ShowRollDetails", value ? 1 : 0); }
        }

        public static int SecondsToWaitAfterRoll {
            get { return Read("SecondsToWaitAfterRoll", 1); }
            set { Write("SecondsToWaitAfterRoll", value); }
        }

        public static bool RollOnChange {
            get { return Read("RollOnChange", 0) != 0; }
            set { Write("RollOnChange", value ? 1 : 0); }
        }

        public static bool BeepOnRoll {
            get { return Read("BeepOnRoll", 0) != 0; }
            set { Write("BeepOnRoll", value ? 1 : 0); }
        }

        public static bool ShowExit {
            get { return Read("ShowExit", 0) != 0; }
            set { Write("ShowExit", value ? 1 : 0); }
        }

        // The font sizes are in points and chosen so that ten dice in detail, three header lines
        // and the index still fit the 176x180 client area.

        public static int DiceNameFontSize {
            get { return Read("DiceNameFontSize", 12); }
        }

        public static int DiceRangeFontSize {
            get { return Read("DiceRangeFontSize", 10); }
        }

        public static int DiceRollFontSize {
            get { return Read("DiceRollFontSize", 36); }
        }

        public static int DiceRollDetailsFontSize {
            get { return Read("DiceRollDetailsFontSize", 14); }
        }

        public static int DiceIndexFontSize {
            get { return Read("DiceIndexFontSize", 8); }
        }

        private static int Read(string name, int defaultValue) {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(KeyName)) {
                if (key == null) { return defaultValue; }
                return (int)key.GetValue(name, defaultValue);
            }
        }

        private static void Write(string name, int value) {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(KeyName)) {
                key.SetValue(name, value, RegistryValueKind.DWord);
            }
        }

    }
}
