using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using IxreRix.Events;

namespace IxreRix
{
    /// <summary>
    /// The tag ID field of the tag panels, with the Search button that fills it from the field.
    /// Its validity is the ID box's, reported with this control as sender.
    /// </summary>
    public class TagIDSearchUserControl : UserControl
    {
        public HexTextBox hexTextBoxID = new HexTextBox();
        public Button buttonSearch = new Button();

        public TagIDSearchUserControl()
        {
            hexTextBoxID.Name = "hexTextBoxID";
            hexTextBoxID.Dock = DockStyle.Fill;
            hexTextBoxID.ValidityChanged += (sender, e) => ValidityChanged?.Invoke(this, e);
            buttonSearch.Name = "buttonSearch";
            buttonSearch.Text = "Search";
            buttonSearch.Dock = DockStyle.Right;
            buttonSearch.Width = 75;
            Controls.Add(hexTextBoxID);
            Controls.Add(buttonSearch);
            Height = hexTextBoxID.Height + 4;
        }

        public event ValidityChangedEventHandler ValidityChanged;

        public string ErrorName
        {
            set { hexTextBoxID.ErrorName = value; }
        }

        /// <summary>
        /// Reads the type and the ID of the first tag on the antenna of the command's
        /// low-frequency family (EM4305, T5557, Q5, HITAG 1/2/S, TITAN) into id, which holds the
        /// family's ID; methodName is the library call made.
        /// </summary>
        public static unsafe PRIVOTEC_ErrorCodes ReadID(string command, PRIVOTEC_Antenna antenna, out PRIVOTEC_TagType tagType, byte[] id, out string methodName)
        {
            PRIVOTEC_TagType eTagType = 0;
            PRIVOTEC_ErrorCodes eErrorCode = PRIVOTEC_ErrorCodes.NotCalledYet;
            methodName = String.Empty;
            fixed (byte* pId = id)
            {
                if (command.Contains("_EM4305")) { methodName = "ReadID_EM4305"; eErrorCode = Module1.BLUEBOX_ReadID_EM4305(Privotec.Handle, antenna, &eTagType, pId); }
                if (command.Contains("_T5557")) { methodName = "ReadID_T5557"; eErrorCode = Module1.BLUEBOX_ReadID_T5557(Privotec.Handle, antenna, &eTagType, pId); }
                if (command.Contains("_Q5")) { methodName = "ReadID_Q5"; eErrorCode = Module1.BLUEBOX_ReadID_Q5(Privotec.Handle, antenna, &eTagType, pId); }
                if (command.Contains("_HITAG_1")) { methodName = "ReadID_HITAG1"; eErrorCode = Module1.BLUEBOX_ReadID_HITAG1(Privotec.Handle, antenna, &eTagType, pId); }
                if (command.Contains("_HITAG_2")) { methodName = "ReadID_HITAG2"; eErrorCode = Module1.BLUEBOX_ReadID_HITAG2(Privotec.Handle, antenna, &eTagType, pId); }
                if (command.Contains("_HITAG_S")) { methodName = "ReadID_HITAGS"; eErrorCode = Module1.BLUEBOX_ReadID_HITAGS(Privotec.Handle, antenna, &eTagType, pId); }
                if (command.Contains("TITAN")) { methodName = "ReadID_TITAN"; eErrorCode = Module1.BLUEBOX_ReadID_TITAN(Privotec.Handle, antenna, &eTagType, pId); }
            }
            tagType = eTagType;
            return eErrorCode;
        }

