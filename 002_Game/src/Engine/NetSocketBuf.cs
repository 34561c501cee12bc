/*
 * Builds and parses the tagged binary packets exchanged with the server, each in a fixed 2048-byte
 * pooled buffer. A packet starts with a 2-byte little-endian length, then a varint message index,
 * then values, each a one-byte type tag followed by a base-128 varint, a zigzag-encoded signed
 * varint or a length-prefixed UTF-8 string. SendSerialBuf is filled by beginMsg, a series of push
 * calls and then endMsg, which writes the length last. ReceiveSerialBuf is loaded by
 * CreateFromSocketBuff and read with beginMsg and then get calls in the same order and with the
 * same types the sender pushed.
 */
using System;
using System.Text;
using System.Collections.Generic;

namespace Engine
{
    /// <summary>
    /// 发送给服务器端的二进制数据
    /// </summary>
    public class SendSerialBuf : IPoolObject
    {
        private static readonly int MAX_NET_BUF = 2048;
        private static readonly int SEND_HEAD_SIZE = 2;

        enum ValueType
        {
            VALUETYPE_BOOL = 0,
            VALUETYPE_INT = 1,
            VALUETYPE_UINT = 2,
            VALUETYPE_STRING = 3,
            VALUETYPE_UINT_ARRAY = 4,
            VALUETYPE_INT_ARRAY = 5,
            VALUETYPE_STRING_ARRAY = 6,
            VALUETYPE_MAX = 7
        }

        private int _pos = 0;
        /// <summary>
        /// writeInt ORs its bytes into place, so the bytes past _pos must start at zero; Reset
        /// clears the whole array to keep that true.
        /// </summary>
        private byte[] _buf = new byte[MAX_NET_BUF];

        public SendSerialBuf()
        {
        }

        public void Reset()
        {
            _pos = 0;
            System.Array.Clear(_buf, 0, MAX_NET_BUF);
        }

        public static SendSerialBuf GetOne()
        {
            return ObjectPool.GetResetObject<SendSerialBuf>();
        }

        #region private functions

        /// <summary>
        /// Writes value as a little-endian base-128 varint. The first loop finds the smallest count
        /// whose 7*count bits can hold it (values above 2^63-1 take 10), and every byte but the
        /// last gets the 0x80 continuation bit. For 300, count is 2 and the bytes are 0xAC 0x02.
        /// </summary>
        private void writeInt(ulong value)
        {
            int count = 10;
            ulong mask = ulong.MaxValue;
            for (int idx = 1; idx < 10; ++idx)
            {
                if (value <= (mask >> (64 - 7 * idx)))
                {
                    count = idx;
                    break;
                }
            }

            // The size check comes before any byte is written, so an oversized write throws and
            // leaves the buffer unchanged.
            if ((_pos + count) > MAX_NET_BUF)
            {
                throw new Exception("SendBuf size too large");
            }

            for (int idx = 1; idx < count; ++idx)
            {
                _buf[_pos] |= 0x80;
                _buf[_pos] |= (byte)(value & 0x7f);
                ++_pos;
                value >>= 7;
            }
            _buf[_pos] |= (byte)(value & 0x7f);
            ++_pos;
        }

        /// <summary>
        /// The prefix is the UTF-8 byte length, not the character count, and an empty string writes
        /// only a zero length.
        /// </summary>
        private void writeStr(string str)
        {
            byte[] val = Encoding.UTF8.GetBytes(str);

            int strLen = val.Length;
            writeInt((ulong)strLen);

            if ((_pos + strLen) > MAX_NET_BUF)
            {
                throw new Exception("SendBuf size too large");
            }

            for (int idx = 0; idx < strLen; ++idx)
            {
                _buf[idx + _pos] = val[idx];
            }
            _pos += strLen;
        }

        /// <summary>
        /// One tag byte precedes every pushed value, and the reader checks it against the getter's
        /// expected type.
        /// </summary>
        private void writeHead(int type)
        {
            if ((_pos + 1) > MAX_NET_BUF)
            {
                throw new Exception("SendBuf size too large");
            }

            _buf[_pos] = (byte)type;
            ++_pos;
        }
        #endregion

        /// <summary>
        /// 整条 m_* 消息：bytes 的内容即整包，开头的 m_hdr.len 就是包头，由 endMsg 填写。
        /// </summary>
        public void setMsg(ByteArray bytes)
        {
            if (bytes.Length > MAX_NET_BUF)
            {
                throw new Exception("SendBuf size too large");
            }
            // _buf and _pos are passed by reference, so CopyFromByteArray can update both.
            bytes.CopyFromByteArray(ref _buf, ref _pos);
        }

