using System.Drawing;
using System.Resources;

namespace DA_CharGenMorphCompiler.Properties
{
    /// <summary>
    ///     The images of Properties/Resources.resx.
    /// </summary>
    internal class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("DA_CharGenMorphCompiler.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static Bitmap DAO_morrigan_c
        {
            get { return (Bitmap)ResourceManager.GetObject("DAO_morrigan_c"); }
        }
    }
}
