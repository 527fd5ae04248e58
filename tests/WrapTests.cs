/*
 * The tests register the QRCodeGenerator wrap on a new UTF-8 Lua state for each test and run Lua
 * chunks that call it. They compare the QRCodeData that comes back with what QRCoder gives when
 * called directly from C#, check the error messages that reach Lua, and check the example host's
 * exit codes.
 */
namespace Tests
{
    using System;
    using System.IO;
    using System.Text;
    using KeraLua;
    using QRCoder;
    using Xunit;
    using XLua;
    using XLua.CSObjectWrap;

    public class WrapTests
    {
        private readonly Lua lua = new Lua();

        public WrapTests()
        {
            lua.Encoding = Encoding.UTF8;
            QRCoderQRCodeGeneratorWrap.__Register(lua.Handle);
        }

        // Runs the chunk and gives the object it returns, or else its result or error as text.
        private object Run(string chunk)
        {
            lua.LoadString(chunk);
            lua.PCall(0, 1, 0);
            // FastGetCSObj gives null for anything but a pushed object, so numbers, strings and
            // error messages fall through to ToString, and a count of 0 comes back as "0".
            return ObjectTranslatorPool.Instance.Find(lua.Handle).FastGetCSObj(lua.Handle, -1) ?? lua.ToString(-1);
        }

        private static byte[] Raw(object data)
        {
            // Comparing the uncompressed byte arrays compares two codes by content rather than by
            // reference.
            return ((QRCodeData)data).GetRawData(QRCodeData.Compression.Uncompressed);
        }

        [Fact]
        public void CreatesGeneratorBothWays()
        {
            Assert.IsType<QRCodeGenerator>(Run("return CS.QRCoder.QRCodeGenerator()"));
            Assert.IsType<QRCodeGenerator>(Run("return CS.QRCoder.QRCodeGenerator:New()"));
            Assert.Equal("invalid arguments to QRCoder.QRCodeGenerator constructor!", Run("return CS.QRCoder.QRCodeGenerator:New(1)"));
        }

        [Fact]
        public void CreatesQrCodeFromText()
        {
            QRCodeData expected = new QRCodeGenerator().CreateQrCode("Grüße", QRCodeGenerator.ECCLevel.H);
            // ECC level 3 arrives as a Lua integer, which GetObject turns into the enum; the test
            // expects it to match ECCLevel.H.
            Assert.Equal(Raw(expected), Raw(Run("return CS.QRCoder.QRCodeGenerator():CreateQrCode('Grüße', 3)")));
            // The requested version 5.9 is cut toward zero by xlua_tointeger, so the code has
            // version 5.
            QRCodeData data = (QRCodeData)Run("return CS.QRCoder.QRCodeGenerator():CreateQrCode('v', 1, false, false, 0, 5.9)");
            Assert.Equal(5, data.Version);
        }

        [Fact]
        public void ReportsTextErrorsToLua()
        {
            Assert.StartsWith("c# exception:", (string)Run("return CS.QRCoder.QRCodeGenerator():CreateQrCode(nil, 1)"));
            // 'M' is a string, not an integer, so it is not accepted as an ECC level and no
            // overload matches.
            Assert.Equal("invalid arguments to QRCoder.QRCodeGenerator.CreateQrCode!", Run("return CS.QRCoder.QRCodeGenerator():CreateQrCode('x', 'M')"));
        }

        [Fact]
        public void CreatesQrCodeFromPayload()
        {
            PayloadGenerator.Url url = new PayloadGenerator.Url("https://example.com");
            // Push gives the C# object to Lua as userdata, and the global lets the chunk pass it
            // to CreateQrCode.
            ObjectTranslatorPool.Instance.Find(lua.Handle).Push(lua.Handle, url);
            lua.SetGlobal("url");
            QRCodeGenerator generator = new QRCodeGenerator();
            Assert.Equal(Raw(generator.CreateQrCode(url)), Raw(Run("return CS.QRCoder.QRCodeGenerator():CreateQrCode(url)")));
            Assert.Equal(Raw(generator.CreateQrCode(url, QRCodeGenerator.ECCLevel.H)), Raw(Run("return CS.QRCoder.QRCodeGenerator():CreateQrCode(url, 3)")));
        }

        [Fact]
        public void DisposeReturnsNothing()
        {
            // select counts the results, so "0" means Dispose returned no values.
            Assert.Equal("0", Run("return select('#', CS.QRCoder.QRCodeGenerator():Dispose())"));
        }

        [Fact]
        public void ExampleRunsScript()
        {
            Assert.Equal(0, Example.Program.Main(new[] { "../../../../example/qr.lua", "Grüße" }));
            string script = Path.GetTempFileName();
            File.WriteAllText(script, "return CS.QRCoder.QRCodeGenerator():CreateQrCode(1)");
            StringWriter error = new StringWriter();
            Console.SetError(error);
            // With a number where text is expected, PCall fails, so Main writes the message to the
            // redirected error stream and returns 1.
            Assert.Equal(1, Example.Program.Main(new[] { script }));
            Assert.Contains("invalid arguments to QRCoder.QRCodeGenerator.CreateQrCode!", error.ToString());
        }
    }
}
