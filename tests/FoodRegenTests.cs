/*
 * Tests the FoodRegen plug-in against the stubbed game: a static constructor loads it once, takes
 * its registered options and sets a 4~6 regrowth range, and the tests then drive stubbed game and
 * menu calls so their results pass through the plug-in's hooks. The options and the static hook
 * fields are shared by all tests. Set writes values through BoxedValue, as the menu does. Tests
 * that turn on a ModManager flag turn it off again at their end.
 */
using System.Linq;
using System.Reflection;
using BepInEx;
using FoodRegen;
using Menu.Remix.MixedUI;
using Xunit;

public class FoodRegenTests
{
    private static readonly OptionInterface Options;

    // The plug-in is loaded once, as the loader and the game do, and its range set as the menu would.
    static FoodRegenTests()
    {
        var plugin = new FoodRegenMain();
        typeof(FoodRegenMain).GetMethod("OnEnable", BindingFlags.Instance | BindingFlags.NonPublic)!.Invoke(plugin, null);
        new RainWorld().OnModsInit();
        Options = MachineConnector.GetRegisteredOI(typeof(FoodRegenMain).GetCustomAttribute<BepInPlugin>()!.GUID);
        // 4~6 differs from the stub's own 2~3 default and from the 5~9 loaded below, so a match
        // can only come from the options.
        Set("MinRegenCycles", 4);
        Set("MaxRegenCycles", 6);
    }

    private static void Set(string key, object value) => Options.config.configurables[key].BoxedValue = value;

    private static PlacedObject.Data Generate(PlacedObject.Type type)
    {
        var placed = new PlacedObject { type = type };
        placed.GenerateEmptyData();
        return placed.data;
    }

    [Fact]
    public void LoadAddsEachHookOnceAndRegistersTheOptions()
    {
        // This is the second OnModsInit after the static constructor's, so one entry in each list
        // shows that a repeat adds nothing.
        new RainWorld().OnModsInit();
        Assert.All(new System.Delegate[] { On.RainWorld.OnModsInit, On.PlacedObject.GenerateEmptyData, On.PlacedObject.ConsumableObjectData.ctor,
            On.PlacedObject.ConsumableObjectData.FromString, On.AbstractConsumable.Consume, On.SaveState.AddCreatureToRespawn },
            hooks => Assert.Single(hooks.GetInvocationList()));
        Assert.Equal(["MinRegenCycles", "MaxRegenCycles", "AffectsCreatures"], Options.config.configurables.Keys);
    }

    [Fact]
    public void MenuStacksItsItemsAndBindsEachOption()
    {
        Options.Initialize();
        var tab = Assert.Single(Options.Tabs);
        var configurables = Options.config.configurables;
        Assert.Equal("Options", tab.name);
        // Ten items are stacked down from y 550 in steps of 30, the last at 550 - 30 * 9 = 280.
        Assert.Equal(Enumerable.Range(0, 10).Select(i => 550f - 30 * i), tab.items.Select(item => item.pos.y));
        // The sliders must appear in this order, the minimum's first.
        Assert.Equal([configurables["MinRegenCycles"], configurables["MaxRegenCycles"]], tab.items.OfType<OpSlider>().Select(slider => slider.cfg));
        Assert.Same(configurables["AffectsCreatures"], Assert.Single(tab.items.OfType<OpCheckBox>()).cfg);
    }

    [Fact]
    public void PlacedFoodTakesTheOptionsRange()
    {
        var owner = new PlacedObject();
        var food = Assert.IsType<PlacedObject.ConsumableObjectData>(Generate(PlacedObject.Type.SeedCob));
        var built = new PlacedObject.ConsumableObjectData(owner);
        var loaded = new PlacedObject.ConsumableObjectData(owner);
        loaded.FromString("5~9");
        // Generated, constructed and loaded data all end at 4~6, replacing both the constructor's
        // 2~3 and the parsed 5~9.
        foreach (var data in new[] { food, built, loaded })
            Assert.Equal((4, 6), (data.minRegen, data.maxRegen));
        Assert.IsType<PlacedObject.Data>(Generate(PlacedObject.Type.LightSource));
        Assert.IsType<PlacedObject.Data>(Generate(DLCSharedEnums.PlacedObjectType.GooieDuck));
        // GooieDuck becomes food only with DLCShared on; the flag is reset so later tests see it
        // off.
        ModManager.DLCShared = true;
        Assert.IsType<PlacedObject.ConsumableObjectData>(Generate(DLCSharedEnums.PlacedObjectType.GooieDuck));
        ModManager.DLCShared = false;
    }

    [Fact]
    public void EatenFoodWaitsTheOptionsRangeUnlessItsMinCyclesIsZero()
    {
        var eaten = new AbstractConsumable { minCycles = 2, maxCycles = 3 };
        var never = new AbstractConsumable { minCycles = 0, maxCycles = 3 };
        eaten.Consume();
        never.Consume();
        Assert.Equal((4, 6, true), (eaten.minCycles, eaten.maxCycles, eaten.isConsumed));
        // A minCycles of zero is left as it was, yet isConsumed is still set, so the game's own
        // body still ran.
        Assert.Equal((0, 3, true), (never.minCycles, never.maxCycles, never.isConsumed));
    }

    [Fact]
    public void SmallCreaturesSkipTheRespawnQueueOnlyWhileTheOptionIsOn()
    {
        var cicadaB = new CreatureTemplate { type = CreatureTemplate.Type.CicadaB, ancestor = new() { type = CreatureTemplate.Type.CicadaA } };
        var lizard = new CreatureTemplate { type = CreatureTemplate.Type.GreenLizard };
        var kelp = new CreatureTemplate { type = MoreSlugcats.Kelp.KelpCreature };
        // A fresh SaveState per call keeps counts from adding up, so a count of 1 means the
        // creature was queued.
        bool Queued(CreatureTemplate template)
        {
            var save = new SaveState();
            save.AddCreatureToRespawn(new AbstractCreature { creatureTemplate = template });
            return save.respawnCreatures.Count == 1;
        }

        Set("AffectsCreatures", false);
        Assert.True(Queued(cicadaB) && Queued(lizard));
        Set("AffectsCreatures", true);
        Assert.False(Queued(cicadaB));
        Assert.True(Queued(lizard));
        Assert.True(Queued(kelp));
        // Kelp skips the queue only with MSC on; AffectsCreatures is left on after this test.
        ModManager.MSC = true;
        Assert.False(Queued(kelp));
        ModManager.MSC = false;
    }
}
