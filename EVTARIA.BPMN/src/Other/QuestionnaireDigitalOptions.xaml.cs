using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using EVTARIA.BPMN.Web.EntityDataModel;

namespace EVTARIA.BPMN.Other
{
    /// <summary>
    /// A score question (type 6; written from QuestionnaireItemControl,
    /// which saves nudNumber's value as the item's Options): designing, the highest score; answering,
    /// a score from 1 to it, which is the Answer (empty until chosen). The user's earlier result is
    /// chosen again.
    /// </summary>
    public partial class QuestionnaireDigitalOptions : UserControl
    {
        public QuestionnaireDigitalOptions(bool isEdit, int number, IEnumerable<OT_QuestionnaireResult> results)
        {
            InitializeComponent();
            nudNumber.Value = number;
            if (isEdit) return;
            lblNumber.Visibility = Visibility.Collapsed;
            nudNumber.Visibility = Visibility.Collapsed;
            cbScore.Visibility = Visibility.Visible;
            cbScore.ItemsSource = Enumerable.Range(1, number).Select(i => i.ToString()).ToList();
            if (results != null && results.Count() == 1)
            {
                cbScore.SelectedItem = results.First().Result;
            }
        }

        public string Answer
        {
            get { return cbScore.SelectedItem as string ?? string.Empty; }
        }
    }
}
