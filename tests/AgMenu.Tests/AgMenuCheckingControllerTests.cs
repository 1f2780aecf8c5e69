using System;
using System.Linq;
using DevExpress.AgMenu.Internal;
using Xunit;

namespace AgMenu.Tests
{
    /// <summary>
    /// Radio items of a menu: checking one unchecks the other checked radio items of its group.
    /// The menu (AgMenuBase) is the controller's client in the program; it is a WPF control, so a
    /// list of items stands in for it here.
    /// </summary>
    public class AgMenuCheckingControllerTests
    {
        class ItemList : IAgMenuCheckingControllerClient
        {
            readonly bool[] radio; readonly object[] group;
            public readonly bool[] Checked;
            public ItemList(bool[] radio, object[] group, bool[] isChecked) { this.radio = radio; this.group = group; Checked = isChecked; }
            public event EventHandler<AgMenuCheckingControllerClientItemCheckedEventArgs> ItemChecked;
            public void Check(int index)
            {
                Checked[index] = true;
                ItemChecked(this, new AgMenuCheckingControllerClientItemCheckedEventArgs(index));
            }
            public int GetItemCount() { return Checked.Length; }
            public bool IsItemChecked(int index) { return Checked[index]; }
            public bool IsRadioItem(int index) { return radio[index]; }
            public object GetItemGroup(int index) { return group[index]; }
            public void UncheckItem(int index) { Checked[index] = false; }
        }

        [Fact]
        public void CheckingARadioItemUnchecksTheOtherRadioItemsOfItsGroupOnly()
        {
            var items = new ItemList(
                radio: new[] { true, true, false, true, true, false },
                group: new object[] { "a", "b", "a", "a", null, null },
                isChecked: new[] { true, true, true, false, true, false });
            new AgMenuCheckingController(items);

            items.Check(3);
            // The other radio item of group "a" is unchecked; another group, a plain checkable item
            // of the same group and a radio item without a group keep their checks.
            Assert.Equal(new[] { false, true, true, true, true, false }, items.Checked);

            items.Check(5);
            // A plain item unchecks nothing.
            Assert.Equal(new[] { false, true, true, true, true, true }, items.Checked);
        }
    }
}