        /// <summary>
        /// Skips the two length bytes that endMsg fills later and writes msgIdx as an untagged
        /// varint. It does not clear the buffer, so a reused instance needs Reset first.
        /// </summary>
        public void beginMsg(uint msgIdx)
        {
            _pos = SEND_HEAD_SIZE;
            writeInt(msgIdx);
        }

        /// <summary>
        /// Stores _pos, the full packet size including the two header bytes, little-endian in bytes
        /// 0 and 1; a 5-byte packet gets 0x05 0x00. The guard skips this when the header size is
        /// not two.
        /// </summary>
        public void endMsg()
        {
            if (SEND_HEAD_SIZE != 2)
                return;

            int value = _pos & 0xffff;
            _buf[0] = (byte)(value & 0xff);
            _buf[1] = (byte)((value >> 8) & 0xff);
        }

        public void pushBool(bool value)
        {
            writeHead((int)ValueType.VALUETYPE_BOOL);
            writeInt(value ? (ulong)1 : (ulong)0);
        }

        public void pushUint(ulong value)
        {
            writeHead((int)ValueType.VALUETYPE_UINT);
            writeInt(value);
        }

        /// <summary>
        /// Zigzag mapping keeps small negative numbers short as varints: 0 becomes 0, -1 becomes 1,
        /// 1 becomes 2 and -2 becomes 3.
        /// </summary>
        public void pushInt(long value)
        {
            writeHead((int)ValueType.VALUETYPE_INT);
            writeInt((ulong)((value << 1) ^ (value >> 63)));
        }


        public void pushString(string str)
        {
            writeHead((int)ValueType.VALUETYPE_STRING);
            writeStr(str);
        }

        /// <summary>
        /// Writes the element count as a varint, then each element as an untagged varint;
        /// ReceiveSerialBuf reads them back as 32-bit values.
        /// </summary>
        public void pushUintArray(List<ulong> lst)
        {
            writeHead((int)ValueType.VALUETYPE_UINT_ARRAY);
            writeInt((uint)lst.Count);

            foreach (ulong val in lst)
            {
                writeInt(val);
            }
        }

        public void pushIntArray(List<long> lst)
        {
            writeHead((int)ValueType.VALUETYPE_INT_ARRAY);
            writeInt((uint)lst.Count);

            foreach (long val in lst)
            {
                writeInt((ulong)((val << 1) ^ (val >> 63)));
            }
        }

        public void pushStringArray(List<string> lst)
        {
            writeHead((int)ValueType.VALUETYPE_STRING_ARRAY);
            writeInt((uint)lst.Count);

            foreach (string str in lst)
            {
                writeStr(str);
            }
        }

        /// <summary>
        /// Returns the whole 2048-byte array, of which only the first getBufSize() bytes belong to
        /// the packet.
        /// </summary>
        public byte[] getBuf()
        {
            return _buf;
        }

        public int getBufSize()
        {
            return _pos;
        }
    }


    /// <summary>
    /// 从服务端发送过来的二进制数据
    /// 目前是从c++传过来的数据是c#byte，然后立即转换而得
    /// </summary>
    public class ReceiveSerialBuf : IPoolObject
    {
        private static readonly int MAX_NET_BUF = 2048;
        private static readonly int RECV_HEAD_SIZE = 2;

        enum ValueType
        {
            VALUETYPE_BOOL = 0,
            VALUETYPE_INT = 1,
            VALUETYPE_UINT = 2,
            VALUETYPE_STRING = 3,
            VALUETYPE_UINT_ARRAY = 4,
            VALUETYPE_INT_ARRAY = 5,
            VALUETYPE_STRING_ARRAY = 6,
            VALUETYPE_MAX = 7
        }

        int _size = 0; //_size 表示接收消息的长度
        int _pos = 0; //_pos : _buf的下标
        byte[] _buf = new byte[MAX_NET_BUF];

        public ReceiveSerialBuf()
        {
        }

        public void Reset()
        {
            _pos = 0;
            _size = 0;
            System.Array.Clear(_buf, 0, MAX_NET_BUF);
        }

        /// <summary>
        /// Copies the first sz bytes and leaves _pos just after the length header. It returns false
        /// for a null buffer or for sz outside 1..2048, and then copies nothing.
        /// </summary>
        public bool CreateFromSocketBuff(byte[] buf, int sz)
        {
            if (buf == null)
            {
                return false;
            }

            _size = sz;
            if ((_size > MAX_NET_BUF) || (_size <= 0))
            {
                return false;
            }

            System.Array.Copy(buf, _buf, _size);

            _pos = RECV_HEAD_SIZE;
            return true;
        }

        #region private functions

