/*
 * Dialog that creates or edits an OT_Questionnaire and its items. The constructor fills spItems
 * with one control per item. OK checks the title, has each item control save itself, and passes
 * the questionnaire to the list form's Save. The dialog closes only when Save calls back.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using EVTARIA.BPMN.Helper;
using EVTARIA.BPMN.Resource;
using EVTARIA.BPMN.Web.DomainService;
using EVTARIA.BPMN.Web.EntityDataModel;

namespace EVTARIA.BPMN.Other
{
    public partial class EditQuestionnaireDlg : UserControl
    {
        private OT_Questionnaire _questionnaire;
        private QuestionnaireList _listForm;

        public EditQuestionnaireDlg(QuestionnaireList listForm, OT_Questionnaire questionnaire)
        {
            InitializeComponent();

            _questionnaire = questionnaire;

            // With a null questionnaire, a new one is made with one blank item already linked to
            // it, so the dialog never opens empty.
            if (_questionnaire == null)
            {
                _questionnaire = new OT_Questionnaire();
                spItems.Children.Add(new QuestionnaireItemControl(new OT_QuestionnaireItem() { OT_Questionnaire = _questionnaire }, spItems, true, null));
            }
            else
            {
                // Existing items are shown in SerialNo order.
                foreach (OT_QuestionnaireItem item in _questionnaire.OT_QuestionnaireItem.OrderBy(i => i.SerialNo))
                {
                    spItems.Children.Add(new QuestionnaireItemControl(item, spItems, true, null));
                }
            }

            this.DataContext = _questionnaire;

            _listForm = listForm;
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            CommonHelper.CloseDialog(this);
        }

        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            lblMessage.Text = string.Empty;

            // A blank or whitespace-only title stops here, before any item is saved.
            if (string.IsNullOrWhiteSpace(_questionnaire.Title))
            {
                lblMessage.Text = MainResource.ActivityProperty_xaml_4;
                return;
            }

            try
            {
                QuestionnaireItemControl item;

                foreach (UIElement element in this.spItems.Children)
                {
                    // Every child of spItems must be a QuestionnaireItemControl, or the cast
                    // throws and the catch below shows the error.
                    item = (QuestionnaireItemControl)element;
                    item.SaveQuestionnaireItem();
                }
                
                // The dialog closes only from the callback, so it stays open until Save calls it.
                _listForm.Save(_questionnaire, () =>
                {
                    CommonHelper.CloseDialog(this);
                });
            }
            catch (Exception exc)
            {
                // An exception from any item save or from Save is shown here, and the dialog stays
                // open.
                lblMessage.Text = exc.Message;
            }
        }
    }
}
