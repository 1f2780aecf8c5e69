namespace EVTARIA.IM.UtilClass
{
    /// <summary>
    /// The user's online state as chosen in the main panel.
    /// </summary>
    public static class Validate
    {
        private static readonly string[] StateNames = { "(在线)", "(忙碌)", "(离开)" };

        /// <summary>Takes the state chosen in the panel's State box to the service, the tray and the panel.</summary>
        public static void OnlineStateUser(MainForm form)
        {
            int state = form.State.SelectedIndex;
            InstanceManager.User.State = state;
            if (InstanceManager.UserEx != null)
                InstanceManager.UserEx.State = state;
            form.OnlineState.Text = StateNames[state];
            NotifyIcon.notifyIconUserState(state);
            IMHelper.Instance.IMService.UpdateUserState(InstanceManager.User.ID, state, InstanceManager.User.Motion);
        }
    }
}
