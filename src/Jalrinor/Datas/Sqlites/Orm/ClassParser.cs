/*
 * Derives SQLite table metadata from a class by reflecting over its fields, then its properties,
 * via ClassHelper and reading their ColumnAttribute and TableAttribute. GetColumnNames,
 * GetColumnTypes, GetColumnConditions and GetColumnValues apply identical inclusion rules. These
 * rules skip Ignore members, drop the key when withPrimaryKey is false and drop delegate fields
 * without an attribute. So the arrays line up position by position when ClassHelper lists members
 * in a stable order. Primary-key lookups return the first member flagged by IsPrimaryKey or by a
 * Condition containing "primary key". Attribute lookups are cached in static dictionaries under
 * locks.
 */
using System;
using System.Reflection;
using System.Collections.Generic;
using Jalrinor.Cs;
using Jalrinor.Datas.Sqlites.Orm.Attributes;
using System.Linq;

namespace Jalrinor.Datas.Sqlites.Orm
{
    public class ClassParser
    {
        /// <summary>
        /// Keyed by MemberInfo, so each member has its own cached entry. A null result is cached
        /// too, so the attribute lookup runs once per member.
        /// </summary>
        private static Dictionary<MemberInfo, Attribute> sMemberAttrDict = new Dictionary<MemberInfo, Attribute>();
        /// <summary>
        /// Caches each type's TableAttribute under Type.FullName. A type without one is cached as
        /// null, so the reflection lookup runs once per type.
        /// </summary>
        private static Dictionary<string, TableAttribute> sTableAttrDict = new Dictionary<string, TableAttribute>();

        /// <summary>
        /// Not cached, unlike GetColumnAttribute; returns null when the member lacks T.
        /// </summary>
        public static T GetAttribute<T>(MemberInfo memberInfo) where T : Attribute
        {
            return Attribute.GetCustomAttribute(memberInfo, typeof(T)) as T;
        }

