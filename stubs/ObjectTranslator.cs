// Stand-in for xLua's object translator: only the members that the wrap calls, on KeraLua.
namespace XLua
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using KeraLua;

    public class ObjectTranslatorPool
    {
        public static readonly ObjectTranslatorPool Instance = new ObjectTranslatorPool();

        private readonly ConditionalWeakTable<Lua, ObjectTranslator> translators = new ConditionalWeakTable<Lua, ObjectTranslator>();

        // The one translator of the state that L belongs to, made on first use.
        public ObjectTranslator Find(IntPtr L)
        {
            return translators.GetValue(Lua.FromIntPtr(L).MainThread, lua => new ObjectTranslator(lua));
        }
    }

    public class ObjectTranslator
    {
        internal const string ErrorMark = "xlua_error_mark";
        internal const string Checked = "xlua_checked";

        // Gives the error mark and a function that wraps a C# function in the Lua function that
        // raises the error that luaL_error left as the C# function's results.
        private const string CheckChunk = @"
local mark = {}
local function raise(...)
    if select('#', ...) == 2 and ... == mark then
        error(select(2, ...), 0)
    end
    return ...
end
return mark, function(f)
    return function(...)
        return raise(f(...))
    end
end";

        // The objects pushed to Lua, by the address of their userdata.
        private readonly Dictionary<IntPtr, object> objects = new Dictionary<IntPtr, object>();

        // The delegates handed to Lua, kept while the state lives.
        internal readonly List<LuaFunction> functions = new List<LuaFunction>();

        public ObjectTranslator(Lua lua)
        {
            lua.LoadString(CheckChunk);
            lua.Call(0, 2);
            lua.SetField((int)LuaRegistry.Index, Checked);
            lua.SetField((int)LuaRegistry.Index, ErrorMark);
        }

        public void Push(IntPtr L, object obj)
        {
            Lua lua = Lua.FromIntPtr(L);
            if (obj == null)
            {
                lua.PushNil();
                return;
            }
            objects[lua.NewUserData(1)] = obj;
            lua.SetMetaTable(obj.GetType().FullName);
            // Anchored in the registry, the userdata is never freed, so its address stays its own.
            lua.PushCopy(-1);
            lua.Ref(LuaRegistry.Index);
        }

        public object FastGetCSObj(IntPtr L, int index)
        {
            Lua lua = Lua.FromIntPtr(L);
            object obj;
            return lua.Type(index) == LuaType.UserData && objects.TryGetValue(lua.ToUserData(index), out obj) ? obj : null;
        }

        // A pushed object of type T, or a Lua integer where T is an enum.
        public bool Assignable<T>(IntPtr L, int index)
        {
            return FastGetCSObj(L, index) is T || typeof(T).IsEnum && Lua.FromIntPtr(L).IsInteger(index);
        }

        public object GetObject(IntPtr L, int index, Type type)
        {
            Lua lua = Lua.FromIntPtr(L);
            return type.IsEnum && lua.IsInteger(index) ? Enum.ToObject(type, lua.ToInteger(index)) : FastGetCSObj(L, index);
        }

        public void Get<T>(IntPtr L, int index, out T value)
        {
            value = (T)GetObject(L, index, typeof(T));
        }
    }
}
