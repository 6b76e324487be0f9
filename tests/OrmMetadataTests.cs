/*
 * Checks how ClassParser turns a class's public fields into SQLite table metadata: table name,
 * column names, SQL types, quoted values, conditions and primary key. Fields with a Column
 * attribute take its name and condition, other fields are columns under their own names, and
 * delegate fields and ignored members drop out. The boolean passed to the instance overloads
 * decides whether the primary key column is kept, and the lists stay index-aligned either way. The
 * Read helper drives column infos the other way, setting fields from one row.
 */
using System;
using System.Data;
using System.Linq;
using System.Reflection;
using Jalrinor.Datas.Sqlites.Orm;
using Jalrinor.Datas.Sqlites.Orm.Attributes;
using Jalrinor.Excel;
using Xunit;

/// <summary>
/// A local row type whose table name and key column name both differ from the C# names; its key
/// condition text is passed through unchanged.
/// </summary>
[Table(Name = "scores")]
public class OrmScore
{
    /// <summary>
    /// A delegate field is not a column; both ClassParser and Read skip it.
    /// </summary>
    public Action<int> changed;

    [Column(Name = "score_id", Condition = "INTEGER PRIMARY KEY AUTOINCREAMENT")]
    public long id;

    public int points;
}

public class OrmMetadataTests
{
    [Fact]
    public void GoldsRowGivesTableColumnsTypesValuesAndPrimaryKey()
    {
        var golds = new Golds { id = "g1", price_dollars = "0.99", count = 500, icon = "gold_1", adfree = true };

        Assert.Equal("Golds", ClassParser.GetTableName<Golds>());
        Assert.Equal(new[] { "id", "price_dollars", "count", "icon", "adfree" }, ClassParser.GetColumnNames<Golds>());
        Assert.Equal(new[] { "TEXT", "TEXT", "INTEGER", "TEXT", "TEXT" }, ClassParser.GetColumnTypes<Golds>());
        // Text values are wrapped in double quotes and numbers stay bare; the bool becomes TEXT
        // and is stored as the quoted string "True".
        Assert.Equal(new[] { "\"g1\"", "\"0.99\"", "500", "\"gold_1\"", "\"True\"" }, ClassParser.GetColumnValues(golds, true));
        string[] conditions = ClassParser.GetColumnConditions<Golds>();
        Assert.Equal(5, conditions.Length);
        // The id column alone carries PRIMARY KEY, and the other four conditions are empty.
        Assert.Equal("PRIMARY KEY", conditions[0]);
        Assert.All(conditions.Skip(1), c => Assert.True(string.IsNullOrEmpty(c)));
        Assert.Equal("id", ClassParser.GetPrimaryKey<Golds>());
        Assert.Equal("\"g1\"", ClassParser.GetPrimaryKeyValue(golds));
        // The key's condition has no autoincrement, so IsAutoIncreament is false.
        Assert.False(ClassParser.IsAutoIncreament<Golds>());
    }

    [Fact]
    public void FieldsWithoutAttributeAreColumnsAndIgnoredMembersAreLeftOutWithTheListsAligned()
    {
        var info = new DbInfo { key = "version", value = "3" };
        // Passing true keeps the key column, so both fields of DbInfo appear.
        Assert.Equal(new[] { "key", "value" }, ClassParser.GetColumnNames(info, true));
        Assert.Equal(new[] { "\"version\"", "\"3\"" }, ClassParser.GetColumnValues(info, true));
        Assert.Equal(new[] { "PRIMARY KEY", "" }, ClassParser.GetColumnConditions(info, true));

        var hero = new CharacterInfo { ID = "hero", rage = 1.5f, currentHp = 80 };
        string[] names = ClassParser.GetColumnNames(hero, true);
        // currentHp and DataId are left out, and 19 columns remain; types and conditions have the
        // same length, so the arrays line up by index.
        Assert.DoesNotContain("currentHp", names);
        Assert.DoesNotContain("DataId", names);
        Assert.Equal(19, names.Length);
        Assert.Equal(names.Length, ClassParser.GetColumnTypes(hero, true).Length);
        Assert.Equal(names.Length, ClassParser.GetColumnConditions(hero, true).Length);
        int rage = Array.IndexOf(names, "rage");
        // A float maps to REAL and is written unquoted, with 1.5f giving "1.5".
        Assert.Equal("REAL", ClassParser.GetColumnTypes(hero, true)[rage]);
        Assert.Equal("1.5", ClassParser.GetColumnValues(hero, true)[rage]);
        Assert.DoesNotContain("rewardCount", ClassParser.GetColumnNames<RewardInfo>());
    }

