/*
 * Shows a questionnaire's items and, depending on the form that opened it and the questionnaire's
 * time window, lets the user send it, answer it or view its results. The constructor fills spItems
 * with one QuestionnaireItemControl per item, then sets which buttons show from StartTime,
 * EndTime, AllowView, AllowEdit and the opening form. Submitting replaces the current user's
 * stored results for this questionnaire with the answers read back from those controls. It then
 * marks the participation record as submitted and saves everything through the shared
 * EntityContext.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel.DomainServices.Client;
using System.Windows;
using System.Windows.Controls;
using EVTARIA.BPMN.BaseData;
using EVTARIA.BPMN.Helper;
using EVTARIA.BPMN.Resource;
using EVTARIA.BPMN.Web.DomainService;
using EVTARIA.BPMN.Web.EntityDataModel;

namespace EVTARIA.BPMN.Other
{
    public partial class QuestionnaireView : UserControl
    {
        private readonly EntityContext _context;
        private readonly OT_Questionnaire _q;
        private readonly OT_QuestionnairePeoples _qp;
        private readonly UserControl _listForm;
        /// <summary>
        /// hasSumited says whether the user has already answered. qp is read only by
        /// btnSubmit_Click.
        /// </summary>
        public QuestionnaireView(EntityContext context, OT_Questionnaire q, UserControl listForm, bool hasSumited = true,OT_QuestionnairePeoples qp = null)
        {
            InitializeComponent();
            _context = context;
            _q = q;
            _qp = qp;
            _listForm = listForm;
            if (hasSumited && listForm is MsgCenter)
            {
                // RefreshCurrent lets server values overwrite result entities already cached in
                // the context.
                _context.Load(_context.GetOT_QuestionnaireResultQuery(q.ID, ((App) Application.Current).CurrentUser.ID), LoadBehavior.RefreshCurrent, lo =>
                {
                    var items = new List<OT_QuestionnaireItem>();
                    foreach (var item in lo.Entities)
                    {
                        // Several result rows can point at one item. For example, three rows for
                        // item A and one for item B give two controls, not four.
                        if (items.IndexOf(item.OT_QuestionnaireItem) == -1)
                        {
                            // The item's full result collection is passed so the control can show
                            // the earlier answers.
                            spItems.Children.Add(new QuestionnaireItemControl(item.OT_QuestionnaireItem, spItems, false, item.OT_QuestionnaireItem.OT_QuestionnaireResult));
                            items.Add(item.OT_QuestionnaireItem);
                        }
                    }
                },null);
            }
            else if (q.OT_QuestionnaireItem.Count > 0)
            {
                // Items already attached to q are reused, which avoids a server round trip.
                LoadItems(q.OT_QuestionnaireItem.AsEnumerable());
            }
            else
            {
                _context.Load(_context.GetOT_QuestionnaireItemQuery(q.ID), lo =>
                {
                    LoadItems(lo.Entities);
                },null);
            }
            // A null StartTime means the questionnaire has not been sent yet, so only Send stays
            // visible.
            if (q.StartTime != null)
            {
                btnSend.Visibility = Visibility.Collapsed;
                // EndTime is expected to have a value whenever StartTime does; Value throws
                // otherwise.
                if (q.EndTime.Value < DateTime.Now)
                {
                    btnSubmit.Visibility = Visibility.Collapsed;
                    btnViewResult.Visibility = q.AllowView || listForm is QuestionnaireList ? Visibility.Visible : Visibility.Collapsed;
                    // Tells a MsgCenter user who never answered that the questionnaire has closed.
                    if (!hasSumited && listForm is MsgCenter) lblMessage.Text = MainResource.QuestionnaireView_xaml_1;
                }
                else if (hasSumited)
                {
                    btnViewResult.Visibility = q.AllowView || listForm is QuestionnaireList ? Visibility.Visible : Visibility.Collapsed;
                    // Answering again is offered only when AllowEdit is set.
                    btnSubmit.Visibility = q.AllowEdit && listForm is MsgCenter ? Visibility.Visible : Visibility.Collapsed;
                }
                else
                {
                    btnViewResult.Visibility = Visibility.Collapsed;
                    btnSubmit.Visibility = listForm is MsgCenter ? Visibility.Visible : Visibility.Collapsed;
                }
            }
            else
            {
                btnSubmit.Visibility = Visibility.Collapsed;
                btnViewResult.Visibility = Visibility.Collapsed;
            }
            DataContext = q;
            // The formatted text is appended to the label's existing text.
            lblAnnoy.Text += string.Format(MainResource.QuestionnaireView_xaml_2, q.IsAnnoy ? string.Empty : MainResource.QuestionnaireView_xaml_3);
            lblEdit.Text += string.Format(MainResource.QuestionnaireView_xaml_4, q.AllowEdit ? string.Empty :MainResource.QuestionnaireView_xaml_5);
        }

        private void LoadItems(IEnumerable<OT_QuestionnaireItem> items)
        {

            foreach (var item in items)
            {
                spItems.Children.Add(new QuestionnaireItemControl(item, spItems, false, null));
            }
        }
        private void SendButton_Click(object sender, RoutedEventArgs e)
        {
            CommonHelper.ShowDialog(LayoutRoot, new ChooseQuestionnairePeople(_context, _q, this, (QuestionnaireList)_listForm), MainResource.QuestionnaireList_xaml_6, 400, 330);
        }

        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            CommonHelper.CloseDialog(this);
        }

        private void btnViewResult_Click(object sender, RoutedEventArgs e)
        {
            CommonHelper.ShowDialog(LayoutRoot, new QuestionnaireResult(_context, _q), MainResource.QuestionnaireList_xaml_8, 600);
        }


        private void btnSubmit_Click(object sender, RoutedEventArgs e)
        {
            lblMessage.Text = string.Empty;
            try
            {
                int userId = ((App)App.Current).CurrentUser.ID;
                // The query is deferred, so it runs again on each Count and ElementAt call.
                var results = _context.OT_QuestionnaireResults.Where(r => r.OT_QuestionnaireItem.QID == _q.ID && r.Submiter == userId);
                // Removing from the end keeps the indexes of the rows not yet removed valid while
                // the set shrinks.
                for (int i = results.Count() - 1; i >= 0; i--)
                {
                    _context.OT_QuestionnaireResults.Remove(results.ElementAt(i));
                }
                // Every child of spItems is cast to QuestionnaireItemControl.
                foreach (QuestionnaireItemControl item in spItems.Children)
                {
                    var values = item.GetQuestionnaireItemAnswer();
                    foreach (var value in values)
                    {
                        _context.OT_QuestionnaireResults.Add(new OT_QuestionnaireResult()
                        {
                            QuestionID = item.Item.ID,
                            Result = value,
                            Submiter = ((App)App.Current).CurrentUser.ID
                        });
                    }
                    // An unanswered item still gets one row with an empty Result, so each item is
                    // stored at least once.
                    if (values.Count == 0)
                    {
                        _context.OT_QuestionnaireResults.Add(new OT_QuestionnaireResult()
                        {
                            QuestionID = item.Item.ID,
                            Result = string.Empty,
                            Submiter = ((App)App.Current).CurrentUser.ID
                        });
                    }

                }

                // Setting these before SubmitChanges sends them in the same change set as the
                // results.
                _qp.IsSubmited = true;
                _qp.SubmitTime = DateTime.Now;

                // The success branch reloads the MsgCenter list and updates the buttons; a failed
                // submit shows nothing here.
                _context.SubmitChanges(so =>
                    {
                        if (!so.HasError)
                        {
                            ((MsgCenter)_listForm).LoadQuestionnaires();
                            if (!_q.AllowEdit) btnSubmit.Visibility = Visibility.Collapsed;
                            if (_q.AllowView) btnViewResult.Visibility = Visibility.Visible;
                            CommonHelper.ShowMsg(MainResource.QuestionnaireView_xaml_6);
                        }
                         
                    },null);
            }
            catch (Exception ex)
            {
                lblMessage.Text = ex.Message;
                // Undoes the pending removals and additions when an exception is thrown before
                // SubmitChanges returns.
                _context.RejectChanges();
            }

        }

    }
}
