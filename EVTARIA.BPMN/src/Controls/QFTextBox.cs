using System.Windows.Controls;

namespace EVTARIA.BPMN.Controls
{
    /// <summary>
    /// The text box of the client's screens (its XAML uses only what a
    /// TextBox has: IsReadOnly, TextWrapping, Text, KeyDown).
    /// </summary>
    public class QFTextBox : TextBox
    {
    }
}
