// Stand-in for Android: Android.Runtime (the resource designer hooks) and Android's own resource ids.
using System;

namespace Android.Runtime
{
    [AttributeUsage(AttributeTargets.Assembly)]
    public class ResourceDesignerAttribute : Attribute
    {
        public ResourceDesignerAttribute(string fullName)
        {
            FullName = fullName;
        }

        public string FullName { get; private set; }
        public bool IsApplication { get; set; }
    }

    public static class ResourceIdManager
    {
        /// <summary>
        /// This is empty here; Android's version rewrites library resource ids to the app's values.
        /// </summary>
        public static void UpdateIdValues()
        {
        }
    }
}

namespace Android
{
    public sealed class Resource
    {
        public sealed class Drawable
        {
            public const int EditBox = 17301527;
            public const int EditText = 17301528;
        }
    }
}
