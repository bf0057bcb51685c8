namespace CydeTia.Properties
{
    /// <summary>
    /// The bitmaps of Resources.resx (frmMain's status pictures and logo).
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new global::System.Resources.ResourceManager("CydeTia.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Drawing.Bitmap pending
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("pending"); }
        }

        internal static global::System.Drawing.Bitmap work
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("work"); }
        }

        internal static global::System.Drawing.Bitmap OK
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("OK"); }
        }

        internal static global::System.Drawing.Bitmap Pelnorex_klein_B
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Pelnorex_klein_B"); }
        }
    }
}
