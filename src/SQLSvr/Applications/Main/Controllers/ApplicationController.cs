/*
 * Acts as the top-level controller that forwards Initialize, Run and Shutdown to a
 * ModulesController taken from the composition container. Callers use them in that order, because
 * Shutdown releases the export and clears the field, so none of the three may be called
 * afterwards.
 */
using System;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Waf.Applications;
using Quest.Tuning.SQLSvr.Business.Common;
using Quest.Tuning.Common.Business;
using Quest.Tuning.SQLSvr.Business.Common.Integration;

namespace Quest.Tuning.SQLSvr.Applications.Main.Controllers
{
	[Export]
	[PartCreationPolicy(CreationPolicy.NonShared)]
	public class ApplicationController : Controller
	{
        private Lazy<ModulesController> FModulesController;
        private readonly CompositionContainer FContainer;

        [ImportingConstructor]
        public ApplicationController(CompositionContainer aContainer)
        {
            FContainer = aContainer;
            // GetExport returns a Lazy, so the ModulesController and its constructor's work are
            // created only at the first Initialize.
            this.FModulesController = FContainer.GetExport<ModulesController>();
        }

        public void Initialize()
        {
            FModulesController.Value.Initialize();
        }

        public void Run()
        {
            FModulesController.Value.Run();
        }

        public void Shutdown()
        {
            FModulesController.Value.Shutdown();
            FContainer.ReleaseExport(FModulesController);
            FModulesController = null;
        }
	}
}
