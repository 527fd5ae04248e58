// The host's part, which the game does: it creates the Lua state, registers the wrap and runs a
// Lua script, handing it the further arguments. A QR code that the script returns is printed.
namespace Example
{
    using System;
    using System.Text;
    using KeraLua;
    using QRCoder;
    using XLua;
    using XLua.CSObjectWrap;

    public static class Program
    {
        public static int Main(string[] args)
        {
            using (Lua lua = new Lua())
            {
                lua.Encoding = Encoding.UTF8;
                QRCoderQRCodeGeneratorWrap.__Register(lua.Handle);
                if (lua.LoadFile(args[0]) == LuaStatus.OK)
                {
                    for (int i = 1; i < args.Length; i++)
                    {
                        lua.PushString(args[i]);
                    }
                    if (lua.PCall(args.Length - 1, 1, 0) == LuaStatus.OK)
                    {
                        QRCodeData data = ObjectTranslatorPool.Instance.Find(lua.Handle).FastGetCSObj(lua.Handle, -1) as QRCodeData;
                        if (data != null)
                        {
                            Console.WriteLine(new AsciiQRCode(data).GetGraphic(1));
                        }
                        return 0;
                    }
                }
                Console.Error.WriteLine(lua.ToString(-1));
                return 1;
            }
        }
    }
}
