/*
 * Marks a class with a name; a class takes at most one such mark, and its subclasses do not
 * inherit it.
 */
using System;

namespace SourceIndexing.Interface
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple=false, Inherited=false)]
    public class CustomIndexer : Attribute
    {
        public string Name { get; set; }

        public CustomIndexer(string Name)
        {
            this.Name = Name;
        }

    }
}
