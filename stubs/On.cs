// Stand-in for the game's generated hook assembly (On.*): the hooked methods' delegates and lists.
using System;
using System.Linq;
using System.Linq.Expressions;

namespace On
{
    public static class HookChain
    {
        // The last hook added runs first; each one's orig is the chain added before it, down to the game's body.
        public static T Build<T>(Delegate hooks, T body) where T : Delegate
        {
            foreach (var hook in hooks?.GetInvocationList() ?? [])
            {
                var args = typeof(T).GetMethod("Invoke").GetParameters().Select(p => Expression.Parameter(p.ParameterType)).ToArray();
                body = Expression.Lambda<T>(Expression.Invoke(Expression.Constant(hook), [Expression.Constant(body), .. args]), args).Compile();
            }
            return body;
        }
    }

    public static class RainWorld
    {
        public delegate void orig_OnModsInit(global::RainWorld self);
        public delegate void hook_OnModsInit(orig_OnModsInit orig, global::RainWorld self);
        /// <summary>
        /// A plain field here, so its invocation list can be read, whereas the generated On classes
        /// declare an event whose add and remove install or remove the detour.
        /// </summary>
        public static hook_OnModsInit OnModsInit;
    }

    public static class PlacedObject
    {
        public delegate void orig_GenerateEmptyData(global::PlacedObject self);
        public delegate void hook_GenerateEmptyData(orig_GenerateEmptyData orig, global::PlacedObject self);
        public static hook_GenerateEmptyData GenerateEmptyData;

        public static class ConsumableObjectData
        {
            public delegate void orig_ctor(global::PlacedObject.ConsumableObjectData self, global::PlacedObject owner);
            public delegate void hook_ctor(orig_ctor orig, global::PlacedObject.ConsumableObjectData self, global::PlacedObject owner);
            public static hook_ctor ctor;

            public delegate void orig_FromString(global::PlacedObject.ConsumableObjectData self, string s);
            public delegate void hook_FromString(orig_FromString orig, global::PlacedObject.ConsumableObjectData self, string s);
            public static hook_FromString FromString;
        }
    }

    public static class AbstractConsumable
    {
        public delegate void orig_Consume(global::AbstractConsumable self);
        public delegate void hook_Consume(orig_Consume orig, global::AbstractConsumable self);
        public static hook_Consume Consume;
    }

    public static class SaveState
    {
        public delegate void orig_AddCreatureToRespawn(global::SaveState self, global::AbstractCreature crit);
        public delegate void hook_AddCreatureToRespawn(orig_AddCreatureToRespawn orig, global::SaveState self, global::AbstractCreature crit);
        public static hook_AddCreatureToRespawn AddCreatureToRespawn;
    }

    public static class Map { }
}
