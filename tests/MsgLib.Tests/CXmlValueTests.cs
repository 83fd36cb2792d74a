/*
 * Tests CXmlValue against a real file: a fresh app.config in its own temporary directory, holding
 * five appSettings entries. xUnit makes a new instance for each test, so the constructor and
 * Dispose set up and tear down each test separately. Two kinds of call are covered. Static reads
 * and writes take a section, a key and a file path. GetValue, SetValue and removeElement take an
 * XPath and use the static _cfgFile instead, so every test using them sets that field first.
 */
using System;
using System.IO;
using MsgLib.AppCode;
using Xunit;

namespace MsgLib.Tests
{
    public class CXmlValueTests : IDisposable
    {
        /// <summary>
        /// A random directory name keeps each test's file apart from other tests and from earlier
        /// runs.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        private readonly string file;

        public CXmlValueTests()
        {
            Directory.CreateDirectory(dir);
            file = Path.Combine(dir, "app.config");
            File.WriteAllText(file, "<?xml version=\"1.0\" encoding=\"utf-8\"?><configuration><appSettings>"
                + "<add key=\"port\" value=\"8080\" /><add key=\"rate\" value=\"1.5\" />"
                + "<add key=\"day\" value=\"2026-12-10\" /><add key=\"on\" value=\"True\" /><add key=\"yes\" value=\"yes\" />"
                + "</appSettings></configuration>");
        }

        public void Dispose()
        {
            // The recursive delete removes the config and anything the test wrote next to it.
            Directory.Delete(dir, true);
        }

        [Fact]
        public void XmlReadValue_ReadsAttributeOfKey()
        {
            Assert.Equal("8080", CXmlValue.XmlReadValue("appSettings", "port", file, "value"));
        }

        [Fact]
        public void XmlReadValue_MissingKeyOrFile_GivesEmpty()
        {
            Assert.Equal("", CXmlValue.XmlReadValue("appSettings", "none", file, "value"));
            // A missing file returns an empty string, just as a missing key does, rather than
            // throwing.
            Assert.Equal("", CXmlValue.XmlReadValue("appSettings", "port", Path.Combine(dir, "none.config"), "value"));
        }

        [Fact]
        public void GetValue_ConvertsToType()
        {
            CXmlValue._cfgFile = file;

            // GetValue returns the attribute converted to the requested type as an object, so the
            // assertions compare boxed values.
            Assert.Equal(8080, CXmlValue.GetValue("//appSettings//add[@key='port']", typeof(int), "value"));
            Assert.Equal(1.5, CXmlValue.GetValue("//appSettings//add[@key='rate']", typeof(double), "value"));
            Assert.Equal(new DateTime(2026, 12, 10), CXmlValue.GetValue("//appSettings//add[@key='day']", typeof(DateTime), "value"));
            Assert.Equal(true, CXmlValue.GetValue("//appSettings//add[@key='on']", typeof(bool), "value"));
            // The text "yes" converts to false; only the "True" entry above comes out true.
            Assert.Equal(false, CXmlValue.GetValue("//appSettings//add[@key='yes']", typeof(bool), "value"));
        }

        [Fact]
        public void XmlWriteValue_ChangesOrAddsKeyAndSaves()
        {
            CXmlValue.XmlWriteValue("appSettings", "port", "9090", file, "value");
            // "port" exists and is overwritten, while "host" does not exist and is added; the
            // reads show that both changes were saved.
            CXmlValue.XmlWriteValue("appSettings", "host", "localhost", file, "value");

            Assert.Equal("9090", CXmlValue.XmlReadValue("appSettings", "port", file, "value"));
            Assert.Equal("localhost", CXmlValue.XmlReadValue("appSettings", "host", file, "value"));
        }

        [Fact]
        public void SetValue_MissingSection_ReturnsFalseAndLeavesFile()
        {
            string before = File.ReadAllText(file);
            CXmlValue._cfgFile = file;

            // With no connectionStrings section, SetValue returns false, and the file must be left
            // byte-for-byte unchanged.
            Assert.False(CXmlValue.SetValue("//connectionStrings//add[@key='db']", "x", "value"));
            Assert.Equal(before, File.ReadAllText(file));
        }

        [Fact]
        public void RemoveElement_RemovesKeyAndSaves_FalseWhenAbsent()
        {
            CXmlValue._cfgFile = file;

            Assert.True(new CXmlValue().removeElement("//appSettings//add[@key='port']"));
            Assert.Equal("", CXmlValue.XmlReadValue("appSettings", "port", file, "value"));
            // The first removal deletes the entry and saves the file, so this second attempt finds
            // nothing and returns false.
            Assert.False(new CXmlValue().removeElement("//appSettings//add[@key='port']"));
        }
    }
}
