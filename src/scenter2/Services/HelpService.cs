/*
 * Holds the help label and text that the UI binds to, and updates them on the dispatcher thread
 * when a help context is requested. Each request takes a sequence number. Queued requests can run
 * out of order, and any whose number is below the last applied one is dropped, so the newest
 * request wins. The label and text come from two parallel switches over HelpContext.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using System;
using System.Threading;

namespace scenter2.Services
{
    public partial class HelpService : ObservableObject
    {
        private readonly IDispatcherService _dispatcher;
        private long _issuedSeq;   // increased by requesters
        private long _appliedSeq;  // remembers the last seq we showed


        /// <summary>
        /// The generated CurrentHelpLabel property raises change notifications; the dash shows
        /// until the first ShowHelp is applied.
        /// </summary>
        [ObservableProperty]
        private string currentHelpLabel = "—";

        [ObservableProperty]
        private string currentHelpText = "Waiting for help…";

        public HelpService(IDispatcherService dispatcher)
        {
            _dispatcher = dispatcher;
        }

        public void ShowHelp(HelpContext contextKey)
        {
            // Interlocked gives each call a unique, increasing number even when several threads
            // call at once.
            var seq = Interlocked.Increment(ref _issuedSeq);

            // On the UI thread the update runs at once; otherwise it is queued, so the observable
            // properties are only ever set from the dispatcher.
            if (_dispatcher.HasThreadAccess)
            {
                Apply();
            }
            else
            {
                _dispatcher.Enqueue(Apply); // ← compile to Action delegate
            }

            // Captures seq and contextKey. For example, if requests 5 and 6 run as 6 then 5,
            // request 6 sets the applied value to 6, and request 5 is then skipped because 5 < 6.
            void Apply()
            {
                // If something newer has already been applied, skip.
                if (seq < Volatile.Read(ref _appliedSeq)) return;

                // Mark this one as applied (monotonic)
                Volatile.Write(ref _appliedSeq, seq);

                // Update UI-bound state
                CurrentHelpLabel = GetHelpLabelForContext(contextKey);
                CurrentHelpText = GetHelpTextForContext(contextKey);
            }
        }

        /// <summary>
        /// Empty and any context not listed give an empty string, so a new HelpContext value needs
        /// a case both here and in GetHelpLabelForContext.
        /// </summary>
        private string GetHelpTextForContext(HelpContext contextKey)
        {
            switch (contextKey)
            {
                case HelpContext.Empty: return "";
                case HelpContext.WorkspaceSelection_SelectWorkspace: return "Create a new workspace to begin. The workspace will allow you to setup your current configuration.";
                case HelpContext.Workspace_NoProduct: return "Add a product to get started. Make sure you select the baud rate that is accepted by the specific module.";
                case HelpContext.ProductSelected: return "to be done";
                case HelpContext.Product_FailedToIdentifyModel: return "Failed to Identify the product based on the product name. Application fallbacks to the capabilities of a Bluetooth module.";
                default: return string.Empty;
            }
        }

        /// <summary>
        /// The cases must match GetHelpTextForContext one for one so that each label is paired with
        /// its text.
        /// </summary>
        private string GetHelpLabelForContext(HelpContext contextKey)
        {
            switch (contextKey)
            {
                case HelpContext.Empty: return "";
                case HelpContext.WorkspaceSelection_SelectWorkspace: return "Getting Started";
                case HelpContext.Workspace_NoProduct: return "Add products to your workspace";
                case HelpContext.ProductSelected: return "Product information";
                case HelpContext.Product_FailedToIdentifyModel: return "Product identification";
                default: return string.Empty;
            }
        }

    }
}
