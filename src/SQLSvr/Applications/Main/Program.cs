/*
 * Entry point: it builds a MEF container over this assembly, takes the ApplicationController and
 * calls Initialize, Run and Shutdown in that order. All of this happens inside the container's
 * using block, so the parts are disposed only after shutdown. The tests call CreateContainer as
 * well and add their own exports to it before they resolve the controller.
 */
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using Quest.Tuning.SQLSvr.Applications.Main.Controllers;

namespace Quest.Tuning.SQLSvr.Applications.Main
{
    internal static class Program
    {
        private static void Main()
        {
            using (CompositionContainer lContainer = CreateContainer())
            {
                ApplicationController lController = lContainer.GetExportedValue<ApplicationController>();
                lController.Initialize();
                lController.Run();
                lController.Shutdown();
            }
        }

        /// <summary>
        /// Composes the program's parts, with the container itself as an export for the controllers
        /// that import it.
        /// </summary>
        internal static CompositionContainer CreateContainer()
        {
            CompositionContainer lContainer = new CompositionContainer(new AssemblyCatalog(typeof(Program).Assembly));
            CompositionBatch lBatch = new CompositionBatch();
            // Without this export, a part that imports CompositionContainer has no match, and
            // composing that part fails.
            lBatch.AddExportedValue(lContainer);
            // This must run before any GetExportedValue call, so that the container export is
            // already registered.
            lContainer.Compose(lBatch);
            return lContainer;
        }
    }
}
