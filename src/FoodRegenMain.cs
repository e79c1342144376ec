/*
 * Loads a BepInEx plugin that builds the shared options object in its constructor, logging any
 * failure, and waits for the game's mod initialisation, which it subscribes to in OnEnable. At
 * that point it hooks the consumable-data constructor so each new instance takes the configured
 * regeneration range, applies the remaining hooks, and registers the options menu under the
 * plugin's ID.
 */
namespace FoodRegen;

using System;
using BepInEx;
using BepInEx.Logging;
using MoreSlugcats;
using UnityEngine;
using Watcher;

[BepInPlugin("SyriRo.FoodRegenTime", "Food Regeneration", "1.0.0")]
public class FoodRegenMain : BaseUnityPlugin
{
    private FoodRegenOptions Options;
    private bool IsInit;

    public FoodRegenMain()
    {
        try
        {
            this.Options = new FoodRegenOptions(this, this.Logger);

        } catch (Exception ex)
        {
            Logger.LogError(ex);
        }
    }

    private void ConsumableOnctor(On.PlacedObject.ConsumableObjectData.orig_ctor orig, PlacedObject.ConsumableObjectData self, PlacedObject owner)
    {
        orig(self, owner);
        self.minRegen = Options.MinRegenTime.Value;
        self.maxRegen = Options.MaxRegenTime.Value;
    }

    private void OnEnable()
    {
        On.RainWorld.OnModsInit += RainWorldOnOnModsInit;
    }

    private void RainWorldOnOnModsInit(On.RainWorld.orig_OnModsInit orig, RainWorld self)
    {
        orig(self);

        // If mod initialisation runs again, it returns here, so no hook is added a second time.
        if (IsInit) return;

        try
        {
            IsInit = true;
            On.PlacedObject.ConsumableObjectData.ctor += ConsumableOnctor;

            Hooks.Apply(Options);

            MachineConnector.SetRegisteredOI("SyriRo.FoodRegenTime", Options);

        }
        catch (Exception ex)
        {
            Logger.LogError(ex);
        }
    }
}
