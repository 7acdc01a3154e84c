/*
 * Lazily provides the process-wide IApplication. The first read of Instance runs
 * InitializeInstance, which takes the Spring context object "Application" when the context defines
 * one. Otherwise it builds a DefaultApplication with three preset workspaces.
 */
using Spring.Context;
using Spring.Context.Support;
using Spring.Objects.Factory;

namespace Spring.WinForms
{
    /// <summary>
    /// Provides Applicaiton instance.
    /// </summary>
    public static class App
    {

        private const string ApplicationObjectId = "Application";
        public static IApplication Instance
        {
            get
            {
                // InitializeInstance is public too, and calling it again replaces the stored
                // instance.
                if (instance == null) InitializeInstance();
                return instance;
            }
        }
		public static void InitializeInstance()
		{
            // Set before the context is read, so it stays true even if GetContext throws.
            IsRuning = true;
		    IApplicationContext ctx = ContextRegistry.GetContext();
            if (((IListableObjectFactory)ctx).ContainsObjectDefinition(ApplicationObjectId))
            {

                instance = (IApplication)ctx[ApplicationObjectId];
                return;
            }
            // Used only when no "Application" definition exists; WfApplicationDefinitionParser
            // always registers under that same id.
            instance = new DefaultApplication();
            instance.Workspaces["Modal"] = new WinForms.Workspaces.ModalWorkspace();
			instance.Workspaces["DocumentWorkspace"] = new Workspaces.Weifenluo.DocumentWorkspace();
			instance.Workspaces["ToolboxWorkspace"] = new Workspaces.Weifenluo.ToolboxWorkspace();
            
		}


        public static bool IsRuning=false;

        private static IApplication instance;
    }
}
