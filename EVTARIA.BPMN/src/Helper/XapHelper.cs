/*
 * Handler signature for a XAP load-completed notification, receiving the sender and
 * XapLoadCompletedEventArgs.
 */
namespace EVTARIA.BPMN.Helper
{
    public delegate void XapLoadCompleted(object sender, XapLoadCompletedEventArgs e);
}
