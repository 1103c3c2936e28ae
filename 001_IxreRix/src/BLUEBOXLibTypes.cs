// The PRIVOTEC_ names of the reader library's types are the same types as the BLUEBOX_ ones.
global using PRIVOTEC_ErrorCodes = BLUEBOX_ErrorCodes;
global using PRIVOTEC_Antenna = BLUEBOX_Antenna;
global using PRIVOTEC_TagType = BLUEBOX_TagType;
global using PRIVOTEC_MIFARE_Key = BLUEBOX_MIFARE_Key;
global using PRIVOTEC_ISO18K6C_Bank = BLUEBOX_ISO18K6C_Bank;
global using PRIVOTEC_ISO18K6C_MemoryPermission = BLUEBOX_ISO18K6C_MemoryPermission;
global using PRIVOTEC_ISO18K6C_PasswordPermission = BLUEBOX_ISO18K6C_PasswordPermission;
global using PRIVOTEC_ICODE_SLI_S_PasswordIdentifier = BLUEBOX_ICODE_SLI_S_PasswordIdentifier;
global using PRIVOTEC_ICODE_SLI_S_ProtectionStatus = BLUEBOX_ICODE_SLI_S_ProtectionStatus;
global using PRIVOTEC_Output = BLUEBOX_Output;

/// <summary>
/// Return codes of BLUEBOXLib.dll: 0 is success, negatives are errors. Several spellings name
/// one value.
/// </summary>
public enum BLUEBOX_ErrorCodes
{
    BLUEBOX_ERROR_NONE = 0, BLUEBOX_OK = 0, PRIVOTEC_ERROR_NONE = 0, PRIVOTEC_NO_ERR = 0, Success = 0,
    PRIVOTEC_ERROR_INIT = -1, BLUEBOX_ERROR_FAILED_TO_INIT_CONTROL = -1,
    PRIVOTEC_ERROR_HANDLE = -2,
    PRIVOTEC_ERROR_CHANNEL = -3,
    PRIVOTEC_ERROR_PARAMETER = -4, WRONGPARAM = -4,
    PRIVOTEC_ERROR = -5, PRIVOTEC_GENERAL_ERROR = -5, GenericError = -5,
    PRIVOTEC_ERROR_COMMSTOP = -6,
    PRIVOTEC_ERROR_COMMUNICATION = -7, COMMAND_RESPONSE_ERROR = -7,
    PRIVOTEC_ERROR_CONNECTION = -8, BLUEBOX_ERROR_LOST_CONNECTION = -8,
    PRIVOTEC_ERROR_MEMORY = -9, MAX_NUMBER_OF_PRIVOTEC_INSTANCES_REACHED = -9,
    PRIVOTEC_ERROR_COMMANDNOTSUPPORTED = -10,
    PRIVOTEC_ERROR_TAGNOTFOUND = -11,
    PRIVOTEC_ERROR_IGNORED = -12,
    PRIVOTEC_ERROR_TAG = -13,
    PRIVOTEC_ERROR_FILE = -14,
    PRIVOTEC_ERROR_ALLOCATION = -15,
    // Not called yet: the value an error code holds before the library has answered.
    NotCalledYet = -100, UndefinedError = -100, PRIVOTEC_EC_UNKNOWN = -100, PRIVOTEC_Error_Not_Defined = -100, BLUEBOX_ERROR_Undef = -100
}

public enum BLUEBOX_Antenna
{
    // No antenna: the _n commands.
    ANTENNA_NONE = 0, NFC = 0, ConnectedAntenna = 0, PRIVOTEC_NO_ANTENNA = 0,
    ANTENNA_1 = 1, Antenna1 = 1, PRIVOTEC_1 = 1, PRIVOTEC_AN1 = 1, PRIVOTEC_ANTENNA1 = 1,
    ANTENNA_2 = 2, PRIVOTEC_ANTENNA2 = 2,
    ANTENNA_3 = 3,
    ANTENNA_4 = 4
}

/// <summary>The tag type codes (the names BLUEBOX Test shows for them).</summary>
public enum BLUEBOX_TagType
{
    BLUEBOX_SHORT = 1, BLUEBOX_MEDIUM = 2, BLUEBOX_LARGE = 3, ISO14443A = 8, MIFARE_1K = 9, MIFARE_4K = 10,
    MIFARE_ULTRALIGHT = 11, ISO15693 = 12, ICODE_SLI = 13, TAGIT_HFI = 14, EM4035 = 15, LRI = 16, MB89R118 = 17,
    ISO14443B = 18, SR176 = 19, ISO18K6B = 20, ISO18K6C = 21, ACTIVE = 22, ICODE_SLI_S = 25, HITAG1 = 26,
    MIFARE_MINI = 27, MIFARE_DESFIRE = 28, MIFARE_1K_7BUID = 29, MIFARE_4K_7BUID = 30, MIFARE_PLUS_2K = 31,
    MIFARE_PLUS_4K = 32, SRI512 = 33, JCOS = 34, PICOPASS = 35, JCOP = 37, JCOP31 = 38, JCOP41 = 39
}

public enum BLUEBOX_MIFARE_Key { KEY_A = 0, KEY_B = 1 }

public enum BLUEBOX_ISO18K6C_Bank { Reserved = 0, EPC = 1, TID = 2, User = 3 }

