// Stand-in for the maker's Lleap UI base library, which can't be had: a plain Form that keeps the
// event-hub service it is given.
using System.Windows.Forms;
using Lleap.EventHub.Handler.Services.LleapEventHubHandler;

namespace Lleap.Ui.Base.Bases.Forms
{
    public class LleapBaseForm : Form
    {
        protected readonly LleapEventHubHandlerService EventHubHandlerService;

        public LleapBaseForm(LleapEventHubHandlerService eventHubHandlerService)
        {
            EventHubHandlerService = eventHubHandlerService;
        }
    }
}
