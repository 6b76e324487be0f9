/*
 * SQLite object-mapping contracts. IOrm maps a class type to a table: it opens and closes the
 * connection, creates, checks and drops tables, and inserts, updates, deletes or selects rows.
 * Generic overloads sit beside ones that take a Type or a non-generic IList. IColumnParser fills a
 * column value from its string form, and IDataItem exposes a settable id of any type.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Jalrinor.Datas.Sqlites.Orm
{
    public interface IColumnParser
    {
        void FromString(string str);
    }

    public interface IDataItem<IdType>
    {
        IdType DataId { get; set; }
    }

    public interface IOrm
    {
        void BulkInsert<T>(List<T> list) where T : class;

        void BulkInsert(IList list, Type type);

        void CloseConnection();

        void CreateTable<T>() where T : class;

        void CreateTable<T>(T t) where T : class;

        void CreateTable(Type type);

        void Delete<T>(T t) where T : class;

        void DeleteAll<T>() where T : class;

        void DropTable<T>() where T : class;

        void Insert<T>(T t) where T : class;

        void InsertOrUpdate<T>(T t) where T : class;

        bool IsTableExist<T>() where T : class;

        bool IsTableExist<T>(T t) where T : class;

        bool IsTableExist(Type type);

        void OpenConnection(string connectionString);

        List<T> SelectAll<T>() where T : class;

        IList SelectAll(Type type);

        void Update<T>(T t) where T : class;
    }
}
