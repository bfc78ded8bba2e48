// Stand-in for the company framework's pinyin helper (NBlock.MVCControl.HZ2PY). The readings of
// the 6763 Chinese characters of GB2312 come from HZ2PY.txt (one line a syllable: the syllable,
// a space, its characters), made from the readings in the Unicode Han database: for the first
// level, the reading by which GB2312 orders the character; for the second level, kMandarin.
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace NBlock.MVCControl
{
    public static class HZ2PY
    {
        private static readonly Dictionary<char, string> Readings = Load();

        private static Dictionary<char, string> Load()
        {
            var readings = new Dictionary<char, string>();
            using (var reader = new StreamReader(typeof(HZ2PY).Assembly.GetManifestResourceStream("HZ2PY.txt"), Encoding.UTF8))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    var space = line.IndexOf(' ');
                    if (space <= 0) continue;
                    foreach (var c in line.Substring(space + 1)) readings[c] = line.Substring(0, space);
                }
            }
            return readings;
        }

        /// <summary>Upper-case initials of the characters' pinyin; other characters unchanged.</summary>
        public static string GetFirstPY(string text)
        {
            var result = new StringBuilder();
            foreach (var c in text)
            {
                string reading;
                result.Append(Readings.TryGetValue(c, out reading) ? char.ToUpperInvariant(reading[0]) : c);
            }
            return result.ToString();
        }

        /// <summary>Lower-case full pinyin of the characters; other characters unchanged.</summary>
        public static string ConvertPY(string text)
        {
            var result = new StringBuilder();
            foreach (var c in text)
            {
                string reading;
                if (Readings.TryGetValue(c, out reading)) result.Append(reading);
                else result.Append(c);
            }
            return result.ToString();
        }
    }
}
