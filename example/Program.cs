// Plays the host's part: loads the plug-in as the loader does, sets its options as the menu would,
// then makes the game's calls and prints each result.
using System;
using System.Reflection;
using BepInEx;
using FoodRegen;
using Menu.Remix.MixedUI;

// The menu layout test does not depend on the order of these calls, but options are set before
// Initialize so the printed sliders show them.
var plugin = new FoodRegenMain();
// OnEnable is a private instance method, so it is found and invoked by reflection, the way the
// loader calls it.
typeof(FoodRegenMain).GetMethod("OnEnable", BindingFlags.Instance | BindingFlags.NonPublic)!.Invoke(plugin, null);
// The second call repeats mod init; the tests check that a repeat leaves one copy of each hook.
new RainWorld().OnModsInit();
new RainWorld().OnModsInit();

// Options are looked up under the GUID from the plug-in's BepInPlugin attribute; a GUID that was
// never registered throws KeyNotFoundException.
var options = MachineConnector.GetRegisteredOI(typeof(FoodRegenMain).GetCustomAttribute<BepInPlugin>()!.GUID);
// Each argument is key=value; the string goes through BoxedValue, so it is converted to the
// option's type and clamped to its range, while an unknown key or a missing '=' throws.
foreach (var arg in args)
    options.config.configurables[arg.Split('=')[0]].BoxedValue = arg.Split('=')[1];
options.Initialize();
foreach (var item in options.Tabs[0].items)
    Console.WriteLine($"menu {item.pos.y}: " + item switch
        { OpLabel label => label.text, OpSlider slider => slider.cfg.Value, OpCheckBox box => box.cfg.Value, _ => "" });

string Range(PlacedObject.Data data) =>
    data is PlacedObject.ConsumableObjectData food ? $"regrows in {food.minRegen}~{food.maxRegen} cycles" : "the game's own data";
foreach (var (name, type) in new[] { ("SeedCob", PlacedObject.Type.SeedCob), ("LightSource", PlacedObject.Type.LightSource) })
{
    var placed = new PlacedObject { type = type };
    placed.GenerateEmptyData();
    Console.WriteLine($"placed {name}: {Range(placed.data)}");
}
var loaded = new PlacedObject.ConsumableObjectData(new PlacedObject { type = PlacedObject.Type.DangleFruit });
loaded.FromString("5~9");
Console.WriteLine($"DangleFruit loaded from 5~9: {Range(loaded)}");

// The second consumable keeps minCycles 0, the case the tests expect to be left unchanged.
foreach (var eaten in new[] { new AbstractConsumable { minCycles = 2, maxCycles = 2 }, new AbstractConsumable() })
{
    Console.Write($"eaten with minCycles {eaten.minCycles}: ");
    eaten.Consume();
    Console.WriteLine($"waits {eaten.minCycles}~{eaten.maxCycles} cycles");
}

var save = new SaveState();
var cicadaA = new CreatureTemplate { type = CreatureTemplate.Type.CicadaA };
foreach (var (name, type) in new[] { ("CicadaB", CreatureTemplate.Type.CicadaB), ("JetFish", CreatureTemplate.Type.JetFish),
    ("GreenLizard", CreatureTemplate.Type.GreenLizard) })
{
    // Only CicadaB gets an ancestor, so its TopAncestor resolves to CicadaA while the others
    // resolve to themselves.
    var creature = new AbstractCreature { creatureTemplate = new() { type = type, ancestor = name == "CicadaB" ? cicadaA : null } };
    save.AddCreatureToRespawn(creature);
    Console.WriteLine($"{name} dies: " + (save.respawnCreatures.Contains(creature) ? "queued to respawn later" : "respawns next cycle"));
}
