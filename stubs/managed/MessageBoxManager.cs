// Stand-in for the outside class System.Windows.Forms.MessageBoxManager (a per-thread message box
// hook that renames the buttons; not served by any registry): only Register, which allows one
// registration per thread and throws NotSupportedException for a second, as the callers expect.
// It changes nothing in the boxes: they keep their standard buttons.
using System;

namespace System.Windows.Forms
{
    public static class MessageBoxManager
    {
        [ThreadStatic]
        private static bool _Registered;

        public static void Register()
        {
            if (_Registered)
            {
                throw new NotSupportedException("One hook per thread allowed.");
            }
            _Registered = true;
        }
    }
}
