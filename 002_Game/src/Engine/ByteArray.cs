/*
 * Growable byte buffer whose single cursor is shared by reads and writes. Writes grow the array
 * and push Length past the cursor, and reads throw before passing Length. InitBytesArray loads
 * content and rewinds the cursor, and CopyFromByteArray copies all of it out. Reset empties the
 * buffer for reuse through IPoolObject, and disposeFrom keeps the last two values assigned to it.
 */
using System;
using System.Buffers.Binary;
using System.Text;

namespace Engine
{
    /// <summary>
    /// 协议消息（m_*/p_*）和二进制配置表的读写缓冲。
    /// 数值按小端序（与 SendSerialBuf 的包头一致）；字符串为 ushort 字节数 + UTF-8 字节；
    /// WriteBytes/ReadBytes 为 int 字节数 + 内容。读写都从 Postion 开始，读越过 Length 时抛异常。
    /// </summary>
    public class ByteArray : IPoolObject
    {
        private byte[] m_buff;
        /// <summary>
        /// Count of valid bytes, which is the furthest point written or loaded. Reset sets it back
        /// to 0, while the array keeps its capacity.
        /// </summary>
        private int m_length;
        /// <summary>
        /// Next byte to read or write. Put, Take and the Postion setter keep it within 0..m_length.
        /// </summary>
        private int m_postion;

        /// <summary>最近两次回收的来源，用来查重复回收。</summary>
        public int olddiposeFrom;
        public int _disposeFrom;

        public ByteArray()
            : this(64)
        {
        }

        public ByteArray(int size)
        {
            // Capacity is at least 1, so doubling in SetBufferSize always grows the array. A size
            // of 0 or a negative size gives a 1-byte array.
            m_buff = new byte[Math.Max(size, 1)];
        }

        /// <summary>整个底层数组，只有前 Length 个字节有效。</summary>
        public byte[] Buff
        {
            get { return m_buff; }
        }

        public int Length
        {
            get { return m_length; }
        }

        public int Postion
        {
            get { return m_postion; }
            set
            {
                // The cursor may sit at Length but never past it, so a later write can't leave
                // unwritten bytes inside the valid range.
                if (value < 0 || value > m_length)
                {
                    throw new ArgumentOutOfRangeException("Postion", value, "ByteArray length " + m_length);
                }
                m_postion = value;
            }
        }

        public int disposeFrom
        {
            set
            {
                // Each assignment moves the previous value into olddiposeFrom, so the two most
                // recent sources are kept.
                olddiposeFrom = _disposeFrom;
                _disposeFrom = value;
            }
        }

        public void Reset()
        {
            // The bytes and capacity stay as they are; only the valid length and the cursor go
            // back to 0.
            m_length = 0;
            m_postion = 0;
        }

        /// <summary>保证容量至少为 size，已有内容不变。</summary>
        public void SetBufferSize(int size)
        {
            if (size > m_buff.Length)
            {
                // Grows to the larger of size and double the capacity, keeping existing bytes. For
                // example, 64 asked for 70 becomes 128, and 64 asked for 200 becomes 200.
                Array.Resize(ref m_buff, Math.Max(size, m_buff.Length * 2));
            }
        }

        /// <summary>用 buf 的前 len 个字节作为内容，从头开始读。</summary>
        public void InitBytesArray(byte[] buf, int len)
        {
            SetBufferSize(len);
            // The bytes are copied, so the caller may reuse buf afterwards. len larger than buf
            // makes Array.Copy throw.
            Array.Copy(buf, m_buff, len);
            m_length = len;
            m_postion = 0;
        }

        /// <summary>装入从 socket 收到的一个完整包（包头即 m_hdr.len 开始），sz 不合法时返回 false。</summary>
        public bool CreateFromSocketBuff(byte[] buf, int sz)
        {
            if (buf == null || sz <= 0 || sz > buf.Length)
            {
                return false;
            }
            InitBytesArray(buf, sz);
            return true;
        }

        /// <summary>把全部内容复制到 buf（不够大时换成新数组），len 为复制的字节数。</summary>
        public bool CopyFromByteArray(ref byte[] buf, ref int len)
        {
            // buf is replaced only when it is too short. A longer array is reused and keeps its
            // bytes beyond len.
            if (buf == null || buf.Length < m_length)
            {
                buf = new byte[m_length];
            }
            Array.Copy(m_buff, buf, m_length);
            len = m_length;
            return true;
        }

        public override string ToString()
        {
            // Hex pairs separated by dashes, covering only the first Length bytes.
            return BitConverter.ToString(m_buff, 0, m_length);
        }