        public static ColumnAttribute GetColumnAttribute(MemberInfo memberInfo)
        {
            Attribute attribute = null;
            // The lock keeps check-then-add atomic. Without it, two threads could both miss, and
            // the second Add would throw ArgumentException on the duplicate key.
            lock (sMemberAttrDict)
            {
                if (!sMemberAttrDict.TryGetValue(memberInfo, out attribute))
                {
                    attribute = Attribute.GetCustomAttribute(memberInfo, typeof(ColumnAttribute));
                    sMemberAttrDict.Add(memberInfo, attribute);
                }
            }
            return attribute as ColumnAttribute;
        }
        public static string[] GetColumnConditions<T>()
        {
            // The instance only drives reflection; a T without a public parameterless constructor
            // makes Activator throw MissingMethodException.
            T t = Activator.CreateInstance<T>();
            return GetColumnConditions<T>(t, true);
        }
        /// <summary>
        /// Returns one constraint string per column. For example, with a field [Column(IsPrimaryKey
        /// = true)] int id and a plain string name, the result is ["PRIMARY KEY", ""], and with
        /// withPrimaryKey false it is [""].
        /// </summary>
        public static string[] GetColumnConditions<T>(T t, bool withPrimaryKey)
        {
            if (t == null)
                return null;

            var fieldInfos = ClassHelper.GetFields<T>(t);
            var infoList = new List<string>();
            foreach (var fieldInfo in fieldInfos)
            {
                var colAttr = GetColumnAttribute(fieldInfo);
                if (colAttr != null)
                {
                    if (colAttr.Ignore)
                        continue;
                    // A member counts as the key by its flag or by Condition text containing
                    // "primary key" in any case, e.g. "INTEGER PRIMARY KEY AUTOINCREMENT".
                    if (colAttr.IsPrimaryKey || IsPrimaryKey(colAttr.Condition))
                    {
                        if (withPrimaryKey)
                        {
                            if (string.IsNullOrEmpty(colAttr.Condition))
                            {
                                infoList.Add("PRIMARY KEY");
                            }
                            else
                            {
                                // A non-empty Condition replaces the default text entirely; e.g.
                                // IsPrimaryKey with Condition "NOT NULL" yields just "NOT NULL".
                                infoList.Add(colAttr.Condition);
                            }
                        }
                    }
                    else
                    {
                        if (colAttr.IsPrimaryKey && string.IsNullOrEmpty(colAttr.Condition))
                        {
                            infoList.Add("PRIMARY KEY");
                        }
                        else
                        {
                            // The Condition is added as is, which is null when the attribute sets
                            // none.
                            infoList.Add(colAttr.Condition);
                        }
                    }
                }
                else if (fieldInfo.FieldType.BaseType != typeof(MulticastDelegate))
                {
                    // Reached only for fields without a ColumnAttribute whose type does not derive
                    // directly from MulticastDelegate. Fields such as an Action callback therefore
                    // produce no column.
                    infoList.Add(string.Empty);
                }
            }
            var propertyInfos = ClassHelper.GetProperties<T>(t);
            foreach (var propertyInfo in propertyInfos)
            {
                var colAttr = GetColumnAttribute(propertyInfo);
                if (colAttr != null)
                {
                    if (colAttr.Ignore)
                        continue;
                    if (colAttr.IsPrimaryKey || IsPrimaryKey(colAttr.Condition))
                    {
                        if (withPrimaryKey)
                        {
                            if (string.IsNullOrEmpty(colAttr.Condition))
                            {
                                infoList.Add("PRIMARY KEY");
                            }
                            else
                            {
                                infoList.Add(colAttr.Condition);
                            }
                        }
                    }
                    else
                    {
                        if (colAttr.IsPrimaryKey && string.IsNullOrEmpty(colAttr.Condition))
                        {
                            infoList.Add("PRIMARY KEY");
                        }
                        else
                        {
                            infoList.Add(colAttr.Condition);
                        }
                    }
                }
                else
                {
                    // Every property without a ColumnAttribute gets an entry; no delegate check is
                    // made for properties.
                    infoList.Add(string.Empty);
                }
            }
            return infoList.ToArray();
        }
        /// <summary>
        /// Uses the attribute Name when it is non-empty and the member name otherwise. For example,
        /// a field score with [Column(Name = "pts")] maps to "pts", and without Name to "score".
        /// Ignore is not consulted here.
        /// </summary>
        public static string GetColumnName(MemberInfo memberInfo)
        {
            var colAttr = GetColumnAttribute(memberInfo);
            if (colAttr == null)
                return memberInfo.Name;
            if (string.IsNullOrEmpty(colAttr.Name))
                return memberInfo.Name;
            return colAttr.Name;
        }
        public static string[] GetColumnNames<T>()
        {
            T t = Activator.CreateInstance<T>();
            return GetColumnNames<T>(t, true);
        }
        /// <summary>
        /// Applies the same inclusion rules as GetColumnConditions, preferring the attribute Name
        /// over the member name.
        /// </summary>
        public static string[] GetColumnNames<T>(T t, bool withPrimaryKey)
        {
            if (t == null)
                return null;

            var fieldInfos = ClassHelper.GetFields<T>(t);
            var infoList = new List<string>();
            foreach (var fieldInfo in fieldInfos)
            {
                var colAttr = GetColumnAttribute(fieldInfo);
                if (colAttr != null)
                {
                    if (colAttr.Ignore)
                        continue;
                    if (colAttr.IsPrimaryKey || IsPrimaryKey(colAttr.Condition))
                    {
                        if (withPrimaryKey)
                        {
                            if (string.IsNullOrEmpty(colAttr.Name))
                            {
                                infoList.Add(fieldInfo.Name);
                            }
                            else
                            {
                                infoList.Add(colAttr.Name);
                            }
                        }
                    }
                    else
                    {
                        if (string.IsNullOrEmpty(colAttr.Name))
                        {
                            infoList.Add(fieldInfo.Name);
                        }
                        else
                        {
                            infoList.Add(colAttr.Name);
                        }
                    }
                }
                else if (fieldInfo.FieldType.BaseType != typeof(MulticastDelegate))
                {
                    infoList.Add(fieldInfo.Name);
                }
            }
            var propertyInfos = ClassHelper.GetProperties<T>(t);
            foreach (var propertyInfo in propertyInfos)
            {
                var colAttr = GetColumnAttribute(propertyInfo);
                if (colAttr != null)
                {
                    if (colAttr.Ignore)
                        continue;
                    if (colAttr.IsPrimaryKey || IsPrimaryKey(colAttr.Condition))
                    {
                        if (withPrimaryKey)
                        {
                            if (string.IsNullOrEmpty(colAttr.Name))
                            {
                                infoList.Add(propertyInfo.Name);
                            }
                            else
                            {
                                infoList.Add(colAttr.Name);
                            }
                        }
                    }
                    else
                    {
                        if (string.IsNullOrEmpty(colAttr.Name))
                        {
                            infoList.Add(propertyInfo.Name);
                        }
                        else
                        {
                            infoList.Add(colAttr.Name);
                        }
                    }
                }
                else
                {
                    infoList.Add(propertyInfo.Name);
                }
            }
            return infoList.ToArray();
        }
        public static string[] GetColumnTypes<T>()
        {
            T t = Activator.CreateInstance<T>();
            return GetColumnTypes<T>(t, true);
        }
        /// <summary>
        /// Each type string comes from a fresh ColumnInfo built by ColumnInfoFactory for the
        /// member, e.g. "TEXT" when that is a BoolColumnInfo or BoolPropColumnInfo.
        /// </summary>
        public static string[] GetColumnTypes<T>(T t, bool withPrimaryKey)
        {
            if (t == null)
                return null;

            var fieldInfos = ClassHelper.GetFields<T>(t);
            var infoList = new List<string>();
            foreach (var fieldInfo in fieldInfos)
            {
                var colAttr = GetColumnAttribute(fieldInfo);
                if (colAttr != null)
                {
                    if (colAttr.Ignore)
                        continue;
                    if (colAttr.IsPrimaryKey || IsPrimaryKey(colAttr.Condition))
                    {
                        if (withPrimaryKey)
                        {
                            infoList.Add(ColumnInfoFactory.newColumnInfo(fieldInfo).GetColType());
                        }
                    }
                    else
                    {
                        infoList.Add(ColumnInfoFactory.newColumnInfo(fieldInfo).GetColType());
                    }
                }
                
                else if (fieldInfo.FieldType.BaseType != typeof(MulticastDelegate))
                {
                    infoList.Add(ColumnInfoFactory.newColumnInfo(fieldInfo).GetColType());
                }
            }
            var propertyInfos = ClassHelper.GetProperties<T>(t);
            foreach (var propertyInfo in propertyInfos)
            {
                var colAttr = GetColumnAttribute(propertyInfo);
                if (colAttr != null)
                {
                    if (colAttr.Ignore)
                        continue;
                    if (colAttr.IsPrimaryKey || IsPrimaryKey(colAttr.Condition))
                    {
                        if (withPrimaryKey)
                        {
                            infoList.Add(ColumnInfoFactory.newColumnInfo(propertyInfo).GetColType());
                        }
                    }
                    else
                    {
                        infoList.Add(ColumnInfoFactory.newColumnInfo(propertyInfo).GetColType());
                    }
                }
                else
                {
                    infoList.Add(ColumnInfoFactory.newColumnInfo(propertyInfo).GetColType());
                }
            }
            return infoList.ToArray();
        }
        /// <summary>
        /// Needs a real instance, since each value is read from t through its ColumnInfo's GetStr.
        /// For example, a bool field holding true contributes "True" with its surrounding quotes.
        /// </summary>
        public static string[] GetColumnValues<T>(T t, bool withPrimaryKey)
        {
            if (t == null)
                return null;

            var fieldInfos = ClassHelper.GetFields<T>(t);
            var infoList = new List<string>();
            foreach (var fieldInfo in fieldInfos)
            {
                var colAttr = GetColumnAttribute(fieldInfo);
                if (colAttr != null)
                {
                    if (colAttr.Ignore)
                        continue;
                    if (colAttr.IsPrimaryKey || IsPrimaryKey(colAttr.Condition))
                    {
                        if (withPrimaryKey)
                        {
                            infoList.Add(ColumnInfoFactory.newColumnInfo(fieldInfo).GetStr(t));
                        }
                    }
                    else
                    {
                        infoList.Add(ColumnInfoFactory.newColumnInfo(fieldInfo).GetStr(t));
                    }
                }
                else if (fieldInfo.FieldType.BaseType != typeof(MulticastDelegate))
                {
                    infoList.Add(ColumnInfoFactory.newColumnInfo(fieldInfo).GetStr(t));
                }
            }
            var propertyInfos = ClassHelper.GetProperties<T>(t);
            foreach (var propertyInfo in propertyInfos)
            {
                var colAttr = GetColumnAttribute(propertyInfo);
                if (colAttr != null)
                {
                    if (colAttr.Ignore)
                        continue;
                    if (colAttr.IsPrimaryKey || IsPrimaryKey(colAttr.Condition))
                    {
                        if (withPrimaryKey)
                        {
                            infoList.Add(ColumnInfoFactory.newColumnInfo(propertyInfo).GetStr(t));
                        }
                    }
                    else
                    {
                        infoList.Add(ColumnInfoFactory.newColumnInfo(propertyInfo).GetStr(t));
                    }
                }
                else
                {
                    infoList.Add(ColumnInfoFactory.newColumnInfo(propertyInfo).GetStr(t));
                }
            }
            return infoList.ToArray();
        }
        public static string GetPrimaryKey<T>()
        {
            var t = Activator.CreateInstance<T>();
            return GetPrimaryKey<T>(t);
        }
        /// <summary>
        /// Fields are searched before properties and the first key member wins, so any later key
        /// member is never reported. Returns null when no member qualifies.
        /// </summary>
        public static string GetPrimaryKey<T>(T t)
        {
            if (t == null)
                return null;

            var fieldInfos = ClassHelper.GetFields<T>(t);
            foreach (var fieldInfo in fieldInfos)
            {
                var colAttr = GetColumnAttribute(fieldInfo);
                if (colAttr != null)
                {
                    if (colAttr.Ignore)
                        continue;
                    if (colAttr.IsPrimaryKey || IsPrimaryKey(colAttr.Condition))
                    {
                        if (!string.IsNullOrEmpty(colAttr.Name))
                        {
                            return colAttr.Name;
                        }
                        else
                        {
                            return fieldInfo.Name;
                        }
                    }
                }
            }
            var propertyInfos = ClassHelper.GetProperties<T>(t);
            foreach (var propertyInfo in propertyInfos)
            {
                var colAttr = GetColumnAttribute(propertyInfo);
                if (colAttr != null)
                {
                    if (colAttr.Ignore)
                        continue;
                    if (colAttr.IsPrimaryKey || IsPrimaryKey(colAttr.Condition))
                    {
                        if (!string.IsNullOrEmpty(colAttr.Name))
                        {
                            return colAttr.Name;
                        }
                        else
                        {
                            return propertyInfo.Name;
                        }
                    }
                }
            }
            return null;
        }
        public static string GetPrimaryKeyCondition<T>()
        {
            var t = Activator.CreateInstance<T>();
            return GetPrimaryKeyCondition<T>(t);
        }
        /// <summary>
        /// Type needs a public parameterless constructor, because the instance is built with
        /// Activator and inspected with T = object.
        /// </summary>
        public static string GetPrimaryKeyCondition(Type type)
        {
            var t = Activator.CreateInstance(type);
            return GetPrimaryKeyCondition<object>(t);
        }
        /// <summary>
        /// Returns the raw Condition of the first key member. That is null or empty when the key is
        /// marked only by IsPrimaryKey, so IsAutoIncreament then reports false.
        /// </summary>
        public static string GetPrimaryKeyCondition<T>(T t)
        {
            if (t == null)
                return null;

            var fieldInfos = ClassHelper.GetFields<T>(t);
            foreach (var fieldInfo in fieldInfos)
            {
                var colAttr = GetColumnAttribute(fieldInfo);
                if (colAttr != null)
                {
                    if (colAttr.Ignore)
                        continue;
                    if (colAttr.IsPrimaryKey || IsPrimaryKey(colAttr.Condition))
                    {
                        return colAttr.Condition;
                    }
                }
            }
            var propertyInfos = ClassHelper.GetProperties<T>(t);
            foreach (var propertyInfo in propertyInfos)
            {
                var colAttr = GetColumnAttribute(propertyInfo);
                if (colAttr != null)
                {
                    if (colAttr.Ignore)
                        continue;
                    if (colAttr.IsPrimaryKey || IsPrimaryKey(colAttr.Condition))
                    {
                        return colAttr.Condition;
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Returns the key in the same literal form as its entry in GetColumnValues, or null when t
        /// is null or has no key member.
        /// </summary>
        public static string GetPrimaryKeyValue<T>(T t)
        {
            if (t == null)
                return null;

            var fieldInfos = ClassHelper.GetFields<T>(t);
            foreach (var fieldInfo in fieldInfos)
            {
                var colAttr = GetColumnAttribute(fieldInfo);
                if (colAttr != null)
                {
                    if (colAttr.Ignore)
                        continue;
                    if (colAttr.IsPrimaryKey || IsPrimaryKey(colAttr.Condition))
                    {
                        return ColumnInfoFactory.newColumnInfo(fieldInfo).GetStr(t);
                    }
                }
            }
            var propertyInfos = ClassHelper.GetProperties<T>(t);
            foreach (var propertyInfo in propertyInfos)
            {
                var colAttr = GetColumnAttribute(propertyInfo);
                if (colAttr != null)
                {
                    if (colAttr.Ignore)
                        continue;
                    if (colAttr.IsPrimaryKey || IsPrimaryKey(colAttr.Condition))
                    {
                        return ColumnInfoFactory.newColumnInfo(propertyInfo).GetStr(t);
                    }
                }
            }
            return null;
        }

        public static TableAttribute GetTableAttribute<T>()
        {
            var type = typeof(T);
            TableAttribute attribute = null;
            // The lock makes check-then-add atomic, as with the member cache, so concurrent first
            // lookups don't both Add.
            lock (sTableAttrDict)
            {
                if (!sTableAttrDict.TryGetValue(type.FullName, out attribute))
                {
                    attribute = Attribute.GetCustomAttribute(type, typeof(TableAttribute)) as TableAttribute;
                    sTableAttrDict.Add(type.FullName, attribute);
                }
            }
            return attribute;
        }
        public static string GetTableName<T>()
        {
            var t = Activator.CreateInstance<T>();
            return GetTableName<T>(t);
        }
        /// <summary>
        /// The attribute comes from the static type T, but the fallback name comes from t's runtime
        /// type. For example, T = object with a Player instance gives "Player".
        /// </summary>
        public static string GetTableName<T>(T t)
        {
            var tableAttribute = GetTableAttribute<T>();
            if (tableAttribute != null && !string.IsNullOrEmpty(tableAttribute.Name))
                return tableAttribute.Name;
            return t.GetType().Name;
        }
        public static string GetTableName(Type type)
        {
            var t = Activator.CreateInstance(type);
            // The TableAttribute is read from type itself; without a Name the class name is returned.
            var tableAttribute = Attribute.GetCustomAttribute(type, typeof(TableAttribute)) as TableAttribute;
            if (tableAttribute != null && !string.IsNullOrEmpty(tableAttribute.Name))
                return tableAttribute.Name;
            // GetTableAttribute<object> finds no TableAttribute on object, so this returns the
            // runtime class name of the new instance.
            return GetTableName<object>(t);
        }
        public static bool IsAutoIncreament<T>()
        {
            // Builds a throwaway T through GetPrimaryKeyCondition<T>() and tests that key's
            // Condition text.
            return IsAutoIncreament(GetPrimaryKeyCondition<T>());
        }
        /// <summary>
        /// The key condition is read through the given instance, so no new T is created.
        /// </summary>
        public static bool IsAutoIncreament<T>(T t)
        {
            return IsAutoIncreament(GetPrimaryKeyCondition<T>(t));
        }
        /// <summary>
        /// Matches SQL's "AUTOINCREMENT" as well as the spelling "autoincreament", case-insensitively.
        /// </summary>
        public static bool IsAutoIncreament(string condition)
        {
            // For example, "INTEGER PRIMARY KEY AUTOINCREMENT" gives true. A null or empty
            // condition gives false, as for a key marked only by IsPrimaryKey.
            return !string.IsNullOrEmpty(condition) && (condition.ToLower().Contains("autoincrement") || condition.ToLower().Contains("autoincreament"));
        }
        public static bool IsAutoIncreament(Type type)
        {
            // Creates an instance of type through GetPrimaryKeyCondition(Type), so it needs a
            // public parameterless constructor.
            return IsAutoIncreament(GetPrimaryKeyCondition(type));
        }
        public static bool IsPrimaryKey(string condition)
        {
            // Case-insensitive substring test: "Primary Key" matches, but "PRIMARYKEY" or "PRIMARY
            // KEY" with two spaces does not.
            return !string.IsNullOrEmpty(condition) && condition.ToLower().Contains("primary key");
        }
    }
}
