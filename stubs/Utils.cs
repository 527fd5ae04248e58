// Stand-in for xLua's registration helpers: only the members that the wrap calls, on KeraLua.
namespace XLua
{
    using System;
    using KeraLua;

    public static class Utils
    {
        // Leaves the method table, the getter table and the setter table: the methods are at -3.
        public static void BeginObjectRegister(Type type, IntPtr L, ObjectTranslator translator, int metaCount, int methodCount, int getterCount, int setterCount, int typeId)
        {
            Lua lua = Lua.FromIntPtr(L);
            lua.CreateTable(0, methodCount);
            lua.CreateTable(0, getterCount);
            lua.CreateTable(0, setterCount);
        }

        // The metatable that Push gives objects of this type looks their methods up in the method table.
        public static void EndObjectRegister(Type type, IntPtr L, ObjectTranslator translator, object indexer, object newIndexer, object baseType, object arrayIndexer, object arrayNewIndexer)
        {
            Lua lua = Lua.FromIntPtr(L);
            lua.Pop(2);
            lua.NewMetaTable(type.FullName);
            lua.Insert(-2);
            lua.SetField(-2, "__index");
            lua.Pop(1);
        }

        // Leaves the static table, its metatable, whose __call is the creator, and the getter and
        // setter tables: the static table is at -4.
        public static void BeginClassRegister(Type type, IntPtr L, LuaDLL.lua_CSFunction creator, int classFieldCount, int getterCount, int setterCount)
        {
            Lua lua = Lua.FromIntPtr(L);
            lua.CreateTable(0, classFieldCount);
            lua.NewTable();
            PushFunction(L, creator);
            lua.SetField(-2, "__call");
            lua.CreateTable(0, getterCount);
            lua.CreateTable(0, setterCount);
        }

        // Scripts reach the static table as CS.<namespace>.<name>.
        public static void EndClassRegister(Type type, IntPtr L, ObjectTranslator translator)
        {
            Lua lua = Lua.FromIntPtr(L);
            lua.Pop(2);
            lua.SetMetaTable(-2);
            lua.PushGlobalTable();
            foreach (string name in ("CS." + type.Namespace).Split('.'))
            {
                lua.GetSubTable(-1, name);
                lua.Remove(-2);
            }
            lua.Insert(-2);
            lua.SetField(-2, type.Name);
            lua.Pop(1);
        }

        public static void RegisterFunc(IntPtr L, int index, string name, LuaDLL.lua_CSFunction function)
        {
            Lua lua = Lua.FromIntPtr(L);
            index = lua.AbsIndex(index);
            PushFunction(L, function);
            lua.SetField(index, name);
        }

        // Pushes the Lua function that calls the C# function and raises the error it left.
        private static void PushFunction(IntPtr L, LuaDLL.lua_CSFunction function)
        {
            Lua lua = Lua.FromIntPtr(L);
            LuaFunction callback = function.Invoke;
            ObjectTranslatorPool.Instance.Find(L).functions.Add(callback);
            lua.GetField(LuaRegistry.Index, ObjectTranslator.Checked);
            lua.PushCFunction(callback);
            lua.Call(1, 1);
        }
    }
}
