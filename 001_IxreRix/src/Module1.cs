/*
 * Declares the native entry points of BLUEBOXLib.dll and three C runtime memory functions, plus
 * WinForms and marshalling helpers, and holds the program's entry point. Main reads interface and
 * login settings from an INI file next to the executable. It then loads the Reader, Command and
 * ReaderCommand tables from a SQLite database over ODBC into the shared Privotec.Readers DataSet
 * and allocates the native handle block. Finally it runs the main form until it closes. The native
 * calls exchange data only through raw pointers, so the string and byte helpers convert between
 * managed values and unmanaged buffers. The ThreadSafe helpers let worker threads read or change
 * controls by running the access on the UI thread.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

/// <summary>
/// Static holder for the interop declarations and helpers; it keeps no fields, so nothing here
/// carries state from one call to the next, and all reader state lives behind the handle pointer
/// the imports take first.
/// </summary>
internal class Module1
{
    /// <summary>
    /// StdCall must match how the library exports its functions, or the stack is unbalanced after
    /// each call. SetLastError=true lets a caller read the Win32 error of the last call through
    /// Marshal.GetLastWin32Error. SuppressUnmanagedCodeSecurity skips the code-access security
    /// stack walk on each call. The same settings repeat on each BLUEBOXLib import below. This one
    /// is the only BLUEBOXLib import here without an int* handle as its first parameter; it takes
    /// just a character buffer, which the caller must allocate large enough.
    /// </summary>
    [DllImport("BLUEBOXLib.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="BLUEBOX_GetSwRelease", SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe BLUEBOX_ErrorCodes BLUEBOX_GetSwRelease(sbyte* p0);

    /// <summary>
    /// The configuration imports share one shape: handle pointer, an int by value and a byte
    /// buffer. Native code reads or fills that buffer directly, so a managed array passed here must
    /// stay pinned with fixed for the whole call.
    /// </summary>
    [DllImport("BLUEBOXLib.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="BLUEBOX_WriteRAMConfiguration", SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe BLUEBOX_ErrorCodes BLUEBOX_WriteRAMConfiguration(int* p0, int p1, byte* p2);

    /// <summary>
    /// Same parameter shape as the RAM variant, so swapping the two entry points in a caller
    /// compiles cleanly but runs a different native routine.
    /// </summary>
    [DllImport("BLUEBOXLib.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="BLUEBOX_WriteROMConfiguration", SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe BLUEBOX_ErrorCodes BLUEBOX_WriteROMConfiguration(int* p0, int p1, byte* p2);

    /// <summary>
    /// Takes only the handle pointer, as do Reset, Open, Init, Close, End, DefaultParameters,
    /// ResetWorkCycles and ResetWriteCycles below.
    /// </summary>
    [DllImport("BLUEBOXLib.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="BLUEBOX_DefaultConfiguration", SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe BLUEBOX_ErrorCodes BLUEBOX_DefaultConfiguration(int* p0);

    [DllImport("BLUEBOXLib.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="BLUEBOX_ReadRAMConfiguration", SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe BLUEBOX_ErrorCodes BLUEBOX_ReadRAMConfiguration(int* p0, int p1, byte* p2);

    [DllImport("BLUEBOXLib.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="BLUEBOX_ReadROMConfiguration", SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe BLUEBOX_ErrorCodes BLUEBOX_ReadROMConfiguration(int* p0, int p1, byte* p2);

    /// <summary>
    /// The tag is passed as an untyped void* buffer, as in most tag-level imports here; which
    /// password gets locked is chosen by the BLUEBOX_ICODE_SLI_S_PasswordIdentifier value, passed
    /// by value.
    /// </summary>
    [DllImport("BLUEBOXLib.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="BLUEBOX_LockPassword_ICODE_SLI_S", SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe BLUEBOX_ErrorCodes BLUEBOX_LockPassword_ICODE_SLI_S(int* p0, BLUEBOX_Antenna p1, void* p2, BLUEBOX_ICODE_SLI_S_PasswordIdentifier p3);

    /// <summary>
    /// Same shape as WriteConfiguration further down and as the RAM and ROM pairs above.
    /// </summary>
    [DllImport("BLUEBOXLib.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="BLUEBOX_ReadConfiguration", SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe BLUEBOX_ErrorCodes BLUEBOX_ReadConfiguration(int* p0, int p1, byte* p2);

    /// <summary>
    /// Cdecl import from the C runtime DLL under a decorated C++ symbol; the @ is needed because
    /// new is a C# keyword. Main calls it with 4, the size of one int, to get the block stored in
    /// Privotec.Handle. Main then releases that block through delete from the same DLL, so
    /// allocation and release go through one runtime.
    /// </summary>
    [DllImport("MSVCR80.dll", CallingConvention=CallingConvention.Cdecl, EntryPoint="??2@YAPAXI@Z", SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* @new(uint p0);

    /// <summary>
    /// Two int arguments follow the tag buffer by value; the call only receives them, so their
    /// range is checked, if at all, in native code.
    /// </summary>
    [DllImport("BLUEBOXLib.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="BLUEBOX_LockMultiPage_ISO15693", SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe BLUEBOX_ErrorCodes BLUEBOX_LockMultiPage_ISO15693(int* p0, BLUEBOX_Antenna p1, void* p2, int p3, int p4);

    /// <summary>
    /// Both the tag and the password travel as untyped buffers; the caller decides their sizes, so
    /// a buffer shorter than the library reads leads to an out-of-bounds native read.
    /// </summary>
    [DllImport("BLUEBOXLib.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="BLUEBOX_WritePassword_TITAN", SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe BLUEBOX_ErrorCodes BLUEBOX_WritePassword_TITAN(int* p0, BLUEBOX_Antenna p1, void* p2, void* p3);

    /// <summary>
    /// Writes into a caller-owned byte buffer, as ReadMACAddress, ReadSerialNumber and
    /// ReadRfParameters do.
    /// </summary>
    [DllImport("BLUEBOXLib.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="BLUEBOX_ReadBluetoothMACAddress", SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe BLUEBOX_ErrorCodes BLUEBOX_ReadBluetoothMACAddress(int* p0, byte* p1);

    /// <summary>
    /// The library hands back an array of tag pointers through BLUEBOX_Tag** and their count
    /// through int*. FreeTagsMemory below takes the same pair of types, the pointer and the count
    /// by value.
    /// </summary>
    [DllImport("BLUEBOXLib.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="BLUEBOX_Inventory_ISO14443B", SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe BLUEBOX_ErrorCodes BLUEBOX_Inventory_ISO14443B(int* p0, BLUEBOX_Antenna p1, BLUEBOX_Tag** p2, int* p3);

    /// <summary>
    /// The count comes out through one int pointer and the record through a BLUEBOX_Registration
    /// pointer. ReadNumberOfRegistrations and CancelOlderRegistration take an int pointer and an
    /// int by value respectively.
    /// </summary>
    [DllImport("BLUEBOXLib.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="BLUEBOX_ReadOlderRegistration", SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe BLUEBOX_ErrorCodes BLUEBOX_ReadOlderRegistration(int* p0, int* p1, BLUEBOX_Registration* p2);

    /// <summary>
    /// The date and time are a raw ANSI character pointer. A managed string can be turned into one
    /// with CreateSByteFromString and must be released with FreeIntPtrSBytePointer once the call
    /// returns. GetDateTime has the same signature.
    /// </summary>
    [DllImport("BLUEBOXLib.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="BLUEBOX_SetDateTime", SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe BLUEBOX_ErrorCodes BLUEBOX_SetDateTime(int* p0, sbyte* p1);

    /// <summary>
    /// Reads into a byte buffer; WriteRfParameters takes the same buffer type the other way, and
    /// the Rf2 pair repeats the shape.
    /// </summary>
    [DllImport("BLUEBOXLib.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="BLUEBOX_ReadRfParameters", SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe BLUEBOX_ErrorCodes BLUEBOX_ReadRfParameters(int* p0, byte* p1);

    [DllImport("BLUEBOXLib.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="BLUEBOX_Reset", SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe BLUEBOX_ErrorCodes BLUEBOX_Reset(int* p0);

    [DllImport("BLUEBOXLib.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="BLUEBOX_WriteRfParameters", SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe BLUEBOX_ErrorCodes BLUEBOX_WriteRfParameters(int* p0, byte* p1);

    [DllImport("BLUEBOXLib.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="BLUEBOX_ReadRf2Parameters", SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe BLUEBOX_ErrorCodes BLUEBOX_ReadRf2Parameters(int* p0, byte* p1);

    [DllImport("BLUEBOXLib.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="BLUEBOX_WriteRf2Parameters", SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe BLUEBOX_ErrorCodes BLUEBOX_WriteRf2Parameters(int* p0, byte* p1);

    /// <summary>
    /// ReadPage_ISO15693 has the identical signature: antenna, tag buffer, two ints and a data
    /// buffer.
    /// </summary>
    [DllImport("BLUEBOXLib.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="BLUEBOX_WritePage_ISO15693", SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe BLUEBOX_ErrorCodes BLUEBOX_WritePage_ISO15693(int* p0, BLUEBOX_Antenna p1, void* p2, int p3, int p4, void* p5);

    /// <summary>
    /// Returns the tag type through a BLUEBOX_TagType pointer and the identifier through a void*
    /// buffer; the ReadID imports for T5557, TITAN, HITAG1, HITAG2, HITAGS and Q5 share this shape.
    /// </summary>
    [DllImport("BLUEBOXLib.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="BLUEBOX_ReadID_EM4305", SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe BLUEBOX_ErrorCodes BLUEBOX_ReadID_EM4305(int* p0, BLUEBOX_Antenna p1, BLUEBOX_TagType* p2, void* p3);

    /// <summary>
    /// Like the other ISO18K6 imports here, this one takes no BLUEBOX_Antenna argument, unlike the
    /// ISO15693, ISO14443, MIFARE and low-frequency calls.
    /// </summary>
    [DllImport("BLUEBOXLib.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="BLUEBOX_Write_ISO18K6B", SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe BLUEBOX_ErrorCodes BLUEBOX_Write_ISO18K6B(int* p0, void* p1, int p2, int p3, void* p4);

    [DllImport("BLUEBOXLib.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="BLUEBOX_ReadPage_HITAG2", SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe BLUEBOX_ErrorCodes BLUEBOX_ReadPage_HITAG2(int* p0, BLUEBOX_Antenna p1, void* p2, void* p3, int p4, void* p5);

    /// <summary>
    /// Counterpart of GetNotification: takes a BLUEBOX_Notify** and a count by value, matching what
    /// GetNotification returns through its pointer arguments.
    /// </summary>
    [DllImport("BLUEBOXLib.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="BLUEBOX_FreeNotifyMemory", SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe BLUEBOX_ErrorCodes BLUEBOX_FreeNotifyMemory(int* p0, BLUEBOX_Notify** p1, int p2);

    [DllImport("BLUEBOXLib.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="BLUEBOX_ReadParameters", SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe BLUEBOX_ErrorCodes BLUEBOX_ReadParameters(int* p0, byte* p1);

    /// <summary>
    /// The notification array comes back through BLUEBOX_Notify** and the count through int*, in
    /// the same pattern as the inventory calls.
    /// </summary>
    [DllImport("BLUEBOXLib.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="BLUEBOX_GetNotification", SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe BLUEBOX_ErrorCodes BLUEBOX_GetNotification(int* p0, BLUEBOX_Notify** p1, int* p2);

    [DllImport("BLUEBOXLib.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="BLUEBOX_ReadID_TITAN", SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe BLUEBOX_ErrorCodes BLUEBOX_ReadID_TITAN(int* p0, BLUEBOX_Antenna p1, BLUEBOX_TagType* p2, void* p3);

    [DllImport("BLUEBOXLib.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="BLUEBOX_GetRandomNumber_ICODE_SLI_S", SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe BLUEBOX_ErrorCodes BLUEBOX_GetRandomNumber_ICODE_SLI_S(int* p0, BLUEBOX_Antenna p1, void* p2, void* p3);

    [DllImport("BLUEBOXLib.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="BLUEBOX_Destroy_SLI_S_ICODE_SLI_S", SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe BLUEBOX_ErrorCodes BLUEBOX_Destroy_SLI_S_ICODE_SLI_S(int* p0, BLUEBOX_Antenna p1, void* p2);

    [DllImport("BLUEBOXLib.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="BLUEBOX_ReadPage_ISO15693", SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe BLUEBOX_ErrorCodes BLUEBOX_ReadPage_ISO15693(int* p0, BLUEBOX_Antenna p1, void* p2, int p3, int p4, void* p5);

    /// <summary>
    /// Turns one antenna on or off through a short flag; RfOnOff further down takes the flag
    /// without an antenna.
    /// </summary>
    [DllImport("BLUEBOXLib.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="BLUEBOX_SelectiveRfOnOff", SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe BLUEBOX_ErrorCodes BLUEBOX_SelectiveRfOnOff(int* p0, BLUEBOX_Antenna p1, short p2);

    [DllImport("BLUEBOXLib.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="BLUEBOX_ReadPage_HITAGS", SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe BLUEBOX_ErrorCodes BLUEBOX_ReadPage_HITAGS(int* p0, BLUEBOX_Antenna p1, void* p2, int p3, void* p4);

    [DllImport("BLUEBOXLib.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="BLUEBOX_Read_ISO18K6B", SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe BLUEBOX_ErrorCodes BLUEBOX_Read_ISO18K6B(int* p0, void* p1, int p2, int p3, void* p4);

    [DllImport("BLUEBOXLib.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="BLUEBOX_ReadNumberOfRegistrations", SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe BLUEBOX_ErrorCodes BLUEBOX_ReadNumberOfRegistrations(int* p0, int* p1);

    [DllImport("BLUEBOXLib.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="BLUEBOX_ProtectPage_ICODE_SLI_S", SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe BLUEBOX_ErrorCodes BLUEBOX_ProtectPage_ICODE_SLI_S(int* p0, BLUEBOX_Antenna p1, void* p2, int p3, BLUEBOX_ICODE_SLI_S_ProtectionStatus p4);

    /// <summary>
    /// Two extra tag-side buffers, then a ushort and a double returned through pointers; the CYCLON
    /// variants below return two doubles or one.
    /// </summary>
    [DllImport("BLUEBOXLib.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="BLUEBOX_ReadTemperature_MagnusS3", SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe BLUEBOX_ErrorCodes BLUEBOX_ReadTemperature_MagnusS3(int* p0, void* p1, void* p2, ushort* p3, double* p4);

    [DllImport("BLUEBOXLib.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="BLUEBOX_ReadTemperature_CYCLON", SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe BLUEBOX_ErrorCodes BLUEBOX_ReadTemperature_CYCLON(int* p0, void* p1, void* p2, double* p3, double* p4);

    [DllImport("BLUEBOXLib.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="BLUEBOX_ReadPressure_CYCLON", SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe BLUEBOX_ErrorCodes BLUEBOX_ReadPressure_CYCLON(int* p0, void* p1, void* p2, double* p3);

    /// <summary>
    /// BLUEBOX_MIFARE_Key is passed by value, followed by a key buffer, an int block number and a
    /// data buffer; every MIFARE 1k, 2k and 4k read or write import here uses this order.
    /// </summary>
    [DllImport("BLUEBOXLib.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="BLUEBOX_ReadBlock_MIFARE_4k", SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe BLUEBOX_ErrorCodes BLUEBOX_ReadBlock_MIFARE_4k(int* p0, BLUEBOX_Antenna p1, void* p2, BLUEBOX_MIFARE_Key p3, void* p4, int p5, void* p6);

    [DllImport("BLUEBOXLib.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="BLUEBOX_ReadMACAddress", SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe BLUEBOX_ErrorCodes BLUEBOX_ReadMACAddress(int* p0, byte* p1);

    /// <summary>
    /// No antenna argument; the tag array and count come back as in the ISO14443B inventory, and
    /// the RSSI variant below has the same signature.
    /// </summary>
    [DllImport("BLUEBOXLib.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="BLUEBOX_Inventory_ISO18K6C", SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe BLUEBOX_ErrorCodes BLUEBOX_Inventory_ISO18K6C(int* p0, BLUEBOX_Tag** p1, int* p2);

    /// <summary>
    /// Takes only the handle pointer, which must point to writable int storage such as the block
    /// Main allocates.
    /// </summary>
    [DllImport("BLUEBOXLib.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="BLUEBOX_Open", SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe BLUEBOX_ErrorCodes BLUEBOX_Open(int* p0);

    [DllImport("BLUEBOXLib.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="BLUEBOX_WritePage_HITAG2", SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe BLUEBOX_ErrorCodes BLUEBOX_WritePage_HITAG2(int* p0, BLUEBOX_Antenna p1, void* p2, void* p3, int p4, void* p5);

    [DllImport("BLUEBOXLib.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="BLUEBOX_ReadBlock_NTAG215", SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe BLUEBOX_ErrorCodes BLUEBOX_ReadBlock_NTAG215(int* p0, BLUEBOX_Antenna p1, void* p2, int p3, void* p4);

    [DllImport("BLUEBOXLib.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="BLUEBOX_WritePage_HITAGS", SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe BLUEBOX_ErrorCodes BLUEBOX_WritePage_HITAGS(int* p0, BLUEBOX_Antenna p1, void* p2, int p3, void* p4);

    /// <summary>
    /// Bank is a BLUEBOX_ISO18K6C_Bank value, followed by two ints and a data buffer; Read_ISO18K6C
    /// and Write_ISO18K6C take the same arguments.
    /// </summary>
    [DllImport("BLUEBOXLib.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="BLUEBOX_BlockWrite_ISO18K6C", SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe BLUEBOX_ErrorCodes BLUEBOX_BlockWrite_ISO18K6C(int* p0, void* p1, void* p2, BLUEBOX_ISO18K6C_Bank p3, int p4, int p5, void* p6);

    [DllImport("BLUEBOXLib.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="BLUEBOX_WriteBlock_MIFARE_2k_7BUID", SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe BLUEBOX_ErrorCodes BLUEBOX_WriteBlock_MIFARE_2k_7BUID(int* p0, BLUEBOX_Antenna p1, void* p2, BLUEBOX_MIFARE_Key p3, void* p4, int p5, void* p6);

    /// <summary>
    /// The channel is one byte; DeallocateNotifyChannel takes a byte in the same position.
    /// </summary>
    [DllImport("BLUEBOXLib.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="BLUEBOX_AllocateNotifyChannel", SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe BLUEBOX_ErrorCodes BLUEBOX_AllocateNotifyChannel(int* p0, byte p1);

    /// <summary>
    /// The temperature is written through a double pointer supplied by the caller.
    /// </summary>
    [DllImport("BLUEBOXLib.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="BLUEBOX_GetTemperature", SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe BLUEBOX_ErrorCodes BLUEBOX_GetTemperature(int* p0, double* p1);

    /// <summary>
    /// Sets the UHF tuner: Cin, Cser, Cout, 0-31 each.
    /// </summary>
    [DllImport("BLUEBOXLib.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="BLUEBOX_HardwareTest", SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe BLUEBOX_ErrorCodes BLUEBOX_HardwareTest(int* p0, byte p1, byte p2, byte p3);

    /// <summary>
    /// The antenna's (p1) next tuning report: frequency (kHz), Cin, Cser, Cout and the reflected
    /// power (dBm).
    /// </summary>
    [DllImport("BLUEBOXLib.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="BLUEBOX_GetTuningInfo", SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe BLUEBOX_ErrorCodes BLUEBOX_GetTuningInfo(int* p0, int p1, int* p2, byte* p3, byte* p4, byte* p5, int* p6);

    /// <summary>
    /// One sweep point on the antenna (ANTENNA_NONE: the connected one) at a frequency (kHz) in
    /// mode 0 (reflected power) or 1 (RSSI): I, Q (dB) and the power (dBm).
    /// </summary>
    [DllImport("BLUEBOXLib.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="BLUEBOX_ReadReflectedPower", SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe BLUEBOX_ErrorCodes BLUEBOX_ReadReflectedPower(int* p0, BLUEBOX_Antenna p1, int p2, int p3, int* p4, int* p5, double* p6);

    /// <summary>
    /// The power (dBm) radiated by the antenna (p1) on the RF channel (p2).
    /// </summary>
    [DllImport("BLUEBOXLib.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="BLUEBOX_RfPowerTest", SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe BLUEBOX_ErrorCodes BLUEBOX_RfPowerTest(int* p0, int p1, int p2, int* p3);

    /// <summary>
    /// The receiver sensitivity (dBm) of the antenna (p1) on the RF channel (p2).
    /// </summary>
    [DllImport("BLUEBOXLib.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="BLUEBOX_RfSensitivityTest", SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe BLUEBOX_ErrorCodes BLUEBOX_RfSensitivityTest(int* p0, int p1, int p2, int* p3);

    /// <summary>
    /// Inventories, queries and successful reads a second, and the response rate (%).
    /// </summary>
    [DllImport("BLUEBOXLib.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="BLUEBOX_GetBenchmarks", SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe BLUEBOX_ErrorCodes BLUEBOX_GetBenchmarks(int* p0, uint* p1, uint* p2, uint* p3, uint* p4);

    /// <summary>
    /// The counter comes back through a uint pointer; ResetWorkCycles takes only the handle, and
    /// the write-cycle pair repeats the pattern.
    /// </summary>
    [DllImport("BLUEBOXLib.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="BLUEBOX_GetWorkCycles", SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe BLUEBOX_ErrorCodes BLUEBOX_GetWorkCycles(int* p0, uint* p1);

    [DllImport("BLUEBOXLib.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="BLUEBOX_ResetWorkCycles", SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe BLUEBOX_ErrorCodes BLUEBOX_ResetWorkCycles(int* p0);

    [DllImport("BLUEBOXLib.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="BLUEBOX_GetWriteCycles", SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe BLUEBOX_ErrorCodes BLUEBOX_GetWriteCycles(int* p0, uint* p1);

    [DllImport("BLUEBOXLib.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="BLUEBOX_ResetWriteCycles", SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe BLUEBOX_ErrorCodes BLUEBOX_ResetWriteCycles(int* p0);

    /// <summary>
    /// The accessory's tag code, 10 bytes: family, model, code (2), number (2), serial number (4),
    /// high bytes first.
    /// </summary>
    [DllImport("BLUEBOXLib.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="BLUEBOX_GetAccessoryTagCode", SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe BLUEBOX_ErrorCodes BLUEBOX_GetAccessoryTagCode(int* p0, byte* p1);

    /// <summary>
    /// The accessory's vertical incline (degrees): the mean, then inclinometer 1 and 2 each with
    /// its status word.
    /// </summary>
    [DllImport("BLUEBOXLib.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="BLUEBOX_GetVerticalIncline", SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe BLUEBOX_ErrorCodes BLUEBOX_GetVerticalIncline(int* p0, double* p1, double* p2, ushort* p3, double* p4, ushort* p5);

    /// <summary>
    /// One 16-bit register (p2) of the accessory's ADIS16209 device 1 or 2 (p1), 2 bytes, high
    /// first.
    /// </summary>
    [DllImport("BLUEBOXLib.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="BLUEBOX_ReadPeripheralRegister", SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe BLUEBOX_ErrorCodes BLUEBOX_ReadPeripheralRegister(int* p0, byte p1, byte p2, byte* p3);

    /// <summary>
    /// Writes one 16-bit register (p2) of device 1 or 2 (p1) and answers the register as it then
    /// reads.
    /// </summary>
    [DllImport("BLUEBOXLib.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="BLUEBOX_WritePeripheralRegister", SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe BLUEBOX_ErrorCodes BLUEBOX_WritePeripheralRegister(int* p0, byte p1, byte p2, byte* p3);

    /// <summary>
    /// The data is an untyped buffer followed by an int by value; Write_EM4305, Write_Q5,
    /// Write_HITAG2 and Write_HITAGS use the same signature.
    /// </summary>
    [DllImport("BLUEBOXLib.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="BLUEBOX_Write_T5557", SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe BLUEBOX_ErrorCodes BLUEBOX_Write_T5557(int* p0, BLUEBOX_Antenna p1, void* p2, int p3);

    /// <summary>
    /// Three ints precede the data buffer, one more than in the single-page ISO15693 read.
    /// </summary>
    [DllImport("BLUEBOXLib.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="BLUEBOX_ReadMultiPage_ISO15693", SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe BLUEBOX_ErrorCodes BLUEBOX_ReadMultiPage_ISO15693(int* p0, BLUEBOX_Antenna p1, void* p2, int p3, int p4, int p5, void* p6);

    [DllImport("BLUEBOXLib.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="BLUEBOX_ReadPage_HITAG1", SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe BLUEBOX_ErrorCodes BLUEBOX_ReadPage_HITAG1(int* p0, BLUEBOX_Antenna p1, void* p2, int p3, void* p4);

    [DllImport("BLUEBOXLib.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="BLUEBOX_ReadBlock_MIFARE_1k", SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe BLUEBOX_ErrorCodes BLUEBOX_ReadBlock_MIFARE_1k(int* p0, BLUEBOX_Antenna p1, void* p2, BLUEBOX_MIFARE_Key p3, void* p4, int p5, void* p6);

    /// <summary>
    /// Both arguments are raw character pointers. A command built from a managed string must be
    /// converted and later released by the caller, and any buffer the library writes into must be
    /// allocated beforehand.
    /// </summary>
    [DllImport("BLUEBOXLib.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="BLUEBOX_GenericCommand", SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe BLUEBOX_ErrorCodes BLUEBOX_GenericCommand(int* p0, sbyte* p1, sbyte* p2);

    [DllImport("BLUEBOXLib.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="BLUEBOX_QTReadCommand_MONZA_4QT", SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe BLUEBOX_ErrorCodes BLUEBOX_QTReadCommand_MONZA_4QT(int* p0, void* p1, void* p2, byte* p3);

    /// <summary>
    /// The output is selected by a BLUEBOX_Output value and the state is a single byte.
    /// </summary>
    [DllImport("BLUEBOXLib.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="BLUEBOX_SetOutput", SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe BLUEBOX_ErrorCodes BLUEBOX_SetOutput(int* p0, BLUEBOX_Output p1, byte p2);

    [DllImport("BLUEBOXLib.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="BLUEBOX_ReadBlock_MIFARE_Ultralight", SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe BLUEBOX_ErrorCodes BLUEBOX_ReadBlock_MIFARE_Ultralight(int* p0, BLUEBOX_Antenna p1, void* p2, int p3, void* p4);

    [DllImport("BLUEBOXLib.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="BLUEBOX_Inventory_ISO18K6C_with_RSSI", SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe BLUEBOX_ErrorCodes BLUEBOX_Inventory_ISO18K6C_with_RSSI(int* p0, BLUEBOX_Tag** p1, int* p2);

    [DllImport("BLUEBOXLib.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="BLUEBOX_WritePassword_ICODE_SLI_S", SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe BLUEBOX_ErrorCodes BLUEBOX_WritePassword_ICODE_SLI_S(int* p0, BLUEBOX_Antenna p1, void* p2, BLUEBOX_ICODE_SLI_S_PasswordIdentifier p3, void* p4);

    [DllImport("BLUEBOXLib.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="BLUEBOX_WriteBlock_SR176", SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe BLUEBOX_ErrorCodes BLUEBOX_WriteBlock_SR176(int* p0, BLUEBOX_Antenna p1, void* p2, int p3, void* p4);

    /// <summary>
    /// Fills a caller-owned byte buffer; WriteSerialNumber takes the same buffer type as input.
    /// </summary>
    [DllImport("BLUEBOXLib.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="BLUEBOX_ReadSerialNumber", SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe BLUEBOX_ErrorCodes BLUEBOX_ReadSerialNumber(int* p0, byte* p1);

    [DllImport("BLUEBOXLib.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="BLUEBOX_WriteSerialNumber", SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe BLUEBOX_ErrorCodes BLUEBOX_WriteSerialNumber(int* p0, byte* p1);

    /// <summary>
    /// The target is chosen by a BLUEBOX_Reader value and the path or data arrives as a raw ANSI
    /// string; GetFwRelease takes the same first two argument types.
    /// </summary>
    [DllImport("BLUEBOXLib.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="BLUEBOX_FwUpgrade", SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe BLUEBOX_ErrorCodes BLUEBOX_FwUpgrade(int* p0, BLUEBOX_Reader p1, sbyte* p2);

    /// <summary>
    /// Two bytes by value, then a byte pointer for the result; the MagnusS3 variant has the same
    /// signature.
    /// </summary>
    [DllImport("BLUEBOXLib.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="BLUEBOX_ReadOnChipRSSI_MagnusS2", SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe BLUEBOX_ErrorCodes BLUEBOX_ReadOnChipRSSI_MagnusS2(int* p0, void* p1, void* p2, byte p3, byte p4, byte* p5);

    [DllImport("MSVCR80.dll", CallingConvention=CallingConvention.Cdecl, EntryPoint="??3@YAXPAX@Z", SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void delete(void* p0);

    [DllImport("BLUEBOXLib.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="BLUEBOX_ReadBlock_MIFARE_4k_7BUID", SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe BLUEBOX_ErrorCodes BLUEBOX_ReadBlock_MIFARE_4k_7BUID(int* p0, BLUEBOX_Antenna p1, void* p2, BLUEBOX_MIFARE_Key p3, void* p4, int p5, void* p6);

    [DllImport("BLUEBOXLib.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="BLUEBOX_Lock_AFI_ISO15693", SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe BLUEBOX_ErrorCodes BLUEBOX_Lock_AFI_ISO15693(int* p0, BLUEBOX_Antenna p1, void* p2);

    /// <summary>
    /// Takes the tag array pointer and its count by value, the same pair an inventory, DataRequest
    /// or QueueRequest call returns through its pointer arguments.
    /// </summary>
    [DllImport("BLUEBOXLib.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="BLUEBOX_FreeTagsMemory", SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe BLUEBOX_ErrorCodes BLUEBOX_FreeTagsMemory(int* p0, BLUEBOX_Tag** p1, int p2);

    [DllImport("BLUEBOXLib.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="BLUEBOX_ProgramEPC_ISO18K6C", SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe BLUEBOX_ErrorCodes BLUEBOX_ProgramEPC_ISO18K6C(int* p0, void* p1, void* p2, int p3, void* p4);

    [DllImport("BLUEBOXLib.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="BLUEBOX_ReadBlock_MIFARE_2k_7BUID", SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe BLUEBOX_ErrorCodes BLUEBOX_ReadBlock_MIFARE_2k_7BUID(int* p0, BLUEBOX_Antenna p1, void* p2, BLUEBOX_MIFARE_Key p3, void* p4, int p5, void* p6);

    [DllImport("BLUEBOXLib.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="BLUEBOX_WriteBlock_NTAG216", SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe BLUEBOX_ErrorCodes BLUEBOX_WriteBlock_NTAG216(int* p0, BLUEBOX_Antenna p1, void* p2, int p3, void* p4);

    [DllImport("BLUEBOXLib.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="BLUEBOX_WriteBlock_NTAG213", SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe BLUEBOX_ErrorCodes BLUEBOX_WriteBlock_NTAG213(int* p0, BLUEBOX_Antenna p1, void* p2, int p3, void* p4);

    [DllImport("BLUEBOXLib.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="BLUEBOX_ReadBlock_NTAG213", SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe BLUEBOX_ErrorCodes BLUEBOX_ReadBlock_NTAG213(int* p0, BLUEBOX_Antenna p1, void* p2, int p3, void* p4);

    /// <summary>
    /// The address is a single byte, passed by value.
    /// </summary>
    [DllImport("BLUEBOXLib.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="BLUEBOX_SetAddress", SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe BLUEBOX_ErrorCodes BLUEBOX_SetAddress(int* p0, byte p1);

    [DllImport("BLUEBOXLib.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="BLUEBOX_DeallocateNotifyChannel", SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe BLUEBOX_ErrorCodes BLUEBOX_DeallocateNotifyChannel(int* p0, byte p1);

    [DllImport("BLUEBOXLib.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="BLUEBOX_WriteConfiguration", SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe BLUEBOX_ErrorCodes BLUEBOX_WriteConfiguration(int* p0, int p1, byte* p2);

    [DllImport("BLUEBOXLib.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="BLUEBOX_ReadID_T5557", SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe BLUEBOX_ErrorCodes BLUEBOX_ReadID_T5557(int* p0, BLUEBOX_Antenna p1, BLUEBOX_TagType* p2, void* p3);

    [DllImport("BLUEBOXLib.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="BLUEBOX_GetDateTime", SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe BLUEBOX_ErrorCodes BLUEBOX_GetDateTime(int* p0, sbyte* p1);

    [DllImport("BLUEBOXLib.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="BLUEBOX_ReadSensorCode_MagnusS3", SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe BLUEBOX_ErrorCodes BLUEBOX_ReadSensorCode_MagnusS3(int* p0, void* p1, void* p2, ushort* p3);

    [DllImport("BLUEBOXLib.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="BLUEBOX_Inventory_PICOPASS", SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe BLUEBOX_ErrorCodes BLUEBOX_Inventory_PICOPASS(int* p0, BLUEBOX_Antenna p1, BLUEBOX_Tag** p2, int* p3);

    /// <summary>
    /// Two BLUEBOX_ISO18K6C_PasswordPermission values, then three BLUEBOX_ISO18K6C_MemoryPermission
    /// values, all by value after the two tag buffers.
    /// </summary>
    [DllImport("BLUEBOXLib.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="BLUEBOX_Lock_ISO18K6C", SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe BLUEBOX_ErrorCodes BLUEBOX_Lock_ISO18K6C(int* p0, void* p1, void* p2, BLUEBOX_ISO18K6C_PasswordPermission p3, BLUEBOX_ISO18K6C_PasswordPermission p4, BLUEBOX_ISO18K6C_MemoryPermission p5, BLUEBOX_ISO18K6C_MemoryPermission p6, BLUEBOX_ISO18K6C_MemoryPermission p7);

    [DllImport("BLUEBOXLib.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="BLUEBOX_Write_EM4305", SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe BLUEBOX_ErrorCodes BLUEBOX_Write_EM4305(int* p0, BLUEBOX_Antenna p1, void* p2, int p3);

    [DllImport("BLUEBOXLib.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="BLUEBOX_SetPassword_ICODE_SLI_S", SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe BLUEBOX_ErrorCodes BLUEBOX_SetPassword_ICODE_SLI_S(int* p0, BLUEBOX_Antenna p1, void* p2, BLUEBOX_ICODE_SLI_S_PasswordIdentifier p3, void* p4, void* p5);

    /// <summary>
    /// Every device field comes back through a pointer here, while SetDevice takes the last three
    /// by value, including p7 as a plain sbyte instead of a pointer.
    /// </summary>
    [DllImport("BLUEBOXLib.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="BLUEBOX_GetDevice", SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe BLUEBOX_ErrorCodes BLUEBOX_GetDevice(int* p0, sbyte* p1, sbyte* p2, sbyte* p3, sbyte* p4, int* p5, int* p6, sbyte* p7);

    [DllImport("BLUEBOXLib.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="BLUEBOX_Init", SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe BLUEBOX_ErrorCodes BLUEBOX_Init(int* p0);

    [DllImport("BLUEBOXLib.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="BLUEBOX_Close", SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe BLUEBOX_ErrorCodes BLUEBOX_Close(int* p0);

    [DllImport("BLUEBOXLib.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="BLUEBOX_Write_HITAG2", SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe BLUEBOX_ErrorCodes BLUEBOX_Write_HITAG2(int* p0, BLUEBOX_Antenna p1, void* p2, int p3);

    [DllImport("BLUEBOXLib.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="BLUEBOX_Read_ISO18K6C", SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe BLUEBOX_ErrorCodes BLUEBOX_Read_ISO18K6C(int* p0, void* p1, void* p2, BLUEBOX_ISO18K6C_Bank p3, int p4, int p5, void* p6);

    [DllImport("BLUEBOXLib.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="BLUEBOX_ReadBlock_NTAG216", SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe BLUEBOX_ErrorCodes BLUEBOX_ReadBlock_NTAG216(int* p0, BLUEBOX_Antenna p1, void* p2, int p3, void* p4);

    [DllImport("BLUEBOXLib.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="BLUEBOX_Login_HITAG2", SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe BLUEBOX_ErrorCodes BLUEBOX_Login_HITAG2(int* p0, BLUEBOX_Antenna p1, void* p2, void* p3);

    /// <summary>
    /// Returns tags through the same Tag** and count pair as the inventory calls; QueueRequest
    /// below has the identical signature.
    /// </summary>
    [DllImport("BLUEBOXLib.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="BLUEBOX_DataRequest", SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe BLUEBOX_ErrorCodes BLUEBOX_DataRequest(int* p0, BLUEBOX_Tag** p1, int* p2);

    [DllImport("BLUEBOXLib.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="BLUEBOX_Reset_TITAN", SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe BLUEBOX_ErrorCodes BLUEBOX_Reset_TITAN(int* p0, BLUEBOX_Antenna p1);

    [DllImport("BLUEBOXLib.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="BLUEBOX_End", SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe BLUEBOX_ErrorCodes BLUEBOX_End(int* p0);

    [DllImport("BLUEBOXLib.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="BLUEBOX_WriteBlock_MIFARE_4k", SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe BLUEBOX_ErrorCodes BLUEBOX_WriteBlock_MIFARE_4k(int* p0, BLUEBOX_Antenna p1, void* p2, BLUEBOX_MIFARE_Key p3, void* p4, int p5, void* p6);

    [DllImport("BLUEBOXLib.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="BLUEBOX_DefaultParameters", SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe BLUEBOX_ErrorCodes BLUEBOX_DefaultParameters(int* p0);

    /// <summary>
    /// A short and a byte come before the tag array and count, unlike the other inventory imports.
    /// </summary>
    [DllImport("BLUEBOXLib.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="BLUEBOX_Inventory_ISO15693", SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe BLUEBOX_ErrorCodes BLUEBOX_Inventory_ISO15693(int* p0, BLUEBOX_Antenna p1, short p2, byte p3, BLUEBOX_Tag** p4, int* p5);

    [DllImport("BLUEBOXLib.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="BLUEBOX_SelectiveWrite_TITAN", SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe BLUEBOX_ErrorCodes BLUEBOX_SelectiveWrite_TITAN(int* p0, BLUEBOX_Antenna p1, int p2, int p3, void* p4);

    [DllImport("BLUEBOXLib.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="BLUEBOX_Inventory_ISO14443A", SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe BLUEBOX_ErrorCodes BLUEBOX_Inventory_ISO14443A(int* p0, BLUEBOX_Antenna p1, BLUEBOX_Tag** p2, int* p3);

    [DllImport("BLUEBOXLib.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="BLUEBOX_QTWriteCommand_MONZA_4QT", SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe BLUEBOX_ErrorCodes BLUEBOX_QTWriteCommand_MONZA_4QT(int* p0, void* p1, void* p2, int p3, byte* p4);

    [DllImport("BLUEBOXLib.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="BLUEBOX_LockPage_ISO15693", SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe BLUEBOX_ErrorCodes BLUEBOX_LockPage_ISO15693(int* p0, BLUEBOX_Antenna p1, void* p2, int p3);

    [DllImport("BLUEBOXLib.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="BLUEBOX_ReadID_HITAGS", SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe BLUEBOX_ErrorCodes BLUEBOX_ReadID_HITAGS(int* p0, BLUEBOX_Antenna p1, BLUEBOX_TagType* p2, void* p3);

    [DllImport("BLUEBOXLib.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="BLUEBOX_QueueRequest", SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe BLUEBOX_ErrorCodes BLUEBOX_QueueRequest(int* p0, BLUEBOX_Tag** p1, int* p2);

    [DllImport("BLUEBOXLib.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="BLUEBOX_ReadOnChipRSSI_MagnusS3", SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe BLUEBOX_ErrorCodes BLUEBOX_ReadOnChipRSSI_MagnusS3(int* p0, void* p1, void* p2, byte p3, byte p4, byte* p5);

    [DllImport("BLUEBOXLib.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="BLUEBOX_WriteParameters", SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe BLUEBOX_ErrorCodes BLUEBOX_WriteParameters(int* p0, byte* p1);

    [DllImport("BLUEBOXLib.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="BLUEBOX_ReadEPCC1G2Parameters", SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe BLUEBOX_ErrorCodes BLUEBOX_ReadEPCC1G2Parameters(int* p0, byte* p1);

    [DllImport("BLUEBOXLib.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="BLUEBOX_WriteEPCC1G2Parameters", SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe BLUEBOX_ErrorCodes BLUEBOX_WriteEPCC1G2Parameters(int* p0, byte* p1);

    [DllImport("BLUEBOXLib.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="BLUEBOX_ReadEPCC1G22Parameters", SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe BLUEBOX_ErrorCodes BLUEBOX_ReadEPCC1G22Parameters(int* p0, byte* p1);

    [DllImport("BLUEBOXLib.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="BLUEBOX_WriteEPCC1G22Parameters", SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe BLUEBOX_ErrorCodes BLUEBOX_WriteEPCC1G22Parameters(int* p0, byte* p1);

    [DllImport("BLUEBOXLib.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="BLUEBOX_KL_Notify", SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe BLUEBOX_ErrorCodes BLUEBOX_KL_Notify(int* p0, byte p1);

    [DllImport("BLUEBOXLib.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="BLUEBOX_CancelOlderRegistration", SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe BLUEBOX_ErrorCodes BLUEBOX_CancelOlderRegistration(int* p0, int p1);

    [DllImport("BLUEBOXLib.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="BLUEBOX_ReadID_Q5", SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe BLUEBOX_ErrorCodes BLUEBOX_ReadID_Q5(int* p0, BLUEBOX_Antenna p1, BLUEBOX_TagType* p2, void* p3);

    [DllImport("BLUEBOXLib.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="BLUEBOX_ReadSensorCode_MagnusS2", SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe BLUEBOX_ErrorCodes BLUEBOX_ReadSensorCode_MagnusS2(int* p0, void* p1, void* p2, ushort* p3);

    /// <summary>
    /// Counterpart of GetDevice; the four string fields remain raw ANSI pointers owned by the
    /// caller.
    /// </summary>
    [DllImport("BLUEBOXLib.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="BLUEBOX_SetDevice", SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe BLUEBOX_ErrorCodes BLUEBOX_SetDevice(int* p0, sbyte* p1, sbyte* p2, sbyte* p3, sbyte* p4, int p5, int p6, sbyte p7);

    [DllImport("BLUEBOXLib.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="BLUEBOX_WriteMultiPage_ISO15693", SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe BLUEBOX_ErrorCodes BLUEBOX_WriteMultiPage_ISO15693(int* p0, BLUEBOX_Antenna p1, void* p2, int p3, int p4, int p5, void* p6);

    [DllImport("BLUEBOXLib.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="BLUEBOX_SelectiveRead_TITAN", SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe BLUEBOX_ErrorCodes BLUEBOX_SelectiveRead_TITAN(int* p0, BLUEBOX_Antenna p1, int p2, int p3, void* p4);

    [DllImport("BLUEBOXLib.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="BLUEBOX_ReadID_HITAG1", SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe BLUEBOX_ErrorCodes BLUEBOX_ReadID_HITAG1(int* p0, BLUEBOX_Antenna p1, BLUEBOX_TagType* p2, void* p3);

    [DllImport("BLUEBOXLib.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="BLUEBOX_ReadBlock_SR176", SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe BLUEBOX_ErrorCodes BLUEBOX_ReadBlock_SR176(int* p0, BLUEBOX_Antenna p1, void* p2, int p3, void* p4);

    [DllImport("BLUEBOXLib.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="BLUEBOX_Write_ISO18K6C", SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe BLUEBOX_ErrorCodes BLUEBOX_Write_ISO18K6C(int* p0, void* p1, void* p2, BLUEBOX_ISO18K6C_Bank p3, int p4, int p5, void* p6);

    /// <summary>
    /// The status word comes back through a ushort pointer, half the width of the hardware fault
    /// word below.
    /// </summary>
    [DllImport("BLUEBOXLib.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="BLUEBOX_GetReaderStatus", SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe BLUEBOX_ErrorCodes BLUEBOX_GetReaderStatus(int* p0, ushort* p1);

    /// <summary>
    /// The reader's 32-bit hardware fault word: a set bit is a fault.
    /// </summary>
    [DllImport("BLUEBOXLib.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="BLUEBOX_GetHardwareStatus", SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe BLUEBOX_ErrorCodes BLUEBOX_GetHardwareStatus(int* p0, uint* p1);

    [DllImport("BLUEBOXLib.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="BLUEBOX_WriteBlock_MIFARE_1k", SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe BLUEBOX_ErrorCodes BLUEBOX_WriteBlock_MIFARE_1k(int* p0, BLUEBOX_Antenna p1, void* p2, BLUEBOX_MIFARE_Key p3, void* p4, int p5, void* p6);

    [DllImport("BLUEBOXLib.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="BLUEBOX_EnablePrivacy_ICODE_SLI_S", SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe BLUEBOX_ErrorCodes BLUEBOX_EnablePrivacy_ICODE_SLI_S(int* p0, BLUEBOX_Antenna p1, void* p2);

    [DllImport("BLUEBOXLib.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="BLUEBOX_LockPageProtectionCondition_ICODE_SLI_S", SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe BLUEBOX_ErrorCodes BLUEBOX_LockPageProtectionCondition_ICODE_SLI_S(int* p0, BLUEBOX_Antenna p1, void* p2, int p3);

    [DllImport("BLUEBOXLib.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="BLUEBOX_64BitPasswordProtection_ICODE_SLI_S", SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe BLUEBOX_ErrorCodes BLUEBOX_64BitPasswordProtection_ICODE_SLI_S(int* p0, BLUEBOX_Antenna p1, void* p2);

    [DllImport("BLUEBOXLib.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="BLUEBOX_Login_TITAN", SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe BLUEBOX_ErrorCodes BLUEBOX_Login_TITAN(int* p0, BLUEBOX_Antenna p1, void* p2);

    [DllImport("BLUEBOXLib.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="BLUEBOX_GetSystemInfo_ISO15693", SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe BLUEBOX_ErrorCodes BLUEBOX_GetSystemInfo_ISO15693(int* p0, BLUEBOX_Antenna p1, void* p2, void* p3);

    [DllImport("BLUEBOXLib.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="BLUEBOX_Kill_ISO18K6C", SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe BLUEBOX_ErrorCodes BLUEBOX_Kill_ISO18K6C(int* p0, void* p1, void* p2);

    [DllImport("BLUEBOXLib.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="BLUEBOX_Write_HITAGS", SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe BLUEBOX_ErrorCodes BLUEBOX_Write_HITAGS(int* p0, BLUEBOX_Antenna p1, void* p2, int p3);

    [DllImport("BLUEBOXLib.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="BLUEBOX_Inventory_ISO18K6B", SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe BLUEBOX_ErrorCodes BLUEBOX_Inventory_ISO18K6B(int* p0, BLUEBOX_Tag** p1, int* p2);

    [DllImport("BLUEBOXLib.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="BLUEBOX_WritePage_HITAG1", SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe BLUEBOX_ErrorCodes BLUEBOX_WritePage_HITAG1(int* p0, BLUEBOX_Antenna p1, void* p2, int p3, void* p4);

    [DllImport("BLUEBOXLib.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="BLUEBOX_SetChannel", SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe BLUEBOX_ErrorCodes BLUEBOX_SetChannel(int* p0, sbyte* p1, sbyte* p2);

    [DllImport("BLUEBOXLib.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="BLUEBOX_WriteBlock_MIFARE_Ultralight", SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe BLUEBOX_ErrorCodes BLUEBOX_WriteBlock_MIFARE_Ultralight(int* p0, BLUEBOX_Antenna p1, void* p2, int p3, void* p4);

    [DllImport("BLUEBOXLib.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="BLUEBOX_Write_AFI_ISO15693", SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe BLUEBOX_ErrorCodes BLUEBOX_Write_AFI_ISO15693(int* p0, BLUEBOX_Antenna p1, void* p2, byte p3);

    [DllImport("BLUEBOXLib.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="BLUEBOX_Write_Q5", SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe BLUEBOX_ErrorCodes BLUEBOX_Write_Q5(int* p0, BLUEBOX_Antenna p1, void* p2, int p3);

    [DllImport("BLUEBOXLib.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="BLUEBOX_WriteBlock_NTAG215", SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe BLUEBOX_ErrorCodes BLUEBOX_WriteBlock_NTAG215(int* p0, BLUEBOX_Antenna p1, void* p2, int p3, void* p4);

    /// <summary>
    /// Writes an array of BLUEBOX_ICODE_SLI_S_BlockProtectionStatus values, so the caller's buffer
    /// must hold as many elements as the two int arguments ask for.
    /// </summary>
    [DllImport("BLUEBOXLib.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="BLUEBOX_GetMultipleBlockProtectionStatus_ICODE_SLI_S", SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe BLUEBOX_ErrorCodes BLUEBOX_GetMultipleBlockProtectionStatus_ICODE_SLI_S(int* p0, BLUEBOX_Antenna p1, void* p2, int p3, int p4, BLUEBOX_ICODE_SLI_S_BlockProtectionStatus* p5);

    /// <summary>
    /// The release text is written into a caller-supplied character buffer; CreateStringFromSByte
    /// can read it back.
    /// </summary>
    [DllImport("BLUEBOXLib.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="BLUEBOX_GetFwRelease", SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe BLUEBOX_ErrorCodes BLUEBOX_GetFwRelease(int* p0, BLUEBOX_Reader p1, sbyte* p2);

    [DllImport("BLUEBOXLib.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="BLUEBOX_RfOnOff", SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe BLUEBOX_ErrorCodes BLUEBOX_RfOnOff(int* p0, short p1);

    /// <summary>
    /// Sets a short value that GetRfReadingTest reads back through a short pointer.
    /// </summary>
    [DllImport("BLUEBOXLib.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="BLUEBOX_SetRfReadingTest", SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe BLUEBOX_ErrorCodes BLUEBOX_SetRfReadingTest(int* p0, short p1);

    [DllImport("BLUEBOXLib.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="BLUEBOX_GetRfReadingTest", SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe BLUEBOX_ErrorCodes BLUEBOX_GetRfReadingTest(int* p0, short* p1);

    /// <summary>
    /// The coding is a single byte, passed by value.
    /// </summary>
    [DllImport("BLUEBOXLib.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="BLUEBOX_SetTagCoding", SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe BLUEBOX_ErrorCodes BLUEBOX_SetTagCoding(int* p0, byte p1);

    [DllImport("BLUEBOXLib.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="BLUEBOX_WriteBlock_MIFARE_4k_7BUID", SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe BLUEBOX_ErrorCodes BLUEBOX_WriteBlock_MIFARE_4k_7BUID(int* p0, BLUEBOX_Antenna p1, void* p2, BLUEBOX_MIFARE_Key p3, void* p4, int p5, void* p6);

    [DllImport("BLUEBOXLib.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="BLUEBOX_ReadID_HITAG2", SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe BLUEBOX_ErrorCodes BLUEBOX_ReadID_HITAG2(int* p0, BLUEBOX_Antenna p1, BLUEBOX_TagType* p2, void* p3);

    /// <summary>
    /// Cdecl free from the same C runtime DLL. It is a separate release path from delete and from
    /// Marshal.FreeHGlobal, so each pointer must go back through the function that matches how it
    /// was obtained.
    /// </summary>
    [DllImport("MSVCR80.dll", CallingConvention=CallingConvention.Cdecl, EntryPoint="free", SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void free(void* p0);

    /// <summary>
    /// Plain setter that must run on the thread owning c; it exists as the target
    /// SetControlEnableThreadSafe wraps in a delegate.
    /// </summary>
    internal static void SetControlEnable(System.Windows.Forms.Control c, bool b)
    {
        c.Enabled = b;
    }

    /// <summary>
    /// When InvokeRequired is true the caller is not on c's UI thread, so the setter runs there
    /// through Control.Invoke. Invoke blocks the caller until the UI thread has executed it;
    /// otherwise the property is set directly. InvokeRequired also returns false before the
    /// control's handle exists, so the direct path is taken then.
    /// </summary>
    internal static void SetControlEnableThreadSafe(System.Windows.Forms.Control c, bool b)
    {
        if (c.InvokeRequired)
        {
            // The object array must match the delegate's parameters in count, order and type, or
            // Invoke fails at run time rather than at compile time.
            c.Invoke(new IxreRix.Utilities.SetControlEnableDelegate(SetControlEnable), new object[] { c, b });
        }
        else
        {
            c.Enabled = b;
        }
    }

    /// <summary>
    /// Turns pairs of hex digits into bytes, most significant digit first, for example "0A1F"
    /// becomes {0x0A, 0x1F}.
    /// </summary>
    internal static byte[] ConvertHexStringToByteArray(string str)
    {
        // An odd length cannot split into pairs, so "ABC" is rejected with ArgumentException
        // before any allocation.
        if (str.Length % 2 != 0)
        {
            throw new System.ArgumentException("The string must must be and even-length string.");
        }

        int count;

        // Half as many bytes as characters; an empty string yields an empty array and the guard
        // below skips the loop.
        byte[] array = new byte[str.Length / 2];

        count = 0;
        if (0 < array.Length)
        {
            do
            {
                // Pair number count starts at character count * 2, so for "0A1F" pass 0 reads "0A"
                // as 10 and pass 1 reads "1F" as 31; a non-hex pair makes Convert.ToByte throw
                // FormatException.
                array[count] = Convert.ToByte(str.Substring(count * 2, 2), 16);
                count++;
            } while (count < array.Length);
        }

        return array;
    }

    /// <summary>
    /// Read on the UI thread through Invoke by GetCheckBoxCheckedThreadSafe.
    /// </summary>
    internal static bool GetCheckBoxChecked(System.Windows.Forms.CheckBox cb)
    {
        return cb.Checked;
    }

    /// <summary>
    /// Gives -1 when no item is selected, and that value passes through the ThreadSafe wrapper
    /// unchanged.
    /// </summary>
    internal static int GetComboBoxSelectedIndex(System.Windows.Forms.ComboBox cb)
    {
        return cb.SelectedIndex;
    }

    internal static string GetTextBoxText(System.Windows.Forms.TextBox tb)
    {
        return tb.Text;
    }

    /// <summary>
    /// Same effect as SetControlEnable; SetControlEnabledThreadSafe is the wrapper that marshals to
    /// this one.
    /// </summary>
    internal static void SetControlEnabled(System.Windows.Forms.Control c, bool b)
    {
        c.Enabled = b;
    }

    /// <summary>
    /// Only direct children are touched. Controls nested deeper inside a child container follow
    /// that child, since WinForms treats a control as disabled when its parent is. The GroupBox's
    /// own Enabled state is left as it was.
    /// </summary>
    internal static void SetGroupBoxControlsEnable(System.Windows.Forms.GroupBox gb, bool b)
    {
        int count;

        count = 0;
        // Skips the loop for an empty group; Count is read again on each pass, so it reflects the
        // collection at that moment.
        if (0 < gb.Controls.Count)
        {
            do
            {
                gb.Controls[count].Enabled = b;
                count++;
            } while (count < gb.Controls.Count);
        }
    }

    /// <summary>
    /// Target of SetLabelTextThreadSafe; must run on the label's UI thread.
    /// </summary>
    internal static void SetLabelText(System.Windows.Forms.Label l, string str)
    {
        l.Text = str;
    }

    /// <summary>
    /// Target of SetTextBoxTextThreadSafe; must run on the text box's UI thread.
    /// </summary>
    internal static void SetTextBoxText(System.Windows.Forms.TextBox tb, string str)
    {
        tb.Text = str;
    }

    /// <summary>
    /// Target of WriteHexTextBoxBytesThreadSafe, so the HexTextBox call always happens on its
    /// owning thread.
    /// </summary>
    internal static void WriteHexTextBoxBytes(IxreRix.HexTextBox hb, byte[] ar)
    {
        hb.WriteBytes(ar);
    }

    /// <summary>
    /// Reads Checked on the UI thread when called from elsewhere, so a worker can query the box
    /// without touching it across threads.
    /// </summary>
    internal static bool GetCheckBoxCheckedThreadSafe(System.Windows.Forms.CheckBox cb)
    {
        if (cb.InvokeRequired)
        {
            // Invoke returns the delegate's result as object, and the cast unboxes it; the caller
            // waits until the UI thread has produced the value.
            return (bool)cb.Invoke(new IxreRix.Utilities.GetCheckBoxCheckedDelegate(GetCheckBoxChecked), new object[] { cb });
        }
        else
        {
            return cb.Checked;
        }
    }

    /// <summary>
    /// Same pattern for a ComboBox; -1 for no selection comes back unchanged through Invoke.
    /// </summary>
    internal static int GetComboBoxSelectedIndexThreadSafe(System.Windows.Forms.ComboBox cb)
    {
        if (cb.InvokeRequired)
        {
            // The unboxing cast to int only works because the target delegate returns int.
            return (int)cb.Invoke(new IxreRix.Utilities.GetComboBoxSelectedIndexDelegate(GetComboBoxSelectedIndex), new object[] { cb });
        }
        else
        {
            return cb.SelectedIndex;
        }
    }

    /// <summary>
    /// Same pattern for TextBox text; the returned string is read on the UI thread.
    /// </summary>
    internal static string GetTextBoxTextThreadSafe(System.Windows.Forms.TextBox tb)
    {
        if (tb.InvokeRequired)
        {
            return (string)tb.Invoke(new IxreRix.Utilities.GetTextBoxTextDelegate(GetTextBoxText), new object[] { tb });
        }
        else
        {
            return tb.Text;
        }
    }

    /// <summary>
    /// The whole child loop runs inside one Invoke on the UI thread instead of one marshalled call
    /// per child.
    /// </summary>
    internal static void SetGroupBoxControlsEnableThreadSafe(System.Windows.Forms.GroupBox gb, bool b)
    {
        if (gb.InvokeRequired)
        {
            gb.Invoke(new IxreRix.Utilities.SetGroupBoxControlsEnableDelegate(SetGroupBoxControlsEnable), new object[] { gb, b });
        }
        else
        {
            SetGroupBoxControlsEnable(gb, b);
        }
    }

    /// <summary>
    /// Same pattern as SetControlEnableThreadSafe, but marshals to SetControlEnabled.
    /// </summary>
    internal static void SetControlEnabledThreadSafe(System.Windows.Forms.Control c, bool b)
    {
        if (c.InvokeRequired)
        {
            c.Invoke(new IxreRix.Utilities.SetControlEnableDelegate(SetControlEnabled), new object[] { c, b });
        }
        else
        {
            c.Enabled = b;
        }
    }

    /// <summary>
    /// Sets the label text on the label's UI thread, blocking a worker caller until that is done.
    /// </summary>
    internal static void SetLabelTextThreadSafe(System.Windows.Forms.Label l, string str)
    {
        if (l.InvokeRequired)
        {
            l.Invoke(new IxreRix.Utilities.SetLabelTextDelegate(SetLabelText), new object[] { l, str });
        }
        else
        {
            l.Text = str;
        }
    }

    /// <summary>
    /// Sets the text box text on its UI thread; called from that thread it assigns directly.
    /// </summary>
    internal static void SetTextBoxTextThreadSafe(System.Windows.Forms.TextBox tb, string str)
    {
        if (tb.InvokeRequired)
        {
            tb.Invoke(new IxreRix.Utilities.SetTextBoxTextDelegate(SetTextBoxText), new object[] { tb, str });
        }
        else
        {
            tb.Text = str;
        }
    }

    /// <summary>
    /// Passes the byte array reference to the UI thread unchanged, so the caller should not change
    /// the array while the call runs.
    /// </summary>
    internal static void WriteHexTextBoxBytesThreadSafe(IxreRix.HexTextBox hb, byte[] b)
    {
        if (hb.InvokeRequired)
        {
            hb.Invoke(new IxreRix.Utilities.WriteHexTextBoxBytesDelegate(WriteHexTextBoxBytes), new object[] { hb, b });
        }
        else
        {
            hb.WriteBytes(b);
        }
    }

    /// <summary>
    /// Converts the string to a NUL-terminated ANSI copy in unmanaged memory for the sbyte*
    /// parameters of the imports. Characters outside the system ANSI code page do not survive the
    /// conversion unchanged. The caller owns the result and must release it with
    /// FreeIntPtrSBytePointer, not with free or delete.
    /// </summary>
    internal static unsafe sbyte* CreateSByteFromString(string str)
    {
        System.IntPtr ptr = default(System.IntPtr);

        // allocate unmanaged memory
        ptr = Marshal.StringToHGlobalAnsi(str);

        // StringToHGlobalAnsi returns zero for a null string, which is when the null-pointer
        // branch is taken; an allocation failure throws OutOfMemoryException instead.
        if (ptr != System.IntPtr.Zero)
        {
            // Return non null referenced value of allocated pointer
            return (sbyte*)ptr.ToPointer();
        }
        else
        {
            // On failure return a null pointer
            return (sbyte*)null;
        }
    }

    /// <summary>
    /// Overload that first checks the string against a maximum length, then allocates exactly as
    /// the one-argument version does.
    /// </summary>
    internal static unsafe sbyte* CreateSByteFromString(string str, int length)
    {
        System.IntPtr ptr = default(System.IntPtr);

        // Length counts UTF-16 characters: "ABCDEF" with length 4 throws, "ABCD" with 4 passes.
        // The buffer is sized from the string itself, not from length. A null string fails here
        // with NullReferenceException before any conversion.
        if (str.Length > length)
        {
            throw new System.ArgumentOutOfRangeException("The length of the string is greater than the length passed as argument.");
        }

        // allocate unmanaged memory
        ptr = Marshal.StringToHGlobalAnsi(str);

        if (ptr != System.IntPtr.Zero)
        {
            // Return non null referenced value of allocated pointer
            return (sbyte*)ptr.ToPointer();
        }
        else
        {
            // On failure return a null pointer
            return (sbyte*)null;
        }
    }

    internal static unsafe void FreeIntPtrSBytePointer(sbyte* chr)
    {
        System.IntPtr ptr = default(System.IntPtr);

        // Wraps the raw pointer in an IntPtr because FreeHGlobal takes no pointer type.
        ptr = new System.IntPtr((void*)chr);

        Marshal.FreeHGlobal(ptr);
    }

    /// <summary>
    /// Reads ANSI characters up to the first NUL byte; a null pointer yields a null string rather
    /// than an exception.
    /// </summary>
    internal static unsafe string CreateStringFromSByte(sbyte* chr)
    {
        System.IntPtr ptr = default(System.IntPtr);

        ptr = new System.IntPtr((void*)chr);

        return Marshal.PtrToStringAnsi(ptr);
    }

    /// <summary>
    /// Reads exactly length ANSI characters, NUL bytes included, so the buffer must have at least
    /// that many readable bytes.
    /// </summary>
    internal static unsafe string CreateStringFromSByte(sbyte* ch, int length)
    {
        System.IntPtr ptr = default(System.IntPtr);

        ptr = new System.IntPtr((void*)ch);

        return Marshal.PtrToStringAnsi(ptr, length);
    }

    /// <summary>
    /// Copies length bytes from unmanaged memory into a new array; length - 1 + 1 is just length.
    /// Zero gives an empty array, and a negative length throws OverflowException when the array is
    /// created. The pointer must cover length readable bytes.
    /// </summary>
    internal static unsafe byte[] CreateByteArrayFromPointer(void* ch, int length)
    {
        byte[] array = new byte[length - 1 + 1];
 
        System.IntPtr ptr = new System.IntPtr(ch);
 
        Marshal.Copy(ptr, array, 0, length);
 
        return array;
    }
 
    /// <summary>
    /// Same conversion and failures as ConvertHexStringToByteArray: "FF00" gives {0xFF, 0x00}, an
    /// odd length throws ArgumentException, a non-hex pair throws FormatException.
    /// </summary>
    internal static byte[] HexStringToByteArray(string str)
    {
        if (str.Length % 2 != 0)
        {
            throw new System.ArgumentException("The string must must be and even-length string.");
        }
 
        int count;
 
        byte[] array = new byte[str.Length / 2];
 
        count = 0;
        if (0 < array.Length)
        {
            do
            {
                array[count] = Convert.ToByte(str.Substring(count * 2, 2), 16);
                count++;
            } while (count < array.Length);
        }
 
        return array;
    }
 
    /// <summary>
    /// Turns packed BCD bytes into decimal digits, two per byte, high nibble first: {0x12, 0x34}
    /// becomes "1234" and an empty array gives "".
    /// </summary>
    internal static string ConvertByteArrayToBCDString(byte[] ar)
    {
        // Convert a byte array to a string
        int i, l, h;
        byte b;
        
        // Capacity is two characters per byte, which is the exact output length when every byte is
        // valid.
        System.Text.StringBuilder sb = new System.Text.StringBuilder(ar.Length * 2);
        
        for (i = 0; i <= ar.Length - 1; i++)
        {
            b = ar[i];
            // The high nibble is the first digit: 0x47 gives 4 here and 7 below.
            h = b >> 4;
            l = b & 0xF;
            
            // Numbers must be in packed BCD format.
            if (h <= 9 && l <= 9)
            {
                // Both digits are appended in one step, so 0x05 gives "05" and keeps its leading
                // zero.
                sb.Append(string.Format("{0}{1}", h, l));
            }
            else
            {
                // A nibble above 9 is not a decimal digit: 0x1A at index 2 throws with byte[2] =
                // 0x1A, and nothing is returned.
                throw new System.ArgumentException(string.Format("One of the argument bytes was not in binary-coded decimal format: byte[{0}] = 0x{1:X2}.", i, ar[i]));
            }
        }
        
        return sb.ToString();
    }
 
    /// <summary>
    /// WinForms needs a single-threaded apartment on the UI thread for dialogs, clipboard and drag
    /// and drop.
    /// </summary>
    [STAThread()]
    internal static unsafe int Main(string[] args)
    {
        CIniFile.CIniFile ini;
        System.Data.Odbc.OdbcDataAdapter adapter;
        System.Data.Odbc.OdbcCommand command;
        adapter = null;
        System.Data.Odbc.OdbcConnection connection;
        // Both calls must come before the first window is created;
        // SetCompatibleTextRenderingDefault throws InvalidOperationException once a window exists.
        System.Windows.Forms.Application.EnableVisualStyles();
        System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(false);
        // Fixes number and date formats to en-GB, a dot decimal separator and day-month order, so
        // parsing and display do not change with the machine's regional settings.
        System.Windows.Forms.Application.CurrentCulture = new System.Globalization.CultureInfo("en-GB");
        System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-GB");
        System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en-GB");
        System.Windows.Forms.MessageBoxManager.Register();

        // The INI file is looked up in the executable's folder, not the current working directory.
        ini = new CIniFile.CIniFile(System.Windows.Forms.Application.StartupPath + @"\BLUEBOX Show.ini");
        try
        {
            int port;
            string ip;
            int rs485DataBits;
            int rs485StopBits;
            int rs485BaudRate;
            string rs485Parity;
            string rs232PortName;
            int rs232DataBits;
            int rs232StopBits;
            int rs232BaudRate;
            string rs232Parity;
            string rs485PortName;
            int address;
            string interfaceName;
            byte beepFlag;
            byte protectedFlag;
            byte privateFlag;
            // ReadInt returns an unsigned value that is cast to int; the address defaults to 255
            // when the key is absent.
            address = (int)ini.ReadInt("General", "Address", 255u);
            interfaceName = ini.ReadString("General", "Interface", "RS232");
            // Any nonzero value counts as on: Beep=5 makes beepFlag 1 and BeepBuzzer true, while a
            // missing key gives the default 0 and false.
            if (ini.ReadInt("Settings", "Beep", 0u) == 0)
            {
                beepFlag = 0;
            }
            else
            {
                beepFlag = 1;
            }
            IxreRix.Settings.BeepBuzzer = beepFlag != 0;
            // Same zero-or-nonzero rule for the Protected login flag.
            if (ini.ReadInt("Login", "Protected", 0u) == 0)
            {
                protectedFlag = 0;
            }
            else
            {
                protectedFlag = 1;
            }
            IxreRix.Settings.ProtectedEn = protectedFlag != 0;
            // Same rule for the Private login flag.
            if (ini.ReadInt("Login", "Private", 0u) == 0)
            {
                privateFlag = 0;
            }
            else
            {
                privateFlag = 1;
            }
            IxreRix.Settings.PrivateEn = privateFlag != 0;
            IxreRix.Settings.ImageFile = ini.ReadString("Upgrade", "Image File", "");
            // The chosen reader for upgrades is stored as an int, defaulting to 0.
            IxreRix.Settings.UpgradeReader = (int)ini.ReadInt("Upgrade", "Upgrade Reader", 0u);
            // Serial defaults are COM1 at 19200 baud, 8 data bits, 1 stop bit and no parity; the
            // RS485 section uses the same defaults independently.
            rs232PortName = ini.ReadString("RS232", "Port Name", "COM1");
            rs232BaudRate = (int)ini.ReadInt("RS232", "Baud Rate", 19200u);
            rs232DataBits = (int)ini.ReadInt("RS232", "Data Bits", 8u);
            rs232StopBits = (int)ini.ReadInt("RS232", "Stop Bits", 1u);
            rs232Parity = ini.ReadString("RS232", "Parity", "None");
            rs485PortName = ini.ReadString("RS485", "Port Name", "COM1");
            rs485BaudRate = (int)ini.ReadInt("RS485", "Baud Rate", 19200u);
            rs485DataBits = (int)ini.ReadInt("RS485", "Data Bits", 8u);
            rs485StopBits = (int)ini.ReadInt("RS485", "Stop Bits", 1u);
            rs485Parity = ini.ReadString("RS485", "Parity", "None");
            ip = ini.ReadString("TCP", "Address", "192.168.4.200");
            // The TCP port defaults to 3000 when the key is absent.
            port = (int)ini.ReadInt("TCP", "Port", 3000u);
            // Needs an ODBC driver registered as SQLite3 and the database file in the executable's
            // folder; Open throws OdbcException otherwise, which ends up in the catch below.
            connection = new System.Data.Odbc.OdbcConnection("Driver=SQLite3;Database=" + System.Windows.Forms.Application.StartupPath + "/BLUEBOX.db");
            connection.Open();
            try
            {
                // Each table gets its own command and adapter; Fill creates a DataTable under the
                // given name in the shared DataSet.
                command = new System.Data.Odbc.OdbcCommand("SELECT * FROM Reader", connection);
                adapter = new System.Data.Odbc.OdbcDataAdapter(command);
                adapter.Fill(IxreRix.Privotec.Readers, "Reader");
                // Commands are loaded before ReaderCommand so both parent tables exist when the
                // relations are added.
                command = new System.Data.Odbc.OdbcCommand("SELECT * FROM Command", connection);
                adapter = new System.Data.Odbc.OdbcDataAdapter(command);
                adapter.Fill(IxreRix.Privotec.Readers, "Command");
                command = new System.Data.Odbc.OdbcCommand("SELECT * FROM ReaderCommand", connection);
                adapter = new System.Data.Odbc.OdbcDataAdapter(command);
                adapter.Fill(IxreRix.Privotec.Readers, "ReaderCommand");
                // Adding a relation creates a unique constraint on the parent column and a foreign
                // key on the child column. A duplicate Reader ID or a ReaderCommand row pointing
                // at a missing reader throws here and aborts startup through the catch.
                IxreRix.Privotec.Readers.Relations.Add("Reader_ReaderCommand", IxreRix.Privotec.Readers.Tables["Reader"].Columns["ID"], IxreRix.Privotec.Readers.Tables["ReaderCommand"].Columns["ReaderID"]);
                IxreRix.Privotec.Readers.Relations.Add("Command_ReaderCommand", IxreRix.Privotec.Readers.Tables["Command"].Columns["ID"], IxreRix.Privotec.Readers.Tables["ReaderCommand"].Columns["CommandID"]);
            }
            finally
            {
                // The connection closes whether or not loading succeeded; the filled DataSet stays
                // usable without it.
                connection.Close();
            }
            // Four bytes is the size of one int, matching the int* first parameter of the
            // BLUEBOXLib imports; the block must exist before the main form starts.
            IxreRix.Privotec.Handle = (int*)@new(4u);
            try
            {
                // Run blocks until the main form closes, and all interface settings reach the form
                // only through its constructor.
                System.Windows.Forms.Application.Run(new IxreRix.MainForm(address, interfaceName, rs232PortName, rs232BaudRate, rs232DataBits, rs232StopBits, rs232Parity, rs485PortName, rs485BaudRate, rs485DataBits, rs485StopBits, rs485Parity, ip, port));
            }
            finally
            {
                // Runs even when the main window throws, so the handle block is released once and
                // only after the message loop has ended. Nothing may use Privotec.Handle after this
                // point.
                delete((void*)IxreRix.Privotec.Handle);
            }
        }
        catch (Exception e)
        {
            // Any exception from reading settings, loading the database or running the form ends
            // here, shown with its message and full stack trace.
            System.Windows.Forms.MessageBox.Show(e.Message + "\n\n" + e.ToString(), "Bluebox Show", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
        }
 
        // Returns 0 whether startup succeeded or not, so the exit code does not report failures.
        return 0;
    }
}
