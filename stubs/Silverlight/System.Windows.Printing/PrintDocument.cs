// Stand-in for Silverlight's printing (System.Windows.Printing): Print raises BeginPrint, then
// PrintPage for each page the handler asks for, then EndPrint; there is no printer here, so the
// pages go nowhere.
namespace System.Windows.Printing
{
    public class PrintDocument
    {
        public event EventHandler<BeginPrintEventArgs> BeginPrint;
        public event EventHandler<PrintPageEventArgs> PrintPage;
        public event EventHandler<EndPrintEventArgs> EndPrint;

        public int PrintedPageCount { get; private set; }

        public void Print(string documentName)
        {
            if (BeginPrint != null) BeginPrint(this, new BeginPrintEventArgs());
            PrintPageEventArgs page;
            do
            {
                // Each page here gets this fixed printable area and zero margins; Silverlight
                // takes both from the printer chosen in its print dialog, which this stub never
                // shows.
                page = new PrintPageEventArgs(new Size(816, 1056));
                if (PrintPage != null) PrintPage(this, page);
                PrintedPageCount++;
            } while (page.HasMorePages);
            if (EndPrint != null) EndPrint(this, new EndPrintEventArgs());
        }
    }

    public sealed class BeginPrintEventArgs : EventArgs
    {
    }

    public sealed class EndPrintEventArgs : EventArgs
    {
        public Exception Error { get; internal set; }
    }

    public sealed class PrintPageEventArgs : EventArgs
    {
        public PrintPageEventArgs(Size printableArea)
        {
            PrintableArea = printableArea;
        }

        public UIElement PageVisual { get; set; }

        public Size PrintableArea { get; private set; }

        public Thickness PageMargins { get; private set; }

        public bool HasMorePages { get; set; }
    }
}
