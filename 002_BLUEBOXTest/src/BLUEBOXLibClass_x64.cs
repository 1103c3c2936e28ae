using System;
using System.Runtime.InteropServices;
using System.Text;

namespace BLUEBOX_Test
{
    /// <summary>
    /// BLUEBOXLib.dll entry points for a 64-bit process. They are declared StdCall, which a 64-bit
    /// process ignores and a 32-bit one needs, so BLUEBOXLibClass_x86 takes them over as they are.
    /// </summary>
    public class BLUEBOXLibClass_x64 : BLUEBOXLibInterface
    {
        [DllImport("BLUEBOXLib.dll", CallingConvention = CallingConvention.StdCall)] private static extern int BLUEBOX_GetSwRelease(StringBuilder SwRel);
        [DllImport("BLUEBOXLib.dll", CallingConvention = CallingConvention.StdCall)] private static extern int BLUEBOX_Init(ref int Handle);
        [DllImport("BLUEBOXLib.dll", CallingConvention = CallingConvention.StdCall)] private static extern int BLUEBOX_End(ref int Handle);
        [DllImport("BLUEBOXLib.dll", CallingConvention = CallingConvention.StdCall)] private static extern int BLUEBOX_SetAddress(ref int Handle, byte Address);
        [DllImport("BLUEBOXLib.dll", CallingConvention = CallingConvention.StdCall)] private static extern int BLUEBOX_SetChannel(ref int Handle, string Channel, string Settings);
        [DllImport("BLUEBOXLib.dll", CallingConvention = CallingConvention.StdCall)] private static extern int BLUEBOX_Open(ref int Handle);
        [DllImport("BLUEBOXLib.dll", CallingConvention = CallingConvention.StdCall)] private static extern int BLUEBOX_Close(ref int Handle);
        [DllImport("BLUEBOXLib.dll", CallingConvention = CallingConvention.StdCall)] private static extern int BLUEBOX_GetFwRelease(ref int Handle, int Reader, StringBuilder FwRel);
        [DllImport("BLUEBOXLib.dll", CallingConvention = CallingConvention.StdCall)] private static extern int BLUEBOX_ReadParameters(ref int Handle, byte[] Reader);
        [DllImport("BLUEBOXLib.dll", CallingConvention = CallingConvention.StdCall)] private static extern int BLUEBOX_DataRequest(ref int Handle, ref IntPtr Tags, ref int TagsNo);
        [DllImport("BLUEBOXLib.dll", CallingConvention = CallingConvention.StdCall)] private static extern int BLUEBOX_FreeTagsMemory(ref int Handle, ref IntPtr Tags, int TagsNo);

        public int _GetSwRelease(StringBuilder SwRel) { return BLUEBOX_GetSwRelease(SwRel); }
        public int _Init(ref int Handle) { return BLUEBOX_Init(ref Handle); }
        public int _End(ref int Handle) { return BLUEBOX_End(ref Handle); }
        public int _SetAddress(ref int Handle, byte Address) { return BLUEBOX_SetAddress(ref Handle, Address); }
        public int _SetChannel(ref int Handle, string Channel, string Settings) { return BLUEBOX_SetChannel(ref Handle, Channel, Settings); }
        public int _Open(ref int Handle) { return BLUEBOX_Open(ref Handle); }
        public int _Close(ref int Handle) { return BLUEBOX_Close(ref Handle); }
        public int _GetFwRelease(ref int Handle, int Reader, StringBuilder FwRel) { return BLUEBOX_GetFwRelease(ref Handle, Reader, FwRel); }
        public int _ReadParameters(ref int Handle, byte[] Reader) { return BLUEBOX_ReadParameters(ref Handle, Reader); }
        public int _DataRequest(ref int Handle, ref IntPtr Tags, ref int TagsNo) { return BLUEBOX_DataRequest(ref Handle, ref Tags, ref TagsNo); }
        public int _FreeTagsMemory(ref int Handle, ref IntPtr Tags, int TagsNo) { return BLUEBOX_FreeTagsMemory(ref Handle, ref Tags, TagsNo); }
    }
}
