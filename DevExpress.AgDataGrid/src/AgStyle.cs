/*
 * AgStyle is a list of property-name/value setters, and StyleLoader copies either such a list or a
 * WPF Style's setters onto an object. For AgStyle, the target property is found by reflection on
 * the object's runtime type. For Style, the target is the setter's dependency property. In both
 * paths, a string value is converted when the property's current value is a primitive or an enum;
 * otherwise the value is assigned unchanged.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Globalization;

namespace DevExpress.AgDataGrid {
    public class AgStyle : ObservableCollection<AgSetter> {
        internal const string TemplatePropertyName = "Template";
        /// <summary>
        /// The indexer returns the value of the first setter whose name matches, or null if none
        /// does. Later duplicates are ignored, and the ordinal comparison makes names
        /// case-sensitive.
        /// </summary>
        internal object this[string property] {
            get {
                foreach (AgSetter i in this) {
                    if (i.Property == property) return i.Value;
                }
                return null;
            }
        }
    }
    public class AgSetter {
        public AgSetter() { }
        public string Property { get; set; }
        public object Value { get; set; }
    }
    public class StyleLoader {
        public static void ApplyStyle(DependencyObject obj, AgStyle style) {
            if (style == null) return;
            foreach (AgSetter setter in style) {
                // Null setters and setters without a name are skipped, as are names that
                // GetProperty does not find on the target's type.
                if (setter == null || string.IsNullOrEmpty(setter.Property)) continue;
                System.Reflection.PropertyInfo pi = obj.GetType().GetProperty(setter.Property);
                if (pi == null) continue;
                // Conversion is chosen by the runtime type of the current value, not the declared
                // property type. If the property currently holds null, the string is assigned as
                // is, with no conversion.
                if (setter.Value is string) {
                    object obj2 = pi.GetValue(obj, null);
                    if (obj2 != null) {
                        Type type = obj2.GetType();
                        if (type.IsPrimitive) {
                            // Parsing uses the invariant culture, so a double is written with "."
                            // as the decimal point whatever the current culture is.
                            pi.SetValue(obj, Convert.ChangeType((string)setter.Value, type, CultureInfo.InvariantCulture), null);
                            continue;
                        }
                        else if (type.IsEnum) {
                            // Enum names match regardless of case, so "horizontal" gives
                            // Orientation.Horizontal.
                            pi.SetValue(obj, Enum.Parse(type, (string)setter.Value, true), null);
                            continue;
                        }
                    }
                }
                // A setter named Template is skipped; the setters after it are still
                // applied.
                if (setter.Property == AgStyle.TemplatePropertyName) continue;
                pi.SetValue(obj, setter.Value, null);
            }
        }
        /// <summary>
        /// This overload works through GetValue/SetValue, so it writes local values. Entries that
        /// are not Setter, such as event setters, are ignored. No Template setter is skipped here.
        /// </summary>
        public static void ApplyStyle(DependencyObject obj, Style style) {
            if (style == null) return;
            foreach (SetterBase base1 in style.Setters) {
                Setter setter = base1 as Setter;
                if (setter != null && setter.Property != null) {
                    if (setter.Value is string) {
                        // GetValue returns the effective value, so conversion also happens when
                        // the current value comes only from a default.
                        object obj2 = obj.GetValue(setter.Property);
                        if (obj2 != null) {
                            Type type = obj2.GetType();
                            if (type.IsPrimitive) {
                                obj.SetValue(setter.Property, Convert.ChangeType((string)setter.Value, type, CultureInfo.InvariantCulture));
                                continue;
                            }
                            else if (type.IsEnum) {
                                obj.SetValue(setter.Property, Enum.Parse(type, (string)setter.Value, true));
                                continue;
                            }
                        }
                    }
                    obj.SetValue(setter.Property, setter.Value);
                }
            }
        }
    }
}
