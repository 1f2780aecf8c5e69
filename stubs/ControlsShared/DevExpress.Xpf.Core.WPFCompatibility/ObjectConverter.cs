// Stand-in for the outside converter that lets XAML set object-typed properties (a menu item's
// Header or Icon) from text: the text itself is the value.
using System;
using System.ComponentModel;
using System.Globalization;

namespace DevExpress.Xpf.Core.WPFCompatibility
{
    public class ObjectConverter : TypeConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType) { return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType); }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value) { return value is string ? value : base.ConvertFrom(context, culture, value); }
    }
}
