namespace BLUEBOX_Test
{
    /// <summary>
    /// BLUEBOXLib.dll entry points for a 32-bit process: the StdCall declarations of the x64 class.
    /// </summary>
    public class BLUEBOXLibClass_x86 : BLUEBOXLibClass_x64
    {
    }
}
