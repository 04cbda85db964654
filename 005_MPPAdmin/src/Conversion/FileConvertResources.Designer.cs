using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;

namespace MPPAdmin.Conversion
{
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [DebuggerNonUserCode]
    internal class FileConvertResources
    {
        private static ResourceManager resourceMan;
        private static CultureInfo resourceCulture;

        internal FileConvertResources()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("MPPAdmin.Conversion.FileConvertResources", typeof(FileConvertResources).Assembly);
                }
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static string ConversionCreation
        {
            get { return ResourceManager.GetString("ConversionCreation", resourceCulture); }
        }

        internal static string ConversionIdle
        {
            get { return ResourceManager.GetString("ConversionIdle", resourceCulture); }
        }

        internal static string ConversionMain
        {
            get { return ResourceManager.GetString("ConversionMain", resourceCulture); }
        }

        internal static string ConversionRead
        {
            get { return ResourceManager.GetString("ConversionRead", resourceCulture); }
        }
    }
}
