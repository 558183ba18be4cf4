using System;
using System.Collections.Generic;
using System.Reflection;
using SourceIndexing.Interface;

namespace SourceIndexing.Indexer
{
    public static class PluginLoader
    {
        // Every DLL in the Modules folder is probed, including the tools' own libraries and native
        // DLLs; those hold no indexer and give an empty array.
        public static Plugin[] FindIndexingPlugin(string dllPath)
        {
            List<Plugin> plugins = new List<Plugin>();
            Type[] types;
            try
            {
                types = Assembly.LoadFrom(dllPath).GetTypes();
            }
            catch (BadImageFormatException)
            {
                return plugins.ToArray();
            }
            catch (ReflectionTypeLoadException ex)
            {
                // Types whose dependencies are missing come back as null; the rest are still usable.
                types = ex.Types;
            }

            foreach (Type type in types)
            {
                if (type == null || type.IsAbstract || !typeof(ISourceIndexer).IsAssignableFrom(type))
                {
                    continue;
                }

                object[] attributes = type.GetCustomAttributes(typeof(CustomIndexer), false);
                if (attributes.Length > 0)
                {
                    plugins.Add(new Plugin(type, ((CustomIndexer)attributes[0]).Name));
                }
            }
            return plugins.ToArray();
        }
    }
}
