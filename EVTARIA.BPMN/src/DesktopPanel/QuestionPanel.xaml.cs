/*
 * Shows the questionnaire assignments loaded through the shared EntityContext in a grid, and opens
 * a questionnaire view dialog for a row when it is double-clicked. The constructor stores the
 * context and message center and loads the list at once. LoadQuestionnaires is internal, so other
 * code can call it again to reload. The same context and center are passed on to every view the
 * panel opens.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using EVTARIA.BPMN.BaseData;
using EVTARIA.BPMN.Web.DomainService;
using System.ServiceModel.DomainServices.Client;
using EVTARIA.BPMN.Web.EntityDataModel;
using EVTARIA.BPMN.Helper;
using EVTARIA.BPMN.Other;
using EVTARIA.BPMN.Resource;

namespace EVTARIA.BPMN.DesktopPanel
{
    public partial class QuestionPanel : UserControl
    {
        private EntityContext _context;
        private MsgCenter _center;
        public QuestionPanel(EntityContext context,MsgCenter center)
        {
            InitializeComponent();
            _context = context;
            _center = center;
            LoadQuestionnaires();
        }
        internal void LoadQuestionnaires()
        {
            // RefreshCurrent makes a repeated load overwrite cached entities with the server's
            // values, so a reload picks up changes such as a new IsSubmited flag. The callback
            // binds the loaded entities straight to the grid.
            _context.Load(_context.GetOT_QuestionnairePeoplesQuery(), LoadBehavior.RefreshCurrent, lo =>
                {
                    dgQuestionnaire.ItemsSource = lo.Entities;
                }, null);
        }

        private void dgQuestionnaire_DblClick(object sender, EventArgs e)
        {
            if (dgQuestionnaire.SelectedItem != null)
            {
                OT_QuestionnairePeoples qp=(OT_QuestionnairePeoples)dgQuestionnaire.SelectedItem;
                // IsSubmited is passed to the view and also picks which title resource the dialog
                // shows. The row entity itself is passed as the last argument.
                QuestionnaireView qv = new QuestionnaireView(_context,
                            qp.OT_Questionnaire, _center, qp.IsSubmited,qp);
                CommonHelper.ShowDialog(qv,qp.IsSubmited? MainResource.MsgCenter_xaml_1 : MainResource.MsgCenter_xaml_2, 800);
            }
        }
    }
}
