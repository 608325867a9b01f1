/*
 * Checks that a settings XML file passes ReadXMLModel's hash check only while its stored MD5
 * matches its content. A changed file, an unsigned file and a malformed file are all refused. Each
 * test writes to its own temp file, named with a fresh GUID. WriteSigned hashes the unsigned file,
 * then rewrites it with a Hash element. Check reads the file with a new model before comparing the
 * hash.
 */
using System;
using System.IO;
using NorroBex.Components.Asmx;
using Xunit;

namespace NorroBex.Tests
{
    /// <summary>ReadXMLModel (009): the MD5 check of the safety-option settings XML.</summary>
    public class ReadXMLModelTests : IDisposable
    {
        private const string Body = "<isAsmx value=\"1\" /><dbVersion value=\"258\" />";
        private readonly string _file = Path.Combine(Path.GetTempPath(), "nb_asmx_" + Guid.NewGuid().ToString("N") + ".xml");

        /// <summary>
        /// xUnit calls Dispose after each test, and File.Delete does not throw when the file was
        /// never written.
        /// </summary>
        public void Dispose()
        {
            File.Delete(_file);
        }

        /// <summary>The settings file signed as the tool writes it: the MD5 of its content in a Hash tag.</summary>
        private void WriteSigned(string body)
        {
            File.WriteAllText(_file, "<setting>" + body + "</setting>");
            ReadXMLModel model = new ReadXMLModel();
            Assert.True(model.ReadXmlFile(_file));
            Assert.True(model.CalculateHashValue(out string hash));
            File.WriteAllText(_file, "<setting>" + body + "<Hash>" + hash + "</Hash></setting>");
        }

        private bool Check()
        {
            ReadXMLModel model = new ReadXMLModel();
            return model.ReadXmlFile(_file) && model.CheckXmlFileHash("/setting/Hash");
        }

        [Fact]
        public void SignedFileIsAccepted()
        {
            WriteSigned(Body);

            Assert.True(Check());
        }

        [Fact]
        public void TamperedFileIsRefused()
        {
            WriteSigned(Body);
            // Changing one digit after signing keeps the old stored hash, which no longer matches
            // the content.
            File.WriteAllText(_file, File.ReadAllText(_file).Replace("258", "259"));

            Assert.False(Check());
        }

        [Fact]
        public void FileWithoutHashOrUnreadableIsRefused()
        {
            File.WriteAllText(_file, "<setting>" + Body + "</setting>");
            Assert.False(Check());

            // An unclosed root element is not well-formed XML, so reading fails before any hash is
            // looked at.
            File.WriteAllText(_file, "<setting>");
            Assert.False(new ReadXMLModel().ReadXmlFile(_file));
        }
    }
}
