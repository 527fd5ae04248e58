/*
 * Exposes QRCoder.QRCodeGenerator to Lua through xLua: `__Register` attaches the instance methods
 * CreateQrCode and Dispose and a class-level New constructor to the type's Lua-side registration.
 * Each callback looks up the ObjectTranslator for the calling Lua state, reads its arguments from
 * the Lua stack, calls the generator and pushes any result back as the callback's return count.
 * Instance callbacks take the generator from stack slot 1, so Lua code gets one from New first and
 * then calls methods on it. A C# exception becomes a Lua error prefixed "c# exception:", and
 * arguments that match no accepted shape raise an "invalid arguments" error.
 */
namespace XLua.CSObjectWrap
{
    using System;
    using XLua;

    public class QRCoderQRCodeGeneratorWrap
    {
        public QRCoderQRCodeGeneratorWrap()
        {
        }

        /// <summary>
        /// The counts handed to BeginObjectRegister (2 methods) and BeginClassRegister (1 function)
        /// match the RegisterFunc calls that follow, so adding or removing a registered function
        /// means changing these numbers too.
        /// </summary>
        public static void __Register(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            System.Type type = typeof(QRCoder.QRCodeGenerator);
            Utils.BeginObjectRegister(type, L, translator, 0, 2, 0, 0, -1);
            Utils.RegisterFunc(L, -3, "CreateQrCode", _m_CreateQrCode);
            Utils.RegisterFunc(L, -3, "Dispose", _m_Dispose);
            Utils.EndObjectRegister(type, L, translator, null, null, null, null, null);
            // `__CreateInstance` is given here and also registered as "New" on the next line, so
            // constructing the type from Lua runs the same callback either way.
            Utils.BeginClassRegister(type, L, __CreateInstance, 1, 0, 0);
            Utils.RegisterFunc(L, -4, "New", __CreateInstance);
            Utils.EndClassRegister(type, L, translator);
        }

