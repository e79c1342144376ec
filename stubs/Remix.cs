// Stand-in for the game's Remix options menu: options, their configurables and the menu's elements.
using System;
using System.Collections.Generic;
using Menu.Remix.MixedUI;
using UnityEngine;

public class OptionInterface
{
    public readonly ConfigHolder config = new();
    public OpTab[] Tabs;

    public virtual void Initialize() { }

    public class ConfigHolder
    {
        public readonly Dictionary<string, ConfigurableBase> configurables = [];

        public Configurable<T> Bind<T>(string key, T defaultValue, ConfigAcceptableBase accept = null)
        {
            var configurable = new Configurable<T>(defaultValue, accept ?? new());
            configurables[key] = configurable;
            return configurable;
        }
    }
}

public abstract class ConfigurableBase
{
    // How the menu sets a value: converted from what it is given, then kept within its accepted range.
    public abstract object BoxedValue { get; set; }
}

public class Configurable<T>(T value, ConfigAcceptableBase accept) : ConfigurableBase
{
    public T Value = value;

    public override object BoxedValue { get => Value; set => Value = (T)accept.Clamp(Convert.ChangeType(value, typeof(T))); }
}

public class ConfigAcceptableBase
{
    public virtual object Clamp(object value) => value;
}

public class ConfigAcceptableRange<T>(T min, T max) : ConfigAcceptableBase where T : IComparable
{
    public override object Clamp(object value) => min.CompareTo(value) > 0 ? min : max.CompareTo(value) < 0 ? max : value;
}

public static class MachineConnector
{
    private static readonly Dictionary<string, OptionInterface> Registered = [];

    public static void SetRegisteredOI(string modID, OptionInterface oi) => Registered[modID] = oi;

    public static OptionInterface GetRegisteredOI(string modID) => Registered[modID];
}

namespace Menu.Remix.MixedUI
{
    public class UIelement
    {
        public Vector2 pos;
    }

    public class OpTab
    {
        public readonly string name;
        public readonly List<UIelement> items = [];

        public OpTab(OptionInterface owner, string name) => this.name = name;

        public void AddItems(params UIelement[] elements) => items.AddRange(elements);
    }

    public class OpLabel : UIelement
    {
        public string text;

        /// <summary>
        /// The bigText argument is ignored here, whereas in Remix it picks the larger font for the
        /// label.
        /// </summary>
        public OpLabel(float x, float y, string text, bool bigText = false) => (pos, this.text) = (new Vector2(x, y), text);
    }

    public class OpSlider : UIelement
    {
        public Configurable<int> cfg;

        /// <summary>
        /// The length argument is ignored here, whereas the Remix slider uses it as its drawn
        /// length.
        /// </summary>
        public OpSlider(Configurable<int> cfg, Vector2 pos, int length) => (this.cfg, this.pos) = (cfg, pos);
    }

    public class OpCheckBox : UIelement
    {
        public Configurable<bool> cfg;

        public OpCheckBox(Configurable<bool> cfg, Vector2 pos) => (this.cfg, this.pos) = (cfg, pos);
    }
}
