/*
 * Pairs a key with a control template and collects such pairs in a list type. The selector's
 * GetTemplate receives an item, its type and such a list, but this base version ignores all three
 * and returns null.
 */
namespace DevExpress.AgMenu {
    using System;
    using System.Collections.Generic;
    using System.Windows.Controls;
    using System.ComponentModel;

    public class AgMenuTemplateListItem {
        [Description("Indicates which menu items are represented by the current AgMenuTemplateListItem object.")]
        public object Key { get; set; }
        [Description("Gets or sets a template used to display a menu and its items.")]
        public ControlTemplate Template { get; set; }
    }

    public class AgMenuTemplateList : List<AgMenuTemplateListItem> { }
    public class AgMenuItemContainerTemplateSelector {
        public virtual ControlTemplate GetTemplate(AgMenuItemBase item, Type itemType, AgMenuTemplateList itemContainerTemplates) { return null; }
    }
}
