using System;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Threading;

namespace EVTARIA.BPMN.Helper
{
    /// <summary>
    /// Loads a business module's screen for MainPage (written from its
    /// caller): a Sys_Module's Assembly is "XapName;AssemblyName" (the assembly defaults to the XAP's
    /// name without its extension) and its ClassName the screen's full type name. Silverlight
    /// downloaded the module's XAP; here the module's assembly sits beside the program. The screen is
    /// created with the running application if it has such a constructor (e.g.
    /// InventoryAnalysis(App)), else without arguments, and handed over in OnXapLoadCompleted.
    /// </summary>
    public class XapLoadHelper
    {
        public event XapLoadCompleted OnXapLoadCompleted;

        /// <summary>Starts loading; the result comes through OnXapLoadCompleted. Returns whether loading started.</summary>
        public bool BeginLoadUIFromXAP(string assembly, string className, string version)
        {
            if (string.IsNullOrEmpty(assembly) || string.IsNullOrEmpty(className)) return false;
            string[] parts = assembly.Split(';');
            string assemblyName = parts.Length > 1 && !string.IsNullOrEmpty(parts[1]) ? parts[1] : System.IO.Path.GetFileNameWithoutExtension(parts[0]);
            Dispatcher.CurrentDispatcher.BeginInvoke(new Action(() => Complete(assemblyName, className)));
            return true;
        }

        void Complete(string assemblyName, string className)
        {
            var args = new XapLoadCompletedEventArgs();
            try
            {
                Type type = Assembly.Load(assemblyName).GetType(className, true);
                var app = Application.Current;
                ConstructorInfo withApp = app == null ? null : type.GetConstructors().FirstOrDefault(c => c.GetParameters().Length == 1 && c.GetParameters()[0].ParameterType.IsInstanceOfType(app));
                args.Element = (UIElement)(withApp != null ? withApp.Invoke(new object[] { app }) : Activator.CreateInstance(type));
            }
            catch (Exception e)
            {
                args.HasError = true;
                args.ErrMsg = (e is TargetInvocationException && e.InnerException != null ? e.InnerException : e).Message;
            }
            if (OnXapLoadCompleted != null) OnXapLoadCompleted(this, args);
        }
    }
}
