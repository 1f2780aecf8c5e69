/*
 * Lets the user pick a data type for an entity definition, either from a grid of ten built-in
 * types or from a grid of entity records, and writes the choice back. Confirming with OK or a
 * double-click calls SetDataType on the EntityDefine with the chosen ID and name. It then shows
 * the name on the button that opened the dialog, closes with a true result and re-enables the
 * application root visual. Focusing either grid switches the radio buttons so the checked one
 * names the grid that Done reads from.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using EVTARIA.BPMN.Controls;
using EVTARIA.BPMN.Web.EntityDataModel;
using EVTARIA.BPMN.Web.DomainService;
using EVTARIA.BPMN.Resource;

namespace EVTARIA.BPMN.Define
{
    public partial class DataTypeDlg : ChildWindowEx
    {
        private EntityDefine _ed;
        /// <summary>
        /// The button that opened the dialog; its Content is replaced by the chosen type name on
        /// confirm.
        /// </summary>
        private Button _fireButton;
        public DataTypeDlg(EntityDesignContext context, EntityDefine ed, int entityId, Button fireButton)
        {
            InitializeComponent();
            _ed = ed;
            _fireButton = fireButton;
            LoadBaseDataType();
        }

        private void LoadBaseDataType()
        {
            // Built-in types get fixed IDs 0 to 9, and these IDs are what SetDataType receives
            // when rb1 is checked, so changing an ID changes the value stored for that type.
            List<EntityDataType> dataTypes = new List<EntityDataType>
            {
                new EntityDataType{ ID = 0, Name = MainResource.DataTypeDlg_xaml_1, Description = MainResource.DataTypeDlg_xaml_2 },
                new EntityDataType{ ID = 1, Name = MainResource.DataTypeDlg_xaml_3, Description = MainResource.DataTypeDlg_xaml_4 },
                new EntityDataType{ ID = 2, Name = MainResource.DataTypeDlg_xaml_5, Description = MainResource.DataTypeDlg_xaml_6 },
                new EntityDataType{ ID = 3, Name = MainResource.DataTypeDlg_xaml_7, Description = MainResource.DataTypeDlg_xaml_8 },
                new EntityDataType{ ID = 4, Name = MainResource.DataTypeDlg_xaml_9, Description = MainResource.DataTypeDlg_xaml_10 },
                new EntityDataType{ ID = 5, Name = MainResource.DataTypeDlg_xaml_11, Description = MainResource.DataTypeDlg_xaml_12 },
                new EntityDataType{ ID = 6, Name = MainResource.DataTypeDlg_xaml_13, Description = MainResource.DataTypeDlg_xaml_14 },
                new EntityDataType{ ID = 7, Name = MainResource.DataTypeDlg_xaml_15, Description = MainResource.DataTypeDlg_xaml_16 },
                new EntityDataType{ ID = 8, Name = MainResource.DataTypeDlg_xaml_17, Description = MainResource.DataTypeDlg_xaml_18 },
                new EntityDataType{ ID = 9, Name = MainResource.DataTypeDlg_xaml_19, Description = MainResource.DataTypeDlg_xaml_20 }
            };
            baseDataTypeDg.ItemsSource = dataTypes;
        }
        #region Bottom minibar commands
        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            Done();
        }
        private void Done()
        {
            string name = null;
            // rb1 selects the built-in grid and anything else the entity grid; with no row
            // selected nothing is set and the dialog stays open.
            if (rb1.IsChecked == true)
            {
                if (baseDataTypeDg.SelectedItem != null)
                {
                    name = ((EntityDataType)baseDataTypeDg.SelectedItem).Name;
                    _ed.SetDataType(((EntityDataType)baseDataTypeDg.SelectedItem).ID, name);
                    Done(name);
                }
            }
            else
            {
                if (entityDataTypeDg.SelectedItem != null)
                {
                    name = ((MD_Entity)entityDataTypeDg.SelectedItem).Name;
                    _ed.SetDataType(((MD_Entity)entityDataTypeDg.SelectedItem).ID, name);
                    Done(name);
                }
            }
        }

        private void Done(string dataTypeName)
        {
            _fireButton.Content = dataTypeName;
            this.DialogResult = true;
            Application.Current.RootVisual.SetValue(Control.IsEnabledProperty, true);
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
        }

        private void baseDataTypeDg_GotFocus(object sender, RoutedEventArgs e)
        {
            // One handler serves both grids: comparing sender with each grid checks exactly one
            // radio button, the one matching the grid that just received focus.
            rb1.IsChecked = sender == baseDataTypeDg;
            rb2.IsChecked = sender == entityDataTypeDg;
        }

        private void baseDataTypeDg_DblClick(object sender, EventArgs e)
        {
            Done();
        }
        #endregion
    }
}
