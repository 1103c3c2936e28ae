/*
 * Declares the library calls as methods that each return an int, mostly taking a handle by
 * reference and filling caller-supplied StringBuilder or byte buffers.
 */
using System;
using System.Text;

namespace BLUEBOX_Test
{
    public interface BLUEBOXLibInterface
    {
        int _GetSwRelease(StringBuilder SwRel);
        int _Init(ref int Handle);
        int _End(ref int Handle);
        int _SetAddress(ref int Handle, byte Address);
        int _SetChannel(ref int Handle, string Channel, string Settings);
        int _Open(ref int Handle);
        int _Close(ref int Handle);
        int _GetFwRelease(ref int Handle, int Reader, StringBuilder FwRel);
        int _ReadParameters(ref int Handle, byte[] Reader);
        /// <summary>
        /// Tags and TagsNo come back as a raw pointer and count, the same shape _FreeTagsMemory
        /// accepts.
        /// </summary>
        int _DataRequest(ref int Handle, ref IntPtr Tags, ref int TagsNo);
        int _FreeTagsMemory(ref int Handle, ref IntPtr Tags, int TagsNo);
    }
}
