// Stand-in for Silverlight's ItemCollection being a generic collection of objects (LINQ works on
// it); WPF's is not generic, so the LINQ members the client calls on it are given here.
using System.Linq;

namespace System.Windows.Controls
{
    public static class SilverlightItemCollection
    {
        public static object Last(this ItemCollection items)
        {
            return items.Cast<object>().Last();
        }
    }
}
