using System.IO;
using IxreRix;
using Xunit;

namespace BLUEBOX.Tests
{
    public class SharedTests
    {
        [Fact]
        public void LibraryErrorTextIsEmptyForSuccessAndNamesTheCommandOtherwise()
        {
            Assert.Equal("", Privotec.GetLibraryError("ReadParameters", BLUEBOX_ErrorCodes.BLUEBOX_ERROR_NONE));
            Assert.Equal("", Privotec.GetLibraryError("ReadParameters", BLUEBOX_ErrorCodes.Success));
            Assert.Equal("PRIVOTECLib.dll Error.\n\nPRIVOTECLib::Open: Invalid parameters error!", Privotec.GetLibraryError("Open", (BLUEBOX_ErrorCodes)(-4)));
            Assert.Equal("Tag not found!", Privotec.GetLibraryError("ReadID", (BLUEBOX_ErrorCodes)(-11)));
            Assert.Equal("PRIVOTECLib.dll Error.\n\nPRIVOTECLib::Open: Undefined error!", Privotec.GetLibraryError("Open", BLUEBOX_ErrorCodes.NotCalledYet));
        }

        [Fact]
        public void IniFileReadsItsValuesAndFallsBackToTheDefaults()
        {
            string path = Path.Combine(Path.GetTempPath(), "bluebox-shared.ini");
            File.WriteAllText(path, "[General]\r\nAddress = 12\r\nInterface=TCP\r\n[TCP]\r\nPort=x\r\n");
            CIniFile.CIniFile ini = new CIniFile.CIniFile(path);
            Assert.Equal(12u, ini.ReadInt("General", "Address", 255u));
            Assert.Equal("TCP", ini.ReadString("general", "Interface", "RS232"));
            Assert.Equal(3000u, ini.ReadInt("TCP", "Port", 3000u));
            Assert.Equal("COM1", ini.ReadString("RS232", "Port Name", "COM1"));
        }
    }
}
