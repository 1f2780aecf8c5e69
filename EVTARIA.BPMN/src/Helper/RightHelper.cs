/*
 * Permission checks against lists held on the running App: Funcs entries matched by class name or
 * module id plus control id, and organization ids. DoFuncValid, HasViewPermission and HasOrg let
 * super users through at once, and a null list denies access.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using DevExpress.AgMenu;
using EVTARIA.BPMN.Web.EntityDataModel;

namespace EVTARIA.BPMN.Helper
{
    static class RightHelper
    {
        /// <summary>
        /// 功能权限控制
        /// </summary>
        internal static void DoFuncValid(string className, List<UIElement> elements)
        {
            // Super users keep every control as designed.
            if (((App)Application.Current).IsSuperUser)
                return;
            foreach (UIElement e in elements)
            {
                if (e is Button)
                {
                    var btn = (Button)e;
                    // A button is matched by its Name and is collapsed, not disabled, when no
                    // entry exists. Elements that are neither Button nor AgMenu are ignored.
                    bool valid = RightHelper.HasFuncs(className,btn.Name);
                    if (!valid)
                        btn.Visibility = Visibility.Collapsed;
                }
                else if (e is AgMenu)
                {
                    var agMenu = (AgMenu)e;
                    foreach (AgMenuItemBase menu in agMenu.Items)
                    {
                        // Menu items use their Tag as the control id. Items with no Tag or tagged
                        // Refresh are left as they are, and the rest are disabled rather than
                        // hidden.
                        if (menu.Tag != null && menu.Tag.ToString() != "Refresh")
                        {
                            var valid = HasFuncs(className, menu.Tag.ToString());
                            menu.IsEnabled = valid;
                        }
                    }
                }
            }
        }

        static bool HasFuncs(string className, string controlId)
        {
            var funcs = ((App)Application.Current).Funcs;
            if (funcs == null)
                return false;
            // True when at least one entry pairs this class name with this control id.
            return funcs.Count(f =>(f.ControlID == controlId && f.ClassFullName == className)) > 0;
        }

        internal static bool HasViewPermission(int moduleId)
        {
            if (((App)Application.Current).IsSuperUser)
                return true;
            // View access means the control id ViewList within the module.
            return HasFuncs(moduleId, "ViewList");
        }

        internal static bool HasFuncs(int moduleId,string controlId)
        {
            var funcs = ((App)Application.Current).Funcs;
            if (funcs == null)
                return false;
            return funcs.Count(f => (f.ModuleID == moduleId && f.ControlID == controlId)) > 0;
        }

        internal static bool HasOrg(int orgId)
        {
            if(((App)Application.Current).IsSuperUser)
                return true;
            var orgIDs = ((App)Application.Current).OrgIDs;
            if (orgIDs == null)
                return false;
            // The id is looked up by its decimal text, and -1 means it was not found.
            return orgIDs.IndexOf(orgId.ToString())>-1;
        }

        internal static void AddOrg(int orgId)
        {
            var app = (App)Application.Current;
            // Appends the id followed by a comma, so the string grows as id, comma, id, comma.
            app.StrOrgIDs += orgId + ",";
        }
    }
}
