// Stand-in for the outside command base the grid's commands (DevExpress.AgDataGrid Commands/) derive from: Execute
// asks the command for its UI state and runs ForceExecute when the state is enabled.
namespace DevExpress.Utils.Commands
{
    /// <summary>
    /// CanExecute and Execute each build a fresh state that starts enabled and visible, let the
    /// subclass change it, and go on only while it is both enabled and visible.
    /// </summary>
    public interface ICommandUIState
    {
        bool Enabled { get; set; }
        bool Checked { get; set; }
        bool Visible { get; set; }
    }

    public class DefaultCommandUIState : ICommandUIState
    {
        public DefaultCommandUIState() { Enabled = true; Visible = true; }

        public bool Enabled { get; set; }
        public bool Checked { get; set; }
        public bool Visible { get; set; }
    }

    public abstract class Command
    {
        public abstract string MenuCaption { get; }

        public abstract string Description { get; }

        public virtual ICommandUIState CreateDefaultCommandUIState() { return new DefaultCommandUIState(); }

        public void UpdateUIState(ICommandUIState state) { UpdateUIStateCore(state); }

        protected abstract void UpdateUIStateCore(ICommandUIState state);

        public virtual bool CanExecute()
        {
            ICommandUIState state = CreateDefaultCommandUIState();
            UpdateUIState(state);
            return state.Enabled && state.Visible;
        }

        public virtual void Execute()
        {
            ICommandUIState state = CreateDefaultCommandUIState();
            UpdateUIState(state);
            if (state.Enabled && state.Visible)
                ForceExecute(state);
        }

        public abstract void ForceExecute(ICommandUIState state);
    }
}
