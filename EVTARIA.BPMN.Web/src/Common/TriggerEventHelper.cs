/*
 * Calls a named public method, found by reflection, on a class in an assembly in the site's bin
 * folder. The assembly file and class name come from Sys_Profile rows of the trigger event group.
 * The names and the resolved Type are kept in static fields that every caller in the process
 * shares, so after the first call the profile query and the assembly load are skipped. The Update
 * methods replace a cached name and clear the Type, so the next Execute loads the class again.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;

namespace EVTARIA.BPMN.Web.Common
{
    public class TriggerEventHelper
    {
        /// <summary>
        /// Stays null until a profile row sets it, so if no assembly row exists, each Execute
        /// queries the profiles again.
        /// </summary>
        private static string _assemblyName;
        private static string _className;
        private static Type _type;

        /// <summary>
        /// 运行动态程序集
        /// </summary>
        /// <param name="methodName">触发事件名</param>
        /// <param name="args">调用方法的参数</param>
        /// <returns></returns>
        public static object Execute(EntityDataModel.Entities objContext, string methodName, params object[] args)
        {
            LoadAssemblyInfo(objContext);
            if (!string.IsNullOrWhiteSpace(_assemblyName) && !string.IsNullOrWhiteSpace(_className))
            {
                if (_type == null)
                {
                    var path = Path.Combine(CommonHelper.GetRootPath(), "bin\\" + _assemblyName);
                    Assembly assembly = Assembly.LoadFrom(path);
                    _type = assembly.GetType(_className);
                }

                // GetMethod finds only public members, and Invoke with a null target works only
                // for static methods; those the class inherits (INVBusinessRule's OA rules) count.
                MethodInfo mi = _type.GetMethod(methodName, BindingFlags.Public | BindingFlags.Static | BindingFlags.Instance | BindingFlags.FlattenHierarchy);
                if (mi != null)
                {
                    try
                    {
                        return mi.Invoke(null, args);
                    }
                    catch (Exception ex)
                    {
                        // Invoke wraps an exception thrown by the called method in a
                        // TargetInvocationException, so the method's own message is returned. A
                        // wrong argument count or type has no inner exception and returns
                        // ex.Message. In both cases the caller gets a string instead of the
                        // method's result.
                        return ex.InnerException == null ? ex.Message : ex.InnerException.Message;
                    }
                }
            }
            // Also reached when no method of that name is found, so null means nothing was called.
            return null;
        }

        private static void LoadAssemblyInfo(EntityDataModel.Entities objContext)
        {
            if (_assemblyName == null)
            {
                var profiles = objContext.Sys_Profile.Where(p => p.GroupID == (int)Define.Enum.Profile.TriggerEventGroup);
                foreach (EntityDataModel.Sys_Profile profile in profiles)
                {
                    if (profile.ID == (int)Define.Enum.Profile.TriggerEvent_Assembly)
                    {
                        // Whitespace becomes an empty string, which makes Execute skip the call.
                        // Otherwise ".dll" is added only when missing, checked without regard to
                        // case: "Rules" gives "Rules.dll", and "Rules.DLL" is kept as is.
                        _assemblyName = string.IsNullOrWhiteSpace(profile.Value) ? string.Empty : profile.Value.ToLower().EndsWith(".dll") ? profile.Value : profile.Value + ".dll";
                    }
                    else if (profile.ID == (int)Define.Enum.Profile.TriggerEvent_Class)
                    {
                        _className = profile.Value;
                    }
                }
            }
        }

        /// <summary>
        /// 如果更新了触发事件的程序集名，调用该方法。
        /// </summary>
        /// <param name="assemblyName"></param>
        internal static void UpdateAssemblyName(string assemblyName)
        {
            if (_assemblyName != assemblyName)
            {
                _assemblyName = assemblyName;
                _type = null;
            }
        }

        /// <summary>
        /// 如果更新了触发事件的类名，调用该方法。
        /// </summary>
        /// <param name="className"></param>
        internal static void UpdateClassName(string className)
        {
            if (_className != className)
            {
                _className = className;
                _type = null;
            }
        }
    }
}
