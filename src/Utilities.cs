/*
 * Converts between raw bytes and their text forms for sending and receiving. BytesToText renders a
 * byte list either as characters decoded with the given encoding or as space-separated numbers in
 * base 16, 10, 8 or 2. ToSpecifiedText turns space-separated hex into characters, or characters
 * into hex. Neither method keeps state.
 */
using System.Collections.Generic;
using System.Text;
using System.Linq;
using System;

namespace YYTools
{
    public static class Utilities
    {
        //- 将数据缓冲区bytesBuffer，按mode的格式转换为字符串
        public static string BytesToText(List<byte> bytesBuffer, ReceiveMode mode, Encoding encoding)
        {
            StringBuilder sb = new StringBuilder();

            // A mode outside these five cases matches nothing, so the empty builder's text is
            // returned.
            switch (mode)
            {
                case ReceiveMode.Character:
                    return encoding.GetString(bytesBuffer.ToArray()); // 将缓冲区读取到的字符转为指定编码

                case ReceiveMode.Hex:
                    foreach (byte b in bytesBuffer)
                    {
                        // Byte 10 gives "a", which is upper-cased to "A" and padded to "0A"; every
                        // token, the last included, is followed by a space.
                        string hex = Convert.ToString(b, 16).ToUpper();
                        if (hex.Length < 2) sb.Append("0");
                        sb.Append(hex).Append(" ");
                    }
                    break;

                case ReceiveMode.Decimal:
                    foreach (byte b in bytesBuffer)
                    {
                        string str = Convert.ToString(b, 10); //- 十进制显示
                        sb.Append(str).Append(" "); 
                    }
                    break;

                case ReceiveMode.Octal:
                    foreach (byte b in bytesBuffer)
                    {
                        string oct = Convert.ToString(b, 8); //- 八进制显示
                        sb.Append(oct).Append(" "); 
                    }
                    break;

                case ReceiveMode.Binary:
                    foreach (byte b in bytesBuffer)
                    {
                        // Byte 5 gives "101", which is padded with five zeros to "00000101", so
                        // every token is eight digits wide.
                        string bin = Convert.ToString(b, 2);
                        if (bin.Length < 8)
                        {
                            sb.Append('0', 8 - bin.Length);
                        }

                        sb.Append(bin).Append(" "); 
                    }
                    break;
            }

            return sb.ToString();
        }

        //- 将文本框的字符text，按mode的格式进行转换，返回转换后的文本
        public static string ToSpecifiedText(string text, SendMode mode, Encoding encoding)
        {
            string finalText = "";

            // The mode names the form of the result: Character decodes hex input into text, and
            // Hex encodes text into hex.
            switch (mode)
            {
                case SendMode.Character:
                    text = text.Trim();
                    List<byte> byteList = new List<byte>();
                    foreach (string item in text.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        // Each token is parsed as base 16; a non-hex token throws FormatException,
                        // and one above FF throws OverflowException.
                        byteList.Add(Convert.ToByte(item, 16));
                    }

                    return encoding.GetString(byteList.ToArray());

                case SendMode.Hex:
                    byte[] buffer = encoding.GetBytes(text.ToCharArray());
                    foreach (byte b in buffer)
                    {
                        // Tokens are not zero-padded here, so byte 10 gives "A"; the final Trim
                        // removes the trailing space.
                        finalText += Convert.ToString(b, 16).ToUpper() + " ";
                    }
                    break;
            }

            return finalText.Trim();
        }
    }
}
