/*
 * Lets the user reorder module groups and the modules inside each group, then saves the new order
 * through the EntityContext passed in by the caller. Groups are loaded once into lbGroup.
 * Selecting a group fills lbModule from that group's cached modules, sorted by ModuleOrder. The up
 * and down buttons only move items within a list box. List positions are written back as 1-based
 * ModuleOrder values when the group selection changes or on save, and as GroupOrder values only on
 * save.
 */
using EVTARIA.BPMN.Web.DomainService;
using EVTARIA.BPMN.Web.EntityDataModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.ServiceModel.DomainServices.Client;

namespace EVTARIA.BPMN.BaseData
{
    public partial class ModuleOrder : UserControl
    {
        EntityContext _context;

        public ModuleOrder(EntityContext context)
        {
            InitializeComponent();
            _context = context;

            // The query runs asynchronously, so lbGroup stays empty until the callback adds the
            // groups that MainPage.GetActualGroups picks from the loaded entities.
            this._context.Load(this._context.GetSys_ModuleGroupAndModulesQuery(false), lo =>
                {
                    foreach (var g in MainPage.GetActualGroups(lo.Entities))
                    {
                        this.lbGroup.Items.Add(g);
                    }
                }, null);
        }


        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            // Positions are copied into the entities before HasChanges is checked; otherwise a
            // reorder made only in the list boxes would not count as a change and nothing would be
            // submitted.
            this.SaveModuleOrder();
            this.SaveGroupOrder();
            if (!this._context.HasChanges)
                return;
            // The button is disabled while the submit runs so a second click cannot start another
            // one; the callback re-enables it on success and on failure.
            this.btnSave.IsEnabled = false;
            this._context.SubmitChanges(so =>
            {
                if (so.HasError)
                {
                    Helper.CommonHelper.ShowMsg(so.Error.Message);
                    so.MarkErrorAsHandled();
                    this._context.RejectChanges();
                }
                else
                {
                    Helper.CommonHelper.ShowMsg(Resource.MainResource.FlowDesign_xaml_3);
                }
                this.btnSave.IsEnabled = true;
            }, null);
        }

        private void SaveGroupOrder()
        {
            var order = 1;
            foreach (Sys_ModuleGroup g in lbGroup.Items)
            {
                // Example: groups listed as C, A, B get GroupOrder 1, 2 and 3 in that order.
                g.GroupOrder = order++;
            }
        }

        private void btnGroupUp_Click(object sender, RoutedEventArgs e)
        {
            MoveUp(this.lbGroup);
        }

        private static void MoveUp(ListBox lb)
        {
            if (lb.SelectedItem != null)
            {
                object item = lb.SelectedItem;
                // Example: a selected item at index 2 is removed and reinserted at index 1; at
                // index 0 nothing happens.
                int index = lb.Items.IndexOf(item);
                if (index > 0)
                {
                    lb.Items.Remove(item);
                    lb.Items.Insert(index - 1, item);
                    // Reselecting keeps the moved item selected, so repeated clicks keep moving
                    // the same item.
                    lb.SelectedItem = item;
                }
            }
        }

        private void btnGroupDown_Click(object sender, RoutedEventArgs e)
        {
            MoveDown(this.lbGroup);
        }

        private static void MoveDown(ListBox lb)
        {
            if (lb.SelectedItem != null)
            {
                object item = lb.SelectedItem;
                int index = lb.Items.IndexOf(item);
                // The last item, at index Count - 1, cannot move further down.
                if (index < lb.Items.Count - 1)
                {
                    lb.Items.Remove(item);
                    lb.Items.Insert(index + 1, item);
                    lb.SelectedItem = item;
                }
            }
        }

        private void btnModuleUp_Click(object sender, RoutedEventArgs e)
        {
            MoveUp(this.lbModule);
        }

        private void btnModuleDown_Click(object sender, RoutedEventArgs e)
        {
            MoveDown(this.lbModule);
        }

        private void lbGroup_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // This runs before Clear so the order shown for the previously selected group is
            // stored in its modules before they leave the list.
            this.SaveModuleOrder();
            this.lbModule.Items.Clear();
            if (this.lbGroup.SelectedItem != null)
            {
                int groupId = ((Sys_ModuleGroup)this.lbGroup.SelectedItem).ID;
                // Only Sys_Modules already loaded into the context are read, and no server call is
                // made here.
                foreach (var m in this._context.Sys_Modules.Where(m => m.ModuleGroupID == groupId).OrderBy(m => m.ModuleOrder))
                {
                    this.lbModule.Items.Add(m);
                }
            }
        }

        private void SaveModuleOrder()
        {
            // With an empty list, as before any group is selected, no entity is touched.
            if (this.lbModule.Items.Count > 0)
            {
                var order = 1;
                foreach (Sys_Module m in lbModule.Items)
                {
                    m.ModuleOrder = order++;
                }
            }
        }
    }
}
