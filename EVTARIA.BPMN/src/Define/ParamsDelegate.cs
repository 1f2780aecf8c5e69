/*
 * Declares void delegate types for events: data queries finished, lists ready, list row selection
 * changed, tree lists ready and tree items selected. All but RefreshFlowInstance take a sender and
 * event arguments; RefreshFlowInstance passes a flow instance id instead of a sender.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using DevExpress.AgMenu;
using EVTARIA.BPMN.Controls;
using Liquid.Popup;
using EVTARIA.BPMN.SubFlow;
using EVTARIA.BPMN.Customizing;
using EVTARIA.BPMN.Resource;
using EVTARIA.BPMN.Define.Controls;
using DevExpress.AgDataGrid;
using DevExpress.Data;

namespace EVTARIA.BPMN.Define
{
    public delegate void OnAllDataQueried(object sender, AllDataQueriedEvent e);
    public delegate void OnFirstDataQueried(object sender, EventArgs e);
    public delegate void OnListQueryRowSelectionChanged(object sender, ListQueryRowSelectionChangedEvent e);
    public delegate void OnListReady(object sender, EventArgs e);
    public delegate void RefreshFlowInstance(int flowInstanceId, EventArgs e);
}

namespace EVTARIA.BPMN.Controls
{
    public delegate void TreeListTreeReady(object sender, EventArgs e);
    public delegate void TreeListTreeItemSelected(object sender, EventArgs e);
}
