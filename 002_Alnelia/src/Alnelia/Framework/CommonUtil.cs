using System;
using System.Text;

namespace Alnelia.Framework
{
    public static class CommonUtil
    {
        /// <summary>
        /// First GB2312 code of each initial's block: the common hanzi of GB2312 are ordered by
        /// pinyin, so a character's code falls in the block of its initial. The last entry ends
        /// the last block.
        /// </summary>
        private static readonly int[] spellBlocks = {
            0xB0A1, 0xB0C5, 0xB2C1, 0xB4EE, 0xB6EA, 0xB7A2, 0xB8C1, 0xB9FE, 0xBBF7, 0xBFA6, 0xC0AC, 0xC2E8,
            0xC4C3, 0xC5B6, 0xC5BE, 0xC6DA, 0xC8BB, 0xC8F6, 0xCBFA, 0xCDDA, 0xCEF4, 0xD1B9, 0xD4D1, 0xD7FA };
        private const string spellLetters = "ABCDEFGHJKLMNOPQRSTWXYZ";
        private static readonly Random random = new Random();

        /// <summary>
        /// The pinyin initials of a Chinese text in capitals, e.g. 张三 gives ZS; ASCII letters and
        /// digits are kept in capitals, anything else is left out.
        /// </summary>
        public static string GetSpellCode(string text)
        {
            var gb2312 = Encoding.GetEncoding("gb2312");
            var code = new StringBuilder();
            foreach (char c in text ?? string.Empty)
            {
                if (c < 128)
                {
                    if (char.IsLetterOrDigit(c))
                        code.Append(char.ToUpperInvariant(c));
                    continue;
                }
                byte[] bytes = gb2312.GetBytes(c.ToString());
                if (bytes.Length != 2)
                    continue;
                int value = bytes[0] * 256 + bytes[1];
                for (int i = 0; i < spellLetters.Length; i++)
                {
                    if (value >= spellBlocks[i] && value < spellBlocks[i + 1])
                    {
                        code.Append(spellLetters[i]);
                        break;
                    }
                }
            }
            return code.ToString();
        }

        /// <summary>
        /// A string of the given number of random decimal digits, leading zeros included.
        /// </summary>
        public static string GenerateRandomNumber(int length)
        {
            var digits = new StringBuilder();
            lock (random)
            {
                for (int i = 0; i < length; i++)
                    digits.Append(random.Next(10));
            }
            return digits.ToString();
        }
    }
}
