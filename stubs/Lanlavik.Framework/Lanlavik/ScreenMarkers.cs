// Stands in for the maker's screen markers and states (Lanlavik.State and a view's set of active states;
// Lanlavik.Data.DependOnUICultureAttribute; Lanlavik.ComponentModel.UIFormProxyOpenerInitializeMethodAttribute,
// UIFormProxyOpenerCategoryAttribute and its categories, read by the form-opening test tool).
using System;
using System.Collections.Generic;

namespace Lanlavik
{
    /// <summary>A named state a view enters and leaves (for instance while it changes a value itself).</summary>
    public partial class State
    {
        public State(string name) { Name = name; }
        public string Name { get; private set; }
        public override string ToString() { return Name; }
    }

    /// <summary>The states active on a view; a state included n times is active until excluded n times.</summary>
    public partial class StateSet
    {
        private readonly Dictionary<State, int> _active = new Dictionary<State, int>();

        public void Include(State state)
        {
            int count;
            _active.TryGetValue(state, out count);
            _active[state] = count + 1;
        }

        public void Exclude(State state)
        {
            int count;
            if (!_active.TryGetValue(state, out count)) return;
            if (count <= 1) _active.Remove(state); else _active[state] = count - 1;
        }

        public bool IsActive(State state) { return _active.ContainsKey(state); }
    }
}

namespace Lanlavik.Data
{
    /// <summary>Marks a view property whose value depends on the user interface's culture.</summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public partial class DependOnUICultureAttribute : Attribute { }
}

namespace Lanlavik.ComponentModel
{
    /// <summary>Marks the method that prepares a form before the form-opening tool opens it.</summary>
    [AttributeUsage(AttributeTargets.Method)]
    public partial class UIFormProxyOpenerInitializeMethodAttribute : Attribute { }

    public enum UIFormProxyOpenerCategory
    {
        Aucune, ConsultationGestionCom, Development, Editor, Error, KoTest, Launch, MiscellaneousClassic, NonSouhaite,
        PROGRAMMED, Selfcare, Tablet
    }

    /// <summary>Files a form under a category of the form-opening tool, with the reason.</summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public partial class UIFormProxyOpenerCategoryAttribute : Attribute
    {
        public UIFormProxyOpenerCategoryAttribute(UIFormProxyOpenerCategory category, string reason) { Category = category; Reason = reason; }
        public UIFormProxyOpenerCategoryAttribute(UIFormProxyOpenerCategory category) : this(category, null) { }
        public UIFormProxyOpenerCategory Category { get; private set; }
        public string Reason { get; private set; }
    }
}
