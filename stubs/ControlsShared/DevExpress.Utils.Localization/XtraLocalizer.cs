// Stand-in for the outside localizer base the grid's AgDataGridLocalizer derives from: a string
// table per id type, filled by PopulateStringTable, and an active localizer per id type; the
// ResX variant reads a resource manager and falls back to the table of the localizer it wraps.
using System;
using System.Collections.Generic;
using System.Resources;

namespace DevExpress.Utils.Localization
{
    /// <summary>
    /// Each closed type T keeps its own static active localizer and provider: Active reads the
    /// provider once and keeps its answer until a new provider clears it, while a localizer fills
    /// its table on its first lookup and gives an empty string for an id it lacks.
    /// </summary>
    public abstract class XtraLocalizer<T>
    {
        static XtraLocalizer<T> active;
        static ActiveLocalizerProvider<T> provider;
        readonly Dictionary<T, string> table = new Dictionary<T, string>();
        bool populated;

        public static event EventHandler ActiveChanged;

        public static XtraLocalizer<T> Active
        {
            get { return active ?? (provider == null ? null : active = provider.GetActiveLocalizer()); }
            set
            {
                active = value;
                if (ActiveChanged != null) ActiveChanged(value, EventArgs.Empty);
            }
        }

        public static void SetActiveLocalizerProvider(ActiveLocalizerProvider<T> value)
        {
            provider = value;
            active = null;
        }

        protected abstract void PopulateStringTable();

        public abstract XtraLocalizer<T> CreateResXLocalizer();

        protected void AddString(T id, string text) { table[id] = text; }

        public virtual string GetLocalizedString(T id)
        {
            if (!populated) { populated = true; PopulateStringTable(); }
            string text;
            return table.TryGetValue(id, out text) ? text : string.Empty;
        }
    }

    public abstract class XtraResXLocalizer<T> : XtraLocalizer<T>
    {
        readonly XtraLocalizer<T> embedded;
        ResourceManager manager;

        protected XtraResXLocalizer(XtraLocalizer<T> embedded) { this.embedded = embedded; }

        protected abstract ResourceManager CreateResourceManagerCore();

        protected override void PopulateStringTable() { }

        public override XtraLocalizer<T> CreateResXLocalizer() { return this; }

        /// <summary>The resource named "{id type}.{id}", else the embedded localizer's text.</summary>
        public override string GetLocalizedString(T id)
        {
            if (manager == null) manager = CreateResourceManagerCore();
            string text = null;
            try { text = manager.GetString(typeof(T).Name + "." + id); }
            catch (MissingManifestResourceException) { }
            return text ?? embedded.GetLocalizedString(id);
        }
    }

    public abstract class ActiveLocalizerProvider<T>
    {
        public abstract XtraLocalizer<T> GetActiveLocalizer();
    }
}

namespace DevExpress.Utils.Localization.Internal
{
    public class DefaultActiveLocalizerProvider<T> : ActiveLocalizerProvider<T>
    {
        readonly XtraLocalizer<T> localizer;

        public DefaultActiveLocalizerProvider(XtraLocalizer<T> localizer) { this.localizer = localizer; }

        public override XtraLocalizer<T> GetActiveLocalizer() { return localizer; }
    }
}
