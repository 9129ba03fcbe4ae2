/*
 * xUnit tests check the Utilities conversions the window relies on: rendering a byte list in each
 * receive mode, and converting send box text between character and hex forms, including the
 * exceptions for bad hex.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Xunit;

namespace YYTools
{
    public class UtilitiesTests
    {
        [Theory]
        [InlineData(ReceiveMode.Character, "Hi\n")]
        [InlineData(ReceiveMode.Hex, "48 69 0A ")]
        [InlineData(ReceiveMode.Decimal, "72 105 10 ")]
        [InlineData(ReceiveMode.Octal, "110 151 12 ")]
        [InlineData(ReceiveMode.Binary, "01001000 01101001 00001010 ")]
        public void BytesToTextShowsBytesInEveryMode(ReceiveMode mode, string expected)
        {
            Assert.Equal(expected, Utilities.BytesToText(new List<byte> { 72, 105, 10 }, mode, Encoding.ASCII));
            // An empty list gives an empty string in every mode.
            Assert.Equal("", Utilities.BytesToText(new List<byte>(), mode, Encoding.ASCII));
        }

        [Fact]
        public void ToSpecifiedTextConvertsBetweenTextAndHex()
        {
            // The hex form here has no leading zero and no trailing space, unlike the receive
            // format "0A ".
            Assert.Equal("48 69 A", Utilities.ToSpecifiedText("Hi\n", SendMode.Hex, Encoding.ASCII));
            Assert.Equal("AT\r\n", Utilities.ToSpecifiedText("41 54 0D 0A", SendMode.Character, Encoding.ASCII));
            Assert.Throws<FormatException>(() => Utilities.ToSpecifiedText("4G", SendMode.Character, Encoding.ASCII));
            // Hex 100 is 256, beyond a byte's range, so the conversion overflows.
            Assert.Throws<OverflowException>(() => Utilities.ToSpecifiedText("100", SendMode.Character, Encoding.ASCII));
        }
    }
}