    [Fact]
    public void WithoutPrimaryKeyTheKeyIsDroppedFromEveryList()
    {
        var level = new Levelup { ID = "lv2", level = 2, exp = 150, hp = 120, energy = 10, type = "player", count = 1 };

        // Passing false drops ID from names, types, values and conditions alike, leaving six
        // entries in each.
        Assert.Equal(new[] { "level", "exp", "hp", "energy", "type", "count" }, ClassParser.GetColumnNames(level, false));
        Assert.Equal(new[] { "INTEGER", "INTEGER", "INTEGER", "INTEGER", "TEXT", "INTEGER" }, ClassParser.GetColumnTypes(level, false));
        Assert.Equal(new[] { "2", "150", "120", "10", "\"player\"", "1" }, ClassParser.GetColumnValues(level, false));
        string[] conditions = ClassParser.GetColumnConditions(level, false);
        Assert.Equal(6, conditions.Length);
        Assert.DoesNotContain("PRIMARY KEY", conditions);
    }

    [Fact]
    public void DelegateFieldsAreSkippedAndAConditionSayingPrimaryKeyMakesTheKey()
    {
        var score = new OrmScore { id = 7, points = 90, changed = p => { } };

        Assert.Equal("scores", ClassParser.GetTableName<OrmScore>());
        // The id field is stored as score_id, and the delegate field does not appear.
        Assert.Equal(new[] { "score_id", "points" }, ClassParser.GetColumnNames<OrmScore>());
        Assert.Equal(new[] { "INTEGER", "INTEGER" }, ClassParser.GetColumnTypes<OrmScore>());
        Assert.Equal(new[] { "INTEGER PRIMARY KEY AUTOINCREAMENT", "" }, ClassParser.GetColumnConditions<OrmScore>());
        Assert.Equal("score_id", ClassParser.GetPrimaryKey<OrmScore>());
        // IsAutoIncreament is true because the key's condition text contains the autoincrement
        // word.
        Assert.Equal("INTEGER PRIMARY KEY AUTOINCREAMENT", ClassParser.GetPrimaryKeyCondition<OrmScore>());
        Assert.True(ClassParser.IsAutoIncreament<OrmScore>());
        // A long key is written bare, so 7 gives "7".
        Assert.Equal("7", ClassParser.GetPrimaryKeyValue(score));
        // Passing false drops score_id, leaving only points in names and values.
        Assert.Equal(new[] { "points" }, ClassParser.GetColumnNames(score, false));
        Assert.Equal(new[] { "90" }, ClassParser.GetColumnValues(score, false));
    }

    [Fact]
    public void ReadRowSetsEachMemberConvertedFromWhatSqliteReturns()
    {
        var golds = new Golds { price_dollars = "old" };
        // A null value is stored as DBNull and replaces "old" with null; 500L becomes int 500, and
        // the string "True" becomes the bool.
        Read(golds, "id", "g1", "price_dollars", null, "count", 500L, "adfree", "True");
        Assert.Equal("g1", golds.id);
        Assert.Null(golds.price_dollars);
        Assert.Equal(500, golds.count);
        Assert.True(golds.adfree);

        var hero = new CharacterInfo();
        // SQLite-style long and double values become the int level and the float rage.
        Read(hero, "ID", "hero", "level", 3L, "rage", 2.5);
        Assert.Equal(3, hero.level);
        Assert.Equal(2.5f, hero.rage);

        var score = new OrmScore();
        Read(score, "score_id", 7L, "points", 90L);
        Assert.Equal(7L, score.id);
        Assert.Equal(90, score.points);
    }

    /// <summary>
    /// Fills every public field of t from one row given as name, value pairs (null is NULL).
    /// </summary>
    static void Read<T>(T t, params object[] columns)
    {
        // One typed column per name and value pair, with string chosen for null so a DBNull cell
        // can be stored.
        var table = new DataTable();
        var values = new object[columns.Length / 2];
        for (int i = 0; i < values.Length; i++)
        {
            object value = columns[2 * i + 1];
            table.Columns.Add((string)columns[2 * i], value == null ? typeof(string) : value.GetType());
            values[i] = value ?? DBNull.Value;
        }
        table.Rows.Add(values);
        IDataReader reader = table.CreateDataReader();
        // The reader starts before the first row and must be advanced onto it.
        reader.Read();
        var row = new ValueHolder(reader);
        // Delegate fields are skipped here just as ClassParser skips them, and every other field
        // gets its value through the column info made for it.
        foreach (FieldInfo field in typeof(T).GetFields())
        {
            if (!typeof(Delegate).IsAssignableFrom(field.FieldType))
            {
                ColumnInfoFactory.newColumnInfo(field).SetValue(t, row);
            }
        }
    }
}
