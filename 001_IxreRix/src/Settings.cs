/*
 * Holds application-wide settings as static fields behind get/set properties: three flags, an
 * image file path, a log file path and an UpgradeReader number. The private constructor leaves
 * static access as the only use. Values start as false, null or 0, and no member checks them or
 * writes them to storage.
 */
namespace IxreRix
{
    using System;
    using System.Runtime.InteropServices;

    public class Settings : IDisposable
    {
        // Fields
        private static bool _BeepBuzzer = false;
        private static bool _PrivateEn = false;
        private static bool _ProtectedEn = false;
        private static string _ImageFile = null;
        private static int _UpgradeReader = 0;
        private static string _LogFile = null;

        // Methods
        private Settings()
        {
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        // Properties
        public static bool BeepBuzzer
        {
            // The U1 attributes only set how the bool is marshaled when the accessor is reached
            // through native interop; managed callers see an ordinary bool.
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return _BeepBuzzer;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                _BeepBuzzer = value;
            }
        }

        public static string ImageFile
        {
            get
            {
                return _ImageFile;
            }
            set
            {
                _ImageFile = value;
            }
        }

        /// <summary>
        /// Null means no path has been set, and the property does not check that the file exists.
        /// </summary>
        public static string LogFile
        {
            get
            {
                return _LogFile;
            }
            set
            {
                _LogFile = value;
            }
        }

        public static bool PrivateEn
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return _PrivateEn;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                _PrivateEn = value;
            }
        }

        public static bool ProtectedEn
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return _ProtectedEn;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                _ProtectedEn = value;
            }
        }

        /// <summary>
        /// Any int, including a negative one, is stored as given, since there is no range check.
        /// The value starts at 0.
        /// </summary>
        public static int UpgradeReader
        {
            get
            {
                return _UpgradeReader;
            }
            set
            {
                _UpgradeReader = value;
            }
        }
    }
}
