// Stand-in for the plug-in's scripting bridge: Silverlight let the host page's script call the
// [ScriptableMember] methods of the objects HtmlPage.RegisterScriptableObject registers, as
// plugin.Content.Name.Member(...). Here the page is in the program's WebBrowser and this object is
// its window.external: Members() names them, Call(name, member, args) calls one by name with the
// page's arguments (a script array); Host.js' client() builds its objects from the two.
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;

namespace System.Windows.Browser
{
    [ComVisible(true)]
    public sealed class ScriptableObjects
    {
        internal readonly Dictionary<string, object> Objects = new Dictionary<string, object>();

        /// <summary>The registered objects' scriptable methods, "Name.Member" separated by spaces.</summary>
        public string Members()
        {
            return string.Join(" ", Objects.SelectMany(o => Scriptable(o.Value).Select(m => o.Key + "." + ScriptName(m))));
        }

        /// <summary>
        /// Calls the scriptable method of the object registered under the name with the script array's
        /// values, each converted to its parameter's type; a parameter past them takes its default.
        /// </summary>
        public object Call(string name, string member, object args)
        {
            var target = Objects[name];
            var method = Scriptable(target).First(m => ScriptName(m) == member);
            var parameters = method.GetParameters();
            int count = args == null ? 0 : Convert.ToInt32(Item(args, "length"));
            var values = new object[parameters.Length];
            for (int i = 0; i < parameters.Length; i++)
            {
                var value = i < count ? Item(args, i.ToString(CultureInfo.InvariantCulture)) : parameters[i].DefaultValue;
                values[i] = value == null || value is DBNull || value == Type.Missing ? null : Convert.ChangeType(value, parameters[i].ParameterType, CultureInfo.InvariantCulture);
            }
            return method.Invoke(target, values);
        }

        static object Item(object scriptArray, string name)
        {
            return scriptArray.GetType().InvokeMember(name, BindingFlags.GetProperty, null, scriptArray, null);
        }

        static IEnumerable<MethodInfo> Scriptable(object instance)
        {
            return instance.GetType().GetMethods().Where(m => m.IsDefined(typeof(ScriptableMemberAttribute), true));
        }

        static string ScriptName(MethodInfo method)
        {
            return method.GetCustomAttribute<ScriptableMemberAttribute>(true).ScriptAlias ?? method.Name;
        }
    }
}
