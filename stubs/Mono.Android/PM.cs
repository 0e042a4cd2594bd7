// Stand-in for Android: Android.Content.PM (the package manager reads the app's manifest).
using System;
using System.Xml.Linq;
using Android.Host;

namespace Android.Content.PM
{
    [Flags]
    public enum PackageInfoFlags
    {
        Activities = 1
    }

    public class PackageInfo
    {
        public string PackageName { get; set; }
        public string VersionName { get; set; }
    }

    public class PackageManager
    {
        private static readonly XNamespace android = "http://schemas.android.com/apk/res/android";
        internal PackageManager()
        {
        }

        /// <summary>
        /// The flags are ignored here, unlike Android, which fills in the package's activities when
        /// given the Activities flag.
        /// </summary>
        public PackageInfo GetPackageInfo(string packageName, PackageInfoFlags flags)
        {
            XElement manifest = Device.Current.Resources.File("AndroidManifest.xml").Root;
            if ((string)manifest.Attribute("package") != packageName) throw new NameNotFoundException(packageName);
            return new PackageInfo { PackageName = packageName, VersionName = (string)manifest.Attribute(android + "versionName") };
        }

        public class NameNotFoundException : Exception
        {
            public NameNotFoundException(string name) : base(name)
            {
            }
        }
    }
}
