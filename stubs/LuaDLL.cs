// Stand-in for xLua, which no registry serves: only the members that the wrap calls, on KeraLua.
namespace XLua
{
    public enum LuaTypes
    {
        LUA_TBOOLEAN = 1,
        LUA_TNUMBER = 3,
        LUA_TSTRING = 4,
    }
}

namespace XLua.LuaDLL
{
    using System;
    using System.Text;
    using KeraLua;

    public delegate int lua_CSFunction(IntPtr L);

    [AttributeUsage(AttributeTargets.Method)]
    public class MonoPInvokeCallbackAttribute : Attribute
    {
        public MonoPInvokeCallbackAttribute(Type type)
        {
        }
    }

    public static class Lua
    {
        public static int lua_gettop(IntPtr L)
        {
            return KeraLua.Lua.FromIntPtr(L).GetTop();
        }

        public static bool lua_isnil(IntPtr L, int index)
        {
            return KeraLua.Lua.FromIntPtr(L).IsNil(index);
        }

        public static LuaTypes lua_type(IntPtr L, int index)
        {
            return (LuaTypes)KeraLua.Lua.FromIntPtr(L).Type(index);
        }

        // Gives null for nil and reads the Lua string as UTF-8.
        public static string lua_tostring(IntPtr L, int index)
        {
            byte[] bytes = KeraLua.Lua.FromIntPtr(L).ToBuffer(index, false);
            return bytes == null ? null : Encoding.UTF8.GetString(bytes);
        }

        public static bool lua_toboolean(IntPtr L, int index)
        {
            return KeraLua.Lua.FromIntPtr(L).ToBoolean(index);
        }

        // A fractional number is cut toward zero, 5.9 to 5.
        public static long xlua_tointeger(IntPtr L, int index)
        {
            KeraLua.Lua lua = KeraLua.Lua.FromIntPtr(L);
            return lua.IsInteger(index) ? lua.ToInteger(index) : (long)lua.ToNumber(index);
        }

        // Managed code must not raise a Lua error itself: this leaves the error mark and the
        // message as the function's two results, and the Lua side of every function that the
        // stand-in hands Lua raises the error once the C# function has returned.
        public static int luaL_error(IntPtr L, string message)
        {
            KeraLua.Lua lua = KeraLua.Lua.FromIntPtr(L);
            lua.GetField(LuaRegistry.Index, ObjectTranslator.ErrorMark);
            lua.PushBuffer(Encoding.UTF8.GetBytes(message));
            return 2;
        }
    }
}
