/*
 * Runs a console demonstration of the library on the text given on the command line. It encrypts
 * the text with the built-in key and IV, then with an explicit key and IV, and prints each cipher
 * next to its decryption. The built-in cipher is stored as an appSettings attribute in the given
 * config file, read back and decrypted. The entry is then removed by XPath, and a SendResult is
 * serialized to the console.
 */
using System;
using System.Xml.Serialization;
using MsgLib.AppCode;
using MsgLib.cn.branorel.gateway;

namespace MsgLib.Example
{
    class Program
    {
        static int Main(string[] args)
        {
            // Both the config file path and the text are required; otherwise the program prints
            // usage and exits with code 1.
            if (args.Length < 2)
            {
                Console.WriteLine("usage: MsgLib.Example CONFIG_FILE TEXT");
                return 1;
            }
            string file = args[0];
            string text = args[1];

            string cipher = CEncryptText.EncryptString(text);
            Console.WriteLine(cipher);
            Console.WriteLine(CEncryptText.DecryptString(cipher));

            string cipher2 = CEncryptText.EncryptStr(text, "Ex4mpKey", "Ex4mpIv!");
            Console.WriteLine(cipher2);
            Console.WriteLine(CEncryptText.DecryptStr(cipher2, "Ex4mpKey", "Ex4mpIv!"));

            // This changes the "value" attribute of the "secret" key if the key exists, or adds
            // the key, and then saves the file.
            CXmlValue.XmlWriteValue("appSettings", "secret", cipher, file, "value");
            string read = CXmlValue.XmlReadValue("appSettings", "secret", file, "value");
            Console.WriteLine(read);
            Console.WriteLine(CEncryptText.DecryptString(read));

            // removeElement takes only an XPath and reads the file from the static _cfgFile, so
            // that field must be set first.
            CXmlValue._cfgFile = file;
            Console.WriteLine(new CXmlValue().removeElement("//appSettings//add[@key='secret']"));
            // The brackets make the empty string visible, which is what a removed key reads as.
            Console.WriteLine("[" + CXmlValue.XmlReadValue("appSettings", "secret", file, "value") + "]");

            SendResult result = new SendResult();
            result.RetCode = 0;
            result.GateWayId = 1;
            result.ErrorDesc = text;
            new XmlSerializer(typeof(SendResult)).Serialize(Console.Out, result);
            Console.WriteLine();
            return 0;
        }
    }
}
