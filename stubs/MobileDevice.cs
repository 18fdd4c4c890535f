// Stand-in for the Windows CE device's Microsoft.WindowsCE.Forms.MobileDevice, which is not
// rebuilt here: only the Hibernate event, and a way to raise it as the device does when it goes
// into hibernation.
using System;

namespace Microsoft.WindowsCE.Forms {
    public static class MobileDevice {

        public static event EventHandler Hibernate;

        public static void RaiseHibernate() {
            EventHandler handler = Hibernate;
            if (handler != null) { handler(null, EventArgs.Empty); }
        }

    }
}