        /// <summary>
        /// The search of the tag panels: finds the first tag of the command's family on the
        /// antenna (none: any) and keeps its ID in Privotec.Id. HITAG and TITAN tags answer
        /// ReadID; the others an inventory of their standard, of which the first tag of the
        /// family's type is taken (ISO 15693, also for ICODE SLI-S;
        /// ISO 14443B for SR176; ISO 18000-6B/6C for ISO18K62/63 and the Monza, Magnus and CYCLON
        /// chips; ISO 14443A for MIFARE, NTAG and the rest).
        /// </summary>
        public static unsafe PRIVOTEC_ErrorCodes Search(string command, PRIVOTEC_Antenna antenna, out string methodName)
        {
            PRIVOTEC_ErrorCodes eErrorCode;
            BLUEBOX_Tag* pTags = null;
            int count = 0;

            if (command.Contains("_HITAG_") || command.Contains("TITAN"))
            {
                PRIVOTEC_TagType eTagType;
                byte[] id = new byte[command.Contains("TITAN") ? 8 : 4];
                eErrorCode = ReadID(command, antenna, out eTagType, id, out methodName);
                if (eErrorCode == PRIVOTEC_ErrorCodes.Success)
                    Privotec.Id = id;
                return eErrorCode;
            }

            if (command.Contains("ISO15693") || command.Contains("_ICODE_SLI_S")) { methodName = "Inventory_ISO15693"; eErrorCode = Module1.BLUEBOX_Inventory_ISO15693(Privotec.Handle, antenna, 0, 0, &pTags, &count); }
            else if (command.Contains("_SR176") || command.Contains("ISO14443B")) { methodName = "Inventory_ISO14443B"; eErrorCode = Module1.BLUEBOX_Inventory_ISO14443B(Privotec.Handle, antenna, &pTags, &count); }
            else if (command.Contains("ISO18K62")) { methodName = "Inventory_ISO18K6B"; eErrorCode = Module1.BLUEBOX_Inventory_ISO18K6B(Privotec.Handle, &pTags, &count); }
            else if (command.Contains("ISO18K63") || command.Contains("_MONZA_") || command.Contains("_MAGNUS_") || command.Contains("_CYCLON")) { methodName = "Inventory_ISO18K6C"; eErrorCode = Module1.BLUEBOX_Inventory_ISO18K6C(Privotec.Handle, &pTags, &count); }
            else { methodName = "Inventory_ISO14443A"; eErrorCode = Module1.BLUEBOX_Inventory_ISO14443A(Privotec.Handle, antenna, &pTags, &count); }

            // The type the inventory reports for the command's family, where its standard holds several (0: any)
            PRIVOTEC_TagType eFamily = command.Contains("_MIFARE_1k") ? PRIVOTEC_TagType.MIFARE_1K : command.Contains("_MIFARE_4k") ? PRIVOTEC_TagType.MIFARE_4K
                : command.Contains("_MIFARE_7BUID_1k") ? PRIVOTEC_TagType.MIFARE_1K_7BUID : command.Contains("_MIFARE_7BUID_4k") ? PRIVOTEC_TagType.MIFARE_4K_7BUID
                : command.Contains("_MIFARE_Ultralight") || command.Contains("_NTAG") ? PRIVOTEC_TagType.MIFARE_ULTRALIGHT
                : command.Contains("_SR176") ? PRIVOTEC_TagType.SR176 : command.Contains("_ICODE_SLI_S") ? PRIVOTEC_TagType.ICODE_SLI_S : 0;
            if (eErrorCode == PRIVOTEC_ErrorCodes.Success)
            {
                // The first tag of the family found, else none; the library's block is freed at once.
                int i = 0;
                while (i < count && eFamily != 0 && pTags[i].TagType != (int)eFamily) i++;
                if (i < count)
                {
                    Privotec.Id = new byte[pTags[i].Length];
                    Marshal.Copy(pTags[i].Id, Privotec.Id, 0, pTags[i].Length);
                }
                else
                    eErrorCode = PRIVOTEC_ErrorCodes.PRIVOTEC_ERROR_TAGNOTFOUND;
                Module1.BLUEBOX_FreeTagsMemory(Privotec.Handle, &pTags, count);
            }
            return eErrorCode;
        }
    }
}
