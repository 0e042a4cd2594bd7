// Stand-in for Android: the app's resource table (its Resource class read by reflection) and its packaged files.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Xml.Linq;
using Android.Runtime;

namespace Android.Host
{
    internal sealed class ResourceTable
    {
        private readonly Assembly app;
        private readonly Dictionary<string, Dictionary<string, int>> byName = new Dictionary<string, Dictionary<string, int>>();
        private readonly Dictionary<string, Dictionary<int, string>> byValue = new Dictionary<string, Dictionary<int, string>>();

        public ResourceTable(Assembly app)
        {
            this.app = app;
            ResourceDesignerAttribute designer = app.GetCustomAttribute<ResourceDesignerAttribute>();
            if (designer == null) throw new InvalidOperationException(app.GetName().Name + " has no ResourceDesignerAttribute");
            Type resource = app.GetType(designer.FullName, true);
            // Only these four kinds are indexed, so other kinds of resources, such as strings,
            // have no table here, unlike Android.
            foreach (string kind in new[] { "Layout", "Id", "Menu", "Drawable" })
            {
                byName[kind] = new Dictionary<string, int>();
                byValue[kind] = new Dictionary<int, string>();
                Read(kind, resource.GetNestedType(kind));
            }
            Read("Drawable", typeof(Android.Resource.Drawable), "android:");
        }

        private void Read(string kind, Type type, string prefix = "")
        {
            if (type == null) return;
            foreach (FieldInfo field in type.GetFields(BindingFlags.Public | BindingFlags.Static))
            {
                if (!field.IsLiteral || field.FieldType != typeof(int)) continue;
                int value = (int)field.GetRawConstantValue();
                byName[kind][prefix + field.Name] = value;
                byValue[kind][value] = prefix + field.Name;
            }
        }

        public int Value(string kind, string name)
        {
            int value;
            if (!byName[kind].TryGetValue(name, out value))
                throw new InvalidOperationException("No resource " + kind + "." + name);
            return value;
        }

        public bool TryValue(string kind, string name, out int value)
        {
            return byName[kind].TryGetValue(name, out value);
        }

        public string Name(string kind, int value)
        {
            string name;
            return byValue[kind].TryGetValue(value, out name) ? name : null;
        }

        public XDocument Xml(string kind, int id)
        {
            string name = Name(kind, id);
            if (name == null) throw new InvalidOperationException("No " + kind + " resource with id " + id);
            // Layouts and menus are read as plain XML files embedded in the assembly and parsed
            // when needed, where Android inflates compiled binary XML from the package.
            string file = kind == "Layout" ? "Resources/layout/" + name + ".axml" : "Resources/menu/" + name + ".xml";
            return File(file);
        }

        public XDocument File(string logicalName)
        {
            using (Stream stream = app.GetManifestResourceStream(logicalName))
            {
                if (stream == null) throw new InvalidOperationException("The app holds no resource file " + logicalName);
                return XDocument.Load(stream);
            }
        }
    }
}