        [XLua.LuaDLL.MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int __CreateInstance(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // Only a stack of exactly one value is accepted, because the parameterless
                // constructor is the only one exposed; any extra Lua argument skips this branch
                // and reaches the invalid-arguments error below.
                if (XLua.LuaDLL.Lua.lua_gettop(L) == 1)
                {
                    QRCoder.QRCodeGenerator gen_ret = new QRCoder.QRCodeGenerator();
                    // Push hands Lua a reference to the new generator, and returning 1 tells Lua
                    // that one result is on the stack.
                    translator.Push(L, gen_ret);
                    return 1;
                }
            }
            catch (System.Exception gen_e)
            {
                // The error text includes the exception's full string form, so the Lua side sees
                // both the message and the C# stack trace.
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return XLua.LuaDLL.Lua.luaL_error(L, "invalid arguments to QRCoder.QRCodeGenerator constructor!");
        }

        [XLua.LuaDLL.MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_CreateQrCode(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // Slot 1 is the receiver of a colon call such as `gen:CreateQrCode(...)`. If that
                // slot holds something else, the cast or the call throws and the catch below turns
                // it into a Lua error.
                QRCoder.QRCodeGenerator gen_to_be_invoked = (QRCoder.QRCodeGenerator)translator.FastGetCSObj(L, 1);

                {
                    // Overloads are chosen by stack size, counting the receiver, and then by
                    // argument types, in this order: 2, 3 (payload), 7, 6, 5, 4, 3 (text). For
                    // example, `gen:CreateQrCode("hi", level)` gives a count of 3. The payload
                    // test fails on a string, so the call lands in the text branch near the end
                    // with forceUtf8 false, utf8BOM false, EciMode.Default and requestedVersion
                    // -1.
                    int __gen_param_count = XLua.LuaDLL.Lua.lua_gettop(L);
                    if (__gen_param_count == 2 && translator.Assignable<QRCoder.PayloadGenerator.Payload>(L, 2))
                    {
                        QRCoder.PayloadGenerator.Payload payloadData = (QRCoder.PayloadGenerator.Payload)translator.GetObject(L, 2, typeof(QRCoder.PayloadGenerator.Payload));
                        
                        QRCoder.QRCodeData gen_ret = gen_to_be_invoked.CreateQrCode( payloadData );
                        translator.Push(L, gen_ret);
                        return 1;
                    }
                    // This branch is tried before the three-argument text branch, so for a count
                    // of 3 a payload object in slot 2 takes priority.
                    if (__gen_param_count == 3 && translator.Assignable<QRCoder.PayloadGenerator.Payload>(L, 2) && translator.Assignable<QRCoder.QRCodeGenerator.ECCLevel>(L, 3))
                    {
                        QRCoder.PayloadGenerator.Payload payloadData = (QRCoder.PayloadGenerator.Payload)translator.GetObject(L, 2, typeof(QRCoder.PayloadGenerator.Payload));
                        QRCoder.QRCodeGenerator.ECCLevel eccLevel;translator.Get(L, 3, out eccLevel);
                        
                        QRCoder.QRCodeData gen_ret = gen_to_be_invoked.CreateQrCode( payloadData, eccLevel );
                        translator.Push(L, gen_ret);
                        return 1;
                    }
                    // The full text overload takes text, ECC level, two booleans, ECI mode and a
                    // version number. The shorter counts below drop trailing arguments and fill
                    // them with the same defaults.
                    if (__gen_param_count == 7)
                    {
                        // Slot 2 may be nil as well as a string. Whatever lua_tostring returns for
                        // it is passed on as plainText.
                        if ((XLua.LuaDLL.Lua.lua_isnil(L, 2) || XLua.LuaDLL.Lua.lua_type(L, 2) == XLua.LuaTypes.LUA_TSTRING))
                        {
		                    // The two flags must be real Lua booleans. Passing 0 or 1 fails the
		                    // LUA_TBOOLEAN checks, and the call ends in the invalid-arguments
		                    // error.
		                    if(translator.Assignable<QRCoder.QRCodeGenerator.ECCLevel>(L, 3) && XLua.LuaDLL.Lua.lua_type(L, 4) == XLua.LuaTypes.LUA_TBOOLEAN && XLua.LuaDLL.Lua.lua_type(L, 5) == XLua.LuaTypes.LUA_TBOOLEAN && translator.Assignable<QRCoder.QRCodeGenerator.EciMode>(L, 6) && XLua.LuaDLL.Lua.lua_type(L, 7) == XLua.LuaTypes.LUA_TNUMBER)
		                    {
                                string plainText  = XLua.LuaDLL.Lua.lua_tostring(L, 2);
                                QRCoder.QRCodeGenerator.ECCLevel eccLevel;translator.Get(L, 3, out eccLevel);
                                bool forceUtf8 = XLua.LuaDLL.Lua.lua_toboolean(L, 4);
                                bool utf8BOM = XLua.LuaDLL.Lua.lua_toboolean(L, 5);
                                QRCoder.QRCodeGenerator.EciMode eciMode;translator.Get(L, 6, out eciMode);
                                // The Lua number is read as an integer and narrowed to int before
                                // it is used as the requested version.
                                int requestedVersion = (int)XLua.LuaDLL.Lua.xlua_tointeger(L, 7);
                                
                                QRCoder.QRCodeData gen_ret = gen_to_be_invoked.CreateQrCode( plainText, eccLevel, forceUtf8, utf8BOM, eciMode, requestedVersion );
                                translator.Push(L, gen_ret);
                                return 1;
                            }
                        }
                    }
                    if (__gen_param_count == 6)
                    {
                        if ((XLua.LuaDLL.Lua.lua_isnil(L, 2) || XLua.LuaDLL.Lua.lua_type(L, 2) == XLua.LuaTypes.LUA_TSTRING))
                        {
		                    if(translator.Assignable<QRCoder.QRCodeGenerator.ECCLevel>(L, 3) && XLua.LuaDLL.Lua.lua_type(L, 4) == XLua.LuaTypes.LUA_TBOOLEAN && XLua.LuaDLL.Lua.lua_type(L, 5) == XLua.LuaTypes.LUA_TBOOLEAN && translator.Assignable<QRCoder.QRCodeGenerator.EciMode>(L, 6))
		                    {
                                string plainText  = XLua.LuaDLL.Lua.lua_tostring(L, 2);
                                QRCoder.QRCodeGenerator.ECCLevel eccLevel;translator.Get(L, 3, out eccLevel);
                                bool forceUtf8 = XLua.LuaDLL.Lua.lua_toboolean(L, 4);
                                bool utf8BOM = XLua.LuaDLL.Lua.lua_toboolean(L, 5);
                                QRCoder.QRCodeGenerator.EciMode eciMode;translator.Get(L, 6, out eciMode);
                                // An omitted version becomes -1, the same value every shorter
                                // overload below passes.
                                int requestedVersion = -1;
                                
                                QRCoder.QRCodeData gen_ret = gen_to_be_invoked.CreateQrCode( plainText, eccLevel, forceUtf8, utf8BOM, eciMode, requestedVersion );
                                translator.Push(L, gen_ret);
                                return 1;
                            }
                        }
                    }
                    if (__gen_param_count == 5)
                    {
                        if ((XLua.LuaDLL.Lua.lua_isnil(L, 2) || XLua.LuaDLL.Lua.lua_type(L, 2) == XLua.LuaTypes.LUA_TSTRING))
                        {
		                    if(translator.Assignable<QRCoder.QRCodeGenerator.ECCLevel>(L, 3) && XLua.LuaDLL.Lua.lua_type(L, 4) == XLua.LuaTypes.LUA_TBOOLEAN && XLua.LuaDLL.Lua.lua_type(L, 5) == XLua.LuaTypes.LUA_TBOOLEAN)
		                    {
                                string plainText  = XLua.LuaDLL.Lua.lua_tostring(L, 2);
                                QRCoder.QRCodeGenerator.ECCLevel eccLevel;translator.Get(L, 3, out eccLevel);
                                bool forceUtf8 = XLua.LuaDLL.Lua.lua_toboolean(L, 4);
                                bool utf8BOM = XLua.LuaDLL.Lua.lua_toboolean(L, 5);
                                // With no ECI argument, EciMode.Default is used, as in the four-
                                // and three-argument branches.
                                QRCoder.QRCodeGenerator.EciMode eciMode= QRCoder.QRCodeGenerator.EciMode.Default;
                                int requestedVersion = -1;
                                
                                QRCoder.QRCodeData gen_ret = gen_to_be_invoked.CreateQrCode( plainText, eccLevel, forceUtf8, utf8BOM, eciMode, requestedVersion );
                                translator.Push(L, gen_ret);
                                return 1;
                            }
                        }
                    }
                    if (__gen_param_count == 4)
                    {
                        if ((XLua.LuaDLL.Lua.lua_isnil(L, 2) || XLua.LuaDLL.Lua.lua_type(L, 2) == XLua.LuaTypes.LUA_TSTRING))
                        {
		                    if(translator.Assignable<QRCoder.QRCodeGenerator.ECCLevel>(L, 3) && XLua.LuaDLL.Lua.lua_type(L, 4) == XLua.LuaTypes.LUA_TBOOLEAN)
		                    {
                                string plainText  = XLua.LuaDLL.Lua.lua_tostring(L, 2);
                                QRCoder.QRCodeGenerator.ECCLevel eccLevel;translator.Get(L, 3, out eccLevel);
                                bool forceUtf8 = XLua.LuaDLL.Lua.lua_toboolean(L, 4);
                                // With only forceUtf8 given, utf8BOM falls back to false.
                                bool utf8BOM = false;
                                QRCoder.QRCodeGenerator.EciMode eciMode= QRCoder.QRCodeGenerator.EciMode.Default;
                                int requestedVersion = -1;
                                
                                QRCoder.QRCodeData gen_ret = gen_to_be_invoked.CreateQrCode( plainText, eccLevel, forceUtf8, utf8BOM, eciMode, requestedVersion );
                                translator.Push(L, gen_ret);
                                return 1;
                            }
                        }
                    }
                    if (__gen_param_count == 3)
                    {
                        if ((XLua.LuaDLL.Lua.lua_isnil(L, 2) || XLua.LuaDLL.Lua.lua_type(L, 2) == XLua.LuaTypes.LUA_TSTRING))
                        {
		                    if(translator.Assignable<QRCoder.QRCodeGenerator.ECCLevel>(L, 3))
		                    {
                                string plainText  = XLua.LuaDLL.Lua.lua_tostring(L, 2);
                                QRCoder.QRCodeGenerator.ECCLevel eccLevel;translator.Get(L, 3, out eccLevel);
                                // Both encoding flags default to false when only text and ECC
                                // level are supplied.
                                bool forceUtf8 = false;
                                bool utf8BOM = false;
                                QRCoder.QRCodeGenerator.EciMode eciMode= QRCoder.QRCodeGenerator.EciMode.Default;
                                int requestedVersion = -1;
                                
                                QRCoder.QRCodeData gen_ret = gen_to_be_invoked.CreateQrCode( plainText, eccLevel, forceUtf8, utf8BOM, eciMode, requestedVersion );
                                translator.Push(L, gen_ret);
                                return 1;
                            }
                        }
                    }
                    
                }
            }
            catch (System.Exception gen_e)
            {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            // Reached when no branch matched, for example eight arguments, a non-string text
            // value, or numbers where booleans are expected.
            return XLua.LuaDLL.Lua.luaL_error(L, "invalid arguments to QRCoder.QRCodeGenerator.CreateQrCode!");
        }
        
        [XLua.LuaDLL.MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_Dispose(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // As with CreateQrCode, slot 1 is the receiver. Extra Lua arguments are not
                // checked and are simply ignored.
                QRCoder.QRCodeGenerator gen_to_be_invoked = (QRCoder.QRCodeGenerator)translator.FastGetCSObj(L, 1);

                {
                    gen_to_be_invoked.Dispose(  );
                    
                    // Dispose pushes nothing, so the callback reports zero results to Lua.
                    return 0;
                }
            }
            catch (System.Exception gen_e)
            {
                // Dispose has no invalid-arguments path, because it accepts any stack size. Only a
                // thrown exception becomes a Lua error here.
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
    }
}
