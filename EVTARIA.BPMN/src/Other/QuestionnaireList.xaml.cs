/*
 * Manages the list of questionnaires and the toolbar commands on them: create, edit, delete,
 * preview, send and view statistics. All data goes through formDataSource, whose DomainContext is
 * cast to EntityContext for every change and dialog. A non-null StartTime blocks editing, deleting
 * and sending, and it is required before statistics can be viewed. The edit dialog receives this
 * control and calls the internal Save method, which submits the changes and then runs a callback.
 * The list loads when the control's Loaded event fires, and it reloads after each successful
 * delete or save.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Controls.DataVisualization.Charting;
using System.Windows.Controls.DataVisualization;
using EVTARIA.BPMN.Web.DomainService;
using System.ServiceModel.DomainServices.Client;
using EVTARIA.BPMN.Web.EntityDataModel;
using EVTARIA.BPMN.Helper;
using EVTARIA.BPMN.Define.BEnum;
using EVTARIA.BPMN.BaseData;
using EVTARIA.BPMN.Define.Util;
using EVTARIA.BPMN.LocalData;
using EVTARIA.BPMN.Define.DataTransfer;
using EVTARIA.BPMN.BaseData.Handler;
using EVTARIA.BPMN.Resource;

namespace EVTARIA.BPMN.Other
{
    public partial class QuestionnaireList : UserControl
    {
        public QuestionnaireList(EntityContext context)
        {
            InitializeComponent();
        }

        /// <summary>
        /// Dispatches on the clicked item's Tag as a string. Items with a null Tag, and tags not
        /// listed here, do nothing.
        /// </summary>
        private void tbTools_ItemClick(object sender, DevExpress.AgMenu.AgMenuEventEventArgs e)
        {
            if (e.Item.Tag != null)
            {
                switch (e.Item.Tag.ToString())
                {
                    case "New":
                        // 创建功能
                        EditQuestionnaire(null);
                        break;
                    case "Edit":// 修改功能
                        if (dataGrid.SelectedItem != null)
                        {
                            OT_Questionnaire q = (OT_Questionnaire)dataGrid.SelectedItem;
                            // A questionnaire with a StartTime is refused for editing, and only a
                            // message is shown.
                            if (q.StartTime != null)
                            {
                                CommonHelper.ShowMsg(MainResource.QuestionnaireList_xaml_1);// "选中问卷已发送！";
                            }
                            else
                            {
                                EditQuestionnaire(q);
                            }
                        }
                        break;
                    case "Delete":// 删除功能
                        if (dataGrid.SelectedItem != null)
                        {
                            OT_Questionnaire q = (OT_Questionnaire)dataGrid.SelectedItem;
                            if (q.StartTime != null)
                            {
                                CommonHelper.ShowMsg(MainResource.QuestionnaireList_xaml_2);// "选中问卷已发送，无法删除！";
                                return;
                            }

                            // The entity is removed locally and then submitted.
                            // DeleteForm_Completed either refreshes the list or rolls the removal
                            // back.
                            if (CommonHelper.Comfirm(MainResource.QuestionnaireList_xaml_3))
                            {// "你确认要删除选中的问卷吗？"
                                EntityContext context = (EntityContext)formDataSource.DomainContext;
                                context.OT_Questionnaires.Remove(q);
                                SubmitOperation op = context.SubmitChanges();
                                op.Completed += new EventHandler(DeleteForm_Completed);
                            }
                        }
                        break;
                    case "Preview":// 预览功能
                        if (dataGrid.SelectedItem != null)
                        {
                            // Preview passes this list as the center argument and true where
                            // QuestionPanel passes IsSubmited, with no assignment row.
                            QuestionnaireView qv = new QuestionnaireView((EntityContext)formDataSource.DomainContext,
                                 (OT_Questionnaire)dataGrid.SelectedItem, this, true, null);
                            CommonHelper.ShowDialog(qv, MainResource.QuestionnaireList_xaml_4, 800); //"问卷预览"
                        }
                        break;
                    case "Refresh":// 刷新功能
                        RefreshList();
                        break;
                    case "Send"://发送问卷
                        if (dataGrid.SelectedItem != null)
                        {
                            OT_Questionnaire q = (OT_Questionnaire)dataGrid.SelectedItem;
                            if (q.StartTime != null)
                            {
                                CommonHelper.ShowMsg(MainResource.QuestionnaireList_xaml_5); //问卷已发送，无需再次发送，如需修改，请复制后再发送。
                            }
                            else
                            {
                                // The people chooser receives this list, and the dialog is 400 by
                                // 330.
                                ChooseQuestionnairePeople cpDlg = new ChooseQuestionnairePeople(
                                    (EntityContext)formDataSource.DomainContext, (OT_Questionnaire)dataGrid.SelectedItem, null, this);
                                CommonHelper.ShowDialog(cpDlg, MainResource.QuestionnaireList_xaml_6, 400, 330); //"选择参与问卷调查对象"
                            }
                        }
                        break;
                    case "ViewResult"://查看统计
                        if (dataGrid.SelectedItem != null)
                        {
                            OT_Questionnaire q = (OT_Questionnaire)dataGrid.SelectedItem;
                            // Statistics can only be viewed once StartTime is set.
                            if (q.StartTime == null)
                            {
                                CommonHelper.ShowMsg(MainResource.QuestionnaireList_xaml_7); //问卷尚未发送，无法查看统计结果
                            }
                            else
                            {
                                QuestionnaireResult qrDlg = new QuestionnaireResult(
                                    (EntityContext)formDataSource.DomainContext, (OT_Questionnaire)dataGrid.SelectedItem);
                                CommonHelper.ShowDialog(qrDlg, MainResource.QuestionnaireList_xaml_8, 600); //"问卷统计"
                            }
                        }
                        break;
                    case "Copy":
                        if (dataGrid.SelectedItem != null)
                        {

                        }
                        break;
                    case "CopyTo":
                        if (dataGrid.SelectedItem != null)
                        {
                        }
                        break;

                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// 刷新表单列表
        /// </summary>
        public void RefreshList()
        {
            // Re-runs the data source's query. formDataSource_LoadingData sets RefreshCurrent on
            // every load, so the grid shows the server's current values.
            formDataSource.Load();
        }

        void DeleteForm_Completed(object sender, EventArgs e)
        {
            // On failure the error is marked handled so it is not raised further. RejectChanges
            // then undoes the local removal so the list still matches the server. On success the
            // list is reloaded.
            SubmitOperation so = sender as SubmitOperation;
            if (so.HasError)
            {
                so.MarkErrorAsHandled();
                ((EntityContext)formDataSource.DomainContext).RejectChanges();
            }
            else
            {
                RefreshList();
            }
        }
        // 创建/修改问卷
        internal void Save(OT_Questionnaire q, Action a)
        {
            // An entity not yet in the set is treated as new: it is stamped with the current
            // user's ID as Creator and added. An existing entity is just submitted with its edits.
            // On error, all pending changes are rejected, the message is shown, and a is not
            // called. On success the list refreshes first and then a runs, so the caller's
            // follow-up happens only after a successful save.
            EntityContext context = (EntityContext)formDataSource.DomainContext;
            if (!context.OT_Questionnaires.Contains(q))
            {
                q.Creator = ((App)Application.Current).CurrentUser.ID;
                context.OT_Questionnaires.Add(q);
            }
            context.SubmitChanges(so =>
                {
                    if (so.HasError)
                    {
                        so.MarkErrorAsHandled();
                        context.RejectChanges();
                        CommonHelper.ShowMsg(so.Error.Message);
                        return;
                    }
                    RefreshList();
                    a();//完成了相应的save操作
                }, null);
        }
        /// 创建/修改问卷
        private void EditQuestionnaire(OT_Questionnaire q)
        {
            // The dialog gets this list so it can call Save when the user confirms.
            EditQuestionnaireDlg dlg = new EditQuestionnaireDlg(this, q);
            CommonHelper.ShowDialog(dlg, MainResource.QuestionnaireList_xaml_9, 800);// "创建/修改问卷"
        }
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // The toolbar is set up before the first load of the list.
            CommonHelper.LoadToolbar(tbTools, true);
            RefreshList();
        }
        /// <summary>
        /// 编辑表单界面
        /// </summary>
        private void dataGrid_DblClick(object sender, EventArgs e)
        {
            // Double-click opens the editor only for a selected questionnaire with no StartTime.
            // An empty selection or a questionnaire that has been sent is ignored without a
            // message.
            OT_Questionnaire q = (OT_Questionnaire)dataGrid.SelectedItem;
            if (q != null && q.StartTime == null)
            {
                EditQuestionnaire(q);
            }
        }

        private void formDataSource_LoadingData(object sender, LoadingDataEventArgs e)
        {
            e.LoadBehavior = LoadBehavior.RefreshCurrent;
        }

    }
}
