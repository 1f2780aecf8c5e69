using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Reflection;
using System.Transactions;
using Xunit;

namespace SqlServer.Tests
{
    /// <summary>Mono's SqlClient against the SQL Server stand-in, which ./test.sh starts on this
    /// machine; the tables live in their own database.</summary>
    public class SqlServerTests
    {
        /// <summary>
        /// The environment variable overrides only the port. The database is always
        /// sqlserver_tests.
        /// </summary>
        static readonly string ConnectionString = "Data Source=127.0.0.1," + (Environment.GetEnvironmentVariable("SQLSERVER_PORT") ?? "14330")
            + ";Initial Catalog=sqlserver_tests;User ID=sa;Password=x";

        /// <summary>
        /// A static constructor runs before the first member of the class is used, so the load
        /// happens before any SqlClient call in these facts.
        /// </summary>
        static SqlServerTests()
        {
            // The runner's folder is the application base, so the patched System.Transactions.dll
            // beside this assembly is loaded before SqlClient asks for it.
            string patched = Path.Combine(Path.GetDirectoryName(typeof(SqlServerTests).Assembly.Location), "System.Transactions.dll");
            // When no such file is present nothing is preloaded, and the runtime's own
            // System.Transactions is used.
            if (File.Exists(patched)) Assembly.LoadFrom(patched);
        }

        /// <summary>
        /// Returns an already opened connection, and the caller must dispose of it.
        /// </summary>
        static SqlConnection Open()
        {
            var c = new SqlConnection(ConnectionString);
            c.Open();
            return c;
        }

        /// <summary>
        /// Returns ExecuteNonQuery's count. For a batch this totals the rows of its statements:
        /// three single-row inserts give 3.
        /// </summary>
        static int Exec(SqlConnection c, string sql, params object[] args)
        {
            using (var cmd = Command(c, sql, args)) return cmd.ExecuteNonQuery();
        }

        static SqlCommand Command(SqlConnection c, string sql, object[] args)
        {
            var cmd = new SqlCommand(sql, c);
            for (int i = 0; i < args.Length; i += 2) cmd.Parameters.AddWithValue((string)args[i], args[i + 1] ?? DBNull.Value);
            return cmd;
        }

        /// <summary>
        /// The adapter runs the command on the connection, which is already open, and the table
        /// takes its column names and types from the result.
        /// </summary>
        static DataTable Query(SqlConnection c, string sql, params object[] args)
        {
            var table = new DataTable();
            using (var cmd = Command(c, sql, args)) new SqlDataAdapter(cmd).Fill(table);
            return table;
        }

        /// <summary>
        /// Drops the table if it exists and then creates it with an IDENTITY(1,1) primary key ID
        /// ahead of the given columns, so each run starts empty and numbers rows from 1.
        /// </summary>
        static void Table(SqlConnection c, string name, string columns)
        {
            Exec(c, $"IF EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].[{name}]') AND type in (N'U')) DROP TABLE [dbo].[{name}]");
            Exec(c, $"CREATE TABLE [dbo].[{name}]([ID] [int] IDENTITY(1,1) NOT NULL, {columns}, CONSTRAINT [PK_{name}] PRIMARY KEY CLUSTERED ([ID] ASC) WITH (PAD_INDEX = OFF, IGNORE_DUP_KEY = OFF) ON [PRIMARY]) ON [PRIMARY]");
        }

