/*
 * Text run subclass whose constructor just passes text to Run.
 */
using System.Windows.Documents;

namespace Calranex.Uc.Clients.CcClient.Client.UI.Controls {

    internal class TimeStampRun : Run {

        public TimeStampRun ( string text ) : base ( text ) {
        }
    }
}
