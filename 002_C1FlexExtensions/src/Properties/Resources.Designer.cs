namespace C1FlexExtensions.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    internal class Resources {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("C1FlexExtensions.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static string FILTER_STRING_NOTHING {
            get { return ResourceManager.GetString("FILTER_STRING_NOTHING"); }
        }

        internal static string ILLEGAL_FORMAT {
            get { return ResourceManager.GetString("ILLEGAL_FORMAT"); }
        }
    }
}