        [Fact]
        public void ParameterisedQueryAndUpdateReadBack()
        {
            using (var c = Open())
            {
                Table(c, "T_Emp", "[Name] [nvarchar](50) NULL, [Forbidden] [bit] NOT NULL, [Salary] [decimal](18, 2) NULL");
                // The three inserts mix "insert into", a bare "insert" and lowercase table and
                // column names. All of them must resolve case-insensitively.
                Assert.Equal(3, Exec(c, "insert into T_Emp(Name, Forbidden, Salary) values(N'张三', 0, 10.5) insert T_Emp (Name, Forbidden, Salary) values('Li', 1, 20) insert into t_emp(name, forbidden) values('Wang', 0)"));
                // "wang" matches 'Wang', so string comparison ignores case. Wang's NULL salary
                // becomes 0 + 1.25 through isnull, and Li is excluded by Forbidden = 0, so exactly
                // one row changes.
                Assert.Equal(1, Exec(c, "update T_Emp set Salary = isnull(Salary, 0) + @raise where Name = @name and Forbidden = 0", "@raise", 1.25m, "@name", "wang"));

                // false is sent as a bit 0. Ordering by Name puts "Wang" before the Chinese name.
                var rows = Query(c, "select ID, Name, Forbidden, Salary from t_emp where Forbidden = @f order by Name", "@f", false);
                Assert.Equal(new object[] { "Wang", "张三" }, new object[] { rows.Rows[0]["Name"], rows.Rows[1]["Name"] });
                Assert.Equal(1.25m, rows.Rows[0]["Salary"]);
                // A bit column is read into the DataTable as bool.
                Assert.Equal(typeof(bool), rows.Columns["Forbidden"].DataType);
                // The column name is returned as written in the select list, not as stored in the
                // table.
                Assert.Equal("ID", rows.Columns[0].ColumnName);
            }
        }
    
        [Fact]
        public void TransactionScopeCommitsAndRollbackUndoes()
        {
            using (var c = Open()) Table(c, "T_Tx", "[Name] [nvarchar](50) NULL");
            // connections closed inside the scope, as an ObjectContext leaves them
            using (var ts = new TransactionScope())
            {
                // The two connections are opened and closed inside the scope and enlist in the
                // same transaction. The update therefore sees the uncommitted insert, and Complete
                // commits 'kept!'.
                using (var c = Open()) Exec(c, "insert into T_Tx(Name) values(@n)", "@n", "kept");
                using (var c = Open()) Assert.Equal(1, Exec(c, "update T_Tx set Name = Name + '!' where Name = @n", "@n", "kept"));
                ts.Complete();
            }
            // This scope is never completed, so its dispose rolls back both the 'undone' insert
            // and the delete of 'kept!'.
            using (var ts = new TransactionScope())
            using (var c = Open())
            {
                Exec(c, "insert into T_Tx(Name) values('undone')");
                Exec(c, "delete T_Tx where Name = 'kept!'");
            }
            using (var c = Open())
            {
                var tx = c.BeginTransaction();
                // Passing tx selects the SqlTransaction overload of Exec, which matches better
                // than the params object[] form.
                Exec(c, "insert into T_Tx(Name) values('sqltx')", tx);
                // a failing statement leaves the transaction usable, as on SQL Server
                Assert.Throws<SqlException>(() => Exec(c, "insert into T_Tx(Nope) values(1)", tx));
                // The inner BEGIN/COMMIT only nests inside tx, so 'nested' becomes durable with
                // the outer Commit.
                Exec(c, "BEGIN TRAN insert into T_Tx(Name) values('nested') COMMIT TRAN", tx);
                tx.Save("Sp1");
                Exec(c, "insert into T_Tx(Name) values('after savepoint')", tx);
                tx.Rollback("Sp1");   // undoes back to the savepoint only
                tx.Commit();
                var names = Query(c, "select Name from T_Tx order by ID");
                // 'undone' and 'after savepoint' were rolled back and the failed insert added
                // nothing, which leaves kept!, sqltx and nested in ID order.
                Assert.Equal("kept!,sqltx,nested", string.Join(",", Array.ConvertAll(names.Select(), r => r[0])));
            }
        }

        /// <summary>
        /// Attaches tx to the command. A connection with an open SqlTransaction needs this on every
        /// command it runs.
        /// </summary>
        static int Exec(SqlConnection c, string sql, SqlTransaction tx)
        {
            using (var cmd = new SqlCommand(sql, c, tx)) return cmd.ExecuteNonQuery();
        }

