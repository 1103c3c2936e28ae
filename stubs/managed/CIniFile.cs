// Stand-in for the outside class CIniFile.CIniFile (an INI file reader, not served by any
// registry): only the members BLUEBOX Show calls. It reads through kernel32's
// GetPrivateProfileStringA, which stubs/kernel32 provides here, so INI parsing is written once.
using System.Runtime.InteropServices;
using System.Text;

namespace CIniFile
{
    public class CIniFile
    {
        [DllImport("kernel32", EntryPoint = "GetPrivateProfileStringA", CharSet = CharSet.Ansi)]
        private static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder value, int size, string filename);

        private readonly string _Path;

        public CIniFile(string path)
        {
            _Path = path;
        }

        public string ReadString(string section, string key, string def)
        {
            StringBuilder value = new StringBuilder(1024);
            GetPrivateProfileString(section, key, def, value, value.Capacity, _Path);
            return value.ToString();
        }

        /// <summary>The key's value as a whole number; def where it is missing or no number.</summary>
        public uint ReadInt(string section, string key, uint def)
        {
            uint value;
            return uint.TryParse(ReadString(section, key, def.ToString()), out value) ? value : def;
        }
    }
}
