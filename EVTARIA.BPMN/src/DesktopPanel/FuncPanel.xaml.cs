/*
 * Fills the desktop function panel from the user's Desktop_FuncPanel settings. Each setting's text
 * is parsed as a module ID and looked up in the MainPage menu. Each match becomes a button with
 * the module's icon and name that opens the module. LoadFuncs clears the container when the load
 * completes, so calling it again rebuilds the panel rather than adding duplicates.
 */
using System.ServiceModel.DomainServices.Client;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using DevExpress.AgMenu;
using EVTARIA.BPMN.BaseData;
using EVTARIA.BPMN.Define.Enum;
using EVTARIA.BPMN.Web.DomainService;
using EVTARIA.BPMN.Web.EntityDataModel;

namespace EVTARIA.BPMN.DesktopPanel
{
    public partial class FuncPanel : UserControl
    {
        private EntityContext _context;
        private MsgCenter _center;

        public FuncPanel(EntityContext context, MsgCenter center)
        {
            InitializeComponent();

            _context = context;
            _center = center;

            LoadFuncs();
        }

        internal void LoadFuncs()
        {
            // RefreshCurrent reloads settings that are already cached. The callback runs after the
            // load completes, not inside this call.
            _context.Load<US_Settings>(_context.GetUserSettingQuery((int)UserSettingType.Desktop_FuncPanel), LoadBehavior.RefreshCurrent, lo =>
            {
                this.funcContainer.Children.Clear();

                foreach (var d in lo.Entities)
                {
                    // The MainPage is reached by walking _center's parents: TabItem, TabControl,
                    // Grid, then MainPage. Any other layout makes one of these casts throw.
                    MainPage mp = (MainPage)((Grid)((TabControl)((TabItem)this._center.Parent).Parent).Parent).Parent;

                    // int.Parse throws if a setting is not numeric.
                    AgMenuItem item = mp.GetMenuItemByModuleID(int.Parse(d.Setting), null);

                    // Settings with no matching menu item are skipped without a button.
                    if (item != null)
                    {
                        var module = (Sys_Module)item.Header;
                        module.Added2Favorate = true;

                        var sp = new StackPanel() { Orientation = System.Windows.Controls.Orientation.Horizontal, Margin = new Thickness(4, 0, 4, 0) };

                        if (item.Icon != null)
                        {
                            sp.Children.Add(new Image() { Source = ((Image)item.Icon).Source, Margin = new Thickness(0, 0, 4, 0) });
                        }

                        sp.Children.Add(new TextBlock() { Text = module.ToString() });

                        var btn = new Button() { Content = sp, Margin = new Thickness(4), Style = (Style)Application.Current.Resources["ButtonControlStyle"] };
                        // module is declared inside the loop, so each handler opens its own
                        // module.
                        btn.Click += (s, e) =>
                        {
                            mp.OpenModule(module);
                        };

                        this.funcContainer.Children.Add(btn);
                    }
                }
            }, null);
        }
    }
}
