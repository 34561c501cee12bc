using System;
using System.Globalization;

namespace Engine
{
    /// <summary>
    /// 版本号，格式 A.B.C.D（如 2.0.3.1），各段为非负整数，段数不限。
    /// 按段从左到右比较大小，缺少的段按 0 处理（2.0.3 与 2.0.3.0 同级）。
    /// </summary>
    public class GameVersion : IComparable<GameVersion>
    {
        private readonly int[] m_parts;

        private GameVersion(int[] parts)
        {
            m_parts = parts;
        }

        /// <summary>
        /// 解析版本字符串（忽略首尾空白），格式错误时抛出 FormatException。
        /// </summary>
        public static GameVersion Create(string text)
        {
            if (text == null || text.Trim().Length == 0)
            {
                throw new FormatException("版本号为空");
            }
            string[] items = text.Trim().Split('.');
            int[] parts = new int[items.Length];
            for (int i = 0; i < items.Length; i++)
            {
                // NumberStyles.None rejects signs, spaces and empty segments, so "1..2", "-1" and
                // "1. 2" all throw, and so do values above int.MaxValue.
                if (!int.TryParse(items[i], NumberStyles.None, CultureInfo.InvariantCulture, out parts[i]))
                {
                    throw new FormatException("版本号格式错误：" + text);
                }
            }
            return new GameVersion(parts);
        }

        /// <summary>
        /// 是否所有段都为 0（如 0.0.0.0）
        /// </summary>
        public bool IsZero()
        {
            return Array.TrueForAll(m_parts, p => p == 0);
        }

        public int CompareTo(GameVersion other)
        {
            if (other == null)
            {
                return 1;
            }
            int count = Math.Max(m_parts.Length, other.m_parts.Length);
            for (int i = 0; i < count; i++)
            {
                int a = i < m_parts.Length ? m_parts[i] : 0;
                int b = i < other.m_parts.Length ? other.m_parts[i] : 0;
                if (a != b)
                {
                    // The first segment that differs decides the order. For example, 2.1 against
                    // 2.0.9 gives 1 at the second segment, since 1 > 0.
                    return a < b ? -1 : 1;
                }
            }
            return 0;
        }

        public static bool operator <(GameVersion a, GameVersion b)
        {
            return Compare(a, b) < 0;
        }

        public static bool operator >(GameVersion a, GameVersion b)
        {
            return Compare(a, b) > 0;
        }

        public override string ToString()
        {
            // The numbers are re-printed, so leading zeros disappear: "02.0" prints as "2.0".
            return string.Join(".", m_parts);
        }

        private static int Compare(GameVersion a, GameVersion b)
        {
            // Two nulls compare equal, and a null on the left is smaller. A null on the right is
            // handled by CompareTo, which returns 1.
            return a == null ? (b == null ? 0 : -1) : a.CompareTo(b);
        }
    }
}
