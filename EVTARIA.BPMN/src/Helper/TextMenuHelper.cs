/*
 * Provides one shared Cut, Copy and Paste popup menu for text controls, kept entirely in static
 * fields. InitHelper builds the menu once and moves it into the panel passed in. ShowMenu records
 * the target control and opens the menu at the mouse position relative to that panel, so
 * InitHelper has to run first. Before each popup, items are enabled from the target's read-only
 * state, selection and clipboard contents. The click handler then acts on the recorded control.
 * For targets that are not multi-line text boxes, pasted text is cut at a line break.
 */
using DevExpress.AgMenu;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using System.Windows.Media.Animation;
using EVTARIA.BPMN.Resource;

namespace EVTARIA.BPMN.Helper
{
    public static class TextMenuHelper
    {
        /// <summary>
        /// The control the menu was last opened for; ShowMenu sets it and both event handlers read
        /// it.
        /// </summary>
        private static Control _tb;
        /// <summary>
        /// The panel that now hosts the menu; mouse positions are measured relative to it.
        /// </summary>
        private static Panel _parent;

        internal static void InitHelper(Panel parent)
        {
            // The menu and its handlers are created only once; later calls only move the menu, so
            // handlers are never attached twice.
            if (_popupMenu == null)
            {
                _popupMenu = new AgPopupMenu();

                // Item order matters: ChangMenuCulture and the BeforePopup handler reach Cut, Copy
                // and Paste by index 0, 1 and 2.
                _popupMenu.Items.Add(new AgMenuItem
                {
                    Header = MainResource.FlowDesign_8,
                    Tag = "Cut",
                    Icon = new Image { Source = new BitmapImage(new Uri("/EVTARIA.BPMN;component/Images/Toolbar/cut.png", UriKind.Relative)) },
                });
                _popupMenu.Items.Add(new AgMenuItem
                {
                    Header = MainResource.FlowDesign_9,
                    Tag = "Copy",
                    Icon = new Image { Source = new BitmapImage(new Uri("/EVTARIA.BPMN;component/Images/Toolbar/copy.png", UriKind.Relative)) },
                });
                _popupMenu.Items.Add(new AgMenuItem
                {
                    Header = MainResource.FlowDesign_10,
                    Tag = "Paste",
                    Icon = new Image { Source = new BitmapImage(new Uri("/EVTARIA.BPMN;component/Images/Toolbar/paste.png", UriKind.Relative)) },
                });
                _popupMenu.BeforePopup += new AgMenuBeforePopupEventHandler(popTextMenu_BeforePopup);
                _popupMenu.ItemClick += new AgMenuItemEventHandler(popTextMenu_ItemClick);
            }
            // An element can have only one parent, so the menu is removed from its old panel
            // before it is added to the new one.
            if (_parent != parent)
            {
                if (_popupMenu.Parent != null)
                {
                    ((Panel)_popupMenu.Parent).Children.Remove(_popupMenu);
                }
                parent.Children.Add(_popupMenu);
                _parent = parent;
            }
        }

        /// <summary>
        /// Refreshes the three headers from the resources; the menu must already have been built by
        /// InitHelper.
        /// </summary>
        internal static void ChangMenuCulture()
        {
            ((AgMenuItem)_popupMenu.Items[0]).Header = MainResource.FlowDesign_8;
            ((AgMenuItem)_popupMenu.Items[1]).Header = MainResource.FlowDesign_9;
            ((AgMenuItem)_popupMenu.Items[2]).Header = MainResource.FlowDesign_10;
        }

        internal static void ShowMenu(Control tb, MouseButtonEventArgs e)
        {
            _tb = tb;
            if (_popupMenu != null)
            {
                // The menu position is taken relative to _parent because the menu lives in that
                // panel. If InitHelper never ran, nothing pops up, but _tb is still recorded.
                _popupMenu.Popup(_parent, e.GetPosition(_parent));
            }
        }
        private static void popTextMenu_BeforePopup(object sender, AgMenuBeforePopupEventArgs e)
        {
            // && binds tighter than ||, so this reads as (TextBox and IsReadOnly) or disabled. A
            // PasswordBox counts as read-only only when it is disabled, and it never counts as
            // having a selection.
            bool isReadOnly = _tb is TextBox && ((TextBox)_tb).IsReadOnly || (!_tb.IsEnabled);
            bool haveSelete = _tb is TextBox && !string.IsNullOrEmpty(((TextBox)_tb).SelectedText);

            ((AgMenuItem)_popupMenu.Items[0]).IsEnabled = haveSelete && !isReadOnly;
            ((AgMenuItem)_popupMenu.Items[1]).IsEnabled = haveSelete;
            ((AgMenuItem)_popupMenu.Items[2]).IsEnabled = (!isReadOnly) && Clipboard.ContainsText();
        }

        internal static void HideMenu(Control tb)
        {
            // Only the control the menu was opened for can hide it; calls for any other control do
            // nothing.
            if (tb == _tb)
            {
                _popupMenu.Visibility = Visibility.Collapsed;
            }
        }

        private static void popTextMenu_ItemClick(object sender, AgMenuEventEventArgs e)
        {
            // Items without a Tag are ignored; the Tag text chooses the action.
            if (e.Item.Tag == null)
            {
                return;
            }
            switch (e.Item.Tag.ToString())
            {
                case "Cut":
                    {
                        // The selection is copied first and then replaced with an empty string,
                        // which removes it from the box.
                        Clipboard.SetText(((TextBox)_tb).SelectedText);
                        ((TextBox)_tb).SelectedText = string.Empty;
                        break;
                    }
                case "Copy":
                    {
                        Clipboard.SetText(((TextBox)_tb).SelectedText);
                        break;
                    }
                case "Paste":
                    {
                        string text = Clipboard.GetText();
                        // Multi-line text boxes get the clipboard text unchanged in place of their
                        // selection.
                        if (_tb is TextBox && ((TextBox)_tb).AcceptsReturn)
                        {
                            ((TextBox)_tb).SelectedText = text;
                        }
                        else
                        {
                            // Searches for "\r\n" first, then "\n", then "\r", e.g. "abc\r\ndef"
                            // gives i=3 and s="abc"; text with no break is pasted whole.
                            int i = text.IndexOf("\r\n");
                            if (i == -1)
                            {
                                i = text.IndexOf("\n");
                            }
                            if (i == -1)
                            {
                                i = text.IndexOf("\r");
                            }
                            string s;
                            if (i == -1)
                            {
                                s = text;
                            }
                            else
                            {
                                s = text.Substring(0, i);
                            }
                            // Any target that is not a TextBox is handled as a PasswordBox, and
                            // its whole password is replaced rather than a selection.
                            if (_tb is TextBox)
                            {
                                ((TextBox)_tb).SelectedText = s;
                            }
                            else// password box
                            {
                                ((PasswordBox)_tb).Password = s;
                            }
                        }
                        break;
                    }
            }
        }

        /// <summary>
        /// Stays null until the first InitHelper call; ShowMenu checks for that, but
        /// ChangMenuCulture and HideMenu do not.
        /// </summary>
        private static AgPopupMenu _popupMenu = null;
    }
}