        [Fact]
        public void MultipleActiveResultSetsLetCommandsRunWhileAReaderIsOpen()
        {
            // MultipleActiveResultSets lets the update commands below run on this connection while
            // the reader is still open on it.
            using (var c = new SqlConnection(ConnectionString + ";MultipleActiveResultSets=True"))
            {
                c.Open();
                Table(c, "T_Mars", "[N] [int] NOT NULL, [Twice] [int] NULL");
                Exec(c, "insert into T_Mars(N) values(1) insert into T_Mars(N) values(2) insert into T_Mars(N) values(3)");
                // The reader and every update share tx, so all of them run in the one transaction.
                var tx = c.BeginTransaction();
                using (var reader = new SqlCommand("select N from T_Mars order by N", c, tx).ExecuteReader())
                {
                    while (reader.Read())
                    {
                        using (var cmd = new SqlCommand("update T_Mars set Twice = @n * 2 where N = @n", c, tx))
                        {
                            cmd.Parameters.AddWithValue("@n", reader.GetInt32(0));
                            Assert.Equal(1, cmd.ExecuteNonQuery());
                        }
                    }
                }
                tx.Commit();
                // a reader left before its end is cancelled, and the connection goes on
                using (var reader = new SqlCommand("select N from T_Mars order by N", c).ExecuteReader()) reader.Read();
                // Each N was doubled by its own update: 1, 2, 3 become 2, 4, 6.
                Assert.Equal("2,4,6", string.Join(",", Array.ConvertAll(Query(c, "select Twice from T_Mars order by N").Select(), r => r[0])));
            }
        }

        [Fact]
        public void TypedParametersRoundTrip()
        {
            using (var c = Open())
            {
                // Creates one nullable column for each SqlDbType in the parameter list, in the
                // same order.
                Table(c, "T_Types", "[I] [int] NULL, [B] [bigint] NULL, [S] [smallint] NULL, [Y] [tinyint] NULL, [F] [bit] NULL, [M] [money] NULL, "
                    + "[D] [decimal](18, 4) NULL, [FL] [float] NULL, [R] [real] NULL, [DT] [datetime] NULL, [NV] [nvarchar](max) NULL, [V] [varchar](20) NULL, "
                    + "[NT] [ntext] NULL, [T] [text] NULL, [G] [uniqueidentifier] NULL, [VB] [varbinary](max) NULL, [IM] [image] NULL");
                var g = Guid.NewGuid();
                var when = new DateTime(2012, 3, 4, 5, 6, 7);
                // 5000 characters exceed the 4000-character limit of a sized nvarchar, so the
                // value has to go through the max form.
                string longText = new string('长', 5000);
                // 10000 bytes exceed the 8000-byte limit of a sized varbinary. The fixed seed 1
                // makes the same bytes on every run.
                var blob = new byte[10000];
                new Random(1).NextBytes(blob);
                var cmd = new SqlCommand("insert [dbo].[T_Types]([I], [B], [S], [Y], [F], [M], [D], [FL], [R], [DT], [NV], [V], [NT], [T], [G], [VB], [IM]) "
                    + "values (@0, @1, @2, @3, @4, @5, @6, @7, @8, @9, @10, @11, @12, @13, @14, @15, @16)", c);
                var types = new[] { SqlDbType.Int, SqlDbType.BigInt, SqlDbType.SmallInt, SqlDbType.TinyInt, SqlDbType.Bit, SqlDbType.Money, SqlDbType.Decimal,
                    SqlDbType.Float, SqlDbType.Real, SqlDbType.DateTime, SqlDbType.NVarChar, SqlDbType.VarChar, SqlDbType.NText, SqlDbType.Text,
                    SqlDbType.UniqueIdentifier, SqlDbType.VarBinary, SqlDbType.Image };
                // The values pair with types by index. For example, 1L << 40 is 1099511627776,
                // which is beyond int, and (byte)200 needs tinyint's unsigned range.
                var values = new object[] { -7, 1L << 40, (short)-3, (byte)200, true, 12.3456m, -98765.4321m, 1.5e100, 2.5f, when, longText, "latin",
                    "n text", "文本", g, blob, new byte[] { 1, 2 } };
                for (int i = 0; i < types.Length; i++) cmd.Parameters.Add(new SqlParameter("@" + i, types[i]) { Value = values[i] });
                Assert.Equal(1, cmd.ExecuteNonQuery());
                // Reusing the same parameters with DBNull values inserts a second row in which
                // every column is NULL.
                foreach (SqlParameter p in cmd.Parameters) p.Value = DBNull.Value;
                Assert.Equal(1, cmd.ExecuteNonQuery());

                using (var r = new SqlCommand("select I, B, S, Y, F, M, D, FL, R, DT, NV, V, NT, T, G, VB, IM from T_Types order by ID", c).ExecuteReader())
                {
                    Assert.True(r.Read());
                    Assert.Equal(-7, r.GetInt32(0));
                    Assert.Equal(1L << 40, r.GetInt64(1));
                    Assert.Equal(-3, r.GetInt16(2));
                    Assert.Equal(200, r.GetInt16(3));
                    Assert.True(r.GetBoolean(4));
                    // money keeps all four decimal places of 12.3456.
                    Assert.Equal(12.3456m, r.GetDecimal(5));
                    Assert.Equal(-98765.4321m, r.GetDecimal(6));
                    Assert.Equal(1.5e100, r.GetDouble(7));
                    Assert.Equal(2.5f, r.GetFloat(8));
                    Assert.Equal(when, r.GetDateTime(9));
                    Assert.Equal(longText, r.GetString(10));
                    Assert.Equal(new[] { "latin", "n text", "文本" }, new[] { r.GetString(11), r.GetString(12), r.GetString(13) });
                    Assert.Equal(g, r.GetGuid(14));
                    Assert.Equal(blob, (byte[])r[15]);
                    Assert.Equal(new byte[] { 1, 2 }, (byte[])r[16]);
                    // The second row is the all-NULL insert.
                    Assert.True(r.Read());
                    for (int i = 0; i < r.FieldCount; i++) Assert.True(r.IsDBNull(i));
                }
            }
        }

