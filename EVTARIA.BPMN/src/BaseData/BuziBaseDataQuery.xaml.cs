/*
 * Shows a list query inside listContainer and lets the user pick one row from it. The first
 * constructor resolves an entity ID to a list ID on the server and caches the result in a static
 * map. The second constructor opens a given list ID with a fixed condition instead. OK passes the
 * selected row's ID to the page script function SelectData, and Cancel closes the browser window
 * by script.
 */
namespace EVTARIA.BPMN.BaseData
{
    using EVTARIA.BPMN.Define;
    using EVTARIA.BPMN.Define.Enum;
    using EVTARIA.BPMN.Web.DomainService;
    using EVTARIA.BPMN.Web.EntityDataModel;
    using System.Collections.Generic;
    using System.ServiceModel.DomainServices.Client;
    using System.Windows;
    using System.Windows.Browser;
    using System.Windows.Controls;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;

    public partial class BuziBaseDataQuery : UserControl
    {
        /// <summary>
        /// Maps entity ID to list ID and is shared by all instances for the life of the
        /// application, so a second dialog for the same entity skips the server call; only IDs
        /// above zero are stored, so an entity with no list is asked for again each time.
        /// </summary>
        private static Dictionary<int, int> _idMaps = new Dictionary<int, int>();
        public BuziBaseDataQuery(int entityId)
        {
            this.InitializeComponent();
            // A query string value of exactly "1" selects Common usage; any other value gives
            // ForEntity.
            ListFormUsageType gentypes = HtmlPage.Document.QueryString["isgernel"] == "1" ? ListFormUsageType.Common : ListFormUsageType.ForEntity;
            EntityContext context = new EntityContext();
            if (_idMaps.ContainsKey(entityId))
            {
                this.listContainer.Child = new ListQuery(context, _idMaps[entityId], HtmlPage.Document.QueryString["c"], gentypes, true, this, true, false, null);
            }
            else
            {
                // The lookup is asynchronous, so listContainer stays empty until the callback
                // runs.
                context.ReadListIDByEntityID(entityId, delegate(InvokeOperation<int> io) {
                    if (io.Value > 0)
                    {
                        this.listContainer.Child = new ListQuery(context, io.Value, HtmlPage.Document.QueryString["c"], gentypes, true, this, true, false, null);
                        _idMaps.Add(entityId, io.Value);
                    }
                    else
                    {
                        // With no list defined, the container holds a TextBlock, so SelectData
                        // would find no ListQuery and do nothing anyway; disabling OK makes that
                        // visible.
                        this.OKButton.IsEnabled = false;
                        this.listContainer.Child = new TextBlock { Text = string.Format("ID为{0}的实体未定义一览表，请在一览表管理里面先定义这个实体的一览表", entityId) };
                    }
                }, null);
            }
        }

        public BuziBaseDataQuery(int listId, string fixCondition)
        {
            this.InitializeComponent();

            // ContainsKey is checked first, so a missing "ispreview" simply leaves both buttons
            // shown.
            if (HtmlPage.Document.QueryString.ContainsKey("ispreview") && HtmlPage.Document.QueryString["ispreview"] == "1")
            {
                this.OKButton.Visibility = Visibility.Collapsed;
                this.CancelButton.Visibility = Visibility.Collapsed;
            }

            EntityContext context = new EntityContext();
            // fixCondition takes the place of the "c" query string value used by the entity
            // constructor, and usage is ForEntityQuery.
            this.listContainer.Child = new ListQuery(context, listId, fixCondition, ListFormUsageType.ForEntityQuery, true, this, true, false, null);
        }

        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            SelectData();
        }

        /// <summary>
        /// Returns silently when the container holds the message TextBlock or no row is selected;
        /// only a selected row's ID reaches the page script.
        /// </summary>
        internal void SelectData()
        {
            ListQuery listQuery = this.listContainer.Child as ListQuery;
            if (listQuery == null)
            {
                return;
            }
            ListQueryDataEntity selectedItem = listQuery.GetSelectedItem();
            if (selectedItem != null)
            {
                HtmlPage.Window.Invoke("SelectData", new object[] { selectedItem.ID });
            }
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            HtmlPage.Window.Eval("window.close();");
        }
    }
}
