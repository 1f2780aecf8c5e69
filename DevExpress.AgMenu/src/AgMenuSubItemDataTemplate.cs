/*
 * Describes how a menu subitem is built from data: besides the DataTemplate for the item itself,
 * it carries a template for the subitem header, a binding that supplies the nested items, and a
 * template applied to those child items.
 */
using System.Windows;
using System.Windows.Data;
using System.ComponentModel;

namespace DevExpress.AgMenu
{
    public class AgMenuSubItemDataTemplate : DataTemplate
    {
        public AgMenuSubItemDataTemplate()
        {
        }
        [Description("Gets or sets a template for displaying the headers of subitems.")]
        public DataTemplate HeaderTemplate
        {
            get;
            set;
        }
        [Description("Gets or sets a collection used to generate nested items for  the current template's corresponding subitem .")]
        public Binding ItemsSource
        {
            get;
            set;
        }
        [Description("Gets or sets a template that displays child items.")]
        public DataTemplate ItemTemplate
        {
            get;
            set;
        }
    }
}
