/*
 * Defines the mod's three settings and the Remix options tab that edits them. The constructor
 * binds each setting to the mod config under its key with a default value. Initialize builds one
 * tab of labels, two sliders and a checkbox, with each control tied to its setting. The hooks read
 * these settings through Value each time they run, so a change made in the menu applies from the
 * next call onward.
 */
using BepInEx.Logging;
using Menu.Remix.MixedUI;
using UnityEngine;

namespace FoodRegen;

using BepInEx;

internal class FoodRegenOptions : OptionInterface
{
    private readonly ManualLogSource Logger;

    public readonly Configurable<int> MinRegenTime;
    public readonly Configurable<int> MaxRegenTime;
    public readonly Configurable<bool> AffectsCreatures;
    private UIelement[] UIArrPlayerOptions;

    public FoodRegenOptions(FoodRegenMain modInstance, ManualLogSource loggerSource)
    {
        Logger = loggerSource;
        // The minimum defaults to 2 cycles and the maximum to 3; the acceptable range keeps each
        // one between 1 and 10.
        MinRegenTime = config.Bind("MinRegenCycles", 2, new ConfigAcceptableRange<int>(1, 10));
        MaxRegenTime = config.Bind("MaxRegenCycles", 3, new ConfigAcceptableRange<int>(1, 10));
        // This is off by default, so creature respawning is left to the game unless the player
        // turns it on.
        AffectsCreatures = config.Bind("AffectsCreatures", false);


    }

    public override void Initialize()
    {
        var optionsTab = new OpTab(this, "Options");
        Tabs = [optionsTab];
        float yPos = 550f;


        // yPos is decremented inside each element so rows stack 30 units apart, from 550 down to
        // 280 for the last label.
        UIArrPlayerOptions = [
            new OpLabel(10f, yPos, "Options", true),
            new OpLabel(10f, yPos -= 30f, "Regeneration time randomization"),
            new OpLabel(10f, yPos -= 30f, "Min regen cycles: 1 means it will regenerate every cycle"),
            new OpSlider(MinRegenTime, new Vector2(10f, yPos -= 30), 320),
            new OpLabel(10f, yPos -= 30f, "Max regen cycles: set it to the same value if you want food to regenerate in exactly X cycles"),
            new OpSlider(MaxRegenTime, new Vector2(10f, yPos -= 30), 320),
            new OpLabel(10f, yPos -= 30f, "Whether small creatures respawn every cycle"),
            new OpCheckBox(AffectsCreatures, new Vector2(10f, yPos -= 30f)),
            new OpLabel(10f, yPos -= 30f, "Affects small centipede, eggbug, noodlefly, cicada, lantern mouse, jetfish, grappling worm, hazer, overseer"),

            new OpLabel(10f, yPos -= 30f, "NOTE: Creatures that are already killed by the player in existing saves will not be affected."),
            ];

        // The controls are added in the array's order, and each one is placed at the y value
        // worked out for it above.
        optionsTab.AddItems(UIArrPlayerOptions);
    }
}
