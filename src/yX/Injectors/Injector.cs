using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using yX.Core;

namespace yX.Injectors
{
    /// <summary>
    /// Hands objects from exporters to importers by key. An importer member is filled when it is
    /// added and again whenever something is exported under its key; a member whose type carries
    /// ExportPre gets the one shared instance of that type when nothing is exported yet. A
    /// GameObject exported to a member of a component type gives that component of the object.
    /// </summary>
    public static class Injector
    {
        private class Importer
        {
            public object target;
            public MemberInfo member;
            public string key;
        }

        private const BindingFlags MEMBERS = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;

        private static readonly Dictionary<string, object> exports = new Dictionary<string, object>();

        private static readonly List<Importer> importers = new List<Importer>();

        /// <summary>
        /// Exports the [Export] members of target and adds its [Import] members as importers.
        /// </summary>
        public static void Add(object target)
        {
            foreach (MemberInfo member in target.GetType().GetMembers(MEMBERS))
            {
                ExportAttribute export = member.GetAttribute<ExportAttribute>();
                if (export != null)
                {
                    Export(KeyOf(export.Key, member.GetMemberType()), GetMemberValue(member, target));
                }
            }
            foreach (MemberInfo member in target.GetType().GetMembers(MEMBERS))
            {
                ImportAttribute import = member.GetAttribute<ImportAttribute>();
                if (import != null)
                {
                    AddImporter(target, member, import);
                }
            }
        }

        /// <summary>
        /// Undoes Add: the [Export] keys of target are no longer exported and its importers are
        /// dropped.
        /// </summary>
        public static void Remove(object target)
        {
            foreach (MemberInfo member in target.GetType().GetMembers(MEMBERS))
            {
                ExportAttribute export = member.GetAttribute<ExportAttribute>();
                if (export != null)
                {
                    exports.Remove(KeyOf(export.Key, member.GetMemberType()));
                }
            }
            RemoveImporter(target);
        }

        public static void AddExporter(object exporter, ExportAttribute export)
        {
            Export(KeyOf(export.Key, exporter.GetType()), exporter);
        }

        /// <summary>
        /// Every key under which exporter is exported is dropped.
        /// </summary>
        public static void RemoveExporter(object exporter)
        {
            foreach (KeyValuePair<string, object> entry in new List<KeyValuePair<string, object>>(exports))
            {
                if (entry.Value == exporter)
                {
                    exports.Remove(entry.Key);
                }
            }
        }

        public static void AddImporter(object target, MemberInfo member, ImportAttribute import)
        {
            Importer importer = new Importer();
            importer.target = target;
            importer.member = member;
            importer.key = KeyOf(import.Key, member.GetMemberType());
            importers.Add(importer);

            object value;
            if (!exports.TryGetValue(importer.key, out value))
            {
                Type type = member.GetMemberType();
                ExportPreAttribute exportPre = type.GetAttribute<ExportPreAttribute>();
                if (exportPre == null)
                {
                    return;
                }
                // Export fills this importer too, with the rest waiting on the key.
                Export(importer.key, exportPre.Create(type));
                return;
            }
            Fill(importer, value);
        }

        public static void RemoveImporter(object target)
        {
            importers.RemoveAll(importer => importer.target == target);
        }

        private static void Export(string key, object value)
        {
            exports[key] = value;
            foreach (Importer importer in importers)
            {
                if (importer.key == key)
                {
                    Fill(importer, value);
                }
            }
        }

        private static void Fill(Importer importer, object value)
        {
            Type type = importer.member.GetMemberType();
            if (value is GameObject && typeof(Component).IsAssignableFrom(type))
            {
                value = ((GameObject)value).GetComponent(type);
            }
            importer.member.SetMemberValue(importer.target, value);
        }

        private static string KeyOf(string key, Type type)
        {
            return string.IsNullOrEmpty(key) ? type.FullName : key;
        }

        private static object GetMemberValue(MemberInfo member, object target)
        {
            if (member is PropertyInfo)
            {
                return ((PropertyInfo)member).GetValue(target, null);
            }
            return ((FieldInfo)member).GetValue(target);
        }
    }
}
