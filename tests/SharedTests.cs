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
    }
}