        #region write
        /// <summary>
        /// Reserves count bytes at the cursor and advances past them. Length grows only if the
        /// cursor passes it, so writing in the middle overwrites. For example, with Length 10 and
        /// cursor 4, Put(4) leaves Length 10 and cursor 8.
        /// </summary>
        private Span<byte> Put(int count)
        {
            SetBufferSize(m_postion + count);
            Span<byte> span = m_buff.AsSpan(m_postion, count);
            m_postion += count;
            m_length = Math.Max(m_length, m_postion);
            return span;
        }

        public void WriteBool(bool value)
        {
            Put(1)[0] = (byte)(value ? 1 : 0);
        }

        public void WriteByte(int value)
        {
            // Only the low 8 bits are kept, so 300 is written as 44.
            Put(1)[0] = (byte)value;
        }

        public void WriteBytes(ByteArray bytes)
        {
            // The int length prefix goes first, matching ReadBytes. The source is copied from
            // offset 0 whatever its own cursor is.
            WriteInt(bytes.m_length);
            bytes.m_buff.AsSpan(0, bytes.m_length).CopyTo(Put(bytes.m_length));
        }

        public void WriteDouble(double value)
        {
            BinaryPrimitives.WriteDoubleLittleEndian(Put(8), value);
        }

        public void WriteFloat(float value)
        {
            BinaryPrimitives.WriteSingleLittleEndian(Put(4), value);
        }

        public void WriteInt(int value)
        {
            BinaryPrimitives.WriteInt32LittleEndian(Put(4), value);
        }

        public void WriteUInt(uint value)
        {
            BinaryPrimitives.WriteUInt32LittleEndian(Put(4), value);
        }

        public void WriteShort(int value)
        {
            // The cast truncates to 16 bits, so values outside the short range wrap.
            BinaryPrimitives.WriteInt16LittleEndian(Put(2), (short)value);
        }

        public void WriteUShort(int value)
        {
            BinaryPrimitives.WriteUInt16LittleEndian(Put(2), (ushort)value);
        }

        /// <summary>null 按空串写；UTF-8 超过 65535 字节时抛异常。</summary>
        public void WriteString(string value)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(value ?? string.Empty);
            // The limit comes from the ushort prefix and is counted in bytes. A 30000-character
            // string of 3-byte characters (90000 bytes) throws here.
            if (bytes.Length > ushort.MaxValue)
            {
                throw new ArgumentException("ByteArray string too long: " + bytes.Length + " bytes");
            }
            WriteUShort(bytes.Length);
            bytes.CopyTo(Put(bytes.Length));
        }
        #endregion

        #region read
        /// <summary>
        /// Bounds are checked before the cursor moves, so a failed read leaves the cursor where it
        /// was. A negative count is also rejected.
        /// </summary>
        private ReadOnlySpan<byte> Take(int count)
        {
            if (count < 0 || m_postion + count > m_length)
            {
                throw new IndexOutOfRangeException("ByteArray read " + count + " bytes at " + m_postion + ", length " + m_length);
            }
            ReadOnlySpan<byte> span = m_buff.AsSpan(m_postion, count);
            m_postion += count;
            return span;
        }

        public bool ReadBoolean()
        {
            // Any nonzero byte reads as true; WriteBool writes 1.
            return Take(1)[0] != 0;
        }

        public byte ReadByte()
        {
            return Take(1)[0];
        }

        public ByteArray ReadBytes()
        {
            // The result gets its own array sized to the count (at least 1), with its cursor at 0.
            int count = ReadInt();
            ByteArray bytes = new ByteArray(count);
            Take(count).CopyTo(bytes.m_buff);
            bytes.m_length = count;
            return bytes;
        }

        public double ReadDouble()
        {
            return BinaryPrimitives.ReadDoubleLittleEndian(Take(8));
        }

        public float ReadFloat()
        {
            return BinaryPrimitives.ReadSingleLittleEndian(Take(4));
        }

        public int ReadInt()
        {
            return BinaryPrimitives.ReadInt32LittleEndian(Take(4));
        }

        public uint ReadUInt()
        {
            return BinaryPrimitives.ReadUInt32LittleEndian(Take(4));
        }

        public short ReadShort()
        {
            return BinaryPrimitives.ReadInt16LittleEndian(Take(2));
        }

        public ushort ReadUShort()
        {
            return BinaryPrimitives.ReadUInt16LittleEndian(Take(2));
        }

        public string ReadString()
        {
            // The prefix counts UTF-8 bytes, not characters; a prefix of 0 gives an empty string.
            int count = ReadUShort();
            return Encoding.UTF8.GetString(Take(count));
        }
        #endregion
    }
}
