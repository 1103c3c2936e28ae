/*
 * Holds one configuration record as 41 independent nullable strings: sixteen slots suffixed 00
 * through 0F, eight suffixed 80 through 87, sixteen suffixed C0 through CF, and one GenConfig
 * slot. Callers fill and read the slots through matching get/set properties. No member reads or
 * combines two slots, so each value round-trips unchanged and the order of assignments never
 * matters. A fresh instance has every slot null, and Dispose releases nothing, so values stay
 * readable after disposal.
 */
namespace IxreRix
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// An instance is plain mutable state with no locking, so one object written from two threads
    /// needs outside synchronisation. Each property stores the reference it is given without
    /// trimming, validating or copying it.
    /// </summary>
    public class BBConfig : IDisposable
    {
        // Fields
        private string _Config00;
        private string _Config01;
        private string _Config02;
        private string _Config03;
        private string _Config04;
        private string _Config05;
        private string _Config06;
        private string _Config07;
        private string _Config08;
        private string _Config09;
        private string _Config0A;
        private string _Config0B;
        private string _Config0C;
        private string _Config0D;
        private string _Config0E;
        private string _Config0F;
        /// <summary>
        /// This group has only eight slots, 80 to 87, unlike the sixteen-slot groups on either side
        /// of it.
        /// </summary>
        private string _Config80;
        private string _Config81;
        private string _Config82;
        private string _Config83;
        private string _Config84;
        private string _Config85;
        private string _Config86;
        private string _Config87;
        private string _ConfigC0;
        private string _ConfigC1;
        private string _ConfigC2;
        private string _ConfigC3;
        private string _ConfigC4;
        private string _ConfigC5;
        private string _ConfigC6;
        private string _ConfigC7;
        private string _ConfigC8;
        private string _ConfigC9;
        private string _ConfigCA;
        private string _ConfigCB;
        private string _ConfigCC;
        private string _ConfigCD;
        private string _ConfigCE;
        private string _ConfigCF;
        /// <summary>
        /// GenConfig is kept apart from the numbered groups and, like them, has no link to any
        /// other slot.
        /// </summary>
        private string _GenConfig;
        /// <summary>
        /// Sets all 41 slots to null, the same value the fields would hold by default. Null is how
        /// a reader of this object tells a slot that was never assigned from one holding an empty
        /// string.
        /// </summary>
        public BBConfig()
        {
            this._GenConfig = null;
            this._Config00 = null;
            this._Config01 = null;
            this._Config02 = null;
            this._Config03 = null;
            this._Config04 = null;
            this._Config05 = null;
            this._Config06 = null;
            this._Config07 = null;
            this._Config08 = null;
            this._Config09 = null;
            this._Config0A = null;
            this._Config0B = null;
            this._Config0C = null;
            this._Config0D = null;
            this._Config0E = null;
            this._Config0F = null;
            this._Config80 = null;
            this._Config81 = null;
            this._Config82 = null;
            this._Config83 = null;
            this._Config84 = null;
            this._Config85 = null;
            this._Config86 = null;
            this._Config87 = null;
            this._ConfigC0 = null;
            this._ConfigC1 = null;
            this._ConfigC2 = null;
            this._ConfigC3 = null;
            this._ConfigC4 = null;
            this._ConfigC5 = null;
            this._ConfigC6 = null;
            this._ConfigC7 = null;
            this._ConfigC8 = null;
            this._ConfigC9 = null;
            this._ConfigCA = null;
            this._ConfigCB = null;
            this._ConfigCC = null;
            this._ConfigCD = null;
            this._ConfigCE = null;
            this._ConfigCF = null;
        }

        /// <summary>
        /// Overriders can add cleanup here; the base does nothing for either value of disposing.
        /// The U1 attribute only shapes the bool when the method is reached through native interop,
        /// and managed calls pass an ordinary bool.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
        }

        /// <summary>
        /// Calling Dispose more than once is harmless because the base override does nothing.
        /// SuppressFinalize only matters if a derived class adds a finalizer.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        // Properties
        public string Config00
        {
            get
            {
                return this._Config00;
            }
            set
            {
                this._Config00 = value;
            }
        }

        public string Config01
        {
            get
            {
                return this._Config01;
            }
            set
            {
                this._Config01 = value;
            }
        }

        public string Config02
        {
            get
            {
                return this._Config02;
            }
            set
            {
                this._Config02 = value;
            }
        }

        public string Config03
        {
            get
            {
                return this._Config03;
            }
            set
            {
                this._Config03 = value;
            }
        }

        public string Config04
        {
            get
            {
                return this._Config04;
            }
            set
            {
                this._Config04 = value;
            }
        }

        public string Config05
        {
            get
            {
                return this._Config05;
            }
            set
            {
                this._Config05 = value;
            }
        }

        public string Config06
        {
            get
            {
                return this._Config06;
            }
            set
            {
                this._Config06 = value;
            }
        }

        public string Config07
        {
            get
            {
                return this._Config07;
            }
            set
            {
                this._Config07 = value;
            }
        }

        public string Config08
        {
            get
            {
                return this._Config08;
            }
            set
            {
                this._Config08 = value;
            }
        }

        public string Config09
        {
            get
            {
                return this._Config09;
            }
            set
            {
                this._Config09 = value;
            }
        }

        public string Config0A
        {
            get
            {
                return this._Config0A;
            }
            set
            {
                this._Config0A = value;
            }
        }

        public string Config0B
        {
            get
            {
                return this._Config0B;
            }
            set
            {
                this._Config0B = value;
            }
        }

        public string Config0C
        {
            get
            {
                return this._Config0C;
            }
            set
            {
                this._Config0C = value;
            }
        }

        public string Config0D
        {
            get
            {
                return this._Config0D;
            }
            set
            {
                this._Config0D = value;
            }
        }

        public string Config0E
        {
            get
            {
                return this._Config0E;
            }
            set
            {
                this._Config0E = value;
            }
        }

        public string Config0F
        {
            get
            {
                return this._Config0F;
            }
            set
            {
                this._Config0F = value;
            }
        }

        public string Config80
        {
            get
            {
                return this._Config80;
            }
            set
            {
                this._Config80 = value;
            }
        }

        public string Config81
        {
            get
            {
                return this._Config81;
            }
            set
            {
                this._Config81 = value;
            }
        }

        public string Config82
        {
            get
            {
                return this._Config82;
            }
            set
            {
                this._Config82 = value;
            }
        }

        public string Config83
        {
            get
            {
                return this._Config83;
            }
            set
            {
                this._Config83 = value;
            }
        }

        public string Config84
        {
            get
            {
                return this._Config84;
            }
            set
            {
                this._Config84 = value;
            }
        }

        public string Config85
        {
            get
            {
                return this._Config85;
            }
            set
            {
                this._Config85 = value;
            }
        }

        public string Config86
        {
            get
            {
                return this._Config86;
            }
            set
            {
                this._Config86 = value;
            }
        }

        public string Config87
        {
            get
            {
                return this._Config87;
            }
            set
            {
                this._Config87 = value;
            }
        }

        /// <summary>
        /// Like every slot, ConfigC0 is read and written on its own. Setting it leaves its ConfigCx
        /// neighbours, and Config00 with the same low digit, unchanged.
        /// </summary>
        public string ConfigC0
        {
            get
            {
                return this._ConfigC0;
            }
            set
            {
                this._ConfigC0 = value;
            }
        }

        public string ConfigC1
        {
            get
            {
                return this._ConfigC1;
            }
            set
            {
                this._ConfigC1 = value;
            }
        }

        public string ConfigC2
        {
            get
            {
                return this._ConfigC2;
            }
            set
            {
                this._ConfigC2 = value;
            }
        }

        public string ConfigC3
        {
            get
            {
                return this._ConfigC3;
            }
            set
            {
                this._ConfigC3 = value;
            }
        }

        public string ConfigC4
        {
            get
            {
                return this._ConfigC4;
            }
            set
            {
                this._ConfigC4 = value;
            }
        }

        public string ConfigC5
        {
            get
            {
                return this._ConfigC5;
            }
            set
            {
                this._ConfigC5 = value;
            }
        }

        public string ConfigC6
        {
            get
            {
                return this._ConfigC6;
            }
            set
            {
                this._ConfigC6 = value;
            }
        }

        public string ConfigC7
        {
            get
            {
                return this._ConfigC7;
            }
            set
            {
                this._ConfigC7 = value;
            }
        }

        public string ConfigC8
        {
            get
            {
                return this._ConfigC8;
            }
            set
            {
                this._ConfigC8 = value;
            }
        }

        public string ConfigC9
        {
            get
            {
                return this._ConfigC9;
            }
            set
            {
                this._ConfigC9 = value;
            }
        }

        public string ConfigCA
        {
            get
            {
                return this._ConfigCA;
            }
            set
            {
                this._ConfigCA = value;
            }
        }

        public string ConfigCB
        {
            get
            {
                return this._ConfigCB;
            }
            set
            {
                this._ConfigCB = value;
            }
        }

        public string ConfigCC
        {
            get
            {
                return this._ConfigCC;
            }
            set
            {
                this._ConfigCC = value;
            }
        }

        public string ConfigCD
        {
            get
            {
                return this._ConfigCD;
            }
            set
            {
                this._ConfigCD = value;
            }
        }

        public string ConfigCE
        {
            get
            {
                return this._ConfigCE;
            }
            set
            {
                this._ConfigCE = value;
            }
        }

        public string ConfigCF
        {
            get
            {
                return this._ConfigCF;
            }
            set
            {
                this._ConfigCF = value;
            }
        }

        /// <summary>
        /// GenConfig follows the same contract as the numbered slots: it returns the last value
        /// set, or null if none was.
        /// </summary>
        public string GenConfig
        {
            get
            {
                return this._GenConfig;
            }
            set
            {
                this._GenConfig = value;
            }
        }
    }
}
