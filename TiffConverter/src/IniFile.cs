using System;
using System.Text;
using System.Runtime.InteropServices;

namespace TiffConverter
{
    /// <summary>
    /// Thin wrapper over the Win32 private-profile API. Every call reopens the INI file at path, so
    /// no values are cached between reads or writes.
    /// </summary>
    class IniFile
    {
        public string path;

        [DllImport("kernel32")]
        private static extern long WritePrivateProfileString(string section, string key, string val, string filePath);
        [DllImport("kernel32")]
        private static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);

        /// <summary>
        /// INIPath 를 기준으로 Class 생성
        /// </summary>
        /// <param name="INIPath"></param>
        public IniFile(string INIPath)
        {
            path = INIPath;
        }

        /// <summary>
        /// 현재 folder INIPath를 기준으로 Class 생성
        /// </summary>
        public IniFile()
        {
            // Relative to the process's current directory, not the executable's folder.
            // ServiceMain passes an explicit path instead.
            path = Environment.CurrentDirectory + @"\config.ini";
        }

        /// <summary>
        /// 값 Write
        /// </summary>
        /// <param name="Section"></param>
        /// <param name="Key"></param>
        /// <param name="Value"></param>
        public void WriteValue(string Section, string Key, string Value)
        {
            WritePrivateProfileString(Section, Key, Value, this.path);
        }

        /// <summary>
        /// 값 Read
        /// </summary>
        /// <param name="Section"></param>
        /// <param name="Key"></param>
        /// <returns></returns>
        public string ReadValue(string Section, string Key)
        {
            // Values longer than the 1024-character buffer come back truncated.
            StringBuilder temp = new StringBuilder(1024);
            // A missing key, section or file yields an empty string.
            GetPrivateProfileString(Section, Key, "", temp, 1024, this.path);
            return temp.ToString();
        }

        /// <summary>
        /// 초기값 지정 값 Read(값이 없을 때 초기값 반환)
        /// </summary>
        /// <param name="Section"></param>
        /// <param name="Key"></param>
        /// <param name="Def"></param>
        /// <returns></returns>
        public string ReadValue(string Section, string Key, string Def)
        {
            StringBuilder temp = new StringBuilder(1024);
            // Def is returned when the key or file is missing, so callers can treat it as the
            // fallback value.
            GetPrivateProfileString(Section, Key, Def, temp, 1024, this.path);
            return temp.ToString();
        }
    }
}
