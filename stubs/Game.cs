// Stand-in for the game's own classes; each method runs its plain body through the hooks added to it.
using System.Collections.Generic;

public class RainWorld
{
    public void OnModsInit() => On.HookChain.Build(On.RainWorld.OnModsInit, new On.RainWorld.orig_OnModsInit(self => { }))(this);
}

public static class ModManager
{
    public static bool MSC, DLCShared, Watcher;
}

public class PlacedObject
{
    public Type type;
    public Data data;

    public void GenerateEmptyData() => On.HookChain.Build(On.PlacedObject.GenerateEmptyData,
        new On.PlacedObject.orig_GenerateEmptyData(self => self.data = new Data(self)))(this);

    /// <summary>
    /// Entries here are bare objects compared by reference, whereas the game's Type is an
    /// extensible enum whose entries carry names and compare by value.
    /// </summary>
    public class Type
    {
        public static readonly Type SeedCob = new(), DangleFruit = new(), FlareBomb = new(), PuffBall = new(), WaterNut = new(),
            JellyFish = new(), KarmaFlower = new(), Mushroom = new(), FirecrackerPlant = new(), VultureGrub = new(),
            DeadVultureGrub = new(), Lantern = new(), SlimeMold = new(), FlyLure = new(), SporePlant = new(), NeedleEgg = new(),
            BubbleGrass = new(), Hazer = new(), DeadHazer = new(), LightSource = new();
    }

    public class Data(PlacedObject owner)
    {
        public PlacedObject owner = owner;
    }

    public class ConsumableObjectData : Data
    {
        public int minRegen, maxRegen;

        public ConsumableObjectData(PlacedObject owner) : base(owner) => On.HookChain.Build(On.PlacedObject.ConsumableObjectData.ctor,
            new On.PlacedObject.ConsumableObjectData.orig_ctor((self, _) => (self.minRegen, self.maxRegen) = (2, 3)))(this, owner);

        // The game's plain saved form is "minRegen~maxRegen".
        public void FromString(string s) => On.HookChain.Build(On.PlacedObject.ConsumableObjectData.FromString,
            new On.PlacedObject.ConsumableObjectData.orig_FromString((self, text) =>
                (self.minRegen, self.maxRegen) = (int.Parse(text.Split('~')[0]), int.Parse(text.Split('~')[1]))))(this, s);
    }
}

public class DLCSharedEnums
{
    public class PlacedObjectType
    {
        public static readonly PlacedObject.Type GooieDuck = new(), LillyPuck = new(), GlowWeed = new(), DandelionPeach = new();
    }
}

public class AbstractConsumable
{
    public int minCycles, maxCycles;
    public bool isConsumed;

    public void Consume() => On.HookChain.Build(On.AbstractConsumable.Consume,
        new On.AbstractConsumable.orig_Consume(self => self.isConsumed = true))(this);
}

public class CreatureTemplate
{
    public Type type;
    public CreatureTemplate ancestor;

    public CreatureTemplate TopAncestor() => ancestor?.TopAncestor() ?? this;

    public class Type
    {
        public static readonly Type CicadaA = new(), CicadaB = new(), TubeWorm = new(), Hazer = new(), NoodleFly = new(),
            JetFish = new(), SmallCentipede = new(), VultureGrub = new(), Spider = new(), LanternMouse = new(), GreenLizard = new();
    }
}

public class AbstractCreature
{
    public CreatureTemplate creatureTemplate;
}

public class SaveState
{
    public List<AbstractCreature> respawnCreatures = [];

    public void AddCreatureToRespawn(AbstractCreature crit) => On.HookChain.Build(On.SaveState.AddCreatureToRespawn,
        new On.SaveState.orig_AddCreatureToRespawn((self, c) => self.respawnCreatures.Add(c)))(this, crit);
}

namespace MoreSlugcats
{
    public class MoreSlugcatsEnums
    {
        public class PlacedObjectType
        {
            public static readonly PlacedObject.Type Germinator = new(), MoonCloak = new(), HRGuard = new();
        }
    }

    public static class Kelp
    {
        public static readonly CreatureTemplate.Type KelpCreature = new();

        public static bool IsKelpCreature(CreatureTemplate.Type type) => type == KelpCreature;
    }
}

namespace Watcher
{
    public class WatcherEnums
    {
        public class PlacedObjectType
        {
            public static readonly PlacedObject.Type RottenDangleFruit = new(), RottenSeedCob = new();
        }
    }
}

namespace RWCustom
{
    public static class Custom { }
}
