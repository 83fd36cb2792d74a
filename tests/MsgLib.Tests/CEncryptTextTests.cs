/*
 * Checks both encryption entry points: the built-in key and IV pair and the caller-supplied pair.
 * Both must round-trip non-ASCII text, and every bad key, IV or input must return an empty string
 * instead of throwing.
 */
using MsgLib.AppCode;
using Xunit;

namespace MsgLib.Tests
{
    public class CEncryptTextTests
    {
        [Fact]
        public void EncryptString_RoundTripsChineseText()
        {
            string cipher = CEncryptText.EncryptString("短信 message");

            Assert.NotEqual("短信 message", cipher);
            // Equal ciphers show that EncryptString is the same transform as EncryptStr with this
            // fixed key and IV, and that encrypting the same input twice gives the same output.
            Assert.Equal(CEncryptText.EncryptStr("短信 message", "testkey1", "testiv12"), cipher);
            Assert.Equal("短信 message", CEncryptText.DecryptString(cipher));
        }

        [Fact]
        public void EncryptStr_RoundTripsWithCallersKeyAndIv()
        {
            string cipher = CEncryptText.EncryptStr("hello", "abcdefgh", "12345678");

            // A different key gives a different cipher for the same input.
            Assert.NotEqual(CEncryptText.EncryptString("hello"), cipher);
            Assert.Equal("hello", CEncryptText.DecryptStr(cipher, "abcdefgh", "12345678"));
            // DecryptStr_keyIv must recover the same plain text as DecryptStr.
            Assert.Equal("hello", CEncryptText.DecryptStr_keyIv(cipher, "abcdefgh", "12345678"));
        }

        [Fact]
        public void BadKeyIvOrInput_GivesEmpty()
        {
            string cipher = CEncryptText.EncryptStr("hello", "abcdefgh", "12345678");

            // Each failure here returns an empty string: a 5-character key, a 9-character IV,
            // input that is not Base64, and empty input.
            Assert.Equal("", CEncryptText.EncryptStr("hello", "short", "12345678"));
            Assert.Equal("", CEncryptText.DecryptStr(cipher, "abcdefgh", "123456789"));
            Assert.Equal("", CEncryptText.DecryptStr("not base64!", "abcdefgh", "12345678"));
            Assert.Equal("", CEncryptText.DecryptStr_keyIv("", "abcdefgh", "12345678"));
        }
    }
}
