/*
 * Holds the single shared workspace context. Callers set the UI and message services through
 * public setters, and Initialize only logs whether the message service is set, so its log line
 * reflects only an assignment made before it runs.
 */
using Microsoft.Windows.ICD.Core.Common;
using Microsoft.Windows.ICD.UI;
using Microsoft.Windows.ICD.WebApi.Messaging;

namespace Microsoft.Windows.ICD.Core
{
    /// <summary>
    /// Holds the services that the workspace works with.
    /// </summary>
    public class WorkspaceContext
    {
        public static WorkspaceContext Instance { get; } = new WorkspaceContext();

        public ICDUIService ICDUIService { get; set; }

        public MessageService ICDMessageService { get; set; }

        public void Initialize()
        {
            ICDDiagnostics.Instance.LogInfo("Workspace initialized {0} the message service", ICDMessageService != null ? "with" : "without");
        }
    }
}
