/*
 * Sends an exception from a UI thread or from the app domain to the ExceptionHandlingService held
 * in the Spring context. If getting or running that service throws, it shows a plain message box
 * with both the original exception and the failure.
 */
using System;
using System.CodeDom.Compiler;
using System.Threading;
using System.Windows.Forms;
using GUI.Core.Properties;
using GUI.Core.Services;
using Spring.Context.Support;

namespace GUI.Core {
    public class SafeExceptionHandler {
        public static void Handle(object sender, ThreadExceptionEventArgs e) {
            try {
                var context = ContextRegistry.GetContext();
                var exceptionHandlingService = (ExceptionHandlingService) context.GetObject("ExceptionHandlingService");
                exceptionHandlingService.Handle(e.Exception);
            } catch (Exception ex) {
                // The fallback joins the original exception and the handler's own failure, so
                // neither is lost when the service cannot show it.
                MessageBox.Show("Произошла ошибка:\r\n" + e.Exception + ex, "Ошибка", MessageBoxButtons.OK);
            }
        }

        public static void Handle(object sender, UnhandledExceptionEventArgs e) {
            // The domain event is turned into the thread-event form so that both sources share one
            // handling path.
            Handle(sender, new ThreadExceptionEventArgs((Exception) e.ExceptionObject));
        }
    }
}
