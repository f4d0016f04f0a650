/*
 * Identifies by id the line state that was removed; the id is stored as given and read through
 * LineId.
 */
using System;

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.Events
{
    public class LineStateRemovedEventArgs: EventArgs
    {
        string lineId;

        public string LineId
        {
            get { return lineId; }
        }
        
        public LineStateRemovedEventArgs(string lineId)
        {
            this.lineId = lineId;
        }
    }
}
