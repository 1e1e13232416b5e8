namespace BaseExtensions.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    internal class Resources {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("BaseExtensions.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static string VIEWER_APP_TITLE {
            get { return ResourceManager.GetString("VIEWER_APP_TITLE"); }
        }

        internal static string VIEWER_MSG_COULD_NOT_SHUTDOWN {
            get { return ResourceManager.GetString("VIEWER_MSG_COULD_NOT_SHUTDOWN"); }
        }
    }
}
