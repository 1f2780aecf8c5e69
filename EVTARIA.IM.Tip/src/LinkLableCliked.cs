/*
 * Signature for handlers of a clicked-link event with sender and arguments.
 */
using System;

namespace EVTARIA.IM.Tip
{
    public delegate void LinkLableCliked(object sender, EventArgs e);
}
