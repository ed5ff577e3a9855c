namespace TalviVia.Properties
{
    /// <summary>
    /// Strongly typed access to the images in Resources.resx.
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
                    resourceMan = new global::System.Resources.ResourceManager("TalviVia.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Drawing.Bitmap _checked
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("checked"); }
        }

        internal static global::System.Drawing.Bitmap _unchecked
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("unchecked"); }
        }

        internal static global::System.Drawing.Bitmap close
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("close"); }
        }

        internal static global::System.Drawing.Bitmap close_click
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("close_click"); }
        }

        internal static global::System.Drawing.Bitmap close_move
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("close_move"); }
        }

        internal static global::System.Drawing.Bitmap close_normal
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("close_normal"); }
        }

        internal static global::System.Drawing.Bitmap download
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("download"); }
        }

        internal static global::System.Drawing.Bitmap drop
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("drop"); }
        }

        internal static global::System.Drawing.Bitmap login
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("login"); }
        }

        internal static global::System.Drawing.Bitmap loginBtn_click
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("loginBtn_click"); }
        }

        internal static global::System.Drawing.Bitmap loginBtn_hover
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("loginBtn_hover"); }
        }

        internal static global::System.Drawing.Bitmap loginBtn_normal
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("loginBtn_normal"); }
        }

        internal static global::System.Drawing.Bitmap min
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("min"); }
        }

        internal static global::System.Drawing.Bitmap password
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("password"); }
        }

        internal static global::System.Drawing.Bitmap talvivia_logo
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("talvivia_logo"); }
        }

        internal static global::System.Drawing.Bitmap user
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("user"); }
        }
    }
}