        /// <summary>
        /// Reverses writeInt by gathering 7 bits per byte, lowest first, while the high bit is set,
        /// checking each byte against _size. More than nine continuation bytes throws. The shift is
        /// masked with 63 so a tenth byte lands at bit 63. For 0xAC 0x02 the result is 44 + (2
        /// &lt;&lt; 7) = 300.
        /// </summary>
        private ulong readInt()
        {
            ulong value = 0;
            int bits = 0;

            while ((_buf[_pos] & 0x80) > 0)
            {
                if ((_pos + 1) > _size)
                {
                    throw new Exception("ReceiveBuf readInt invalid buf!");
                }

                value |= (ulong)(_buf[_pos] & 0x7f) << ((7 * bits) & 63);
                _pos++;
                ++bits;
                if (bits > 9)
                {
                    throw new Exception("ReceiveBuf read byte count overload");
                }
            }

            if ((_pos + 1) > _size)
            {
                throw new Exception("ReceiveBuf readInt invalid buf!");
            }
            value |= (ulong)(_buf[_pos] & 0x7f) << ((7 * bits) & 63);
            _pos++;

            return value;
        }

        /// <summary>
        /// Reads a varint byte length, checks that many bytes remain before _size, then decodes
        /// them as UTF-8.
        /// </summary>
        private string readStr()
        {
            int len = (int)readInt();

            if ((_pos + len) > _size)
            {
                throw new Exception("ReceiveBuf readStr invalid buf!");
            }

            byte[] val = new byte[len];
            for (int idx = 0; idx < len; ++idx)
            {
                val[idx] = _buf[idx + _pos];
            }
            _pos += len;

            string ret = Encoding.UTF8.GetString(val);

            return ret;
        }

        /// <summary>
        /// On a tag mismatch it throws without advancing, so a getter called out of order fails
        /// instead of misreading the bytes.
        /// </summary>
        private void readHead(int type)
        {
            if ((_pos + 1) > _size)
            {
                throw new Exception("ReceiveBuf readHead invalid buf!");
            }

            int value = (int)_buf[_pos];
            if (value != type)
            {
                throw new Exception("ReceiveBuf readHead: arg type not equal");
            }

            _pos++;
        }
        #endregion


        /// <summary>
        /// 整包（含包头），只有前 getBufSize() 个字节属于这条消息。
        /// </summary>
        public byte[] getBuf()
        {
            return _buf;
        }

        public int getBufSize()
        {
            return _size;
        }

        /// <summary>
        /// Always restarts at offset 2, so the index can be read again later and any earlier
        /// reading is discarded.
        /// </summary>
        public uint beginMsg()
        {
            _pos = RECV_HEAD_SIZE;
            ulong value = readInt();

            return (uint)value;
        }

        public bool getBool()
        {
            readHead((int)ValueType.VALUETYPE_BOOL);
            ulong value = readInt();
            // Any nonzero varint reads as true.
            return value == 0 ? false : true;
        }

        public ulong getUint()
        {
            readHead((int)ValueType.VALUETYPE_UINT);
            ulong value = readInt();
            return value;
        }

        public long getInt()
        {
            readHead((int)ValueType.VALUETYPE_INT);
            ulong value = readInt();
            // Zigzag decode: value >> 1, XORed with all ones when the low bit is set. So 3 gives 1
            // ^ -1 = -2, and 4 gives 2.
            return (long)(value >> 1) ^ (((long)value << 63) >> 63);
        }

        public string getString()
        {
            readHead((int)ValueType.VALUETYPE_STRING);
            string val = readStr();
            return val;
        }

        /// <summary>
        /// Reads the count, then that many untagged varints, each cut to 32 bits; a zero count
        /// gives an empty list.
        /// </summary>
        public List<uint> getUintArray()
        {
            readHead((int)ValueType.VALUETYPE_UINT_ARRAY);
            ulong count = readInt();

            List<uint> lst = new List<uint>();
            for (int idx = 1; idx <= (int)count; ++idx)
            {
                lst.Add((uint)readInt());
            }
            return lst;
        }

        public List<int> getIntArray()
        {
            readHead((int)ValueType.VALUETYPE_INT_ARRAY);
            ulong count = readInt();

            ulong val = 0;
            List<int> lst = new List<int>();
            for (int idx = 1; idx <= (int)count; ++idx)
            {
                val = readInt();
                // Same zigzag decode as getInt, then narrowed to int.
                lst.Add((int)((long)(val >> 1) ^ ((long)(val << 63) >> 63)));
            }
            return lst;
        }

        /// <summary>
        /// Each element is a length-prefixed UTF-8 string with no per-element tag.
        /// </summary>
        public List<string> getStringArray()
        {
            readHead((int)ValueType.VALUETYPE_STRING_ARRAY);
            ulong count = readInt();

            List<string> lst = new List<string>();
            for (int idx = 1; idx <= (int)count; ++idx)
            {
                lst.Add(readStr());
            }
            return lst;
        }
    }
}
