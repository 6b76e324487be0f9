/*
 * Base of a game's data model over one SQLite file under Application.persistentDataPath. On the
 * first open the file is built from the generator's statements (the SQL text shipped with the
 * game); after that the saved file is used. Each table is read once: SelectAll hands back the same
 * row objects every time, in a new list, and Update writes one row back by its primary key.
 * Callers on worker threads share the connection under one lock.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Mono.Data.Sqlite;
using UnityEngine;
using Jalrinor.Cs;
using Jalrinor.Datas.Sqlites.Orm.Attributes;

namespace Jalrinor.Datas.Sqlites.Orm
{
    public abstract class SqliteOrmModel
    {
        private object dbLock = new object();
        private SqliteConnection connection;
        /// <summary>
        /// The rows read so far, one list per table class.
        /// </summary>
        private Dictionary<Type, IList> tables = new Dictionary<Type, IList>();

        public SqliteOrmModel()
        {
            string path = Path.Combine(Application.persistentDataPath, GetDbName());
            bool isNew = !File.Exists(path);
            Directory.CreateDirectory(Application.persistentDataPath);
            connection = new SqliteConnection("URI=file:" + path);
            connection.Open();
            if (isNew)
            {
                // One transaction for the whole build, which writes the file once.
                string[] statements = NewGenerator().GetGenerateInfos();
                using (SqliteTransaction transaction = connection.BeginTransaction())
                {
                    for (int i = 0; i < statements.Length; i++)
                    {
                        using (SqliteCommand command = new SqliteCommand(statements[i], connection, transaction))
                        {
                            command.ExecuteNonQuery();
                        }
                    }
                    transaction.Commit();
                }
            }
        }

        public virtual void CloseConnection()
        {
            lock (dbLock)
            {
                connection.Close();
                connection.Dispose();
                tables.Clear();
            }
        }

        protected abstract string GetDbName();

        protected abstract Generator NewGenerator();

        public List<T> SelectAll<T>() where T : class
        {
            lock (dbLock)
            {
                return new List<T>((List<T>)GetTable(typeof(T)));
            }
        }

        public IList SelectAll(Type type)
        {
            lock (dbLock)
            {
                IList list = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(type));
                foreach (object row in GetTable(type))
                {
                    list.Add(row);
                }
                return list;
            }
        }

        /// <summary>
        /// Writes every column of the row but the key, found by the key's value.
        /// </summary>
        public void Update<T>(T t) where T : class
        {
            lock (dbLock)
            {
                List<MemberInfo> members = GetColumnMembers(t.GetType());
                string key = ClassParser.GetPrimaryKey<T>(t);
                using (SqliteCommand command = connection.CreateCommand())
                {
                    List<string> sets = new List<string>();
                    object keyValue = null;
                    for (int i = 0; i < members.Count; i++)
                    {
                        string name = ClassParser.GetColumnName(members[i]);
                        object value = ToDbValue(members[i], t);
                        if (name == key)
                        {
                            keyValue = value;
                            continue;
                        }
                        sets.Add(name + "=@p" + i);
                        command.Parameters.AddWithValue("@p" + i, value);
                    }
                    command.Parameters.AddWithValue("@key", keyValue);
                    command.CommandText = "UPDATE " + ClassParser.GetTableName<T>(t) + " SET " + string.Join(",", sets.ToArray()) + " WHERE " + key + "=@key";
                    command.ExecuteNonQuery();
                }
            }
        }

        private IList GetTable(Type type)
        {
            IList rows;
            if (!tables.TryGetValue(type, out rows))
            {
                rows = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(type));
                List<ColumnInfo> columnInfos = new List<ColumnInfo>();
                foreach (MemberInfo member in GetColumnMembers(type))
                {
                    columnInfos.Add(member is FieldInfo ? ColumnInfoFactory.newColumnInfo((FieldInfo)member) : ColumnInfoFactory.newColumnInfo((PropertyInfo)member));
                }
                using (SqliteCommand command = connection.CreateCommand())
                {
                    command.CommandText = "SELECT * FROM " + ClassParser.GetTableName(type);
                    using (SqliteDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            ValueHolder valueHolder = new ValueHolder(reader);
                            object row = Activator.CreateInstance(type);
                            for (int i = 0; i < columnInfos.Count; i++)
                            {
                                columnInfos[i].SetValue(row, valueHolder);
                            }
                            rows.Add(row);
                        }
                    }
                }
                tables[type] = rows;
            }
            return rows;
        }

        /// <summary>
        /// The members ClassParser makes columns of, in its order: fields, then properties, less the
        /// ignored ones and the delegate fields without an attribute.
        /// </summary>
        private static List<MemberInfo> GetColumnMembers(Type type)
        {
            object t = Activator.CreateInstance(type);
            List<MemberInfo> members = new List<MemberInfo>();
            foreach (FieldInfo fieldInfo in ClassHelper.GetFields<object>(t))
            {
                ColumnAttribute colAttr = ClassParser.GetColumnAttribute(fieldInfo);
                if (colAttr != null ? !colAttr.Ignore : fieldInfo.FieldType.BaseType != typeof(MulticastDelegate))
                {
                    members.Add(fieldInfo);
                }
            }
            foreach (PropertyInfo propertyInfo in ClassHelper.GetProperties<object>(t))
            {
                ColumnAttribute colAttr = ClassParser.GetColumnAttribute(propertyInfo);
                if (colAttr == null || !colAttr.Ignore)
                {
                    members.Add(propertyInfo);
                }
            }
            return members;
        }

        /// <summary>
        /// Booleans go in as the text "True" or "False", as the Bool column infos store them.
        /// </summary>
        private static object ToDbValue(MemberInfo member, object t)
        {
            object value = member is FieldInfo ? ((FieldInfo)member).GetValue(t) : ((PropertyInfo)member).GetValue(t, null);
            if (value is bool)
            {
                return value.ToString();
            }
            return value;
        }
    }
}