        [Fact]
        public void DdlAndCatalogForms()
        {
            using (var c = Open())
            {
                Table(c, "MD_Demo", "[Name] [nvarchar](50) NOT NULL, [IsSystem] [bit] NULL");
                // Looking up "md_DEMO" finds MD_Demo, so name comparison in the catalog ignores
                // case.
                Assert.Equal(1, Query(c, "SELECT * FROM sysobjects WHERE type = 'U' AND name = @p0", "@p0", "md_DEMO").Rows.Count);
                // The batch has a GO line between two ALTER statements. The column check below
                // needs both to take effect: Amount added and Name made nullable.
                Exec(c, "ALTER TABLE [MD_Demo] ADD [Amount] [decimal] (10,2) NULL\nGO\nALTER TABLE [MD_Demo] ALTER COLUMN [Name] [nvarchar](100) NULL");
                var cols = Query(c, @"SELECT name = c.name, type = t.name, c.isnullable FROM syscolumns c INNER JOIN systypes t ON c.xusertype=t.xusertype
                    WHERE c.id=(SELECT id FROM sysobjects WHERE name=@p0 AND type='U') order by c.colorder", "@p0", "MD_Demo");
                // Columns come back in colorder. Amount is last because ALTER ADD appends it, and
                // Name now shows as nullable (1).
                Assert.Equal("ID int 0,Name nvarchar 1,IsSystem bit 1,Amount decimal 1",
                    string.Join(",", Array.ConvertAll(cols.Select(), r => r["name"] + " " + r["type"] + " " + r["isnullable"])));

                // explicit ids under IDENTITY_INSERT, then the identity goes on after them
                Exec(c, "SET IDENTITY_INSERT [MD_Demo] ON\nINSERT [MD_Demo] ([ID], [Name], [IsSystem]) VALUES (100, N'a', 1)\nSET IDENTITY_INSERT [MD_Demo] OFF");
                // The identity continues after the explicit 100, giving 101. SCOPE_IDENTITY
                // returns numeric, which is why the expected value is the decimal 101m.
                Assert.Equal(101m, new SqlCommand("insert into MD_Demo(Name) values('b') select SCOPE_IDENTITY()", c).ExecuteScalar());
                // CREATE FUNCTION has to be the only statement of its batch, so it is run through
                // sp_executesql.
                Exec(c, "execute dbo.sp_executesql @statement = N'CREATE FUNCTION [dbo].[IsDemoSystem](@ID int) RETURNS bit AS BEGIN RETURN (select IsSystem from MD_Demo where ID = @ID) END'");
                // Only row 100 has IsSystem 1, and row 'b' has NULL, so the count is 1. count(*)
                // comes back as int.
                Assert.Equal(1, (int)new SqlCommand("select count(*) from MD_Demo where dbo.IsDemoSystem(ID) = 1", c).ExecuteScalar());
                Exec(c, "IF  EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'[MD_Demo]') AND type in (N'U'))DROP TABLE [MD_Demo]");
                Assert.Equal(0, Query(c, "SELECT name FROM sys.objects WHERE type in (N'U') and name = 'MD_Demo'").Rows.Count);
            }
        }

        [Fact]
        public void QueryForms()
        {
            using (var c = Open())
            {
                Table(c, "HR_Demo", "[Number] [nvarchar](20) NULL, [Name] [nvarchar](50) NULL, [ParentID] [int] NULL, [Forbidden] [bit] NOT NULL, [Birthday] [datetime] NULL");
                // IDs follow insert order: Bob 1, Amy 2, Cid 3. Amy's ParentID is NULL, and both
                // Bob and Cid have ParentID 1.
                Exec(c, "insert into hr_demo(Number, Name, ParentID, Forbidden, Birthday) values('02', 'Bob', 1, 0, '2012-01-31 08:09:10') "
                    + "insert into HR_DEMO(Number, Name, ParentID, Forbidden) values('01', 'Amy', NULL, 0) insert into Hr_Demo(Number, Name, ParentID, Forbidden) values('03', 'Cid', 1, 1)");
                // The filter Forbidden = 0 excludes Cid. Ordering by the raw ParentID puts Amy's
                // NULL before Bob's 1.
                var t = Query(c, @"select top 2 [ID], e.Number + ' - ' + e.Name as Person, IsNull(ParentID,0) as ParentID,
                    CONVERT(varchar(100), Birthday, 120) as B120, CONVERT(char(1), Forbidden) as F, N'中' + CONVERT(nvarchar(8), ID) as Label,
                    DATEADD(day, 6, Birthday) as Later, DATEDIFF(month, Birthday, '2012-03-01') as Months, CHARINDEX('o', Name) as Pos, LEN(Name) as L,
                    case when Birthday < GETDATE() then 1 else 0 end as Past
                    from HR_Demo e where Forbidden = 0 order by ParentID");
                Assert.Equal(2, t.Rows.Count);
                var amy = t.Rows[0];
                var bob = t.Rows[1];
                Assert.Equal("01 - Amy", amy["Person"]);          // NULL sorts first, '+' joins strings
                Assert.Equal(0, amy["ParentID"]);
                // Style 120 formats a datetime as yyyy-mm-dd hh:mi:ss.
                Assert.Equal("2012-01-31 08:09:10", bob["B120"]);
                Assert.Equal("0", bob["F"]);
                Assert.Equal("中" + bob["ID"], bob["Label"]);
                // Six days after 2012-01-31 is 2012-02-06, and the time of day is kept.
                Assert.Equal(new DateTime(2012, 2, 6, 8, 9, 10), bob["Later"]);
                // DATEDIFF counts month boundaries crossed from January to March, which is 2.
                Assert.Equal(2, bob["Months"]);
                // CHARINDEX is 1-based, so the 'o' in "Bob" is at 2.
                Assert.Equal(2, bob["Pos"]);
                Assert.Equal(3, bob["L"]);
                Assert.Equal(1, bob["Past"]);
                Assert.Equal(typeof(int), t.Columns["Months"].DataType);

                // ROW_NUMBER paging over a TOP subquery, count as int, T-SQL aliases
                var page = Query(c, @"select * from( select ROW_NUMBER() over (order by Number) as RN, * from (select top 3 ID, Number from HR_Demo) a) b where RN > 1 order by RN");
                Assert.Equal("02,03", string.Join(",", Array.ConvertAll(page.Select(), r => r["Number"])));
                // Forbidden != 1 keeps Amy and Bob. sum ignores Amy's NULL and gives 1, and max of
                // Amy and Bob is Bob.
                var agg = Query(c, "select n = count(ID), s = sum(ParentID), mx = max(Name) from HR_Demo where Forbidden != 1");
                Assert.Equal(new object[] { 2, 1, "Bob" }, agg.Rows[0].ItemArray);

                // a string compared with an int column is read as an int
                Assert.Equal(2, Query(c, "select ID from HR_Demo where Number=@name or ID=@name", "@name", "2").Rows[0]["ID"]);

                // SQL as EF4 writes it for SQL Server 2008
                var ef = Query(c, @"SELECT [Limit1].[Name] AS [Name], [Limit1].[C1] AS [C1] FROM ( SELECT TOP (1) [Extent1].[Name] AS [Name],
                    CASE WHEN ( EXISTS (SELECT 1 AS [C1] FROM [dbo].[HR_Demo] AS [Extent2] WHERE [Extent2].[ParentID] = [Extent1].[ID])) THEN cast(1 as bit) ELSE cast(0 as bit) END AS [C1],
                    CAST(NULL AS varchar(1)) AS [C2] FROM [dbo].[HR_Demo] AS [Extent1] WHERE 1 <> [Extent1].[Forbidden] AND [Extent1].[Name] LIKE N'%o%' ) AS [Limit1]");
                Assert.Equal(new object[] { "Bob", true }, ef.Rows[0].ItemArray);
                // DELETE with a join deletes the rows the join finds
                Assert.Equal(1, Exec(c, "delete HR_Demo from HR_Demo e inner join HR_Demo p on e.ParentID = p.ID where p.Number = '02' and e.ID <> p.ID"));
                Assert.Equal("01,02", string.Join(",", Array.ConvertAll(Query(c, "select Number from HR_Demo order by Number").Select(), r => r[0])));
            }
        }

        [Fact]
        public void BatchesWithVariablesAndIdentity()
        {
            using (var c = Open())
            {
                // Recreating the table makes this first insert get ID 1, which the EF-style insert
                // returns through scope_identity.
                Table(c, "INV_Demo", "[MaterialID] [int] NOT NULL, [BDate] [datetime] NOT NULL, [Balance] [decimal](10, 2) NULL");
                // EF4's insert: the new key comes back through scope_identity()
                Assert.Equal(1, Command(c, "insert [dbo].[INV_Demo]([MaterialID], [BDate], [Balance])\nvalues (@0, @1, @2)\nselect [ID]\nfrom [dbo].[INV_Demo]\nwhere @@ROWCOUNT > 0 and [ID] = scope_identity()",
                    new object[] { "@0", 5, "@1", new DateTime(2012, 1, 1), "@2", 10m }).ExecuteScalar());
                // The batch adds the amount to every row dated on or after @bdate. If no row
                // exists for that exact date, it inserts one with the amount plus the balance read
                // from the earlier rows. @bdate and @bDate name the same parameter, since variable
                // names ignore case.
                const string post = @"update INV_Demo set Balance=Balance+@amount where MaterialID=@mid and BDate >= @bdate
                    if not exists(select ID from INV_Demo where MaterialID=@mid and BDate = @bDate)
                    begin
                        declare @balance decimal(10,2)
                        select @balance=Balance from INV_Demo where MaterialID=@mid and BDate < @bDate order by BDate
                        insert into INV_Demo(MaterialID,BDate,Balance)values(@mid,@bDate,@amount+isnull(@balance,0.0))
                    end";
                // The update matches nothing, because the only row is dated 2012-01-01. The insert
                // then writes 4 + 10 = 14 for 2012-01-05, and Exec returns 1.
                Assert.Equal(1, Exec(c, post, "@mid", 5, "@bdate", new DateTime(2012, 1, 5), "@amount", 4m));
                // The 2012-01-05 row now exists, so only the update runs, taking it from 14 to 15,
                // and Exec returns 1.
                Assert.Equal(1, Exec(c, post, "@mid", 5, "@bdate", new DateTime(2012, 1, 5), "@amount", 1m));
                Assert.Equal("10.00,15.00", string.Join(",", Array.ConvertAll(Query(c, "select Balance from INV_Demo order by BDate").Select(), r => r[0])));
            }
        }

        [Fact]
        public void ErrorsComeBackAsSqlExceptions()
        {
            using (var c = Open())
            {
                var e = Assert.Throws<SqlException>(() => Exec(c, "select * from No_Such_Table"));
                // 208 is SQL Server's error number for an invalid object name, and the message
                // carries the name as asserted.
                Assert.Equal(208, e.Number);
                Assert.Contains("no_such_table", e.Message);
                Table(c, "T_Err", "[Name] [nvarchar](5) NOT NULL");
                // 515 is the error for inserting NULL into a NOT NULL column.
                Assert.Equal(515, Assert.Throws<SqlException>(() => Exec(c, "insert into T_Err(Name) values(NULL)")).Number);
                // After both errors the same connection still executes statements.
                Assert.Equal(1, Exec(c, "insert into T_Err(Name) values('ok')"));
            }
        }
    }
}