public enum BLUEBOX_ISO18K6C_PasswordPermission
{
    PRIVOTEC_ISO18K6C_PASSWORD_ACCESSIBLE = 0, PRIVOTEC_ISO18K6C_PASSWORD_ALWAYS_ACCESSIBLE = 1,
    PRIVOTEC_ISO18K6C_PASSWORD_SECURED_ACCESSIBLE = 2, PRIVOTEC_ISO18K6C_PASSWORD_ALWAYS_FORBIDDEN = 3,
    PRIVOTEC_ISO18K6C_PASSWORD_NO_CHANGE = 4
}

public enum BLUEBOX_ISO18K6C_MemoryPermission
{
    PRIVOTEC_ISO18K6C_MEMORY_WRITABLE = 0, PRIVOTEC_ISO18K6C_MEMORY_ALWAYS_WRITABLE = 1,
    PRIVOTEC_ISO18K6C_MEMORY_SECURED_WRITABLE = 2, PRIVOTEC_ISO18K6C_MEMORY_ALWAYS_FORBIDDEN = 3,
    PRIVOTEC_ISO18K6C_MEMORY_NO_CHANGE = 4
}

public enum BLUEBOX_ICODE_SLI_S_PasswordIdentifier
{
    PRIVOTEC_ICODE_SLI_S_PASSWORD_READ = 0x01, PRIVOTEC_ICODE_SLI_S_PASSWORD_WRITE = 0x02,
    PRIVOTEC_ICODE_SLI_S_PASSWORD_PRIVACY = 0x04, PRIVOTEC_ICODE_SLI_S_PASSWORD_DESTROY = 0x08,
    PRIVOTEC_ICODE_SLI_S_PASSWORD_EAS = 0x10
}

public enum BLUEBOX_ICODE_SLI_S_ProtectionStatus
{
    PRIVOTEC_ICODE_SLI_S_STATUS_NOREADPASSWORD_WRITEPASSWORD_NOLOCKBIT = 0,
    PRIVOTEC_ICODE_SLI_S_STATUS_READPASSWORD_WRITEPASSWORD_NOLOCKBIT = 1,
    PRIVOTEC_ICODE_SLI_S_STATUS_NOREADPASSWORD_WRITEPASSWORD_LOCKBIT = 2,
    PRIVOTEC_ICODE_SLI_S_STATUS_READPASSWORD_WRITEPASSWORD_LOCKBIT = 3
}

/// <summary>Per block: bit 0 locked, bit 1 read password, bit 2 write password, bit 3 its page's protection locked.</summary>
[System.Flags]
public enum BLUEBOX_ICODE_SLI_S_BlockProtectionStatus { UNPROTECTED = 0, LOCKED = 1, READ_PASSWORD = 2, WRITE_PASSWORD = 4, PAGE_PROTECTION_LOCKED = 8 }

public enum BLUEBOX_Output { Output1 = 1, Output2 = 2 }

/// <summary>The main reader (0) or a sub-reader behind it.</summary>
public enum BLUEBOX_Reader { MAIN_READER = 0 }

public enum BLUEBOX_SIZE { ISO15693_4_BYTES = 4, ISO15693_8_BYTES = 8 }

/// <summary>A tag as the library returns it (natural alignment).</summary>
public struct BLUEBOX_Tag
{
    public int TagType;
    public System.IntPtr Id;
    public int Length;
    public int Antenna;
    public int Input;
}

/// <summary>A reader's notification: its address and status word.</summary>
public struct BLUEBOX_Notify
{
    public int Address;
    public int Status;
}

/// <summary>A stored registration: the tag's type, when it was read ("yyyyMMddHHmmss") and its ID.</summary>
public unsafe struct BLUEBOX_Registration
{
    public int TagType;
    public fixed sbyte DateTime[16];
    public int Length;
    public fixed byte Id[32];
}

public enum PRIVOTEC_MonzaX2_QT_subcommandBitMap
{
    QT_READ_BIT = 0x0000, QT_WRITE_BIT = 0x8000, QT_PERSISTENCE_N = 0x0000, QT_PERSISTENCE_B = 0x4000,
    QT_MEMORYMAP_P_PRIVATE = 0x0000, QT_MEMORYMAP_P_PUBLIC = 0x0002, QT_SHORTRANGE_V_NO = 0x0000, QT_SHORTRANGE_V_YES = 0x0001
}

public enum PRIVOTEC_MAGNUS_S_RSSI_MATCH { MAGNUS_S_RSSI_MATCH_LOWER_THAN_OR_EQUAL = 0, MAGNUS_S_RSSI_MATCH_GREATER_THAT = 1 }

public enum PRIVOTEC_EPC_C1G2_2_BankTypes { RESERVED = 0, EPC = 1, TID = 2, USR = 3 }

/// <summary>The configuration pages of the fieldbus panels.</summary>
public enum ConfigurationPageEnum { PROFIBUS = 14, PROFINET_BUFFER = 15, PROFINET_NAME = 195 }

public enum BufferSizeEnum { BUFFER_8_BYTE = 0, BUFFER_12_BYTE = 1, BUFFER_16_BYTE = 2, BUFFER_20_BYTE = 3, BUFFER_32_BYTE = 4, BUFFER_64_BYTE = 5 }
