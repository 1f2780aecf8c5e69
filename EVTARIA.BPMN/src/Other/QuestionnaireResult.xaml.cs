/*
 * Shows a questionnaire's results as a stack of per-item result controls and lets the user print
 * them across several pages. The constructor fills spQues with one QuestionnaireItemResult per
 * item, passing false for item types 4 and 5. It also builds a PrintDocument whose page handler
 * moves controls out of spQues into a new panel for each page, while its end handler puts them
 * back. Closing rejects pending changes on the shared context.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Printing;
using EVTARIA.BPMN.Helper;
using EVTARIA.BPMN.Web.EntityDataModel;
using EVTARIA.BPMN.Web.DomainService;
using EVTARIA.BPMN.Web;
using Liquid;

namespace EVTARIA.BPMN.Other
{
    public partial class QuestionnaireResult : UserControl
    {
        private EntityContext _context;
        private OT_Questionnaire _q;
        private PrintDocument _print;

        public QuestionnaireResult(EntityContext context, OT_Questionnaire q)
        {
            InitializeComponent();
            _context = context; 
            _q = q;
            // Only wires the print handlers here; none of them run until PrintButton_Click starts
            // printing.
            PrintHandle();
            foreach (OT_QuestionnaireItem item in q.OT_QuestionnaireItem)
                spQues.Children.Add(new QuestionnaireItemResult(context, item, item.Type != 4 && item.Type != 5));

            this.DataContext = q;
        }

        private void PrintHandle()
        {
            _print = new PrintDocument();
            // Shared by the PrintPage and EndPrint handlers: it records every control moved onto a
            // page, so EndPrint can detach each one and return it to spQues.
            List<UIElement> uis = new List<UIElement>();
            _print.PrintPage += delegate(object s, PrintPageEventArgs e)
            {
                StackPanel sp = new StackPanel();
                // Takes children from the front of spQues until the panel is too tall. With a
                // printable height of 1000 and items of 400, the third item measures 1200, so it
                // goes back and the page keeps two items. A single oversized item stays alone on
                // its page because of the Count > 1 test, so every page still uses up at least one
                // item.
                while (spQues.Children.Count > 0)
                {
                    UIElement ui = spQues.Children[0];
                    spQues.Children.RemoveAt(0);
                    sp.Children.Add(ui);
                    uis.Add(ui);
                    sp.Measure(new Size(e.PrintableArea.Width, Double.PositiveInfinity));
                    if (sp.DesiredSize.Height > e.PrintableArea.Height && sp.Children.Count > 1)
                    {
                        sp.Children.Remove(ui);
                        uis.Remove(ui);
                        spQues.Children.Insert(0, ui);
                        // Set only when an item was pushed back; once spQues runs empty the loop
                        // ends and no further page is requested.
                        e.HasMorePages = true;
                        break;
                    }
                }
                e.PageVisual = sp;
            };
            Dialog dlg = null;
            _print.BeginPrint += delegate(object s, BeginPrintEventArgs e)
            {
                dlg = CommonHelper.ShowDialog(LayoutRoot, new ProgressBar() { IsIndeterminate = true, Height = 17 }, Resource.MainResource.QuestionnaireResult_xaml_1, 200, 60);
            };
            _print.EndPrint += delegate(object s, EndPrintEventArgs e)
            {
                // Children left in spQues mean printing ended before every page was done; walking
                // uis backwards and inserting at index 0 restores the original order ahead of
                // them.
                if (spQues.Children.Count > 0)
                {
                    for (int i = uis.Count() - 1; i >= 0; i--)
                    {
                        UIElement ui = uis.ElementAt(i);
                        // A control must be removed from its page panel before it can be added to
                        // spQues again, because an element can have only one parent.
                        if (ui is TextBlock)
                            ((StackPanel)((TextBlock)ui).Parent).Children.Remove(ui);
                        else
                            ((StackPanel)((QuestionnaireItemResult)ui).Parent).Children.Remove(ui);
                        spQues.Children.Insert(0, ui);
                    }
                }
                else
                {
                    foreach (UIElement ui in uis)
                    {
                        if (ui is TextBlock)
                            ((StackPanel)((TextBlock)ui).Parent).Children.Remove(ui);
                        else
                            ((StackPanel)((QuestionnaireItemResult)ui).Parent).Children.Remove(ui);
                        spQues.Children.Add(ui);
                    }
                }
                uis.Clear();
                CommonHelper.CloseDialog(dlg);
            };
        }

        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            // Discards unsaved edits on the context passed in by the caller before the dialog
            // closes.
            _context.RejectChanges();
            CommonHelper.CloseDialog(this);
        }

        private void PrintButton_Click(object sender, RoutedEventArgs e)
        {
            _print.Print(Resource.MainResource.QuestionnaireResult_xaml_2);
        }

        private void rbBar_Checked(object sender, RoutedEventArgs e)
        {
            // The handler can fire while the XAML loads, before rbBar is assigned.
            if (rbBar != null)
            {
                // Only QuestionnaireItemResult children are updated, with true when the bar option
                // is checked.
                foreach (UIElement ele in spQues.Children)
                {
                    if (ele is QuestionnaireItemResult)
                        ((QuestionnaireItemResult)ele).ShowChart(rbBar.IsChecked.GetValueOrDefault() && rbBar.IsChecked.HasValue);
                }
            }
        }
    }
}
