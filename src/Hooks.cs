/*
 * Installs four game hooks, each reading the shared options at the moment it runs. Empty data for
 * the listed consumable object types, including DLC types when that content is active, is replaced
 * with consumable data carrying the configured regeneration range. Data loaded from a string gets
 * the same range after parsing. Consuming an object rewrites its cycle counts before the base
 * logic runs. When the creature option is on, the listed small creatures are kept out of the
 * respawn queue.
 */
using MoreSlugcats;
using RWCustom;
using UnityEngine;
using Watcher;

namespace FoodRegen;

using System;
using Random = UnityEngine.Random;
using Map = On.Map;

internal class Hooks
{
    /// <summary>
    /// Each call adds a fresh set of handlers, so calling it twice would run every hook twice.
    /// </summary>
    public static void Apply(FoodRegenOptions options)
    {
        On.PlacedObject.GenerateEmptyData += (orig, self) =>
        {
            if ((
                  self.type == PlacedObject.Type.SeedCob ||
                  self.type == PlacedObject.Type.DangleFruit ||
                  self.type == PlacedObject.Type.FlareBomb ||
                  self.type == PlacedObject.Type.PuffBall ||
                  self.type == PlacedObject.Type.WaterNut ||
                  self.type == PlacedObject.Type.JellyFish ||
                  self.type == PlacedObject.Type.KarmaFlower ||
                  self.type == PlacedObject.Type.Mushroom ||
                  self.type == PlacedObject.Type.FirecrackerPlant ||
                  self.type == PlacedObject.Type.VultureGrub ||
                  self.type == PlacedObject.Type.DeadVultureGrub ||
                  self.type == PlacedObject.Type.Lantern ||
                  self.type == PlacedObject.Type.SlimeMold ||
                  self.type == PlacedObject.Type.FlyLure ||
                  self.type == PlacedObject.Type.SporePlant ||
                  self.type == PlacedObject.Type.NeedleEgg ||
                  self.type == PlacedObject.Type.BubbleGrass ||
                  self.type == PlacedObject.Type.Hazer ||
                  self.type == PlacedObject.Type.DeadHazer
                  || ModManager.DLCShared && (
                      self.type == DLCSharedEnums.PlacedObjectType.GooieDuck ||
                      self.type == DLCSharedEnums.PlacedObjectType.LillyPuck ||
                      self.type == DLCSharedEnums.PlacedObjectType.GlowWeed ||
                      self.type == DLCSharedEnums.PlacedObjectType.DandelionPeach
                      )
                  || ModManager.MSC && (
                      self.type == MoreSlugcatsEnums.PlacedObjectType.Germinator ||
                      self.type == MoreSlugcatsEnums.PlacedObjectType.MoonCloak ||
                      self.type == MoreSlugcatsEnums.PlacedObjectType.HRGuard
                      )
                  || ModManager.Watcher && (
                      self.type == WatcherEnums.PlacedObjectType.RottenDangleFruit ||
                      self.type == WatcherEnums.PlacedObjectType.RottenSeedCob
                      )))
            {
                // For these types the original method never runs, so their data is always this
                // consumable type; the constructor hook in the main plugin has already set the
                // range, and the next two lines set it again with the same values.
                PlacedObject.ConsumableObjectData objData = new(self);
                objData.minRegen = options.MinRegenTime.Value;
                objData.maxRegen = options.MaxRegenTime.Value;
                self.data = objData;
                return;
            }
            // Every type not in the list gets the game's usual empty data.
            orig(self);
        };

        On.PlacedObject.ConsumableObjectData.FromString += (orig, self, s) =>
        {
            // Any range read from the string is replaced, so the current options win over values
            // stored in the room data.
            orig(self, s);
            self.minRegen = options.MinRegenTime.Value;
            self.maxRegen = options.MaxRegenTime.Value;
        };

        On.AbstractConsumable.Consume += (orig, self) =>
        {
            // Only objects whose minCycles is above zero take the configured values. minCycles is
            // written first, so the next line tests the updated value. Example: minCycles 2 with
            // options 1 and 4 becomes minCycles 1, then maxCycles 4; minCycles 0 leaves both
            // counts unchanged.
            self.minCycles = self.minCycles > 0 ? options.MinRegenTime.Value : self.minCycles;
            self.maxCycles = self.minCycles > 0 ? options.MaxRegenTime.Value : self.maxCycles;
            orig(self);
        };

        // Inside the parentheses, && binds tighter than ||, so kelp creatures count only when MSC
        // content is active, while the other types are checked regardless.
        On.SaveState.AddCreatureToRespawn += (orig, self, crit) =>
        {
            // With the option on, the listed small creatures skip the base method, so they are not
            // queued and respawn every cycle.
            // TopAncestor matches a template's base type, so variants of these creatures are
            // covered too.
            if (options.AffectsCreatures.Value && (ModManager.MSC && MoreSlugcats.Kelp.IsKelpCreature(crit.creatureTemplate.type) ||
                crit.creatureTemplate.TopAncestor().type == CreatureTemplate.Type.CicadaA ||
                crit.creatureTemplate.TopAncestor().type == CreatureTemplate.Type.TubeWorm ||
                crit.creatureTemplate.TopAncestor().type == CreatureTemplate.Type.Hazer ||
                crit.creatureTemplate.TopAncestor().type == CreatureTemplate.Type.NoodleFly ||
                crit.creatureTemplate.TopAncestor().type == CreatureTemplate.Type.JetFish ||
                crit.creatureTemplate.TopAncestor().type == CreatureTemplate.Type.SmallCentipede ||
                crit.creatureTemplate.TopAncestor().type == CreatureTemplate.Type.VultureGrub ||
                crit.creatureTemplate.TopAncestor().type == CreatureTemplate.Type.Spider ||
                crit.creatureTemplate.TopAncestor().type == CreatureTemplate.Type.LanternMouse)) return;

            // Every other creature, and every creature with the option off, is queued as usual.
            orig(self, crit);
        };
    }
}
